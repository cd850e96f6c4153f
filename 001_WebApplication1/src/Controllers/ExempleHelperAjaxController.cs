/*
 * Demo target for an Ajax helper: ActionAjax waits 1.5 seconds, then returns a plain-text product.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Threading;

namespace WebApplication1.Controllers
{
    public class ExempleHelperAjaxController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult ActionAjax( int valeur, int fois )
        {
            Thread.Sleep( 1500 );
            // With valeur 3 and fois 4: "OK, 4 x 3 = 12".
            return Content( $"OK, { fois } x { valeur } = { fois * valeur }" );
        }
    }
}
