using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers {

  public class ExempleVuesPartiellesController : Controller {
    public ActionResult Index() { return View(); }


    /// <summary>Action juste destinée à être appelée dans une autre vue avec "Html.Action".</summary>
    /// <param name="format">Format éventuel du nom ("{0}" par défaut).</param>
    [ChildActionOnly]
    public ActionResult LireNom(string format) {
      // Anonymous visitors are shown as "Inconnu".
      string nom = User.Identity.IsAuthenticated ? User.Identity.Name : "Inconnu";
      // A null format becomes "{0}", which shows the name unchanged.
      return PartialView(new NomFormatable { Nom=nom, Format = format??"{0}" });
    }


    /// <summary>Même chose, mais destinée à être appelée par AJAX : renvoie la vue partielle sans le layout.</summary>
    public ActionResult LireNomPourAjax(string format) {
      string nom = User.Identity.IsAuthenticated ? User.Identity.Name : "Inconnu";
      // The view name is given explicitly so that both actions render the same LireNom partial.
      return PartialView("LireNom", new NomFormatable { Nom=nom, Format = format??"{0}" });
    }
  }
}
