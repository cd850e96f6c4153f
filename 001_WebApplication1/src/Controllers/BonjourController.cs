/*
 * Serves greeting pages. Index puts the server time in ViewBag. Bonjour1 and Bonjour2 build an
 * Individu from the posted nom and prenom fields and pass it through ViewData or ViewBag. Bonjour
 * lets model binding fill the Individu and passes it as the view model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class BonjourController : Controller
    {
        // GET: Bonjour
        public ActionResult Index()
        {
            ViewBag.Maintenant = DateTime.Now;
            return View();
        }

        public ActionResult Bonjour1()
        {
            ViewData["Personne"] = new Individu
            {
                Nom = Request.Form["nom"],
                Prenom = Request.Form["prenom"]
            };
            return View("Bonjour1");
        }

        public ActionResult Bonjour2()
        {
            ViewBag.Personne = new Individu
            {
                Nom = Request.Form["nom"],
                Prenom = Request.Form["prenom"]
            };
            return View("Bonjour2");
        }

        public ActionResult Bonjour(Individu personne)
        {
            return View("Bonjour", personne);
        }

        /// <summary>
        /// Requests must use the action name AuRevoir, because ByeBye no longer matches an action.
        /// </summary>
        [ActionName("AuRevoir")]
        public ActionResult ByeBye()
        {
            return View("AuRevoir");
        }
    }
}
