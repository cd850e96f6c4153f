namespace WebApplication1.Models
{
    public class NomFormatable
    {
        public string Nom { get; set; }
        /// <summary>
        /// A composite format string whose {0} is filled by Nom, e.g. "Bonjour {0} !".
        /// </summary>
        public string Format { get; set; }
    }
}
