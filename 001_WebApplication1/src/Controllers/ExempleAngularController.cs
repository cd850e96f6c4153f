/*
 * Renders the Angular example views, each action using the view named after it. MsAjax serves the
 * MicrosoftAjax.js script from embedded resources.
 */
using System.Web.Mvc;
using System.Reflection;
using System.Web.UI;

namespace WebApplication1.Controllers
{
    public class ExempleAngularController : Controller
    {
        // GET: ExempleAngular
        public ActionResult Index()
        {
            return View();
        }

        // GET: ExempleAngular/FormationControllerSimple
        public ActionResult FormationControllerSimple()
        {
            return View();
        }

        public ActionResult UtilisationServiceHttp()
        {
            return View();
        }

        public ActionResult ServiceMaison()
        {
            return View();
        }

        public ActionResult NgEtMsAjax()
        {
            return View();
        }

        public ActionResult DataBindingEtValidation()
        {
            return View();
        }

        public ActionResult NgRepeat()
        {
            return View();
        }

        public ActionResult VuesEtRoutes()
        {
            return View();
        }

        /// <summary>
        /// Cacheable on the client, on proxies and on the server for int.MaxValue seconds, so
        /// repeat requests can be answered from a cache instead of reading the resource again.
        /// </summary>
        [OutputCache(Location = OutputCacheLocation.Any, Duration = int.MaxValue)]
        public FileStreamResult MsAjax()
        {           
            // The script is a manifest resource of the assembly that defines ScriptManager. The
            // returned FileStreamResult writes the stream to the response and disposes it
            // afterwards.
            return File(
                Assembly.GetAssembly(typeof(ScriptManager))
                    .GetManifestResourceStream("MicrosoftAjax.js"),
                "application/javascript");
        }
    }
}
