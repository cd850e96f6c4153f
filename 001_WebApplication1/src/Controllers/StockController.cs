/*
 * Shows every stocked article and applies posted prices and quantities to them in place, both
 * under a lock on the shared Article.Stock.
 */
using System.Web.Mvc;
using WebApplication1.Models;
using System.Linq;
using System;

namespace WebApplication1.Controllers
{
    public class StockController : Controller
    {
        [HttpGet]
        public ActionResult Index()
        {
            lock (Article.Stock) {
                return View("Index", Article.Stock.Values.ToArray());
            }
        }

        [HttpPost]
        public ActionResult Index(Article[] nvStock)
        {
            lock (Article.Stock) {
                foreach (var a in nvStock) {
                    // The stored article is looked up by Id and only its three edited fields
                    // change, so its other data stays.
                    var old = Article.Stock[a.Id];
                    old.PrixAchat = a.PrixAchat;
                    old.PrixVente = a.PrixVente;
                    old.Quantite = a.Quantite;
                }
                return View("Index", Article.Stock.Values.ToArray());
            }
        }
    }
}
