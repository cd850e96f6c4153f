namespace WebApplication1.Models
{
    /// <summary>
    /// Decimal arithmetic, so a division by zero throws DivideByZeroException.
    /// </summary>
    public class Calcul
    {
        public decimal Resultat { get; set; }
        public decimal Operande { get; set; }
        public decimal Memoire { get; set; }
        public decimal Affichage { get; set; }
        public string Message { get; set; }
    }
}
