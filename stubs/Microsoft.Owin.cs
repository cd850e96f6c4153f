// Remplaçant des paquets Microsoft.Owin et Microsoft.Owin.Host.SystemWeb (non servis par NuGet ici) :
// seulement ce que 001 appelle. OwinModule lance la classe [OwinStartup] avant le premier contexte OWIN ; le
// contexte OWIN de chaque requête crée les objets enregistrés par CreatePerOwinContext et les libère
// en fin de requête.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using Owin;

namespace Microsoft.Owin
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class OwinStartupAttribute : Attribute
    {
        public Type StartupType { get; }
        public OwinStartupAttribute(Type startupType) { StartupType = startupType; }
    }

    public interface IOwinContext
    {
        T Get<T>(string key);
    }

    public class OwinContext : IOwinContext, IDisposable
    {
        private readonly Dictionary<string, object> Valeurs = new Dictionary<string, object>();

        internal static string Cle<T>() { return "AspNet.Identity.Owin:" + typeof(T).AssemblyQualifiedName; }

        public T Get<T>(string key)
        {
            object valeur;
            if (!Valeurs.TryGetValue(key, out valeur) && OwinModule.Application.Properties.TryGetValue(key, out var fabrique))
                Valeurs[key] = valeur = ((Func<IOwinContext, object>)fabrique)(this);
            return (T)valeur;
        }

        public void Dispose()
        {
            foreach (var d in Valeurs.Values.OfType<IDisposable>()) d.Dispose();
        }
    }

    /// <summary>
    /// Registered in Web.config (system.web/httpModules).
    /// </summary>
    public class OwinModule : IHttpModule
    {
        internal static readonly IAppBuilder Application = new AppBuilder();

        /// <summary>
        /// Runs the [OwinStartup] classes once, before the first use of the request contexts.
        /// </summary>
        static OwinModule()
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var s in a.GetCustomAttributes<OwinStartupAttribute>())
                    s.StartupType.GetMethod("Configuration").Invoke(Activator.CreateInstance(s.StartupType), new object[] { Application });
        }

        public void Init(HttpApplication app)
        {
            app.EndRequest += (o, e) => (app.Context.Items[HttpContextBaseExtensions.Cle] as OwinContext)?.Dispose();
        }

        public void Dispose() { }
    }
}

namespace System.Web
{
    using Microsoft.Owin;

    public static class HttpContextBaseExtensions
    {
        internal const string Cle = "owin.Context";

        /// <summary>
        /// The request's OWIN context, created on first use.
        /// </summary>
        public static IOwinContext GetOwinContext(this HttpContextBase context)
        {
            var owin = context.Items[Cle] as IOwinContext;
            if (owin == null) context.Items[Cle] = owin = new OwinContext();
            return owin;
        }
    }
}
