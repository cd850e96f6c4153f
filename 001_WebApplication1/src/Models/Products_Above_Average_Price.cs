/*
 * Holds a product name with a unit price that may be null.
 */
namespace WebApplication1.Models
{
    public class Products_Above_Average_Price
    {
        public string ProductName { get; set; }
        public decimal? UnitPrice { get; set; }
    }
}
