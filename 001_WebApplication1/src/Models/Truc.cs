/*
 * Pairs a string with a date parsed by DateTime.Parse, which throws on null or unparseable text.
 */
namespace WebApplication1.Models
{
    public class Truc
    {
        public string Chaine { get; set; }
        public System.DateTime Date { get; set; }
        public Truc(string c, string d)
        {
            Chaine = c;
            Date = System.DateTime.Parse(d);
        }
    }
}
