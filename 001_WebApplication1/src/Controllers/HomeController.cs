/*
 * Lists the controller source files found under ~/Controllers, removes the suffix from each name,
 * and passes the resulting names to the view.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace WebApplication1.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            // Liste des contrôleurs du projet
            string path = Server.MapPath("~/Controllers");
            // For example, "HomeController.cs" becomes "Home". Directory.GetFiles throws if the
            // folder does not exist.
            string[] lstControleurs = Directory.GetFiles(path, "*Controller.cs")
                .Select(c => Path.GetFileName(c).Replace("Controller.cs", string.Empty)).ToArray();

            return View(lstControleurs);
        }
    }
}
