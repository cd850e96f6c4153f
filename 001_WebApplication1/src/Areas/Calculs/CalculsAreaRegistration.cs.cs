/*
 * Registers the Calculs MVC area with one route, Calculs/{controller}/{action}/{id}, where action
 * defaults to Index and id is optional.
 */
using System.Web.Mvc;

namespace WebApplication1.Areas.Calculs
{
    public class CalculsAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Calculs";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // The namespace array limits controller lookup to the area's own Controllers
            // namespace, so a same-named controller elsewhere is not picked.
            context.MapRoute(
                "Calculs_default",
                "Calculs/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "WebApplication1.Areas.Calculs.Controllers" }
            );
        }
    }
}
