/*
 * Returns the Index view, with no model, for the client-side page of the products Web API.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace WebApplication1.Controllers
{
    public class ExempleProductsWebApiClientJSController : Controller
    {
        //
        // GET: /ExempleProductsWebApiClientJS/
        public ActionResult Index()
        {
            return View();
        }
    }
}
