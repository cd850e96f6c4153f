/*
 * Shows the request's authentication type and the process's Windows account beside the category 1
 * products. It also offers a delete action, limited to one Windows user, that only sets a message.
 */
using System;
using System.Data.Entity.Migrations.Model;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleSecuriteSystemeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Utilisateur = User.Identity.AuthenticationType;
            ViewBag.IdentiteIIS = WindowsIdentity.GetCurrent().Name;
            // The list is materialized with ToList before the using block disposes the context, so
            // the view can still enumerate it.
            using (var DC = new Models.NorthwindEntities())
            {
                // Exemple de listage EF
                var ps = DC.Products
                .Where(p => p.CategoryID == 1)
                .Select(p => new { p.ProductID, p.ProductName })
                .ToList()
                .Select(p => new Models.ProductPourListeViewModel { ProductID = p.ProductID, ProductName = p.ProductName })
                .ToList();
                return View("Index", ps);
            }
        }

        // Deux attributs indiquant quelles personnes peuvent autoriser l'invocation de cette action
        [HttpPost]
        [Authorize(Users = "POSTE-DEMO\\Gestionnaire")]
        public ActionResult Supprimer(int productID)
        {
            // No database change happens here; the message is only shown above the Index list.
            ViewBag.Message = String.Format("On dit que {0} est supprimé...", productID);
            return Index();
        }
    }
}
