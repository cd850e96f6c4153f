/*
 * Shows every Titre with its Personnes, read from the directory database.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleJQueryUIController : Controller
    {
        // GET: ExempleJQueryUI
        public ActionResult Index()
        {
            using( AnnuaireEntities db = new AnnuaireEntities() )
            {
                // ToList and Include load everything before the using block disposes the context,
                // so the view needs no open connection.
                return View( db.Titres.Include( modele => modele.Personnes ).ToList() );
            }
        }
    }
}
