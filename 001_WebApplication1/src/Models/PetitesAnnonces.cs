using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace WebApplication1.Models
{
    public class PetitesAnnoncesContext : DbContext
    {
        public PetitesAnnoncesContext() : base("name=PetitesAnnoncesContext") { }

        public DbSet<Annonce> Annonces { get; set; }
        public DbSet<Redacteur> Redacteurs { get; set; }
    }

    public class Annonce
    {
        /// <summary>
        /// Keys are set in code, not by the base; each new Annonce gets its own Guid.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Titre { get; set; }
        public string Texte { get; set; }
        /// <summary>
        /// Non-nullable, so every Annonce must belong to an existing Redacteur.
        /// </summary>
        public Guid RedacteurId { get; set; }
        /// <summary>
        /// Virtual lets Entity Framework lazy-load the writer, but only while the context is still
        /// open.
        /// </summary>
        public virtual Redacteur Redacteur { get; set; }
    }

    public class Redacteur
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Nom { get; set; }
        public virtual ICollection<Annonce> Annonces { get; set; }
    }
}
