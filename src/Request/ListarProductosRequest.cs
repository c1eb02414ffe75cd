/*
 * Request body for both product endpoints, bound from JSON.
 */
namespace Api_Drarovo.src.Application.Request;

using System.ComponentModel.DataAnnotations;

public class ListarProductosRequest
{
    public string codigo_cliente { get; set; }
    public string product_id { get; set; }
}
