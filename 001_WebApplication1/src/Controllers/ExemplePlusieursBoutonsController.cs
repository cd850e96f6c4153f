/*
 * Shows one page with two greeting actions. Both carry EstCeLActionDemandee and render the Index
 * view with a message built from the posted nom.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebApplication1.ActionFilers;

namespace WebApplication1.Controllers
{
    public class ExemplePlusieursBoutonsController : Controller
    {
        /// <summary>
        /// Only GET reaches the plain page.
        /// </summary>
        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }

        [EstCeLActionDemandee]
        public ActionResult DireBonjour(string nom)
        {
            ViewBag.Message = "Bonjour " + nom;
            return View("Index");
        }
        
        [EstCeLActionDemandee]
        public ActionResult DireAuRevoir(string nom)
        {
            ViewBag.Message = "Au revoir " + nom;
            return View("Index");
        }
    }
}
