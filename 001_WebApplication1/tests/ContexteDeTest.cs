using System;
using System.Data.SQLite;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace WebApplication1.Tests
{
    /// <summary>
    /// Builds fresh copies of the site's bases from App_Data/*.sql, and gives controllers a request
    /// with a session, as the site does.
    /// </summary>
    [TestClass]
    public static class ContexteDeTest
    {
        [AssemblyInitialize]
        public static void CreerLesBases(TestContext contexte)
        {
            string dossier = Path.Combine(Path.GetTempPath(), "WebApplication1.Tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(dossier);
            AppDomain.CurrentDomain.SetData("DataDirectory", dossier);
            // Under Mono, a request's context turns configuration over to the web's: it then reads
            // the site's Web.config, copied beside the tests.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appId", "tests");
            foreach (var script in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"), "*.sql"))
                using (var cnx = new SQLiteConnection($"Data Source={Path.Combine(dossier, Path.GetFileNameWithoutExtension(script))}.db"))
                {
                    cnx.Open();
                    using (var cmd = new SQLiteCommand(File.ReadAllText(script), cnx)) cmd.ExecuteNonQuery();
                }
        }

        /// <summary>
        /// Gives the controller a new request (form values as "a=1&amp;b=2") with the session of
        /// the given context, or a new one.
        /// </summary>
        public static T Preparer<T>(T controleur, string formulaire = "", string methode = "POST", HttpContext session = null) where T : Controller
        {
            var requete = new HttpRequest(string.Empty, "http://localhost/", string.Empty);
            typeof(HttpRequest).GetField("http_method", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(requete, methode);
            var ctx = new HttpContext(requete, new HttpResponse(new StringWriter()));
            var form = requete.Form;
            typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, false);
            foreach (var paire in formulaire.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                form.Add(paire.Split('=')[0], HttpUtility.UrlDecode(paire.Split('=')[1]));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, session != null
                ? (IHttpSessionState)SessionStateUtility.GetHttpSessionStateFromContext(session)
                : new HttpSessionStateContainer("session", new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                    20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            var wrapper = new HttpContextWrapper(ctx);
            controleur.ControllerContext = new ControllerContext(new RequestContext(wrapper, new RouteData()), controleur);
            controleur.Url = new UrlHelper(controleur.ControllerContext.RequestContext, RouteTable.Routes);
            return controleur;
        }
    }
}
