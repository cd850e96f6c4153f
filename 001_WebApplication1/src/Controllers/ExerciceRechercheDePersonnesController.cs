/*
 * Searches people by title, last name, first name and phone, and caches each result list for 30
 * seconds. Index fills ViewBag.Titres from AnnuaireEntities.TitresEnCache and renders the "Index"
 * view. Rechercher handles the POST of that same action name. It builds a cache key from the
 * trimmed filters, reuses a cached list when one is there, and otherwise queries the database and
 * stores the list. It ends by calling Index so the title list is set again.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExerciceRechercheDePersonnesController : Controller
    {
        // GET: ExerciceRechercheDePersonnes
        public ActionResult Index()
        {
            ViewBag.Titres = AnnuaireEntities.TitresEnCache.Values;
            return View("Index");
        }

        [HttpPost, ActionName("Index")]
        public ActionResult Rechercher(short? titreId, string nom, string prenom, string telephone)
        {
            nom = nom?.Trim();
            prenom = prenom?.Trim();
            telephone = telephone?.Trim();
            // The key lists the filters in the order titre/nom/prenom/telephone, and a null value
            // adds nothing. For example, titreId 2 and nom "abc" give "2/abc//".
            string cle = $"{titreId}/{nom}/{prenom}/{telephone}";

            // "///" means every filter is null or empty, including whitespace-only input that the
            // trimming reduced to "".
            if (cle == "///")
            {
                ModelState.AddModelError(string.Empty, "Filtrez un mimimum, quand même !");
                return Index();
            }

            var lstPersonnes = (List<Personne>)HttpContext.Cache[cle];
            if(lstPersonnes == null)
            {
                using(var context = new AnnuaireEntities())
                {
                    // Include loads each person's Titre for the view. AsNoTracking keeps the
                    // entities detached so they can outlive the context in the cache.
                    var personnes = context.Personnes.Include("Titre").AsNoTracking();
                    // Each filter is applied only when it is given, so the filters combine as AND.
                    // The text filters match substrings.
                    if(titreId.HasValue)
                        personnes = personnes.Where(p => p.TitreId == titreId.Value);
                    if(!string.IsNullOrWhiteSpace(prenom))
                        personnes = personnes.Where(p => p.Prenom.Contains(prenom));
                    if (!string.IsNullOrWhiteSpace(nom))
                        personnes = personnes.Where(p => p.Nom.Contains(nom));
                    if (!string.IsNullOrWhiteSpace(telephone))
                        personnes = personnes.Where(p => p.Telephone.Contains(telephone));

                    lstPersonnes = personnes.ToList();
                    // The expiry is absolute, so the entry is dropped 30 seconds after it is
                    // stored, even if it keeps being read.
                    HttpContext.Cache.Add(cle, lstPersonnes, null, DateTime.Now.AddSeconds(30), 
                        System.Web.Caching.Cache.NoSlidingExpiration, 
                        System.Web.Caching.CacheItemPriority.Normal, null);
                }
            }
            else
                ViewBag.Message = "Les données étaient présentes en cache !";

            ViewBag.Resultats = lstPersonnes;
            return Index();
        }
    }
}
