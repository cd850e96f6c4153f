/*
 * Landing action for the Calculs area, rendering its default view without a model.
 */
using System.Web.Mvc;

namespace WebApplication1.Areas.Calculs.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
