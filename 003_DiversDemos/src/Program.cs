/*
 * Console demo: it writes `TRUC` to the dynamic bag and reads it back as `truc`. It then lists
 * products from the API, prints product 1 in detail, and adds a product named Test, printing its
 * new id and location.
 */
using System;
using System.Dynamic;

namespace DiversDemos
{
	internal class Program
	{
		private static dynamic MonSac = new EtendableInsensibleALaCasse();

		static void Main(string[] args)
		{
			MonSac.TRUC = "Oh... J'ai un gros truc dans mon sac !";
			Console.WriteLine(MonSac.truc);

			ExempleProductsWebApiClientDotNet client = new ExempleProductsWebApiClientDotNet();
			var produits = client.ListerProduits();

			foreach (ProduitDeListe produit in produits)
			{
				Console.WriteLine("{0,4} - {1}", produit.ProductId, produit.ProductName);
			}
			Console.WriteLine();

			Console.WriteLine("Produit N°1 :");
			ProduitDetaillé produit1 = client.LireProduit(1);
			// A missing price or stock prints as 0, and the price shows two decimals, so 18 prints
			// as 18.00.
			Console.WriteLine("{0} {1}\n{2} ({3})\n{4:0.00} x {5}", produit1.ProductID, produit1.ProductName,
				produit1.CategoryName, produit1.Description, produit1.UnitPrice ?? 0, produit1.UnitsInStock ?? 0);
			Console.WriteLine();

			Console.WriteLine("Ajout du produit test :");
			ProduitDeListe produit2 = new ProduitDeListe  { ProductName = "Test" };
			// AjouterProduit sets produit2.ProductId from the server's reply, which is what the
			// next line prints.
			Uri localisation = client.AjouterProduit(produit2);
			Console.WriteLine("  Le nouveau produit porte l'id {0}", produit2.ProductId);
			Console.WriteLine("  Il est disponible ici : {0}", localisation);
		}
	}
}
