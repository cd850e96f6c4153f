using Microsoft.Owin;
using Owin;
using WebApplication1.Models;

[assembly: OwinStartup(typeof(WebApplication1.Startup))]

namespace WebApplication1
{
    public class Startup
    {
        /// <summary>
        /// One ApplicationDbContext and one ApplicationUserManager per request.
        /// </summary>
        public void Configuration(IAppBuilder app)
        {
            // Registered per request, then disposed with it; the user manager below takes this
            // same instance.
            app.CreatePerOwinContext(ApplicationDbContext.Create);
            // Must follow the context line: ApplicationUserManager.Create reads the
            // ApplicationDbContext already placed in this request's OWIN context.
            app.CreatePerOwinContext<ApplicationUserManager>(ApplicationUserManager.Create);
        }
    }
}
