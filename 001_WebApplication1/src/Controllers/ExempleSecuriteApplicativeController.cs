/*
 * Shows who the request runs as, both the signed-in application user and the Windows identity of
 * the server thread, beside the products of category 1. Supprimer is open to only one user name
 * and deletes nothing: it only sets a message and reuses Index.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using Microsoft.AspNet.Identity;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleSecuriteApplicativeController : Controller
    {
        //
        // GET: /ExempleSecuriteApplicative/
        public ActionResult Index()
        {
            ViewBag.Utilisateur = User.Identity.Name;
            ViewBag.UserIdApplicatif = User.Identity.GetUserId();
            ViewBag.IdentiteIIS = WindowsIdentity.GetCurrent().Name;
            using (var DC = new NorthwindEntities())
            {
                // The first ToList runs the SQL for the two columns, and the view models are then
                // built in memory from those rows.
                var liste = DC.Products
                    .Where(p => p.CategoryID == 1)
                    .Select(p => new { p.ProductID, p.ProductName })
                    .ToList()
                    .Select(p => new ProductPourListeViewModel() { ProductID = p.ProductID, ProductName = p.ProductName })
                    .ToList();
                return View("Index", liste);
            }            
        }

        [ActionName("Supprimer")]
        [Authorize(Users = "demo@demo.example")]
        public ActionResult Supprimer(int? productID)
        {
            if(productID == null)
                return RedirectToAction("Index");

            ViewBag.Message = String.Format("On dit que {0} est supprimé...", productID);
            return Index();
        }
    }
}
