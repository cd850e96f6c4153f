using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExerciceAnnuaireController : Controller
    {
        // Au lancement de cet exo, un accueil montrera les titres disponibles, grâce
        // à l'objet Titres qui a été initialisé en cache pour l'application entière.
        // L'onglet "Préférences" demandera aussi si l'on peut changer le "tailleDePage",
        // affiché par défaut, et stocké à l'aide d'un accès en session.
        // On va ici accéder aux personnes + titres, avec les résultats gardés en Cache
        // quete des paramètres par défaut (stockés en session)
        private const int TaillePageParDefaut = 5;
        private int TaillePage
        {
            get
            {
                // With no stored choice the default of 5 is used; the setter stores a boxed int,
                // which is what the cast expects.
                return (int)(Session["TaillePage"] ?? TaillePageParDefaut);
            }
            set
            {
                Session["TaillePage"] = value;
            }
        }

        // GET: ExerciceAnnuaire
        public ActionResult Index(string btRechercher, Personne filtre, string tri, int? page, Guid? idEnEdition)
        {
            // tables ref dont on a besoin pour une lecture en mode read only
            ViewBag.Titres = AnnuaireEntities.TitresEnCache.Values;

            // accès au choix de session
            ViewBag.TaillePage = TaillePage;

            // Guid.Empty stands for no person in edit.
            ViewBag.IdEnEdition = idEnEdition ?? Guid.Empty;

            // sans aucun paramètre, on affiche simplement le formulaire
            if (btRechercher == null && tri == null && page == null && idEnEdition == null)
            {
                // With no parameter at all, the filter is not read and no search runs.
                return View();
            }
            else
            {
                // sans page demandée, on commence à la première (0)
                page = page ?? 0;

                // toutes ces valeurs peuvent provenir de champs libres, on les nettoie
                filtre.Nom = (filtre.Nom ?? String.Empty).Trim();
                filtre.Prenom = (filtre.Prenom ?? String.Empty).Trim();
                filtre.Telephone = (filtre.Telephone ?? String.Empty).Trim();

                // au moins un des filtres doit être rempli :
                string cle = String.Format("{0}/{1}/{2}/{3}", filtre.TitreId, filtre.Nom, filtre.Prenom, filtre.Telephone);

                // Fields were trimmed and nulls replaced first, so whitespace-only input counts as
                // empty and "0///" means no title and no text filter. Example: title 2 and name
                // "Dupont" give the key "2/Dupont//".
                if (cle== "0///") // comparaison à : 0+String.Empty+String.Empty+String.Empty
                {
                    ModelState.AddModelError(String.Empty, "Filtrez un mimimum, quand même !");
                    return View();
                }

                // la liste de personnes d'un même filtre est gardée 30 secondes dans le cache du serveur :
                // tri, page et idEnEdition ne rechargent pas la base tant que le filtre ne change pas
                List<Personne> ListePersonnes = (List<Personne>)HttpContext.Cache[cle];
                // The key holds only the filter, so sorting, paging or editing reuse the same list
                // until its 30-second expiry; Cache.Add leaves an entry already under that key
                // untouched.
                if (ListePersonnes == null)
                {
                    using (AnnuaireEntities DC = new AnnuaireEntities())
                    {
                        var query = DC.Personnes
                                        .Include("Titre")
                                        .AsNoTracking();
                        if (filtre.TitreId != 0)
                            query = query.Where(p => p.TitreId == filtre.TitreId);
                        if (!string.IsNullOrWhiteSpace(filtre.Prenom))
                            query = query.Where(p => p.Prenom.Contains(filtre.Prenom));
                        if (!string.IsNullOrWhiteSpace(filtre.Nom))
                            query = query.Where(p => p.Nom.Contains(filtre.Nom));
                        if (!string.IsNullOrWhiteSpace(filtre.Telephone))
                            query = query.Where(p => p.Telephone.Contains(filtre.Telephone));
                        ListePersonnes = query.ToList();
                        // no callback on removed item in cache mechanism
                        HttpContext.Cache.Add(cle, ListePersonnes, null, DateTime.Now.AddSeconds(30), System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);
                    }
                }
                else
                    ViewBag.Message = "Les données étaient présentes en cache !";

                // on choie le tri
                switch (tri)
                {
                    case "civilite_asc":
                        // Sorting by Id after the main key keeps ties in a fixed order, so
                        // consecutive pages neither repeat nor skip anyone.
                        ListePersonnes = ListePersonnes.OrderBy(p => p.TitreId).ThenBy(p => p.Id).ToList();
                        break;
                    case "civilite_desc":
                        ListePersonnes = ListePersonnes.OrderByDescending(p => p.TitreId).ThenBy(p => p.Id).ToList();
                        break;
                    case "nom_desc":
                        ListePersonnes = ListePersonnes.OrderByDescending(p => p.Nom).ThenBy(p => p.Id).ToList();
                        break;
                    default:
                        // A null or unknown sort falls back to name ascending and is written back
                        // so the view gets the sort actually used.
                        tri = "nom_asc"; // valeur par défaut...
                        ListePersonnes = ListePersonnes.OrderBy(p => p.Nom).ThenBy(p => p.Id).ToList();
                        break;
                }
                // dernière opération, on saute les n pages, on prend les m suivants !
                List<Personne> PagePersonnes = ListePersonnes.Skip(TaillePage * page.Value)
                                            .Take(TaillePage)
                                            .ToList();

                ViewBag.Resultats = PagePersonnes;
                ViewBag.Tri = tri;
                ViewBag.Page = page.Value;
                // This is the total before paging. Example: with 12 matches and 5 per page, page 2
                // skips 10 and shows the last 2.
                ViewBag.NbPersonnes = ListePersonnes.Count();

                return View(filtre);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Valider(Personne filtre, string tri, int? page, Guid idEnEdition, string nvTelephone)
        {
            // nécessaire pour un update : le contexte qui suivra la personne modifiée
            using (AnnuaireEntities AE = new AnnuaireEntities())
            {
                // on charge la personne pour poser les bons updates... ouille, bonjour les conflits...
                Personne P = AE.Personnes.Find(idEnEdition);
                P.Telephone = nvTelephone; // aucune validation du nouveau téléphone
                AE.SaveChanges();
                // on retire du cache la liste de ce filtre, pour qu'elle soit rechargée avec la nouvelle valeur
                string cle = String.Format("{0}/{1}/{2}/{3}", filtre.TitreId, filtre.Nom, filtre.Prenom, filtre.Telephone);
                // The key must be built exactly as in Index, otherwise the old list stays cached
                // until it expires.
                HttpContext.Cache.Remove(cle);
                // Sending back the filter, sort and page makes Index rebuild the same key and
                // reload from the database.
                return RedirectToAction("Index", new { filtre.Nom, filtre.Prenom, filtre.Telephone, filtre.TitreId, tri, page });
            }
        }

        public ActionResult Preferences(int? taillePage)
        {
            if (taillePage != null)
            {
                this.TaillePage = taillePage.Value;
                return RedirectToAction("Index");
            }
            return View(TaillePage);
        }

    }
}
