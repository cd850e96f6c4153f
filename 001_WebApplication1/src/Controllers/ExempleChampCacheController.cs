using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleChampCacheController : Controller
    {
        // GET et POST: /ExempleChampCache/
        public ActionResult Index()
        {
            // Mémoriser l'heure de la dernière requête dans un champ cache du formulaire
            // formatée en utilisant la description de "General date/time pattern" (G)
            // de l'article nommé "standard DATE and TIME format strings" dans MSDN * 
            ViewBag.Precedent = DateTime.Now.ToString("G");

            // Réceptionner les cases cochées (au 2ème tour)
            // * Aucune NullReferenceException, grâce aux opérateurs ?. et ??
            string sr = Request.Form["r"] ;
            // "r" arrives as comma-separated values and is absent when no box is checked, so the
            // whole expression yields null; any non-integer item makes int.Parse throw.
            int[] rr = sr?.Split(new char[]{','}).Select(str => int.Parse(str)).ToArray();
            // With nothing checked, r becomes an empty array.
            int[] r = rr ?? new int[]{};

            // Message successif
            ViewBag.Questions = Questions;
            ViewBag.Selectionner=r;

            // Any posted field marks the second round; the first visit posts nothing.
            if (Request.Form.Count>0){
                // Reads back the "G" string stored on the previous request; both sides use the
                // current culture, so the round trip relies on it staying the same.
                var prec = DateTime.Parse(Request.Form["precedent"]);
                var duree = (DateTime.Now - prec).TotalSeconds;
                // Only the count is checked: for example, 5 boxes checked out of 5 questions
                // counts as correct.
                string qualite = r.Length == Questions.Length ? "correctement" : "de travers"; // opérateur ? qu'on oubli !
                ViewBag.Message = String.Format("Il vous a fallu {0:0.00} seconde(s) pour répondre {1} !\nVous pouvez rejouer.", duree, qualite);  
             }
            else
            {
                 ViewBag.Message = "Répondez vite, répondez bien !";
            }

            // Envoi de la vue comme d'habitude
            return View();
        }

        static String[] Questions = new string[]{
            "Un sport de combat",
            "Un produit de 1ère nécessité",
            "Un sport d'équipe",
            "Une religion monothéiste",
            "La seule faiblesse de Chuck Norris"
        };  

    }
}
