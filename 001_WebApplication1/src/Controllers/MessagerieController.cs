/*
 * Runs an in-memory messaging service. Loguer claims a pseudo and creates its mailbox in the
 * shared Messagerie.Messageries map. Envoyer appends a message to another user's mailbox, and
 * Consulter shows the current user's list. The current user is read from the static
 * Messagerie.UtilisateurCourant, and every access to Messageries here happens under a lock on that
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;
namespace WebApplication1.Controllers
{
    public class MessagerieController : Controller
    {
        public ActionResult Index()
        {
            if (Messagerie.UtilisateurCourant == null) {
                return View("Login");
            }
            lock (Messagerie.Messageries) {
                ViewBag.Utilisateurs = Messagerie.Messageries.Keys.ToList();
                ViewBag.UtilisateurCourant = Messagerie.UtilisateurCourant;
                return View("Index");
            }
        }
        [HttpPost]
        public ActionResult Loguer(string pseudo)
        {
            lock (Messagerie.Messageries) {
                if (Messagerie.Messageries.ContainsKey(pseudo)) {
                    // A taken pseudo sends the Login view back with the error text as its model;
                    // the cast to object selects View(string, object) rather than the overload
                    // taking a master name.
                    return View("Login", (object)"Ce pseudo est déjà utilisé");
                }
                Messagerie.UtilisateurCourant = pseudo;
                Messagerie.Messageries.Add(pseudo, new List<Message>{new Message("SYSTÈME", "Bienvenue sur la messagerie")});
                ViewBag.Message = "Votre pseudo a été accepté";
                // Calling Index directly instead of redirecting keeps ViewBag.Message on the
                // rendered page.
                return Index();
            }
        }
        public ActionResult Consulter()
        {
            if (Messagerie.UtilisateurCourant == null) {
                return RedirectToAction("Index");
            }
            lock (Messagerie.Messageries) {
                // ToList copies the mailbox while the lock is held, so the view enumerates a
                // snapshot.
                return View("Consulter", Messagerie.Messageries[Messagerie.UtilisateurCourant].ToList());
            }
        }
        public ActionResult Ecrire(string destinataire)
        {
            if (Messagerie.UtilisateurCourant == null) {
                return RedirectToAction("Index");
            }
            ViewBag.Destinataire = destinataire;
            return View();
        }
        [HttpPost]
        public ActionResult Envoyer(string destinataire, string message)
        {
            var expediteur = Messagerie.UtilisateurCourant;
            if (expediteur == null) {
                return RedirectToAction("Index");
            }
            lock (Messagerie.Messageries) {
                // A missing key means the recipient has no mailbox, so the message is dropped and
                // only the report text says so.
                var msgs = Messagerie.Messageries.ContainsKey(destinataire) ? Messagerie.Messageries[destinataire] : null;
                if (msgs != null) {
                    Messagerie.Messageries[destinataire].Add(new Message(expediteur, message));
                    ViewBag.CompteRendu = "Message envoyé";
                }
                else {
                    ViewBag.CompteRendu = "L'utilisateur s'est déconnecté, le message est perdu.";
                }
                return Consulter();
            }
        }
    }
}
