using Microsoft.VisualStudio.TestTools.UnitTesting;
using MvcAvecTests.Controllers;
using MvcAvecTests.Models;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;

namespace MvcAvecTests.Controllers.Tests
{
    [TestClass()]
    public class ECommerceControllerTests
    {
        /// <summary>
        /// Méthode utilitaire permettant de créer un HttpContext de test pour les tests unitaires. 
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static HttpContext CreerUnHttpContextDeTest(string url = "http://pasNecessairementBesion.com/")
        {
            // C'est un hack : on construit une requête simple vers l'URL passée en paramètre (ou la racine)
            var uriRequete = new System.Uri(url);
            // The query string is passed separately, without its leading '?', because HttpRequest
            // takes the query apart from the URL; with the default URL it is empty.
            var httpContexteTest = new HttpContext(
                new HttpRequest(string.Empty, uriRequete.ToString(), uriRequete.Query.TrimStart(new char[] { '?' })),
                new HttpResponse(new System.IO.StringWriter()));
            // Puis on ajoute un conteneur de session bidon, pour que le contrôleur puisse accéder à la session
            var sessionContener = new HttpSessionStateContainer("id bidon", new SessionStateItemCollection(),
                                    new HttpStaticObjectsCollection(), 100, true,
                                    HttpCookieMode.UseCookies,
                                    SessionStateMode.InProc, false);
            // Registers the session container on the context, so HttpContext.Session is non-null;
            // without it a controller reading the session would fail with a null session.
            SessionStateUtility.AddHttpSessionStateToContext(httpContexteTest, sessionContener);

            return httpContexteTest;//rien que cette ligne vaut tout l'or du monde...
        }

        [TestMethod()]
        public void AjouterTestPasAssezDeStock()
        {
            // The controller reads HttpContext.Current, so this must be set before the controller
            // is created and called; each test sets a fresh context.
            HttpContext.Current = CreerUnHttpContextDeTest();//pour le contrôleur
            var controller = new ECommerceController();
            var a = Article.Stock.Values.First();
            // Asks for one more than the stock quantity, just past the limit, so the controller
            // must put a message in ViewBag.Erreur.
            var vue = (ViewResult)controller.Ajouter(a.Id, a.Quantite + 1);

            Assert.IsFalse(vue.ViewBag.Erreur == null, "Ajouter plus que la qté en stock dans le caddie devrait faire râler le contrôleur");
        }

        [TestMethod()]
        public void AjouterTest()
        {
            HttpContext.Current = CreerUnHttpContextDeTest();//pour le contrôleur
            var controller = new ECommerceController();
            var a = Article.Stock.Values.First();
            
            //ajout simple
            controller.Ajouter(a.Id, 2);
            // The four steps run in order on the same item and each checks the running total: 2,
            // then 2+1=3, then 3-2=1, then 1-1=0.
            Assert.IsTrue(Article.Caddie[a.Id].Quantite == 2, "L'article ajouté devrait être présent dans le caddie avec la bonne quantité");
            //ajout à un article déjà ajouté
            controller.Ajouter(a.Id, 1);
            Assert.IsTrue(Article.Caddie[a.Id].Quantite == 3, "L'ajout d'un article déjà présent devrait modifier la quantité correctement");
            //ajout avec une qté négative
            controller.Ajouter(a.Id, -2);
            Assert.IsTrue(Article.Caddie[a.Id].Quantite == 1, "L'ajout d'une qté négative devrait faire diminuer la qté de l'article du caddie");
            //ajout avec une qté négative qui fait tomber à 0.
            controller.Ajouter(a.Id, -1);
            // At zero the entry must be removed, not kept with a quantity of 0.
            Assert.IsFalse(Article.Caddie.ContainsKey(a.Id), 
                                "L'ajout d'une qté négative ammenant la qté de l'article du caddie à 0 ou moins devrait le supprimer du caddie");            
        }
    }
}
