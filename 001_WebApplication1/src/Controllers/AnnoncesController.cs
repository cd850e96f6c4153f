/*
 * Lists classified ads with their author and deletes one through a confirmation page followed by a
 * POST. Both steps use one Entity Framework context that the controller owns and disposes with
 * itself.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class AnnoncesController : Controller
    {
        private PetitesAnnoncesContext db = new PetitesAnnoncesContext();

        public ActionResult Index()
        {
            // Include loads each ad's Redacteur in the same query, so the view needs no extra load
            // per row.
            var annonces = db.Annonces.Include(a => a.Redacteur);
            return View(annonces.ToList());
        }

        // GET: Annonces/Delete/5
        public ActionResult Delete(Guid? id)
        {
            if (id == null) return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            Annonce annonce = db.Annonces.Find(id);
            if (annonce == null) return HttpNotFound();
            return View(annonce);
        }

        // POST: Annonces/Delete/5
        [HttpPost, ActionName("Delete")]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(Guid id)
        {
            // The ad is looked up again on POST, so a row removed since the confirmation page
            // yields 404 instead of an exception.
            Annonce annonce = db.Annonces.Find(id);
            if (annonce == null) return HttpNotFound();
            db.Annonces.Remove(annonce);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) db.Dispose();
            base.Dispose(disposing);
        }
    }
}
