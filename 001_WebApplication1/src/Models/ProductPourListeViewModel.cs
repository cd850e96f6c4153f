namespace WebApplication1.Models
{
    /// <summary>
    /// A flat row for product lists: the category name is copied in, with no navigation property.
    /// </summary>
    public class ProductPourListeViewModel
    {
        public int ProductID { get; set; }
        public string CategoryName { get; set; }
        public string ProductName { get; set; }
        public decimal? UnitPrice { get; set; }
    }
}
