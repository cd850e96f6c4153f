/*
 * Tests of the page-level examples: layout, partial views, Ajax and JSON actions, async timing,
 * image output, uploads, a shared chat, stock and basket. Controllers go either through
 * ContexteDeTest.Preparer or through Simuler. Simuler gives them a hand-made HttpContextBase whose
 * MapPath returns one temp folder, whose application lock does nothing, and whose request is POST
 * with an empty user name. The stock and basket tests read and change the static Article.Stock and
 * Article.CaddieUtilisateur, so their state carries over between tests.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WebApplication1.Controllers;
using WebApplication1.Models;
using WebApplication1.Repositories.ArticleCommerceRepository;

namespace WebApplication1.Tests
{
    [TestClass]
    public class VuesPagesTests
    {
        [TestMethod]
        public void LayoutAfficheIndex() => Assert.IsInstanceOfType(new ExempleLayoutController().Index(), typeof(ViewResult));

        [TestMethod]
        public void LireNomFormateLeNom()
        {
            // The view model is expected to hold "Inconnu" as the name, with Format set to the
            // string passed in.
            var m = (NomFormatable)((PartialViewResult)Simuler(new ExempleVuesPartiellesController()).LireNomPourAjax("Bonjour {0} !")).Model;
            Assert.AreEqual("Bonjour Inconnu !", string.Format(m.Format, m.Nom));
        }

        [TestMethod]
        public void ActionAjaxMultiplie() =>
            Assert.AreEqual("OK, 3 x 7 = 21", ((ContentResult)new ExempleHelperAjaxController().ActionAjax(7, 3)).Content);

        [TestMethod]
        public void CalculerEnJsonEtMettreAJour()
        {
            var r = new ExemplesJQueryController().Calculer(2, 3);
            // Data is an anonymous object, so Resultat is read by reflection: 2 + 3 = 5.
            Assert.AreEqual(5, r.Data.GetType().GetProperty("Resultat").GetValue(r.Data));
            Assert.AreEqual(4, new ExemplesJQueryController().MettreAJour(4).ViewBag.Nb);
        }

        [TestMethod]
        public void CalculerAsyncVaPlusViteQueCalculer()
        {
            var t = Stopwatch.StartNew();
            new ExempleAsyncController().Calculer();
            var sequentiel = t.ElapsedMilliseconds;
            t.Restart();
            new ExempleAsyncController().CalculerAsync().Wait();
            // The test passes only if the sequential version takes at least 2.9 s and the async
            // one under 2 s, so the async waits must overlap.
            Assert.IsTrue(sequentiel >= 2900 && t.ElapsedMilliseconds < 2000);
        }

        [TestMethod]
        public void TracerRenvoieUnPng() =>
            Assert.AreEqual(0x89, ((FileStreamResult)new ExempleNonHtmlController().Tracer("DejaVu Sans", "Bonjour")).FileStream.ReadByte());

        [TestMethod]
        public void TrucAlterneRedirectionEtPage()
        {
            var avant = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR"); // pour lire "25/12/1832"
            var c = ContexteDeTest.Preparer(new TrucController());
            var premier = c.Index();
            // Only the first Index call runs under fr-FR; the previous culture is restored before
            // the assertions.
            CultureInfo.CurrentCulture = avant;
            Assert.IsInstanceOfType(premier, typeof(RedirectToRouteResult));
            // The second call on the same controller and context is expected to render a page with
            // N = 2.
            Assert.AreEqual(2, ((ViewResult)c.Index()).ViewBag.N);
        }

        /// <summary>
        /// Created once per test run. Every MapPath of Simuler's context returns this folder, so
        /// successive uploads land in the same place.
        /// </summary>
        static readonly string Dossier = Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName;
        /// <summary>
        /// SaveAs writes an empty file, which is enough for the name to count as taken.
        /// </summary>
        class Fichier : HttpPostedFileBase { public override string FileName => "essai.txt"; public override void SaveAs(string f) => File.WriteAllText(f, ""); }
        class Serveur : HttpServerUtilityBase { public override string MapPath(string p) => Dossier; }
        /// <summary>
        /// Lock and UnLock do nothing, because the base class members throw when not overridden.
        /// </summary>
        class Etat : HttpApplicationStateBase { public override void Lock() { } public override void UnLock() { } }
        class Requete : HttpRequestBase { public override string HttpMethod => "POST"; }
        /// <summary>
        /// Each property builds a new object on every read, so nothing set on Request or User
        /// survives between reads.
        /// </summary>
        class Contexte : HttpContextBase
        {
            public override HttpServerUtilityBase Server => new Serveur();
            public override HttpApplicationStateBase Application => new Etat();
            public override HttpRequestBase Request => new Requete();
            public override IPrincipal User => new GenericPrincipal(new GenericIdentity(""), null);
        }
        static T Simuler<T>(T c) where T : Controller { c.ControllerContext = new ControllerContext(new Contexte(), new RouteData(), c); return c; }

        [TestMethod]
        public void UnDeuxiemeEnvoiDuMemeNomEstSuffixe()
        {
            var c = Simuler(new UploadController());
            c.Enregistrer(new Fichier());
            // The second upload of essai.txt is expected to be saved under a suffixed name.
            StringAssert.Contains(((ViewResult)c.Enregistrer(new Fichier())).ViewBag.Message, "nom essai (1).txt");
        }

        [TestMethod]
        public void DeuxSessionsSEcrivent()
        {
            var a = ContexteDeTest.Preparer(new MessagerieController());
            // Kept so that Anne's context can later be passed back as session to read her
            // messages.
            var sessionA = HttpContext.Current;
            a.Loguer("Anne");
            var b = ContexteDeTest.Preparer(new MessagerieController());
            // A second session asking for a pseudo already in use gets the refusal text as the
            // view model.
            Assert.AreEqual("Ce pseudo est déjà utilisé", ((ViewResult)b.Loguer("Anne")).Model);
            b.Loguer("Bruno");
            b.Envoyer("Anne", "Salut");
            // Bruno's message is expected to be the last one in Anne's list.
            var lus = (List<Message>)((ViewResult)ContexteDeTest.Preparer(new MessagerieController(), session: sessionA).Consulter()).Model;
            Assert.AreEqual("Bruno", lus.Last().Expediteur);
        }

        [TestMethod]
        public void StockEnregistreLesPrixEtQuantites()
        {
            var a = Article.Stock.Values.First();
            // The posted Article carries only the Id and new values. The stored object found
            // through Article.Stock is expected to be updated in place.
            new StockController().Index(new[] { new Article { Id = a.Id, PrixAchat = 2, PrixVente = 4, Quantite = 7 } });
            Assert.AreEqual("2 4 7", $"{a.PrixAchat} {a.PrixVente} {a.Quantite}");
        }

        [TestMethod]
        public void CommerceSimpleAjouteDeuxFoisPuisVide()
        {
            var id = Article.Stock.Keys.Last();
            var c = new CommerceSimpleController();
            c.Ajouter(id);
            c.Ajouter(id);
            // The two additions of the last stock article are expected to merge into one basket
            // line of quantity 2.
            Assert.AreEqual(2, Article.CaddieUtilisateur[id].Quantite);
            c.Vider();
            Assert.AreEqual(0, Article.CaddieUtilisateur.Count);
        }

        [TestMethod]
        public void CommerceRepositoryAjouteDeuxFoisPuisVide()
        {
            var c = Simuler(new CommerceRepositoryController());
            var id = Article.Stock.Keys.Last();
            c.Ajouter(id);
            // The basket is read from ViewBag.Caddie, which must hold a single line of quantity 2.
            Assert.AreEqual(2, ((IList<ArticleCommerce>)((ViewResult)c.Ajouter(id)).ViewBag.Caddie).Single().Quantite);
            c.Vider();
            // Checked on Article.CaddieUtilisateur, so the repository is expected to use that same
            // static basket.
            Assert.AreEqual(0, Article.CaddieUtilisateur.Count);
        }
    }
}
