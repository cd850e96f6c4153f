/*
 * Adds two optional request values and renders the sum as the view model.
 */
using System.Web.Mvc;

namespace WebApplication1.Areas.Calculs.Controllers
{
    public class AdditionController : Controller
    {
        public ActionResult Index(int? n1, int? n2)
        {
            // A missing value counts as zero, e.g. n1=3 with no n2 gives 3.
            return View((n1 ?? 0) + (n2 ?? 0));
        }
    }
}
