using System;
using System.Web;

namespace WebApplication1.Models
{
    /// <summary>
    /// Page visits are kept in the browser's session, the user's visits to the site in a lasting
    /// cookie, and the visitor count for the whole application; the site counters grow at each new
    /// session (Global.asax Session_Start).
    /// </summary>
    public static class ModeleCompteurs
    {
        public static int NbDeVisitesDuNavigateurSurLaPage
        {
            get { return (int?)HttpContext.Current.Session["NbDeVisitesDuNavigateurSurLaPage"] ?? 0; }
            set { HttpContext.Current.Session["NbDeVisitesDuNavigateurSurLaPage"] = value; }
        }

        public static int NbDeVisitesDeLUtilisateurSurLeSite
        {
            get
            {
                int.TryParse(HttpContext.Current.Request.Cookies["NbDeVisites"]?.Value, out int nb);
                return nb;
            }
            set
            {
                var cookie = new HttpCookie("NbDeVisites", value.ToString()) { Expires = DateTime.Now.AddYears(1) };
                HttpContext.Current.Request.Cookies.Set(cookie);
                HttpContext.Current.Response.Cookies.Set(cookie);
            }
        }

        public static int NbDeVisiteurs
        {
            get { return (int?)HttpContext.Current.Application["NbDeVisiteurs"] ?? 0; }
            set { HttpContext.Current.Application["NbDeVisiteurs"] = value; }
        }
    }
}
