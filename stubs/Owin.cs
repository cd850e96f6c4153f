// Remplaçant du paquet Owin (non servi par NuGet ici) : seulement ce que 001 appelle.
// L'application de démarrage garde les fabriques par requête que CreatePerOwinContext enregistre.
using System;
using System.Collections.Generic;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }

    internal class AppBuilder : IAppBuilder
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }

    public static class AppBuilderExtensions
    {
        /// <summary>
        /// Each request's context creates its T on first use through this callback.
        /// </summary>
        public static IAppBuilder CreatePerOwinContext<T>(this IAppBuilder app,
            Func<IdentityFactoryOptions<T>, IOwinContext, T> createCallback) where T : class, IDisposable
        {
            app.Properties[OwinContext.Cle<T>()] = (Func<IOwinContext, object>)(c => createCallback(new IdentityFactoryOptions<T>(), c));
            return app;
        }

        public static IAppBuilder CreatePerOwinContext<T>(this IAppBuilder app, Func<T> createCallback) where T : class, IDisposable
        {
            return app.CreatePerOwinContext<T>((o, c) => createCallback());
        }
    }
}
