/*
 * Exposes two POST endpoints that check the User and Password headers against values set in the
 * constructor, reject a missing body, then send a MediatR query and wrap the returned product rows
 * in a ListarProductosResponse. Both endpoints use the same order of checks and differ only in the
 * query they send: ListarProductos returns every row, and ListarProductosDetalle returns only rows
 * matching the request's product_id.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Api_Drarovo.src.Application.Request;
using Api_Drarovo.src.Application.Queries;
using Api_Drarovo.src.Application.Response;

namespace Api_Drarovo.src.Application.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ProductoController : ControllerBase
    {
        private readonly IMediator _mediator;
        private readonly string _headerUser;
        private readonly string _headerPass;

        /// <summary>
        /// Each action compares the headers with these values by exact, case-sensitive string
        /// equality.
        /// </summary>
        public ProductoController(IMediator mediator)
        {
            _mediator = mediator;
            _headerUser = "<API_USER>";
            _headerPass = "<API_PASSWORD>";
        }

        [HttpPost("ListarProductos")]
        public async Task<IActionResult> ListarProductos([FromBody] ListarProductosRequest request, [FromHeader] string User, [FromHeader] string Password)
        {
            // Missing headers are checked before wrong ones, so an empty header gets "Credenciales
            // no proporcionadas" rather than "Credenciales incorrectas".
            if (string.IsNullOrEmpty(User) || string.IsNullOrEmpty(Password))
            {
                return Unauthorized("Credenciales no proporcionadas");
            }

            if (User != _headerUser || Password != _headerPass)
            {
                return Unauthorized("Credenciales incorrectas");
            }

            // The body is checked only after authentication, so a call with bad credentials and no
            // body still gets 401, not 400.
            if (request == null)
            {
                return BadRequest("El cuerpo de la solicitud no puede estar vacío");
            }
            var listaProductos = await _mediator.Send(new ListarProductos() { _consulta = request});

            // An empty result becomes 204 with no body, not a response object holding an empty
            // list.
            if(listaProductos == null || listaProductos.Count == 0)
            {
                return NoContent();
            }

            // On success errorCode stays null and errorText stays empty; the failure paths above
            // return plain status results without this wrapper.
            var response = new ListarProductosResponse(){
                errorCode = null,
                errorText = "",
                data = listaProductos
            };
            return Ok(response);
        }

        
        [HttpPost("ListarProductosDetalle")]
        public async Task<IActionResult> ListarProductosDetalle([FromBody] ListarProductosRequest request, [FromHeader] string User, [FromHeader] string Password)
        {
            if (string.IsNullOrEmpty(User) || string.IsNullOrEmpty(Password))
            {
                return Unauthorized("Credenciales no proporcionadas");
            }

            if (User != _headerUser || Password != _headerPass)
            {
                return Unauthorized("Credenciales incorrectas");
            }

            if (request == null)
            {
                return BadRequest("El cuerpo de la solicitud no puede estar vacío");
            }
            // Same flow as ListarProductos, but this query filters by product_id.
            var listaProductos = await _mediator.Send(new ListarProductosDetalle() { _consulta = request});

            if(listaProductos == null || listaProductos.Count == 0)
            {
                return NoContent();
            }
            var response = new ListarProductosResponse(){
                errorCode = null,
                errorText = "",
                data = listaProductos
            }; 
            return Ok(response);
        }
        
    }
    
}
