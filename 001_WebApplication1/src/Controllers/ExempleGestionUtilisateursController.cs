/*
 * Admin page for managing users and roles. Index loads every user and role for the view, keyed by
 * Id, and passes the signed-in user as the model. The POST actions create a role or add or remove
 * a user's role through the user manager, then redirect back to Index. The context and the manager
 * are created on first use and disposed with the controller.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Microsoft.Owin.Security;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    /// <summary>
    /// Only the user with this exact name may reach any action of this controller.
    /// </summary>
    [Authorize(Users = "admin@site.example")]
    public class ExempleGestionUtilisateursController : Controller
    {
        private ApplicationUserManager _ApplicationUserManager = null;
        public ApplicationUserManager ApplicationUserManager
        {
            get 
            { 
                if( _ApplicationUserManager == null )
                    _ApplicationUserManager = HttpContext.GetOwinContext().GetUserManager<ApplicationUserManager>();

                return _ApplicationUserManager;
            }
        }


        private ApplicationDbContext _DC = null;
        public ApplicationDbContext DC
        {
            get
            {
                if( _DC == null )
                {
                    _DC = new ApplicationDbContext();
                }
                return _DC;
            }
        }

        public ActionResult Index()
        {
            // Include loads each user's role links now, so the view can read memberships without
            // further queries.
            ViewBag.Utilisateurs = DC.Users
                                                .Include( u => u.Roles ).OrderBy( u => u.UserName )
                                                .ToDictionary( u => u.Id );

            ViewBag.Roles = DC.Roles
                                       .Include( r => r.Users ).OrderBy( r => r.Name )
                                       .ToDictionary( r => r.Id );

            // Find returns null when the signed-in user's Id has no matching row.
            ApplicationUser utilisateurSelectionne = DC.Users.Find( User.Identity.GetUserId() );
            return View( utilisateurSelectionne );
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult CreerRole( string nvRole )
        {
            try
            {
                DC.Roles.Add( new IdentityRole( nvRole ) );
                DC.SaveChanges();
            }
            catch
            {
                // Do nothing
            }

            // Whatever SaveChanges throws is ignored, and the request still redirects to Index.
            return RedirectToAction( "Index" );
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DonnerLeRoleALUtilisateur( string role, string utilisateur )
        {
            // AddToRole takes the user Id first and the role name second.
            ApplicationUserManager.AddToRole( utilisateur, role );
            return RedirectToAction( "Index" );
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult EnleverLeRoleALUtilisateur( string role, string utilisateur )
        {
            ApplicationUserManager.RemoveFromRole( utilisateur, role );
            return RedirectToAction( "Index" );
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The backing fields are tested so that disposal never creates a context or
                // manager just to dispose it.
                if( _DC != null ) DC.Dispose();
                if( _ApplicationUserManager != null ) _ApplicationUserManager.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
