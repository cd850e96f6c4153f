/*
 * Authorization filter that lets an action run only inside a daily time window, given as two time
 * strings, and otherwise returns a plain text message instead of the action's result.
 */
using System;
using System.Web.Mvc;

namespace WebApplication1.ActionFilers
{
    public class HorairesDAccesAttribute : FilterAttribute, IAuthorizationFilter
    {
        public TimeSpan Debut { get; }
        public TimeSpan Fin { get; }

        public HorairesDAccesAttribute(string debut, string fin)
        {
            // TimeSpan.Parse throws on a malformed string, so a bad window fails when the
            // attribute is built.
            Debut = TimeSpan.Parse(debut);
            Fin = TimeSpan.Parse(fin);
        }

        public void OnAuthorization(AuthorizationContext filterContext)
        {
            TimeSpan quelleHeure = DateTime.Now.TimeOfDay;
            // Both bounds are inclusive and the window cannot wrap past midnight: with 22:00-02:00
            // no time is both after 22:00 and before 02:00, so every request is refused.
            if(!(Debut<=quelleHeure && quelleHeure <= Fin))
            {
                filterContext.Result = new ContentResult()
                {
                    Content = String.Format("Utilisable seulement dans la plage horaire {0}-{1}",
                        Debut, Fin)
                };
            }
        }
    }
}
