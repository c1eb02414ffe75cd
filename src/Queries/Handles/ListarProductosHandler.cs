/*
 * Two MediatR handlers read the V_LISTARPRODUCTOS_ECOMMERCE set of AppDbContext: one returns all
 * rows, and the other returns only rows whose CodigoBarra equals the request's product_id.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Api_Drarovo.src.Application.Entities;
using Api_Drarovo.src.Infrastructure.Configurations;

namespace Api_Drarovo.src.Application.Queries.Handles
{
    public class ListarProductosDetalleHandler : IRequestHandler<ListarProductosDetalle, List<V_LISTARPRODUCTOS_ECOMMERCE>>
    {
        private readonly AppDbContext _context;
        
        public ListarProductosDetalleHandler(AppDbContext context)
        {
            _context = context;
        }

        public async Task<List<V_LISTARPRODUCTOS_ECOMMERCE>> Handle(ListarProductosDetalle request, CancellationToken cancellationToken)
        {
            // CodigoBarra must equal product_id exactly. If no row matches, the list is empty, and
            // the controller turns that into 204.
            return await _context.V_LISTARPRODUCTOS_ECOMMERCE.Where(x=>x.CodigoBarra.Equals(request._consulta.product_id)).ToListAsync();
        }
    }

        public class ListarProductosHandler : IRequestHandler<ListarProductos, List<V_LISTARPRODUCTOS_ECOMMERCE>>
    {
        private readonly AppDbContext _context;
        
        public ListarProductosHandler(AppDbContext context)
        {
            _context = context;
        }

        public async Task<List<V_LISTARPRODUCTOS_ECOMMERCE>> Handle(ListarProductos request, CancellationToken cancellationToken)
        {

            // The ListarProductos request is not read, so every row of the set is returned
            // whatever the body holds.
            return await _context.V_LISTARPRODUCTOS_ECOMMERCE.ToListAsync(cancellationToken);
        }
    }
}
