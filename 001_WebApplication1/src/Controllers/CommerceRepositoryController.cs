/*
 * Shows a cart and a stock held by an ArticleCommerceRepositoryBase, and lets POST requests add an
 * article or empty the cart. The repository comes from ArticleCommerceRepositoryFactory on first
 * use and is disposed with the controller. After a change, Ajouter and Vider call Index directly,
 * so the updated state is rendered in the same response.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Repositories.ArticleCommerceRepository;

namespace WebApplication1.Controllers
{
    public class CommerceRepositoryController : Controller
    {
        // GET: CommerceRepository
        ArticleCommerceRepositoryBase _Repository;
        /// <summary>
        /// Created on first access, so _Repository stays null until then, and Dispose relies on
        /// that to skip releasing it.
        /// </summary>
        ArticleCommerceRepositoryBase Repository
        {
            get
            {
                if (_Repository == null) _Repository = ArticleCommerceRepositoryFactory.Instancier();
                return _Repository;
            }
        }

        public ActionResult Index()
        {
            ViewBag.Caddie = Repository.ListerCaddie();
            ViewBag.Stock = Repository.ListerStock();
            return View("Index");
        }

        public ActionResult Ajouter(Guid? id)
        {
            // The method is checked by hand rather than by an attribute, so any non-POST request
            // is redirected to Index without touching the cart.
            if (Request.HttpMethod != "POST")
                return RedirectToAction("Index");

            var article= Repository.AjouterAuCaddie(id.Value);
            ViewBag.ArticleAjoute = article;
            return Index();          
        }

        // POST: CommerceRepository/Vider        
        public ActionResult Vider()
        {
            if (Request.HttpMethod != "POST")
                return RedirectToAction("Index");

            Repository.ViderCaddie();
            return Index();            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _Repository != null) _Repository.Dispose();
            base.Dispose(disposing);
        }
    }
}
