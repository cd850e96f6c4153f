using System.Collections.Generic;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers {

  /// <summary>Projet tout exprès pour illustrer l'édition multiple.</summary>
  public class ExempleEditionMultipleController : Controller {
    private static List<Individu> MesGens = new List<Individu>() {
      new Individu{ Prenom="Gérard", Nom="Mensoif" },
      new Individu{ Prenom="Justine", Nom="Titegout" },
      new Individu{ Prenom="Alex", Nom="Terrieur" }
    };

    public ActionResult Index() {
      // The view gets an array copy, so it never enumerates the shared list while another request
      // edits it.
      lock(MesGens) { return View(MesGens.ToArray()); } // <= On envoit une copie à la vue
    }

    [HttpPost]
    public ActionResult Index(Individu[] edition) {
      lock(MesGens) {
        // Entries are matched to MesGens by position; only Prenom and Nom are copied.
        for (int i=0, stop=edition.Length;  i<stop;  i++) { // <= edition ne contient que prénom/nom.
          MesGens[i].Prenom = edition[i].Prenom;
          MesGens[i].Nom = edition[i].Nom;
        }
        return View(MesGens.ToArray()); // <= On remontera une copie à la vue.
      }

    }
  }
}
