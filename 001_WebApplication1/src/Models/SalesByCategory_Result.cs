/*
 * Holds a product name with a total purchase that may be null.
 */
namespace WebApplication1.Models
{
    public class SalesByCategory_Result
    {
        public string ProductName { get; set; }
        public decimal? TotalPurchase { get; set; }
    }
}
