/*
 * Adds two integers posted from a form and shows either the sum or the error text through ViewBag
 * on the Index view. A GET to the add action just redirects to Index.
 */
namespace MvcAvecTests.Controllers
{
    using System;
    using System.Web.Mvc;

    public class CalculatriceController : Controller
    {

        public ActionResult Index()
        {
            return View();
        }

        [HttpGet]
        public ActionResult Additionner()
        {
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Additionner(string n1, string n2)
        {
            try
            {
                int a = int.Parse(n1), b = int.Parse(n2);
                // Because of checked, an overflow throws instead of wrapping, e.g. 2147483647 + 1
                // raises OverflowException, whose message the catch displays.
                ViewBag.Resultat = checked(a + b);
            } catch (Exception e) {
                ViewBag.Resultat = string.Format("Erreur {0} : {1}", e.GetType().Name, e.Message);
            }
            return View("Index");
        }
    }
}
