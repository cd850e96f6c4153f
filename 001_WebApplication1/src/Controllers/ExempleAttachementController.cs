/*
 * Lists Northwind products by price and, on a POST, writes a fixed UnitPrice of 1234.01 to the
 * posted product without reloading it first. Index builds a deferred query that the view
 * enumerates. Supprimer attaches the bound Product, saves, and in every branch returns Index's
 * result with ViewBag.Message set. Both actions use the DC field, which stays open until the
 * controller is disposed.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleAttachementController : Controller
    {
        //
        // GET: /ExempleAttachement/
        public ActionResult Index()
        {
            var ps = DC.Products.OrderBy(p => p.UnitPrice).Select(p => new ProductPourListeViewModel 
            {
                ProductID = p.ProductID ,
                CategoryName = p.Category.CategoryName,
                ProductName = p.ProductName , 
                UnitPrice = p.UnitPrice
            });
            return View("Index", ps);
        }

        public ActionResult Supprimer(Product victime)
        {
            // A GET, or a post without ProductID (bound as 0), only redisplays the list.
            if (Request.HttpMethod == "GET" || victime.ProductID == 0) 
                 return Index();

            victime.UnitPrice = 1234.01M;

            // Dire au compte-tours qu'il faut sauver le prix du produit, tel qu'il est dans l'objet que nous avons
            DC.Products.Attach(victime);
            // Only UnitPrice goes into the UPDATE; other bound properties are left out even if
            // they were posted.
            DC.Entry(victime).Property(p => p.UnitPrice).IsModified = true;

            try
            {
                DC.SaveChanges();
                ViewBag.Message = String.Format("Confirmation : le produit N°{0} à {1:0.00}$ est supprimé", victime.ProductID, victime.UnitPrice); 
                return Index();
            }
            catch (DbUpdateConcurrencyException ex)
            {
                // EF raises this when the UPDATE affects no row; GetDatabaseValues returns null
                // when that row no longer exists.
                var entree = ex.Entries.Single();
                var entreeBD = entree.GetDatabaseValues();
                if (entreeBD == null)
                    ViewBag.Message = String.Format("Le produit N°{0} n'existe plus. Suppression abandonnée.", victime.ProductID);
                else
                    ViewBag.Message = String.Format("Le prix du produit '{0}' a changé ({1} => {2}). Suppression abandonnée.", entreeBD["ProductName"], victime.UnitPrice, entreeBD["UnitPrice"] );
                // Resets the attached entity so the shared context no longer holds the failed
                // change when Index reuses it.
                DC.Entry(victime).State = EntityState.Unchanged;
                return Index();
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
