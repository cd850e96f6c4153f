/*
 * Registers URL routing: .axd resource requests are ignored, and other paths map to
 * controller/action/id, defaulting to Home and Index with an optional id.
 */
namespace MvcAvecTests
{
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;

    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // For example, /ECommerce/Ajouter selects the Ajouter action of ECommerceController.
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
