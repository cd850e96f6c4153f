using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace WebApplication1.Models
{
    /// <summary>
    /// The contexts run on SQLite: the provider is registered here, and the bases are the ones
    /// built from App_Data/*.sql, so no context creates or alters its base.
    /// </summary>
    public class ConfigurationEF : DbConfiguration
    {
        public ConfigurationEF()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            // SQLiteConnection.ProviderFactory is null in this build of System.Data.SQLite.
            SetProviderFactoryResolver(new ResolveurDeFabrique());
            SetDatabaseInitializer<NorthwindEntities>(null);
            SetDatabaseInitializer<AnnuaireEntities>(null);
            SetDatabaseInitializer<AFaireContext>(null);
            SetDatabaseInitializer<PetitesAnnoncesContext>(null);
            SetDatabaseInitializer<ApplicationDbContext>(null);
        }

        private class ResolveurDeFabrique : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
