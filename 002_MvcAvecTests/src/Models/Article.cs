/*
 * Models a product with id, name, price and quantity, and exposes two dictionaries keyed by id: a
 * per-session cart and a static stock shared by every request.
 */
namespace MvcAvecTests.Models
{
    using System.Collections.Generic;
    using System.Web;

    public class Article
    {
        public int Id { get; set; }
        public string Nom { get; set; }
        public double Prix { get; set; }
        public int Quantite { get; set; }

        public Article(int id, string nom, double prix, int quantite)
        {
            this.Id = id;
            this.Nom = nom;
            this.Prix = prix;
            this.Quantite = quantite;
        }

        public static Dictionary<int, Article> Caddie
        {
            get
            {
                // The cart lives in session state under the key "Caddie". The first access in a
                // session creates and stores an empty dictionary, so callers never get null.
                Dictionary<int, Article> caddie = (Dictionary<int, Article>)HttpContext.Current.Session["Caddie"];

                if (caddie == null)
                    HttpContext.Current.Session["Caddie"] = caddie = new Dictionary<int, Article>();

                return caddie;
            }
        }

        /// <summary>
        /// A single static instance shared across all sessions, initialised with four articles.
        /// </summary>
        public static Dictionary<int, Article> Stock = new Dictionary<int, Article>
        {
            { 1, new Article(1, "Un", 10.0, 100)},
            { 2, new Article(2, "Deux", 200.0, 200)},
            { 3, new Article(3, "Trois", 3000.0, 300)},
            { 4, new Article(4, "Quatre", 40000.0, 400)},            
        };
    }
}
