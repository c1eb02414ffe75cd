/*
 * Envelope returned by the product endpoints; on success the tests expect a null errorCode and an
 * empty errorText.
 */
using Api_Drarovo.src.Application.Entities;

namespace Api_Drarovo.src.Application.Response
{
    public class ListarProductosResponse
    {
        public string errorCode { get; set; }
        public string errorText { get; set; }
        public List<V_LISTARPRODUCTOS_ECOMMERCE> data { get; set; }
    }
}
