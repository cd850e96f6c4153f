using System;
using System.Reflection;
using System.Web.Mvc;

namespace WebApplication1.ActionFilers
{
    public class EstCeLActionDemandeeAttribute : ActionNameSelectorAttribute
    {
        public override bool IsValidName(ControllerContext controllerContext, string actionName, MethodInfo methodInfo)
        {
            // Si le nom de l'action est bien celui de la méthode
            if (actionName.Equals(methodInfo.Name, StringComparison.InvariantCultureIgnoreCase))
            { return true; } // oui !

            // On vérifie si on a un paramètre nommé comme l'action
            var request = controllerContext.RequestContext.HttpContext.Request;
            // Any request value named like the method, from query, form, cookies or server
            // variables, selects it even when another action was asked for.
            return request[methodInfo.Name] != null;
        }
    }
}
