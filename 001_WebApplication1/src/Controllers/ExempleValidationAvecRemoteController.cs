using System.Text.RegularExpressions;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers {

  /// <summary>Exemple de validation avec relation avec une méthode côté Serveur.
  /// - On vous montre ici aussi l'utilisation de TryUpdateModel.</summary>
  public class ExempleValidationAvecRemoteController: Controller {

    public ActionResult Index() {
      ViewBag.Message = "Créez votre premier agent secret";
      return View(new AgentSecret() { Niveau=Niveau.TresSecret });
    }

    /// <summary>Remarquez qu'on déclare la méthode de contrôleur sans le paramètre,
    /// mais elle va quand même bien en chercher un grace à TryUpdateModel.</summary>
    /// <remarks>TryUpdateModel va lire tout seul les valeurs du formulaire posté.</remarks>
    [HttpPost, ActionName("Index")]
    public ActionResult Creer2() {
      AgentSecret unAS = new AgentSecret();
      // TryUpdateModel fills unAS from the posted values and runs validation; false means at least
      // one error.
      if (!TryUpdateModel(unAS)) {
        ViewBag.Message = "Revoyez votre copie.";
        ModelState.AddModelError("Mission", "J'ai dû faire une validation côté serveur");
        return View(unAS);
      } else {
        ViewBag.Message = "OK. Agent créé. Créez autre agent.";
        // Clearing stops the posted values from reappearing in the empty form.
        ModelState.Clear();
        // Unlike the GET action, Niveau is not preset here.
        return View(new AgentSecret());
      }
    }


    /// <summary>Validation du code secret : uniquement des chiffres, lus de la même façon dans les deux sens
    /// (json en renvoi.)</summary>
    public JsonResult ValiderCodeSecret(string codeSecret, string nom) {
      // Rejects the empty string and anything other than digits.
      if (!Regex.IsMatch(codeSecret, @"^\d+$")) return Json(false, JsonRequestBehavior.AllowGet);
      // Compares mirrored pairs. For "12321", i = 0 and 1 test 1/1 and 2/2, and the middle digit
      // is never compared.
      for (int i=0;  i<codeSecret.Length/2;  i++) {
        if (codeSecret[i] != codeSecret[codeSecret.Length-i-1]) {
          return Json(false, JsonRequestBehavior.AllowGet);
        }
      }
      // Remote validation calls this via GET, so JSON must be allowed over GET.
      return Json(true, JsonRequestBehavior.AllowGet); // AllowGet : on accepte cette action server en GET.
    }
  }
}
