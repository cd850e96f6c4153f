using System.Linq;
using System.Web;
using System.Web.Http.Results;
using System.Web.Mvc;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WebApplication1.Areas.Calculs.Controllers;
using WebApplication1.Controllers;
using WebApplication1.Models;

namespace WebApplication1.Tests
{
    [TestClass]
    public class DemarrageTests
    {
        [TestMethod]
        public void AdditionDeLaZoneCalculs()
        {
            Assert.AreEqual(7, ((ViewResult)new AdditionController().Index(2, 5)).Model);
            // A missing second operand counts as zero: 2 + null gives 2.
            Assert.AreEqual(2, ((ViewResult)new AdditionController().Index(2, null)).Model);
        }

        [TestMethod]
        public void WebApiListeLesProduitsDeLaBase()
        {
            using (var api = new ExempleProductsWebApiController())
            {
                // The element type has no ProductName known at compile time, so the name is read
                // by reflection.
                var noms = api.GetProducts().ToList().Select(p => (string)p.GetType().GetProperty("ProductName").GetValue(p)).ToList();
                CollectionAssert.Contains(noms, "Chai");
            }
        }

        /// <summary>
        /// Startup, run by the OWIN module, registers the user manager that the controllers
        /// take from the request's OWIN context; a role given through it is kept in the base.
        /// </summary>
        [TestMethod]
        public void GestionnaireDUtilisateursDuContexteOwin()
        {
            var ctx = ContexteDeTest.Preparer(new BonjourController()).HttpContext;
            var gestionnaire = ctx.GetOwinContext().GetUserManager<ApplicationUserManager>();
            // The same instance both times: one manager per request, as Startup registers it.
            Assert.AreSame(gestionnaire, ctx.GetOwinContext().GetUserManager<ApplicationUserManager>());
            string idDemo = "1d000000-0000-4000-8000-000000000002";
            gestionnaire.AddToRole(idDemo, "Gestionnaire");
            // A fresh context reads the base itself rather than the manager's own context.
            using (var db = new ApplicationDbContext())
                Assert.IsTrue(db.Roles.Single(r => r.Name == "Gestionnaire").Users.Any(u => u.UserId == idDemo));
            // Removed again, so the demo user starts each run without the role.
            gestionnaire.RemoveFromRole(idDemo, "Gestionnaire");
            using (var db = new ApplicationDbContext())
                Assert.IsFalse(db.Roles.Single(r => r.Name == "Gestionnaire").Users.Any(u => u.UserId == idDemo));
        }
    }
}
