/*
 * Serves the page, an addition returned as JSON with the server time, and a partial view rendered
 * from a count.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExemplesJQueryController : Controller
    {
        //
        // GET: /ExemplesJQuery/
        public ActionResult Index()
        {
            return View();
        }

        public JsonResult Calculer (int n1, int n2)
        {
            // Without JsonRequestBehavior.AllowGet, MVC rejects this result on a GET, so callers
            // must POST.
            return Json( new { Resultat = n1 + n2 , DH = DateTime.Now });
        }

        public PartialViewResult MettreAJour(int nb)
        {
            ViewBag.Nb = nb;
            return PartialView();
        }
    }
}
