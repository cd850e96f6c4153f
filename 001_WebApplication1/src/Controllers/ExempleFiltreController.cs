/*
 * Lists Northwind products with an optional name filter and four sort orders, and deletes a
 * product posted from that list. One Entity Framework context lives as long as the controller and
 * is disposed with it. Supprimer ends each path by calling Index, so the list is shown again with
 * the same tri and filtre plus, where set, a ViewBag.Message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleFiltreController : Controller
    {
        private NorthwindEntities DC = new NorthwindEntities();
        
        //
        // GET: /ExempleFiltre/
        public ActionResult Index(string tri, string filtre)
        {
            // The query stays deferred through filtering, sorting and projection, so SQL runs only
            // when the view enumerates the model.
            var listeProduits = DC.Products.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filtre))
            {
                filtre = filtre.Trim();
                // Only a non-blank filter is trimmed and sent back to the view.
                ViewBag.Filtre = filtre;
                listeProduits = listeProduits.Where(p => p.ProductName.Contains(filtre));
            }

            switch (tri)
            {
                case "nom_desc":
                    listeProduits = listeProduits.OrderByDescending(p => p.ProductName);
                    break;
                case "prix_asc":
                    listeProduits = listeProduits.OrderBy(p => p.UnitPrice);
                    break;
                case "prix_desc":
                    listeProduits = listeProduits.OrderByDescending(p => p.UnitPrice);
                    break;
                // Any other tri, null included, sorts by name ascending and is rewritten to
                // nom_asc, so tri="xyz" sends nom_asc back to the view.
                default: // "nom_asc"
                    listeProduits = listeProduits.OrderBy(p => p.ProductName);
                    tri = "nom_asc";
                    break;
            }
            ViewBag.Tri = tri;

            var liste = listeProduits.Select(
                    p => new ProductPourListeViewModel()
                    {
                        ProductID = p.ProductID,
                        CategoryName = p.Category.CategoryName,
                        ProductName = p.ProductName,
                        UnitPrice = p.UnitPrice
                    }               
                );

            // The view name is given explicitly because Supprimer also returns through this
            // method, and without it MVC would look for a view named after that action.
            return View("Index", liste);      
        }
        
        // GET: /ExempleFiltre/Supprimer 
        public ActionResult Supprimer(Product victime, string tri, string filtre)
        {
            // Si ça vient de l'affichage sans ?produitID=...
            if (Request.HttpMethod == "GET" || victime.ProductID == 0)
                return Index(tri, filtre);
            
            victime.UnitPrice = 1234.01m;
            DC.Entry(victime).State = System.Data.Entity.EntityState.Deleted;
            try
            {
                DC.SaveChanges();

                ViewBag.Message = String.Format("Confirmation : le produit N°{0} à {1:0.00}$ est supprimé",
                    victime.ProductID,
                    victime.UnitPrice
                    );
                return Index(tri, filtre);
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateConcurrencyException ex)
            {
                // Only one entity was pending, so Single holds. Reloading its database values
                // tells a row that no longer exists (null) apart from a row that still exists with
                // different values.
                var ligne = ex.Entries.Single();
                var properties = ligne.GetDatabaseValues();
                if (properties == null)
                    ViewBag.Message = String.Format("Le produit N°{0} n'existe plus. Suppression abandonnée.", victime.ProductID);
                else
                    ViewBag.Message = String.Format("Le prix du produit '{0}' a changé ({1} => {2}). Suppression abandonnée.",
                        properties["ProductName"], victime.UnitPrice, properties["UnitPrice"]);
                // Detaching drops the failed deletion, so the shared context that Index queries
                // next no longer tracks it.
                DC.Entry(victime).State = System.Data.Entity.EntityState.Detached;
                return Index(tri, filtre);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DC.Dispose();
            base.Dispose(disposing);
        }
    }
}
