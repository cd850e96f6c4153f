/*
 * Shows a static list of Truc items together with a visit counter kept in the session.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace WebApplication1.Controllers
{
    public class TrucController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Trucs = Trucs;
            int n = Session["n"] == null ? 0 : (int)Session["n"];
            n++;
            Session["n"] = n;
            ViewBag.N = n;
            // An odd count redirects back here. A first visit counts 1, redirects, then counts 2
            // and renders, so the view sees even counts.
            if (n % 2 == 1)
                return RedirectToAction("Index", "Truc");
            return View("Index");
        }

        static Models.Truc[] Trucs = { new Models.Truc("Un", "25/12/1832"), new Models.Truc("Deux", "26/12/2589"), new Models.Truc("Trois", "27/12/1777") };
    }
}
