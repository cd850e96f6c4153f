/*
 * Holds one row: category name, product name and a nullable decimal sales figure.
 */
namespace WebApplication1.Models
{
    public class Product_Sales_for_1997
    {
        public string CategoryName { get; set; }
        public string ProductName { get; set; }
        public decimal? ProductSales { get; set; }
    }
}
