/*
 * Unit tests for the form-handling controllers, an HTML helper and two action filters, each
 * calling an action directly and checking its view data, model state or result. Most tests hand
 * the controller to ContexteDeTest.Preparer with a url-encoded form body. One test passes the
 * HttpContext.Current left by an earlier call as session, so a second request sees the first one's
 * session. The helper and filter tests build their MVC contexts by hand.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WebApplication1.ActionFilers;
using WebApplication1.Controllers;
using WebApplication1.Helpers;
using WebApplication1.Models;

namespace WebApplication1.Tests
{
    [TestClass]
    public class VuesFormulairesTests
    {
        [TestMethod]
        public void BonjourLitLeFormulaire()
        {
            // The second argument is the posted form body, and Bonjour1 is expected to put an
            // Individu built from it in ViewData under "Personne".
            var c = ContexteDeTest.Preparer(new BonjourController(), "nom=Hugo&prenom=Victor");
            c.Bonjour1();
            Assert.AreEqual("Hugo", ((Individu)c.ViewData["Personne"]).Nom);
        }

        [TestMethod]
        public void CompteursDInteractionsEtDeVisites()
        {
            ContexteDeTest.Preparer(new Exo1CompteursController()).Index();
            // The first Index call left its context in HttpContext.Current, and that context is
            // passed here as session so both calls share it. With NbInteractions=1 posted, the
            // asserts expect 2 interactions and a visit count of 1.
            var c = ContexteDeTest.Preparer(new Exo1CompteursController(), "NbInteractions=1", session: HttpContext.Current);
            c.Index();
            Assert.AreEqual(2, c.ViewBag.NbInteractions);
            Assert.AreEqual(1, c.ViewBag.NbDeVisitesDuNavigateurSurLaPage);
        }

        [TestMethod]
        public void CalculatriceDivisionParZero()
        {
            var c = new Exo2CalculatriceController();
            // The action is called with no request context at all: the operator "/" and a Calcul
            // with only Resultat set. The test expects the division failure to come back in
            // Message instead of propagating as an exception.
            var r = (Calcul)((ViewResult)c.Index("/", new Calcul { Resultat = 3 })).Model;
            StringAssert.StartsWith(r.Message, "Erreur DivideByZeroException");
        }

        [TestMethod]
        public void EmployeIdMultipleDe10RefuseEtCompte()
        {
            var c = ContexteDeTest.Preparer(new ExoEmployeController());
            // Id 20 is a multiple of 10. The asserts expect a field error on Id and a model-wide
            // error under the empty key that counts the errors.
            c.Creer(new Employe { Id = 20, Nom = "Jean", Poste = Poste.Chef });
            Assert.AreEqual("Cet Id est déjà utilisé", c.ModelState["Id"].Errors[0].ErrorMessage);
            StringAssert.Contains(c.ModelState[""].Errors[0].ErrorMessage, "1 erreur(s)");
        }

        [TestMethod]
        public void TousLesMessagesDUnChamp()
        {
            var vd = new ViewDataDictionary<Employe>(new Employe());
            // Two errors on the same field, so the helpers must render more than the first
            // message.
            vd.ModelState.AddModelError("Id", "Erreur 1");
            vd.ModelState.AddModelError("Id", "Erreur 2");
            var ctx = new ViewContext(ContexteDeTest.Preparer(new ExoEmployeController()).ControllerContext,
                new WebFormView(new ControllerContext(), "x"), vd, new TempDataDictionary(), new StringWriter());
            var html = new HtmlHelper<Employe>(ctx, new ViewPage { ViewData = vd });
            // The messages are expected to be joined with Environment.NewLine, and the tooltip
            // variant to put them in a title attribute.
            StringAssert.Contains(html.AllValidationMessagesFor(m => m.Id).ToString(), "Erreur 1" + Environment.NewLine + "Erreur 2");
            StringAssert.Contains(html.AllValidationMessagesToolTipFor(m => m.Id).ToString(), "title=\"Erreur 1");
            // A field without errors gives an empty string, not an empty element.
            Assert.AreEqual("", html.AllValidationMessagesToolTipFor(m => m.Nom).ToString());
            // The underscore in the anonymous object's data_info is expected to come out as a
            // hyphen, as usual for MVC htmlAttributes.
            StringAssert.Contains(html.AllValidationMessagesToolTipFor(m => m.Id, new { data_info = "x" }).ToString(), "data-info=\"x\"");
        }

        [TestMethod]
        public void CodeSecretPalindromeDeChiffres()
        {
            var c = new ExempleValidationAvecRemoteController();
            // Data is expected to be a bool. 12321 is all digits and reads the same backwards; 123
            // is not a palindrome; 1a1 is one but contains a letter.
            Assert.AreEqual(true, c.ValiderCodeSecret("12321", "Bond").Data);
            Assert.AreEqual(false, c.ValiderCodeSecret("123", "Bond").Data);
            Assert.AreEqual(false, c.ValiderCodeSecret("1a1", "Bond").Data);
        }

        [TestMethod]
        public void IndividuParLeModeleDEditeur()
        {
            var c = new ExempleCustomTemplateController();
            c.Index(new Individu { Prenom = "Jean-Paul", Nom = "Sartre" });
            StringAssert.StartsWith(c.ViewBag.Message, "OK, Jean-Paul Sartre est créé");
        }

        [TestMethod]
        public void EditionDesTroisPersonnes()
        {
            var c = new ExempleEditionMultipleController();
            // The first person's name is kept so the last call can write it back, undoing the
            // change for later runs.
            var nom = ((Individu[])((ViewResult)c.Index()).Model)[0].Nom;
            var r = (Individu[])((ViewResult)c.Index(new[] { new Individu { Prenom = "Gérard", Nom = "Bon" } })).Model;
            Assert.AreEqual("Bon", r[0].Nom);
            c.Index(new[] { new Individu { Prenom = "Gérard", Nom = nom } });
        }

        [TestMethod]
        public void ListesDeroulantesNommentLesArticles()
        {
            // The third argument is the HTTP method. After the GET, the first select option's
            // Value is parsed as a Guid and posted back as the first article, with null as the
            // second.
            var c = ContexteDeTest.Preparer(new ExempleDropDownListController(), "", "GET");
            c.Index();
            string stylo = c.ViewBag.OptionsDuSelect[0].Value;
            Assert.AreEqual("1er article : Stylo<br />2nd article : ", c.Index(Guid.Parse(stylo), null));
        }

        [TestMethod]
        public void LeBoutonPosteChoisitLAction()
        {
            // Only a field named DireAuRevoir is posted. The selector is expected to accept the
            // DireAuRevoir method for the Index action and reject DireBonjour.
            var c = ContexteDeTest.Preparer(new ExemplePlusieursBoutonsController(), "nom=Paul&DireAuRevoir=x");
            var choix = new EstCeLActionDemandeeAttribute();
            Assert.IsTrue(choix.IsValidName(c.ControllerContext, "Index", typeof(ExemplePlusieursBoutonsController).GetMethod("DireAuRevoir")));
            Assert.IsFalse(choix.IsValidName(c.ControllerContext, "Index", typeof(ExemplePlusieursBoutonsController).GetMethod("DireBonjour")));
        }

        [TestMethod]
        public void QuizCorrectementOuDeTravers()
        {
            // The "G" time format contains spaces and separators, hence the url-encoding.
            // Repeating r five times posts five values for one field.
            string prec = "precedent=" + HttpUtility.UrlEncode(DateTime.Now.ToString("G"));
            // Answers 0 to 4 are expected to be judged correct, while a lone 1 is judged wrong.
            var c = ContexteDeTest.Preparer(new ExempleChampCacheController(), prec + "&r=0&r=1&r=2&r=3&r=4");
            c.Index();
            StringAssert.Contains(c.ViewBag.Message, "correctement");
            c = ContexteDeTest.Preparer(new ExempleChampCacheController(), prec + "&r=1");
            c.Index();
            StringAssert.Contains(c.ViewBag.Message, "de travers");
        }

        [TestMethod]
        public void FiltreActionSommeEtRefusHorsPlage()
        {
            Assert.AreEqual(4, ((ViewResult)new ExempleFiltreActionController().Index(4, null)).Model);
            var ctx = new AuthorizationContext();
            // A bare AuthorizationContext is enough. The test expects a 00:00 to 00:00 window to
            // refuse at any hour, with a ContentResult set as the result.
            new HorairesDAccesAttribute("00:00", "00:00").OnAuthorization(ctx);
            StringAssert.StartsWith(((ContentResult)ctx.Result).Content, "Utilisable seulement");
        }
    }
}
