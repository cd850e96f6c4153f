/*
 * Manages a cart and a stock kept on the Article type itself, so every request and controller
 * instance sees the same collections. GET requests to Ajouter and Vider only redirect to Index.
 * The POST versions change the cart and then render Index in the same response, with ArticleAjoute
 * set after an add.
 */
using System;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class CommerceSimpleController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Caddie = Article.CaddieUtilisateur;
            ViewBag.Stock = Article.Stock;
            return View("Index");
        }

        [HttpGet]
        public ActionResult Ajouter()
        {
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Ajouter(Guid id)
        {
            Article a;
            if (Article.CaddieUtilisateur.TryGetValue(id, out a))
            {
                a.Quantite++; //Déjà dans le caddie
            }
            else
            {
                // The first add of an id copies the stock entry into a new Article with Quantite
                // 1, so changing the cart quantity never changes the stock object. Adding the same
                // id again takes the branch above and raises it to 2.
                var articleStock = Article.Stock[id];
                a = new Article
                {
                    Id = articleStock.Id,
                    Nom = articleStock.Nom,
                    PrixAchat = articleStock.PrixAchat,
                    PrixVente = articleStock.PrixVente,
                    Quantite = 1,
                };
                Article.CaddieUtilisateur.Add(a.Id, a);
            }
            ViewBag.ArticleAjoute = a;
            return Index();
        }

        [HttpPost]
        public ActionResult Vider()
        {
            Article.CaddieUtilisateur.Clear();
            return Index();
        }

        [HttpGet]
        [ActionName("Vider")]
        public ActionResult ViderGet()
        {
            return RedirectToAction("Index");
        }
    }
}
