/*
 * Serves a form for creating an Individu: the GET action shows it prefilled with sample names, and
 * the POST action echoes the posted names, then shows a fresh prefilled form.
 */
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers {

  /// <summary>Exemple de vue avec un modèle exploitant notre propre TypeDeChampPourEditeur</summary>
  public class ExempleCustomTemplateController : Controller {

    public ActionResult Index() {
      ViewBag.Message = "Créez votre premier individu :";
      return View(new Individu() { Prenom="Prénom-Composé", Nom="Nom" });
    }


    [HttpPost]
    public ActionResult Index(Individu qq1) {
      ViewBag.Message = $"OK, {qq1.Prenom} {qq1.Nom} est créé. Saisissez un nouvel individu :";
      // Without clearing, the form helpers would redisplay the posted values kept in ModelState
      // instead of the new model's defaults.
      ModelState.Clear();
      return View(new Individu() { Prenom="Prénom-Composé", Nom="Nom" });
    }
  }
}
