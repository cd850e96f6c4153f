/*
 * These classes match the JSON the product API returns: a short list entry, and a detailed record
 * whose price and stock may be absent.
 */
namespace DiversDemos {
	internal class ProduitDeListe { 
		public int ProductId { get; set; }  
		public string ProductName { get; set; }  
	}  

	internal class ProduitDetaillé { 
		public int ProductID { get; set; }  
		public string ProductName { get; set; }  
		public string CategoryName { get; set; }
		public string Description { get; set; }
		public decimal? UnitPrice { get; set; }  
		public short? UnitsInStock { get; set; }  
	}
}
