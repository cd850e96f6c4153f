using System.ComponentModel.DataAnnotations;

namespace WebApplication1.Models
{
    public class Employe
    {
        [Required, Range(1, 999, ErrorMessage = "L'Id va de 1 à 999")]
        public int Id { get; set; }

        [Required(ErrorMessage = "Le nom est obligatoire"), StringLength(30, MinimumLength = 2)]
        public string Nom { get; set; }

        /// <summary>
        /// Nullable, so a post left unselected binds as null and Required rejects it; a plain enum
        /// would default to its first value.
        /// </summary>
        [Required(ErrorMessage = "Choisissez un poste")]
        public Poste? Poste { get; set; }
    }
}
