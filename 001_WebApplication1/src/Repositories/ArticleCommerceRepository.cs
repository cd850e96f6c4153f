using System;
using System.Collections.Generic;
using System.Linq;
using WebApplication1.Models;

namespace WebApplication1.Repositories.ArticleCommerceRepository
{
    /// <summary>
    /// What the views need of an article: a copy, so the view cannot change the stock or cart.
    /// </summary>
    public class ArticleCommerce
    {
        public Guid Id { get; }
        public string Nom { get; }
        public decimal PrixVente { get; }
        public int Quantite { get; }

        public ArticleCommerce(Article a)
        {
            Id = a.Id;
            Nom = a.Nom;
            PrixVente = a.PrixVente;
            Quantite = a.Quantite;
        }
    }

    public abstract class ArticleCommerceRepositoryBase : IDisposable
    {
        public abstract IList<ArticleCommerce> ListerStock();
        public abstract IList<ArticleCommerce> ListerCaddie();
        /// <summary>
        /// Adds one unit of the stock article to the cart and returns the cart line.
        /// </summary>
        public abstract ArticleCommerce AjouterAuCaddie(Guid id);
        public abstract void ViderCaddie();
        public virtual void Dispose() { }
    }

    public static class ArticleCommerceRepositoryFactory
    {
        public static ArticleCommerceRepositoryBase Instancier()
        {
            return new ArticleCommerceRepositoryMemoire();
        }
    }

    /// <summary>
    /// Works on the application's static stock and cart (Article.Stock, Article.CaddieUtilisateur).
    /// </summary>
    public class ArticleCommerceRepositoryMemoire : ArticleCommerceRepositoryBase
    {
        public override IList<ArticleCommerce> ListerStock()
        {
            lock (Article.Stock) return Article.Stock.Values.Select(a => new ArticleCommerce(a)).ToList();
        }

        public override IList<ArticleCommerce> ListerCaddie()
        {
            lock (Article.Stock) return Article.CaddieUtilisateur.Values.Select(a => new ArticleCommerce(a)).ToList();
        }

        public override ArticleCommerce AjouterAuCaddie(Guid id)
        {
            lock (Article.Stock)
            {
                Article a;
                if (Article.CaddieUtilisateur.TryGetValue(id, out a))
                    a.Quantite++;
                else
                {
                    var articleStock = Article.Stock[id];
                    a = new Article { Id = id, Nom = articleStock.Nom, PrixAchat = articleStock.PrixAchat, PrixVente = articleStock.PrixVente, Quantite = 1 };
                    Article.CaddieUtilisateur.Add(id, a);
                }
                return new ArticleCommerce(a);
            }
        }

        public override void ViderCaddie()
        {
            lock (Article.Stock) Article.CaddieUtilisateur.Clear();
        }
    }
}
