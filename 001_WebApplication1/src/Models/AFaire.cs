using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace WebApplication1.Models
{
    public class AFaireContext : DbContext
    {
        public AFaireContext() : base("name=AFaireContext") { }

        public DbSet<Tache> Taches { get; set; }
    }

    public class Tache
    {
        /// <summary>
        /// The base generates no key, so every new Tache carries a fresh Guid from the initializer
        /// before it is saved.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Nom { get; set; }
        public DateTime Echeance { get; set; }
        public int NbParticipants { get; set; }
    }
}
