/*
 * Lists and stores uploaded files in the folder named by the DossierFichiersUtilisateur setting. A
 * new file is renamed when its name is already taken.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Properties;

namespace WebApplication1.Controllers
{
    public class UploadController : Controller
    {
        public ActionResult Index()
        {
            if (ViewBag.Message == null) {
                ViewBag.Message = "Envoyez un fichier";
            }
            ViewBag.Fichiers = Directory.GetFiles(Server.MapPath(Settings.Default.DossierFichiersUtilisateur)).Select(f => Path.GetFileName(f));
            return View("Index");
        }

        private string FormaterFichierIndex(string f, int i) {
            var fd = Server.MapPath(Settings.Default.DossierFichiersUtilisateur);
            var b = Path.GetFileNameWithoutExtension(f);
            // Index 0 keeps the plain name, and a higher index is added before the extension. For
            // example, report.pdf with i = 2 gives report (2).pdf.
            var suffixe = i > 0 ?$" ({i})" : string.Empty;
            var ext = Path.GetExtension(f);
            return $"{fd}/{b}{suffixe}{ext}";
        }

        [HttpPost]
        [ActionName("Index")]
        public ActionResult Enregistrer(HttpPostedFileBase fichier)
        {
            // The application lock serializes uploads, so two requests cannot pick the same free
            // name between the Exists check and SaveAs.
            ControllerContext.HttpContext.Application.Lock();
            string nom;
            int i = 0;
            while (System.IO.File.Exists(nom = FormaterFichierIndex(fichier.FileName, i++)))
                ;
            fichier.SaveAs(nom);
            ControllerContext.HttpContext.Application.UnLock();
            ViewBag.Message = "Sauvé sous le nom " + Path.GetFileName(nom) + ", envoyez un autre fichier";
            // Index sets its default prompt only when ViewBag.Message is null, so the saved-name
            // text set here is shown.
            return Index();
        }
    }
}
