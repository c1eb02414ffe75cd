/*
 * Integration tests post to the api/Producto endpoints to check listing, filtering by product_id,
 * and the order of header and body checks. The constructor seeds two known rows before creating
 * the client. Post builds each request with optional headers and body. Codigos asserts a
 * successful envelope and extracts the barcodes. Bad credentials must be reported before an empty
 * body.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Api_Drarovo.src.Infrastructure.Configurations;
using Xunit;

// Drives the program as Program.cs joins it, against the PostgreSQL database that .ci/run sets up.
public class ProductoControllerTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly HttpClient _client;

    public ProductoControllerTests(WebApplicationFactory<Program> factory)
    {
        using var scope = factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        foreach (var codigo in new[] { "TEST-1", "TEST-2" })
        {
            // ExecuteSql sends the interpolated codigo as a parameter. Deleting first keeps reruns
            // from adding duplicates, so the Detalle test finds exactly one TEST-2.
            db.Database.ExecuteSql($"DELETE FROM productos WHERE \"CodigoBarra\" = {codigo}; INSERT INTO productos VALUES ({codigo})");
        }
        _client = factory.CreateClient();
    }

    private Task<HttpResponseMessage> Post(string accion, string body, string user = "<API_USER>", string password = "<API_PASSWORD>")
    {
        var request = new HttpRequestMessage(HttpMethod.Post, "api/Producto/" + accion);
        if (user != null) request.Headers.Add("User", user);
        request.Headers.Add("Password", password);
        // A null body leaves the request with no content at all, which is how the empty-body error
        // is provoked.
        if (body != null) request.Content = new StringContent(body, Encoding.UTF8, "application/json");
        return _client.SendAsync(request);
    }

    private static async Task<string[]> Codigos(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var json = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal(JsonValueKind.Null, json.GetProperty("errorCode").ValueKind);
        Assert.Equal("", json.GetProperty("errorText").GetString());
        // Property names arrive camel-cased, so CodigoBarra is read as codigoBarra.
        return json.GetProperty("data").EnumerateArray().Select(p => p.GetProperty("codigoBarra").GetString()).ToArray();
    }

    [Fact]
    public async Task ListarProductos_devuelve_todas_las_filas()
    {
        var codigos = await Codigos(await Post("ListarProductos", "{}"));
        Assert.Contains("TEST-1", codigos);
        Assert.Contains("TEST-2", codigos);
    }

    [Fact]
    public async Task ListarProductosDetalle_filtra_por_product_id()
    {
        Assert.Equal(new[] { "TEST-2" }, await Codigos(await Post("ListarProductosDetalle", "{\"product_id\":\"TEST-2\"}")));
        var sinFila = await Post("ListarProductosDetalle", "{\"product_id\":\"TEST-NINGUNO\"}");
        // A product_id with no matching row is answered with 204 NoContent, not 200 with an empty
        // data list.
        Assert.Equal(HttpStatusCode.NoContent, sinFila.StatusCode);
    }

    [Theory]
    [InlineData("ListarProductos")]
    [InlineData("ListarProductosDetalle")]
    public async Task Comprueba_credenciales_antes_que_el_cuerpo(string accion)
    {
        // The order of checks matters: a missing User header or a wrong password is reported
        // whatever the body holds. Only valid credentials reach the empty-body check.
        await Espera(Post(accion, "{}", user: null), HttpStatusCode.Unauthorized, "Credenciales no proporcionadas");
        await Espera(Post(accion, null, password: "otra"), HttpStatusCode.Unauthorized, "Credenciales incorrectas");
        await Espera(Post(accion, null), HttpStatusCode.BadRequest, "El cuerpo de la solicitud no puede estar vacío");
    }

    private static async Task Espera(Task<HttpResponseMessage> envio, HttpStatusCode estado, string texto)
    {
        var response = await envio;
        Assert.Equal(estado, response.StatusCode);
        Assert.Equal(texto, await response.Content.ReadAsStringAsync());
    }
}
