using System.ComponentModel.DataAnnotations;

namespace WebApplication1.Models
{
    public class Individu
    {
        /// <summary>
        /// Edited through the project's own editor template Views/Shared/EditorTemplates/TypeDeChampPourEditeur.
        /// </summary>
        [UIHint("TypeDeChampPourEditeur")]
        public string Prenom { get; set; }
        public string Nom { get; set; }
    }
}
