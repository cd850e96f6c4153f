using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;
using ArticleCommerceRepository = WebApplication1.Repositories.ArticleCommerceRepository;

namespace WebApplication1.Controllers {

  /// <summary>Cet exemple montre deux façons de faire une liste déroulante :
  /// - à la standard http (méthode Index avec doc dans la vue) : on a accès qu'à l'id du select.
  /// - au niveau du Controller : on a accès à l'article sélectionné.</summary>
  public class ExempleDropDownListController : Controller {

    public ActionResult Index() {
      lock(Article.Stock) {
        // ToList() runs the query while the lock is held; a deferred Select would read Stock after
        // release.
        ViewBag.OptionsDuSelect =
          Article.Stock.Values.Select(a=> new SelectListItem() {
            Text = $"{a.Nom} - {a.PrixVente} € ({a.Quantite})",
            Value = a.Id.ToString()
          })
          .ToList(); // On projette les articles en SelectListItem.
        // Passes ArticleCommerce projections, not the Article objects themselves.
        ViewBag.Articles = // On ne passe que les infos utiles en vue.
          Article.Stock.Values
            .Select(a=> new ArticleCommerceRepository.ArticleCommerce(a))
            .ToList();
      }
      return View();
    }

    [HttpPost] // <= Cette action valide le POST.
    public string Index(Guid? idArticleParCtrlr, Guid? idArticleParVue) {
      Article articlePrisParCtrlr, articlePrisParVue;
      // When no article matches, the out variable stays null and ?.Nom gives null for that line.
      Article.Stock.TryGetValue(idArticleParCtrlr.GetValueOrDefault(), out articlePrisParCtrlr);
      Article.Stock.TryGetValue(idArticleParVue.GetValueOrDefault(), out articlePrisParVue);
      // The string goes back as raw HTML, so article names are encoded before being put in it.
      return $"1er article : {HttpUtility.HtmlEncode(articlePrisParCtrlr?.Nom)}<br />2nd article : {HttpUtility.HtmlEncode(articlePrisParVue?.Nom)}";
    }
  }
}
