using System.Web.Mvc;

namespace WebApplication1.Controllers {

  /// <summary>Cette classe ne sert qu'à afficher une page qui empaquette le layout.</summary>
  public class ExempleLayoutController : Controller {
    /// <summary>
    /// Renders the default Index view with no model or ViewBag data.
    /// </summary>
    public ActionResult Index() { return View(); }
  }
}
