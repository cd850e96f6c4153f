/*
 * Adds two optional query values, counting a missing one as 0, and passes the sum as the view
 * model. For example, a=4&b=3 gives 7, and a=4 alone gives 4.
 */
using System.Web.Mvc;
using System.Web.UI;
using WebApplication1.ActionFilers;

namespace WebApplication1.Controllers
{
    public class ExempleFiltreActionController : Controller
    {
        // GET: ExempleFiltreAction?a=4&b=3
        // GET: ExempleFiltreAction/Index?a=4&b=3
        [OutputCache(Duration = 600, Location = OutputCacheLocation.Server)]
        [HorairesDAcces("11:48", "22:50")]
        public ActionResult Index(int? a, int? b)
        {
            ViewBag.A = a;
            ViewBag.B = b;
            return View((a ?? 0) + (b ?? 0));
        }
    }
}
