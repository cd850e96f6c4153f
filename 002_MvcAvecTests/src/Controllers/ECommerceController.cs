/*
 * Lists the stock and adds quantities to, or removes them from, an article in the session cart,
 * refusing any cart quantity above the stock quantity. Success redirects to the cart page, while a
 * refusal re-renders the stock list with an error in ViewBag.
 */
namespace MvcAvecTests.Controllers
{
    using MvcAvecTests.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public class ECommerceController : Controller
    {
        public ActionResult Index()
        {
            return View("Index", Article.Stock.Values.ToList());
        }

        [HttpGet]
        [ActionName("Ajouter")]
        public ActionResult AjouterGet()
        {
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Ajouter(int id, int nb)
        {
            Article artStock = Article.Stock[id];

            if (Article.Caddie.TryGetValue(id, out var artCaddie))
            {
                // A negative nb lowers the quantity, and reaching zero or less drops the entry,
                // e.g. 3 in the cart with nb = -3 gives 0 and removes it.
                if ((artCaddie.Quantite += nb) < 1)
                    Article.Caddie.Remove(id);
                else if (artCaddie.Quantite > artStock.Quantite)
                {
                    // Undoes the increase so the cart keeps its previous count, e.g. 95 + 10
                    // against a stock of 100 reverts to 95.
                    artCaddie.Quantite -= nb;
                    ViewBag.Erreur = "Pas assez de stock !";
                    return Index();
                }
            } else if (nb > 0)
            {
                if (artStock.Quantite < nb)
                {
                    ViewBag.Erreur = "Pas assez de stock !";
                    return Index();
                }
                // The cart gets its own Article instance, so later changes to the cart quantity
                // leave the stock entry untouched. When the article is absent and nb is zero or
                // less, nothing is added.
                Article.Caddie.Add(id, new Article(id, artStock.Nom, artStock.Prix, nb));
            }

            return RedirectToAction("Index", "Caddie");
        }
    }
}
