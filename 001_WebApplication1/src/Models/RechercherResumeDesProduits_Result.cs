/*
 * Holds one row: an integer product ID, product name and category name.
 */
namespace WebApplication1.Models
{
    public class RechercherResumeDesProduits_Result
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string CategoryName { get; set; }
    }
}
