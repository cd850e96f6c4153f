/*
 * Tests of the Web API product controller on the Northwind database: unknown Ids for get and
 * delete, a mismatched Id on update, and a creation whose Location header is checked. Only the
 * creation test gives the controller a configuration and a request; the other tests call actions
 * on a bare controller.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Results;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WebApplication1.Controllers;
using WebApplication1.Models;

namespace WebApplication1.Tests
{
    [TestClass]
    public class WebApiTests
    {
        [TestMethod]
        public void GetProductInconnuDonneNotFound()
        {
            using (var api = new ExempleProductsWebApiController())
                Assert.IsInstanceOfType(api.GetProduct(999), typeof(NotFoundResult));
        }

        /// <summary>
        /// BadRequest(ModelState) d'un modèle valide lève une exception (500) à l'exécution : il faut un BadRequest simple.
        /// </summary>
        [TestMethod]
        public void PutProductIdDifferentDonneBadRequest()
        {
            using (var api = new ExempleProductsWebApiController())
                Assert.IsInstanceOfType(api.PutProduct(1, new Product { ProductID = 2, ProductName = "Chai" }), typeof(BadRequestResult));
        }

        [TestMethod]
        public void PostProductCreeEtDonneLAdresseSurDefaultApi()
        {
            using (var api = new ExempleProductsWebApiController())
            {
                // CreatedAtRoute builds its link from the DefaultApi route registered here, the
                // request URL and route data matched from that request, so all three are set
                // before PostProduct.
                api.Configuration = new HttpConfiguration();
                WebApiConfig.Register(api.Configuration);
                api.Request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/api/ExempleProductsWebApi");
                api.RequestContext.RouteData = api.Configuration.Routes.GetRouteData(api.Request);
                var resultat = (CreatedAtRouteNegotiatedContentResult<Product>)api.PostProduct(new Product { ProductName = "Thé vert", UnitPrice = 7.5m });
                Assert.AreEqual("DefaultApi", resultat.RouteName);
                var reponse = resultat.ExecuteAsync(CancellationToken.None).Result;
                Assert.AreEqual(HttpStatusCode.Created, reponse.StatusCode);
                // The Location ends with the ProductID that the saved product received.
                Assert.AreEqual("http://localhost/api/ExempleProductsWebApi/" + resultat.Content.ProductID, reponse.Headers.Location.ToString());
                // A separate context confirms the row was written. The test does not delete it, so
                // it stays in the table.
                using (var db = new NorthwindEntities())
                    Assert.AreEqual("Thé vert", db.Products.Find(resultat.Content.ProductID).ProductName);
            }
        }

        [TestMethod]
        public void DeleteProductInconnuDonneNotFound()
        {
            using (var api = new ExempleProductsWebApiController())
                Assert.IsInstanceOfType(api.DeleteProduct(999), typeof(NotFoundResult));
        }
    }
}
