using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace WebApplication1.Helpers
{
    public static class HelpersExtension
    {
        /// <summary>
        /// Renders a field's validation message that lists every error, one per line, when the
        /// field has more than one.
        /// </summary>
        public static MvcHtmlString AllValidationMessagesFor<TModel, TProperty>(
            this HtmlHelper<TModel> htmlHelper,
            System.Linq.Expressions.Expression<System.Func<TModel, TProperty>> expression, object attributs = null)
        {
            //récupération du nom de la propriété
            var propertyName = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).PropertyName;

            //récupération du model state
            ModelStateDictionary modelStateDictionary = htmlHelper.ViewData.ModelState;

            //vérification de la présence d'erreur
            // Attributes given as a dictionary go to the dictionary overload; anything else, such
            // as an anonymous object, goes to the object overload.
            IDictionary<string, object> attr = attributs as IDictionary<string, object>;
            // With zero or one error, a null message lets MVC show its usual single message.
            if (modelStateDictionary.ContainsKey(propertyName) && modelStateDictionary[propertyName].Errors.Count > 1)
            {
                var errors = new StringBuilder();
                foreach (ModelError error in modelStateDictionary[propertyName].Errors)
                {
                    errors.AppendLine(error.ErrorMessage);
                }
                if (attr != null)
                    return ValidationExtensions.ValidationMessageFor(htmlHelper, expression, errors.ToString(), attr);
                else
                    return ValidationExtensions.ValidationMessageFor(htmlHelper, expression, errors.ToString(), attributs);
            }
            else
            {
                if (attr != null)
                    return ValidationExtensions.ValidationMessageFor(htmlHelper, expression, null, attr);
                else
                    return ValidationExtensions.ValidationMessageFor(htmlHelper, expression, null, attributs);
            }
        }

        /// <summary>
        /// Renders a "*" marker whose title tooltip lists every error of the field, and nothing at
        /// all when the field has no error.
        /// </summary>
        public static MvcHtmlString AllValidationMessagesToolTipFor<TModel, TProperty>(
            this HtmlHelper<TModel> htmlHelper,
            System.Linq.Expressions.Expression<System.Func<TModel, TProperty>> expression, object attributs = null)
        {
            //récupération du nom de la propriété
            var propertyName = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).PropertyName;

            //récupération du model state
            ModelStateDictionary modelStateDictionary = htmlHelper.ViewData.ModelState;

            //vérification de la présence d'erreur
            //dans le cas contraitre, on ne retourne pas de message
            if (!modelStateDictionary.ContainsKey(propertyName) || modelStateDictionary[propertyName].Errors.Count < 1)
                return MvcHtmlString.Empty;

            //récupération des attributs HTML
            IDictionary<string, object> htmlAttributes = attributs as IDictionary<string, object>;

            // An anonymous object such as new { data_bind = "..." } becomes a dictionary, so its
            // class and title can be changed.
            if (htmlAttributes == null && attributs != null)
            {
                //pour une classe anonyme ex new { id = "...", data_bind = "..."}
                htmlAttributes = HtmlHelper.AnonymousObjectToHtmlAttributes(attributs);
            }
            else if (htmlAttributes == null)
            {
                // With no attributes given, an empty dictionary still takes the class and title
                // added below.
                htmlAttributes = new Dictionary<string, object>(2);
            }

            //changement de la classe
            if (htmlAttributes.ContainsKey("class"))
            {
                // The tooltip class is added after the caller's own classes rather than replacing
                // them.
                htmlAttributes["class"] = string.Format("{0} ValidationMessagesToolTip", htmlAttributes["class"]);
            }
            else
            {
                htmlAttributes["class"] = "ValidationMessagesToolTip";
            }

            //récupération des erreurs de validations
            var errors = new StringBuilder();
            foreach (ModelError error in modelStateDictionary[propertyName].Errors)
            {
                errors.AppendLine(error.ErrorMessage);
            }

            //ajoout du tooltip
            if (htmlAttributes.ContainsKey("title"))
                htmlAttributes["title"] = string.Format("{0}\n{1}", htmlAttributes["title"], errors);
            else
                htmlAttributes["title"] = errors;

            //construction du span
            StringBuilder span = new StringBuilder();
            // The tag name comes from HtmlHelper.ValidationMessageElement, so it matches the usual
            // validation message element.
            span.AppendFormat("<{0}", HtmlHelper.ValidationMessageElement);
            foreach (KeyValuePair<string, object> attribute in htmlAttributes)
            {
                // Each value is HTML-attribute-encoded, so error text cannot close the quoted
                // attribute.
                span.AppendFormat(@" {0}=""{1}""", attribute.Key, System.Web.HttpUtility.HtmlAttributeEncode(attribute.Value.ToString()));
            }
            span.AppendFormat(">*</{0}>", HtmlHelper.ValidationMessageElement);

            //retour du span
            return new MvcHtmlString(span.ToString());
        }
    }
}
