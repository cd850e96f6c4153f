/*
 * Follows the same list-and-update flow as the attachment example, with a sort key carried through
 * every request. Index turns tri into an ordering on the product query and stores the key in
 * ViewBag.Tri. Supprimer writes a fixed price for the bound product and re-renders Index with the
 * same tri, so the list keeps its order.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleTriController : Controller
    {
        //
        // GET: /ExempleTri/

        public ActionResult Index(String tri)
        {
            var ps = DC.Products.Include(p => p.Category).AsQueryable();
            switch(tri) {
                case "nom_desc": ps = ps.OrderByDescending( p => p.ProductName ) ; break;
                case "prix_asc": ps = ps.OrderBy(p => p.UnitPrice); break;
                case "prix_desc": ps = ps.OrderByDescending(p => p.UnitPrice); break;
                // Null or any unrecognized key falls here, so ViewBag.Tri is always one of the
                // four known keys; for example, tri = "abc" sorts by name ascending and becomes
                // "nom_asc".
                default: ps = ps.OrderBy(p => p.ProductName) ; tri = "nom_asc"; break;
            }
            ViewBag.Tri = tri;
            // The projection stays an unexecuted query; it runs when the view enumerates it, while
            // DC is still open.
            var vm  = ps.Select(p => new ProductPourListeViewModel { 
                ProductID = p.ProductID , 
                CategoryName = p.Category.CategoryName,
                ProductName = p.ProductName , 
                UnitPrice = p.UnitPrice
            });
            return View("Index", vm);
        }

        public ActionResult Supprimer(Product victime, string tri)
        {
            if (Request.HttpMethod == "GET" || victime.ProductID == 0) 
                 return Index(tri);

            victime.UnitPrice = 1234.01M;

            // Dire au compte-tours qu'il faut sauver le prix du produit, tel qu'il est dans l'objet que nous avons
            DC.Products.Attach(victime);
            DC.Entry(victime).Property(p => p.UnitPrice).IsModified = true;

            try
            {
                DC.SaveChanges();
                ViewBag.Message = String.Format("Confirmation : le produit N°{0} à {1:0.00}$ est supprimé", victime.ProductID, victime.UnitPrice); 
                return Index(tri);
            }
            catch (DbUpdateConcurrencyException ex)
            {
                // Only victime is marked modified, so one failed entry is expected.
                var entree = ex.Entries.Single();
                var entreeBD = entree.GetDatabaseValues();
                if (entreeBD == null)
                    ViewBag.Message = String.Format("Le produit N°{0} n'existe plus. Suppression abandonnée.", victime.ProductID);
                else
                    ViewBag.Message = String.Format("Le prix du produit '{0}' a changé ({1} => {2}). Suppression abandonnée.", entreeBD["ProductName"], victime.UnitPrice, entreeBD["UnitPrice"] );
                // Returns the entity to Unchanged so Index(tri) runs on a context with no pending
                // update.
                DC.Entry(victime).State = EntityState.Unchanged;
                return Index(tri);
            }
        }

        NorthwindEntities DC = new NorthwindEntities();
        protected override void Dispose(bool disposing)
        {
            if ( disposing ) DC.Dispose();
            base.Dispose(disposing);
        }


    }
}
