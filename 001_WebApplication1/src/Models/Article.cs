using System;
using System.Collections.Generic;

namespace WebApplication1.Models
{
    public class Article
    {
        public Guid Id { get; set; }
        public string Nom { get; set; }
        public decimal PrixAchat { get; set; }
        public decimal PrixVente { get; set; }
        public int Quantite { get; set; }

        private static Article Nouveau(string nom, decimal prixAchat, decimal prixVente, int quantite)
        {
            return new Article { Id = Guid.NewGuid(), Nom = nom, PrixAchat = prixAchat, PrixVente = prixVente, Quantite = quantite };
        }

        /// <summary>
        /// Shared by every visitor, keyed by each article's Id.
        /// </summary>
        public static Dictionary<Guid, Article> Stock = new Dictionary<Guid, Article>();

        /// <summary>
        /// The one cart, shared by every visitor for the application's life; keys are stock ids.
        /// </summary>
        public static Dictionary<Guid, Article> CaddieUtilisateur = new Dictionary<Guid, Article>();

        static Article()
        {
            foreach (var a in new[] { Nouveau("Stylo", 0.5m, 1.2m, 100), Nouveau("Cahier", 1.5m, 3m, 50),
                                      Nouveau("Cartable", 12m, 25m, 10) })
                Stock.Add(a.Id, a);
        }
    }
}
