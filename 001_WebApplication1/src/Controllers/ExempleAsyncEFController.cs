/*
 * Async version of the task list. Tache rows are read, added and deleted through one AFaireContext
 * with awaited EF calls, and the context is disposed with the controller. After saving, Ajouter
 * and Supprimer await Index so the updated list is rendered in the same response.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleAsyncEFController : Controller
    {
        // GET: ExempleAsyncEF
        AFaireContext DC = new AFaireContext();

        public async Task<ActionResult> Index()
        {
            // ToListAsync runs the query before rendering, so the view enumerates an in-memory
            // list and no query runs synchronously while it is drawn.
            var taches = await DC.Taches.ToListAsync();
            return View("Index", taches);
        }

        // POST: ExempleAsyncEF/Ajouter         
        public async Task<ActionResult> Ajouter(string nomTache)
        {
            // A null nomTache redirects to Index. A blank name skips saving and only redisplays
            // the list.
            if (nomTache == null)
                return RedirectToAction("Index");

            if (!string.IsNullOrWhiteSpace(nomTache))
            {
                var nvTache = new Tache { Nom = nomTache, Echeance = DateTime.Now, NbParticipants = 1 };
                DC.Taches.Add(nvTache);
                await DC.SaveChangesAsync();
            }

            return await Index();
        }

        // POST: ExempleAsyncEF/Supprimer
        public async Task<ActionResult> Supprimer(Guid? id)
        {
            if (!id.HasValue)
                return RedirectToAction("Index");

            // Marking a key-only stub as Deleted lets SaveChangesAsync delete the row without
            // loading it first.
            DC.Entry(new Tache { Id = id.Value }).State = EntityState.Deleted;
            try
            {
                await DC.SaveChangesAsync();
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)
            {
                // The row was already deleted, e.g. by a double submit: the list is shown as it is.
            }

            return await Index();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DC.Dispose();
            base.Dispose(disposing);
        }
    }
}
