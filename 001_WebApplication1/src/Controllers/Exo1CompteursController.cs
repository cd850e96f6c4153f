/*
 * Reads an interaction count posted back by the form and increments it. Only when the count
 * reaches 1, meaning the first display without a posted count, does it bump the shared visit
 * counter on ModeleCompteurs. All counters are then passed to the view.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class Exo1CompteursController : Controller
    {
        public ActionResult Index()
        {
            // A missing field, as on a plain GET, counts as 0. A non-numeric value makes int.Parse
            // throw.
            int nbInteractionsUtilisateur = int.Parse(Request.Form["NbInteractions"] ?? "0");
            nbInteractionsUtilisateur++;

            if(nbInteractionsUtilisateur == 1)
                ModeleCompteurs.NbDeVisitesDuNavigateurSurLaPage++;
            else
            {
            }

            ViewBag.NbInteractions = nbInteractionsUtilisateur;
            ViewBag.NbDeVisitesDuNavigateurSurLaPage = ModeleCompteurs.NbDeVisitesDuNavigateurSurLaPage;
            ViewBag.NbDeVisitesDeLUtilisateurSurLeSite = ModeleCompteurs.NbDeVisitesDeLUtilisateurSurLeSite;
            ViewBag.NbDeVisiteurs = ModeleCompteurs.NbDeVisiteurs;

            return View();
        }
    }
}
