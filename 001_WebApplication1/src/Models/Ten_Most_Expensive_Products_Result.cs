/*
 * Holds a product label string with a unit price that may be null.
 */
namespace WebApplication1.Models
{
    public class Ten_Most_Expensive_Products_Result
    {
        public string TenMostExpensiveProducts { get; set; }
        public decimal? UnitPrice { get; set; }
    }
}
