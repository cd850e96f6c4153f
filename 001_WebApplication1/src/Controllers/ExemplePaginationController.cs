/*
 * Lists products with filtering, sorting and zero-based paging, and deletes a product before
 * showing the list again. Index reads the filtered list from the ASP.NET cache, keyed by the
 * filter. On a cache miss it queries through the shared NorthwindEntities context and stores the
 * result. It then sorts in memory, takes one page and puts the layout data in ViewBag. Supprimer
 * deletes through the same context and returns through Index with a forced database read, so the
 * cached list shows the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;
namespace WebApplication1.Controllers
{
    public class ExemplePaginationController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by Index's query and Supprimer's delete, and
        /// released in Dispose.
        /// </summary>
        NorthwindEntities DC = new NorthwindEntities();
        private const int TaillePage = 3;

        public ActionResult Index(string tri, string filtre, int page = 0, bool forcerLaRequeteEnBase = false)
        {
            //
            // 1. Accès à la base (Un peu long, alors on utilise le cache)
            //
            string cheCache = "Produits/" + filtre;
            // The key uses the filter before trimming, so a null filter gives "Produits/" and " x"
            // and "x" are separate entries. Forcing skips only this read; the fresh list is still
            // cached below.
            IList<ProductPourListeViewModel> LesProduits = forcerLaRequeteEnBase ? null : (IList<ProductPourListeViewModel>)HttpContext.Cache[cheCache];
            filtre = (filtre ?? "").Trim();


            if (LesProduits == null)
            {
                ViewBag.Message += " Pas en cache !";
                IQueryable<Product> LesProduitsSQL = DC.Products.AsQueryable();
                if (!string.IsNullOrWhiteSpace(filtre))
                {
                    // Contains is part of the database query, so the filter narrows the rows
                    // fetched rather than the cached list.
                    LesProduitsSQL = LesProduitsSQL.Where(p => p.ProductName.Contains(filtre));
                }
                LesProduits = LesProduitsSQL.Select(p => new ProductPourListeViewModel()
                {
                    ProductID = p.ProductID,
                    CategoryName = p.Category.CategoryName,
                    ProductName = p.ProductName,
                    UnitPrice = p.UnitPrice,
                }).ToList();
                HttpContext.Cache[cheCache] = LesProduits;
            }
            else
            {
                ViewBag.Message += " En cache !";
            }



            //
            // 2. Tri 
            //
            IEnumerable<ProductPourListeViewModel> ModeleCourant;

            switch (tri)
            {
                case "nom_desc": ModeleCourant = LesProduits.OrderByDescending(p => p.ProductName); break;
                case "prix_asc": ModeleCourant = LesProduits.OrderBy(p => p.UnitPrice); break;
                case "prix_desc": ModeleCourant = LesProduits.OrderByDescending(p => p.UnitPrice); break;
                // A null or unknown sort falls back to name ascending, and tri is set to that
                // value so the view receives a known sort.
                default: ModeleCourant = LesProduits.OrderBy(p => p.ProductName); tri = "nom_asc"; break;
            }

            // Pages start at zero: page 2 skips 6 products and takes 3, giving items 7 to 9.
            ModeleCourant = ModeleCourant.Skip(page * TaillePage).Take(TaillePage);

            //
            // 3. Infos nécessaires au Layout
            //
            ViewBag.Filtre = filtre;
            ViewBag.Tri = tri;
            ViewBag.Page = page;
            // Counts the whole filtered list rather than the current page, for the pager.
            ViewBag.NbProduits = LesProduits.Count;
            ViewBag.TaillePage = TaillePage;
            return View("Index", ModeleCourant);
        }


        public ActionResult Supprimer(Product victime, string tri, int page, string filtre)
        {
            // GET requests or a missing ID only redisplay the list.
            if (Request.HttpMethod == "GET" || victime.ProductID == 0)
                return Index(tri, filtre, page);


            // 2. Algo Métier
            victime.UnitPrice = 1234.01m;
            DC.Entry(victime).State = System.Data.Entity.EntityState.Deleted;
            try
            {
                DC.SaveChanges();
                ViewBag.Message = $"Confirmation : le produit N°{victime.ProductID} à {victime.UnitPrice:0.00}$ est supprimé";
                return Index(tri, filtre, page, forcerLaRequeteEnBase: true);
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateConcurrencyException ex)
            {
                // Single expects exactly one failing entry, the product being deleted here.
                var entry = ex.Entries.Single();
                var databaseValues = entry.GetDatabaseValues();
                // Null database values mean the row no longer exists.
                if (databaseValues == null)
                    ViewBag.Message = $"Le produit N°{victime.ProductID} n'existe plus. Suppression abandonnée.";
                else
                    ViewBag.Message = $"Le prix du produit '{databaseValues["ProductName"]}' a changé ({victime.UnitPrice} => {databaseValues["UnitPrice"]}). Suppression abandonnée.";
                // Detaching removes the failed delete from the context, so the relisting and any
                // later SaveChanges on this context don't carry it.
                DC.Entry(victime).State = System.Data.Entity.EntityState.Detached;  // Chaud

                return Index(tri, filtre, page, forcerLaRequeteEnBase: true);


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
