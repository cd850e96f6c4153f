// Remplaçant des paquets Microsoft.AspNet.Identity.Core, .EntityFramework et .Owin (non servis par
// NuGet ici) : seulement ce que 001 appelle, sur les vraies tables AspNetUsers, AspNetRoles et
// AspNetUserRoles de la base d'identité.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.Owin;

namespace Microsoft.AspNet.Identity
{
    public interface IUserStore<TUser> : IDisposable where TUser : IdentityUser
    {
        IQueryable<TUser> Users { get; }
        void AddToRole(string userId, string roleName);
        void RemoveFromRole(string userId, string roleName);
    }

    /// <summary>
    /// Lets the sign-in stand-in find a user's Id whatever the application's user type.
    /// </summary>
    internal interface IUtilisateurs
    {
        string TrouverId(string userName);
    }

    public class UserManager<TUser> : IUtilisateurs, IDisposable where TUser : IdentityUser
    {
        protected IUserStore<TUser> Store { get; }

        public UserManager(IUserStore<TUser> store) { Store = store; }

        /// <summary>
        /// This stub returns nothing and silently skips a user already in the role, unlike ASP.NET
        /// Identity, whose AddToRole returns an IdentityResult that fails in that case.
        /// </summary>
        public void AddToRole(string userId, string role) { Store.AddToRole(userId, role); }

        /// <summary>
        /// A user not in the role is ignored here, whereas ASP.NET Identity reports a failed
        /// IdentityResult.
        /// </summary>
        public void RemoveFromRole(string userId, string role) { Store.RemoveFromRole(userId, role); }

        string IUtilisateurs.TrouverId(string userName)
        {
            return Store.Users.Where(u => u.UserName == userName).Select(u => u.Id).FirstOrDefault();
        }

        public void Dispose() { Store.Dispose(); }
    }

    public static class IdentityExtensions
    {
        /// <summary>
        /// The Id of the signed-in user, read from the identity's NameIdentifier claim.
        /// </summary>
        public static string GetUserId(this IIdentity identity)
        {
            return (identity as ClaimsIdentity)?.FindFirst(ClaimTypes.NameIdentifier)?.Value;
        }
    }
}

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUserRole
    {
        public string UserId { get; set; }
        public string RoleId { get; set; }
    }

    public class IdentityUser
    {
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public string UserName { get; set; }
        public virtual ICollection<IdentityUserRole> Roles { get; set; } = new List<IdentityUserRole>();
    }

    public class IdentityRole
    {
        public IdentityRole() { }
        public IdentityRole(string roleName) { Name = roleName; }

        public string Id { get; set; } = Guid.NewGuid().ToString();
        [Required]
        public string Name { get; set; }
        public virtual ICollection<IdentityUserRole> Users { get; set; } = new List<IdentityUserRole>();
    }

    public class IdentityDbContext<TUser> : DbContext where TUser : IdentityUser
    {
        public IdentityDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }

        public virtual IDbSet<TUser> Users { get; set; }
        public virtual IDbSet<IdentityRole> Roles { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TUser>().ToTable("AspNetUsers").HasMany(u => u.Roles).WithRequired().HasForeignKey(r => r.UserId);
            modelBuilder.Entity<IdentityRole>().ToTable("AspNetRoles").HasMany(r => r.Users).WithRequired().HasForeignKey(r => r.RoleId);
            modelBuilder.Entity<IdentityUserRole>().ToTable("AspNetUserRoles").HasKey(r => new { r.UserId, r.RoleId });
        }
    }

    public class UserStore<TUser> : IUserStore<TUser> where TUser : IdentityUser
    {
        private readonly IdentityDbContext<TUser> Context;

        public UserStore(DbContext context) { Context = (IdentityDbContext<TUser>)context; }

        public IQueryable<TUser> Users { get { return Context.Users; } }

        private IdentityRole Role(string roleName)
        {
            return Context.Roles.Single(r => r.Name == roleName);
        }

        public void AddToRole(string userId, string roleName)
        {
            var role = Role(roleName);
            if (!role.Users.Any(ur => ur.UserId == userId))
                role.Users.Add(new IdentityUserRole { UserId = userId, RoleId = role.Id });
            Context.SaveChanges();
        }

        public void RemoveFromRole(string userId, string roleName)
        {
            var lien = Role(roleName).Users.SingleOrDefault(ur => ur.UserId == userId);
            if (lien != null) Context.Set<IdentityUserRole>().Remove(lien);
            Context.SaveChanges();
        }

        public void Dispose() { }
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    public class IdentityFactoryOptions<T> where T : IDisposable
    {
    }

    public static class OwinContextExtensions
    {
        public static T Get<T>(this IOwinContext context)
        {
            return context.Get<T>(OwinContext.Cle<T>());
        }

        public static TManager GetUserManager<TManager>(this IOwinContext context)
        {
            return context.Get<TManager>();
        }
    }
}
