/*
 * Two MediatR request types of identical shape; each carries a ListarProductosRequest and expects
 * a list of view rows in reply.
 */
using MediatR;
using Api_Drarovo.src.Application.Entities;
using Api_Drarovo.src.Application.Request;

namespace Api_Drarovo.src.Application.Queries
{
    public class ListarProductos : IRequest<List<V_LISTARPRODUCTOS_ECOMMERCE>>
    {
        public ListarProductosRequest _consulta { get; set; }
    }

    public class ListarProductosDetalle : IRequest<List<V_LISTARPRODUCTOS_ECOMMERCE>>
    {
        public ListarProductosRequest _consulta { get; set; }
    }
}
