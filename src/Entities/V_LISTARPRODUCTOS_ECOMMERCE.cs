namespace Api_Drarovo.src.Application.Entities
{
    /// <summary>
    /// One row of the view V_LISTARPRODUCTOS_ECOMMERCE; it has no key.
    /// </summary>
    public class V_LISTARPRODUCTOS_ECOMMERCE
    {
        public string CodigoBarra { get; set; }
    }
}
