using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;

namespace WebApplication1.Models
{
    public class AnnuaireEntities : DbContext
    {
        public AnnuaireEntities() : base("name=AnnuaireEntities") { }

        public virtual IDbSet<Personne> Personnes { get; set; }
        public virtual DbSet<Titre> Titres { get; set; }

        /// <summary>
        /// Filled on first read and never refreshed, so a title added to the base later stays
        /// absent until the application restarts.
        /// </summary>
        private static Dictionary<short, Titre> _TitresEnCache;
        /// <summary>
        /// The titles, read once from the base and kept for the application's life.
        /// </summary>
        public static Dictionary<short, Titre> TitresEnCache
        {
            get
            {
                if (_TitresEnCache == null)
                    using (var DC = new AnnuaireEntities())
                        _TitresEnCache = DC.Titres.AsNoTracking().OrderBy(t => t.Id).ToDictionary(t => t.Id);
                return _TitresEnCache;
            }
        }
    }

    public class Titre
    {
        /// <summary>
        /// Ids come with the data, not from the base, and they are the keys of TitresEnCache.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short Id { get; set; }
        public string Libelle { get; set; }
        public virtual ICollection<Personne> Personnes { get; set; }
    }

    public class Personne
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid Id { get; set; } = Guid.NewGuid();
        /// <summary>
        /// Foreign key to Titre.Id, the same short type as the cache keys.
        /// </summary>
        public short TitreId { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Telephone { get; set; }
        public virtual Titre Titre { get; set; }
    }
}
