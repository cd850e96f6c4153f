/*
 * Shows an employee entry form and checks each submission on the server. Both actions render the
 * "Index" view. Index and the success path put an empty Poste value into ModelState so that field
 * displays empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExoEmployeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Enregistrez des employés : ";
            ModelState.SetModelValue("Poste", new ValueProviderResult(string.Empty, string.Empty, 
                System.Globalization.CultureInfo.InvariantCulture));
            return View();
        }

        [HttpPost, ActionName("Index")]
        public ActionResult Creer(Employe nvEmploye)
        {
            // Any Id that is a multiple of 10 is rejected, for example 30, 0 or -20.
            if (nvEmploye.Id % 10 == 0)  // Exemple de validation côté serveur
            {
                ModelState.AddModelError("Id", "Cet Id est déjà utilisé");
            }

            if (!ModelState.IsValid)
            {
                ViewBag.Message = "La vérification JS n'a pas ralé (ou est désactivée), mais le serveur n'est pas content : ";
                // This counts the property errors before the summary error is added, so the
                // summary does not count itself.
                int nbErreurs = ModelState.Values.SelectMany(ms => ms.Errors).Count();
                ModelState.AddModelError(string.Empty, $"C'est la cata. {nbErreurs} erreur(s) sur les propriétés.");
                return View("Index");
            }
            else
            {
                // Input helpers read ModelState before the model. Clearing it is what makes the
                // next form display empty.
                ModelState.Clear();  // Clear les champs de saisie car il n'y a plus eu d'erreur
                ModelState.SetModelValue("Poste", new ValueProviderResult(string.Empty, string.Empty,
                    System.Globalization.CultureInfo.InvariantCulture));
                ViewBag.Message = $"Employé {nvEmploye.Nom} créé. Passez au suivant : ";
                return View("Index");
            }
        }
    }
}
