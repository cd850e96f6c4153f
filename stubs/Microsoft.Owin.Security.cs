// Remplaçant du service de connexion (Microsoft.Owin.Security, connexion Windows comprise), qui n'est
// pas reconstruit : une page où l'on se connecte sous un nom d'utilisateur de la base d'identité, sans
// mot de passe. Le cookie est celui de FormsAuthentication (Web.config : loginUrl="~/Connexion.axd"),
// vers lequel mène un 401 d'[Authorize] ; le module met dans User.Identity le nom et l'Id de l'utilisateur.
using System;
using System.Linq;
using System.Security.Claims;
using System.Web;
using System.Web.Security;
using Microsoft.AspNet.Identity;

namespace Microsoft.Owin.Security
{
    /// <summary>
    /// Sign-in page, registered in Web.config (system.web/httpHandlers) on Connexion.axd;
    /// ?sortir=1 signs out.
    /// </summary>
    public class ConnexionSimulee : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string retour = context.Request["ReturnUrl"] ?? "/", nom = context.Request.Form["nom"], message = "";
            if (context.Request["sortir"] != null)
            {
                FormsAuthentication.SignOut();
                context.Response.Redirect("/");
                return;
            }
            if (nom != null)
            {
                var owin = new HttpContextWrapper(context).GetOwinContext();
                string id = OwinModule.Application.Properties.Keys.ToList()
                    .Select(cle => owin.Get<object>(cle)).OfType<IUtilisateurs>()
                    .Select(u => u.TrouverId(nom)).FirstOrDefault(i => i != null);
                if (id != null)
                {
                    var ticket = new FormsAuthenticationTicket(1, nom, DateTime.Now, DateTime.Now.AddHours(8), false, id);
                    context.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket)));
                    context.Response.Redirect(retour);
                    return;
                }
                message = "Utilisateur inconnu : " + nom;
            }
            context.Response.ContentType = "text/html";
            context.Response.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Connexion</title></head><body>"
                + "<p>" + HttpUtility.HtmlEncode(message) + "</p><form method=\"post\">Nom d'utilisateur : <input name=\"nom\" />"
                + "<input type=\"hidden\" name=\"ReturnUrl\" value=\"" + HttpUtility.HtmlAttributeEncode(retour) + "\" />"
                + "<input type=\"submit\" value=\"Se connecter\" /></form></body></html>");
        }
    }

    /// <summary>
    /// Registered in Web.config after FormsAuthentication: turns the forms identity into a claims
    /// identity carrying the user's Id (read by GetUserId).
    /// </summary>
    public class ConnexionSimuleeModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.PostAuthenticateRequest += MettreLIdentite;
        }

        private static void MettreLIdentite(object sender, EventArgs e)
        {
            var context = ((HttpApplication)sender).Context;
            var forms = context.User?.Identity as FormsIdentity;
            // Only the ticket is read: Mono's FormsIdentity is no ClaimsIdentity, unlike the reference
            // assemblies this is built against.
            if (forms != null)
                context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] {
                    new Claim(ClaimTypes.Name, forms.Ticket.Name),
                    new Claim(ClaimTypes.NameIdentifier, forms.Ticket.UserData),
                    new Claim("http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider", "ASP.NET Identity") }, "Forms"));
        }

        public void Dispose() { }
    }
}
