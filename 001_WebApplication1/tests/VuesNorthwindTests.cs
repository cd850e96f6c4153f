/*
 * Tests of the Northwind controllers and of the [Authorize] rules on the security and
 * user-management examples, run against the application's databases. Poster prepares a
 * controller's request context and, when a name is given, replaces the user with a claims
 * principal carrying that name and Id. Autorise uses Poster to run AuthorizeAttribute's protected
 * AuthorizeCore by reflection. Noms reduces a product list view to its names. Several tests change
 * stored data: deletion attempts and role links, and the role test removes the link it added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Claims;
using System.Web;
using System.Web.Mvc;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WebApplication1.Controllers;
using WebApplication1.Models;

namespace WebApplication1.Tests
{
    [TestClass]
    public class VuesNorthwindTests
    {
        /// <summary>
        /// Id of the demo user, used both as the NameIdentifier claim and as the UserId expected in
        /// role links.
        /// </summary>
        const string IdDemo = "1d000000-0000-4000-8000-000000000002";
        /// <summary>
        /// Message expected whenever an action targets the unknown product 999.
        /// </summary>
        const string Disparu = "Le produit N°999 n'existe plus.";

        /// <summary>Requête POST d'un utilisateur connecté.</summary>
        static T Poster<T>(T c, string nom = null, string id = null) where T : Controller
        {
            ContexteDeTest.Preparer(c);
            // The user is replaced only after Preparer has set HttpContext.Current, so a null nom
            // leaves the request anonymous. The "Forms" authentication type makes the identity
            // authenticated, and a null id becomes an empty NameIdentifier.
            if (nom != null)
                HttpContext.Current.User = new ClaimsPrincipal(new ClaimsIdentity(new[] {
                    new Claim(ClaimTypes.Name, nom), new Claim(ClaimTypes.NameIdentifier, id ?? "") }, "Forms"));
            return c;
        }

        static bool Autorise(MemberInfo cible, string nom)
        {
            // The attribute used is the first [Authorize] on the member, inherited ones included,
            // checked against a fresh ShippersController context whose user is nom. A member
            // without that attribute makes the [0] index throw.
            return (bool)typeof(AuthorizeAttribute).GetMethod("AuthorizeCore", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
                cible.GetCustomAttributes(typeof(AuthorizeAttribute), true)[0], new object[] { Poster(new ShippersController(), nom).HttpContext });
        }

        /// <summary>
        /// Keeps the names in display order so CollectionAssert can compare order as well as
        /// content.
        /// </summary>
        static List<string> Noms(ActionResult r) =>
            ((IEnumerable<ProductPourListeViewModel>)((ViewResult)r).Model).Select(p => p.ProductName).ToList();

        [TestMethod]
        public void ShippersDetailsSansIdOuInconnu()
        {
            var c = new ShippersController();
            Assert.AreEqual("Speedy Express", ((Shipper)((ViewResult)c.Details(1)).Model).CompanyName);
            // A missing id is expected to give 400, and an unknown id for Edit a not-found result.
            Assert.AreEqual((int)HttpStatusCode.BadRequest, ((HttpStatusCodeResult)c.Details(null)).StatusCode);
            Assert.IsInstanceOfType(c.Edit(99), typeof(HttpNotFoundResult));
        }

        [TestMethod]
        public void FiltreTrieEtRefuseLaSuppressionSiLePrixAChange()
        {
            var c = Poster(new ExempleFiltreController());
            // Every expected name contains "Ch", so the spaces around the filter are expected to
            // be ignored. The names come highest price first.
            CollectionAssert.AreEqual(new[] { "Chartreuse verte", "Chef Anton's Cajun Seasoning", "Chang", "Chai", "Teatime Chocolate Biscuits" },
                Noms(c.Index("prix_desc", " Ch ")));
            // The asserted message shows that the stored price of Chai differs from the 18 sent,
            // so the deletion is refused.
            c.Supprimer(new Product { ProductID = 1, UnitPrice = 18 }, "nom_asc", null);
            StringAssert.StartsWith(c.ViewBag.Message, "Le prix du produit 'Chai' a changé");
            c.Supprimer(new Product { ProductID = 999 }, "nom_asc", null);
            StringAssert.StartsWith(c.ViewBag.Message, Disparu);
        }

        [TestMethod]
        public void TriEtAttachementConfirmentAuPrixDeLaBase()
        {
            var t = Poster(new ExempleTriController());
            Assert.AreEqual("Chartreuse verte", Noms(t.Index("prix_desc"))[0]);
            // Product 11 sent at price 1 gets a confirmation, while the attachment controller
            // below reports a price change for product 2 sent at 19.
            t.Supprimer(new Product { ProductID = 11, UnitPrice = 1 }, "prix_desc");
            StringAssert.StartsWith(t.ViewBag.Message, "Confirmation : le produit N°11");
            var a = Poster(new ExempleAttachementController());
            Assert.AreEqual("Guaraná Fantástica", Noms(a.Index())[0]);
            a.Supprimer(new Product { ProductID = 2, UnitPrice = 19 });
            StringAssert.StartsWith(a.ViewBag.Message, "Le prix du produit 'Chang' a changé");
            t.Supprimer(new Product { ProductID = 999 }, "prix_desc");
            StringAssert.StartsWith(t.ViewBag.Message, Disparu);
            a.Supprimer(new Product { ProductID = 999 });
            StringAssert.StartsWith(a.ViewBag.Message, Disparu);
        }

        [TestMethod]
        public void PaginationParTroisPuisEnCache()
        {
            var c = Poster(new ExemplePaginationController());
            // Page 1 of the " a" filter holds three names, while NbProduits is expected to count
            // 10.
            CollectionAssert.AreEqual(new[] { "Chai", "Chang", "Chef Anton's Cajun Seasoning" }, Noms(c.Index("prix_asc", " a", 1)));
            Assert.AreEqual(10, c.ViewBag.NbProduits);
            // A new controller running the same query is expected to report that it was served
            // from cache, so the cache outlives the controller instance.
            c = Poster(new ExemplePaginationController());
            c.Index("prix_asc", " a", 1);
            Assert.AreEqual(" En cache !", c.ViewBag.Message);
            c.Supprimer(new Product { ProductID = 999 }, "nom_asc", 0, null);
            StringAssert.StartsWith(c.ViewBag.Message, Disparu);
        }

        [TestMethod]
        public void SecuriteApplicativeSupprimerPourDemoSeulement()
        {
            var c = Poster(new ExempleSecuriteApplicativeController(), "demo@demo.example", IdDemo);
            CollectionAssert.Contains(Noms(c.Supprimer(5)), "Chai");
            Assert.AreEqual("On dit que 5 est supprimé...", c.ViewBag.Message);
            // Expected to echo the NameIdentifier claim that Poster set from IdDemo.
            Assert.AreEqual(IdDemo, c.ViewBag.UserIdApplicatif);
            // No id gives a redirect rather than a list.
            Assert.IsInstanceOfType(c.Supprimer(null), typeof(RedirectToRouteResult));
            var action = typeof(ExempleSecuriteApplicativeController).GetMethod("Supprimer");
            // The [Authorize] on Supprimer is expected to admit the demo user and refuse the
            // administrator.
            Assert.IsTrue(Autorise(action, "demo@demo.example"));
            Assert.IsFalse(Autorise(action, "admin@site.example"));
        }

        [TestMethod]
        public void SecuriteSystemeSupprimerPourLeGestionnaireSeulement()
        {
            var c = Poster(new ExempleSecuriteSystemeController(), @"POSTE-DEMO\Gestionnaire");
            c.Supprimer(3);
            // Expected to equal "Forms", the authentication type Poster gives the identity.
            Assert.AreEqual("Forms", c.ViewBag.Utilisateur);
            Assert.AreEqual("On dit que 3 est supprimé...", c.ViewBag.Message);
            var action = typeof(ExempleSecuriteSystemeController).GetMethod("Supprimer");
            Assert.IsTrue(Autorise(action, @"POSTE-DEMO\Gestionnaire"));
            Assert.IsFalse(Autorise(action, "demo@demo.example"));
        }

        [TestMethod]
        public void GestionUtilisateursCreeDonneEtEnleveUnRole()
        {
            // Creating Comptable twice, and creating an empty name, must not fail the test. The
            // later check expects no role with an empty name to exist.
            Poster(new ExempleGestionUtilisateursController()).CreerRole("Comptable");
            Poster(new ExempleGestionUtilisateursController()).CreerRole("Comptable");
            Poster(new ExempleGestionUtilisateursController()).CreerRole("");
            // Calling actions directly skips the [Authorize] filter, so anonymous contexts are
            // enough. Only Index is expected to return the signed-in user.
            Poster(new ExempleGestionUtilisateursController()).DonnerLeRoleALUtilisateur("Comptable", IdDemo);
            var c = Poster(new ExempleGestionUtilisateursController(), "admin@site.example", "1d000000-0000-4000-8000-000000000001");
            Assert.AreEqual("admin@site.example", ((ApplicationUser)((ViewResult)c.Index()).Model).UserName);
            var roles = (Dictionary<string, IdentityRole>)c.ViewBag.Roles;
            // Single checks both that Comptable exists once and that the demo user is its only
            // member.
            Assert.AreEqual(IdDemo, roles.Values.Single(r => r.Name == "Comptable").Users.Single().UserId);
            Assert.IsFalse(roles.Values.Any(r => r.Name == ""));
            Poster(new ExempleGestionUtilisateursController()).EnleverLeRoleALUtilisateur("Comptable", IdDemo);
            // A fresh context reads the link table back from the database.
            using (var db = new ApplicationDbContext())
                Assert.IsFalse(db.Roles.Single(r => r.Name == "Comptable").Users.Any());
            // Here the attribute is read from the controller class instead of a method.
            Assert.IsTrue(Autorise(typeof(ExempleGestionUtilisateursController), "admin@site.example"));
            Assert.IsFalse(Autorise(typeof(ExempleGestionUtilisateursController), "demo@demo.example"));
        }
    }
}
