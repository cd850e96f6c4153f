/*
 * Serves one person at a time to the "UnePersonne" partial view, stepping through the people
 * ordered by Id (first, previous, next, last) or reloading one by Id, each with its Titre loaded.
 * Every action shares one context, created with the controller and released in Dispose.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExerciceParcoursAjaxController : Controller
    {
        /// <summary>
        /// This context lives exactly as long as the controller instance, so Dispose must keep
        /// releasing it.
        /// </summary>
        AnnuaireEntities DC = new AnnuaireEntities();

        // GET: ExerciceParcoursAjax
        /// <summary>
        /// Page du parcours de la liste de personnes
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }
        public PartialViewResult AllerPremier()
        {
            Personne personne = DC.Personnes.Include(p => p.Titre).OrderBy(p => p.Id).FirstOrDefault();
            return PartialView("UnePersonne", personne);
        }

        /// <summary>
        /// aller a l'enreg antérieur
        /// </summary>
        public PartialViewResult AllerPrecedent(Guid id)
        {
            ViewBag.AncienId = id;
            // Previous means the largest Id below the current one; before the first person
            // FirstOrDefault yields null, and the view receives null with AncienId still set.
            Personne personne = DC.Personnes.Include(p => p.Titre).OrderByDescending(p => p.Id).Where(p => p.Id.CompareTo(id) < 0).FirstOrDefault();
            return PartialView("UnePersonne", personne);
        }
        public PartialViewResult AllerSuivant(Guid id)
        {
            ViewBag.AncienId = id;
            // Mirrors AllerPrecedent: the smallest Id above the current one, or null past the
            // last.
            Personne personne = DC.Personnes.Include(p => p.Titre).OrderBy(p => p.Id).Where(p => p.Id.CompareTo(id) > 0).FirstOrDefault();
            return PartialView("UnePersonne", personne);
        }
        public PartialViewResult AllerDernier()
        {
            Personne personne = DC.Personnes.Include(p => p.Titre).OrderByDescending(p => p.Id).FirstOrDefault();
            return PartialView("UnePersonne", personne);
        }
        public PartialViewResult Rafraichir(Guid id)
        {
            // Unlike the navigation actions, First throws when the Id no longer exists.
            Personne personne = DC.Personnes.Include(p => p.Titre).First(p => p.Id.Equals(id));
            return PartialView("UnePersonne", personne);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DC.Dispose();
            base.Dispose(disposing);
        }

    }
}
