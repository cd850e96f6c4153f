/*
 * Serves the default view for the home page's Index action.
 */
namespace MvcAvecTests.Controllers
{
    using System.Web.Mvc;

    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
