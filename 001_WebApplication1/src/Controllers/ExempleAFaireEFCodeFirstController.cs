/*
 * Lists, adds and deletes Tache rows through one AFaireContext per controller instance, which
 * Dispose releases. After a change, the actions call Index directly to render the updated list in
 * the same response.
 */
using System;
using System.Data.Entity;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleAFaireEFCodeFirstController : Controller
    {
        AFaireContext DC = new AFaireContext();

        public ActionResult Index()
        {
            // The DbSet itself is the model, so the query runs while the view enumerates it, and
            // the context must still be open at that point.
            return View("Index", DC.Taches);
        }

        public ActionResult Ajouter(string nomTache)
        {
            // Null means no nomTache value was sent, which leads to a redirect. An empty or blank
            // name only redisplays the list without saving.
            if (nomTache == null)
                return RedirectToAction("Index");

            if (!string.IsNullOrWhiteSpace(nomTache))
            {
                var nvTache = new Tache { Nom = nomTache, Echeance = DateTime.Now, NbParticipants = 1 };
                DC.Taches.Add(nvTache);
                DC.SaveChanges();
            }
            return Index();
        }

        public ActionResult Supprimer(Guid? id)
        {
            if (!id.HasValue)
                return RedirectToAction("Index");

            // A stub holding only the key is marked Deleted, so SaveChanges issues the delete
            // without loading the row first.
            DC.Entry(new Tache { Id = id.Value }).State = EntityState.Deleted;
            try
            {
                DC.SaveChanges();
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)
            {
                // The row was already deleted, e.g. by a double submit: the list is shown as it is.
            }

            return Index();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DC.Dispose();
            base.Dispose(disposing);
        }
    }
}
