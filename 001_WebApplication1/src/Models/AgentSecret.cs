using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace WebApplication1.Models
{
    public class AgentSecret
    {
        [Required]
        public string Nom { get; set; }

        /// <summary>
        /// The browser calls ValiderCodeSecret on ExempleValidationAvecRemote and sends Nom with
        /// the code; the server answers true or false.
        /// </summary>
        [Required, Remote("ValiderCodeSecret", "ExempleValidationAvecRemote", AdditionalFields = "Nom",
            ErrorMessage = "Uniquement des chiffres, lus de la même façon dans les deux sens")]
        public string CodeSecret { get; set; }

        public Niveau Niveau { get; set; }

        [Required]
        public string Mission { get; set; }
    }
}
