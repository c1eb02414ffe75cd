/*
 * Exposes the view V_LISTARPRODUCTOS_ECOMMERCE to Entity Framework Core as a read-only set, which
 * Program.cs registers against PostgreSQL.
 */
using Microsoft.EntityFrameworkCore;
using Api_Drarovo.src.Application.Entities;

namespace Api_Drarovo.src.Infrastructure.Configurations
{
    public class AppDbContext : DbContext
    {
        public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
        {
        }

        public DbSet<V_LISTARPRODUCTOS_ECOMMERCE> V_LISTARPRODUCTOS_ECOMMERCE { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Without HasNoKey, building the model fails because EF Core finds no key property on
            // the row type.
            modelBuilder.Entity<V_LISTARPRODUCTOS_ECOMMERCE>().HasNoKey().ToView("V_LISTARPRODUCTOS_ECOMMERCE");
        }
    }
}
