/*
 * Create, read, update and delete actions for Northwind shippers share one Entity Framework
 * context per controller instance, which is disposed with the controller. Each GET action that
 * takes an id answers 400 when the id is missing and 404 when no row matches. Each writing POST
 * requires an anti-forgery token and redirects to Index on success. Create and Edit redisplay the
 * form with its validation errors when the model is invalid.
 */
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ShippersController : Controller
    {
        private NorthwindEntities db = new NorthwindEntities();

        // GET: Shippers
        public ActionResult Index()
        {
            return View(db.Shippers.ToList());
        }

        // GET: Shippers/Details/5
        public ActionResult Details(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            // Find checks entities already tracked by the context before querying the database,
            // and returns null rather than throwing when the key is absent.
            Shipper shipper = db.Shippers.Find(id);
            if (shipper == null)
            {
                return HttpNotFound();
            }
            return View(shipper);
        }

        // GET: Shippers/Create
        public ActionResult Create()
        {
            return View();
        }

        // POST: Shippers/Create
        // Pour éviter les attaques par sur-validation, activez les propriétés que vous voulez lier. 
        // Pour plus de détails, consultez  https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create([Bind(Include = "ShipperID,CompanyName,Phone")] Shipper shipper)
        {
            // The Bind list limits model binding to ShipperID, CompanyName and Phone, so other
            // posted fields are ignored.
            if (ModelState.IsValid)
            {
                db.Shippers.Add(shipper);
                db.SaveChanges();
                return RedirectToAction("Index");
            }

            return View(shipper);
        }

        // GET: Shippers/Edit/5
        public ActionResult Edit(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            Shipper shipper = db.Shippers.Find(id);
            if (shipper == null)
            {
                return HttpNotFound();
            }
            return View(shipper);
        }

        // POST: Shippers/Edit/5
        // Pour éviter les attaques par sur-validation, activez les propriétés que vous voulez lier. 
        // Pour plus de détails, consultez  https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit([Bind(Include = "ShipperID,CompanyName,Phone")] Shipper shipper)
        {
            if (ModelState.IsValid)
            {
                // Marking the detached instance Modified attaches it and flags every property as
                // changed. SaveChanges then sends one UPDATE of all columns with no prior read. If
                // no row matches, Entity Framework throws DbUpdateConcurrencyException.
                db.Entry(shipper).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View(shipper);
        }

        // GET: Shippers/Delete/5
        public ActionResult Delete(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            Shipper shipper = db.Shippers.Find(id);
            if (shipper == null)
            {
                return HttpNotFound();
            }
            return View(shipper);
        }

        // POST: Shippers/Delete/5
        [HttpPost, ActionName("Delete")]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(int id)
        {
            // The row is looked up again on POST, so one removed since the confirmation page
            // yields 404.
            Shipper shipper = db.Shippers.Find(id);
            if (shipper == null)
            {
                return HttpNotFound();
            }
            db.Shippers.Remove(shipper);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
