/*
 * Renders the cart articles stored in the current session as a list for the Index view.
 */
namespace MvcAvecTests.Controllers
{
    using MvcAvecTests.Models;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public class CaddieController : Controller
    {
        public ActionResult Index()
        {
            return View(Article.Caddie.Values.ToList());
        }
    }
}
