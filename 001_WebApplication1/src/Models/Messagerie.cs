using System;
using System.Collections.Generic;
using System.Web;

namespace WebApplication1.Models
{
    public class Message
    {
        public string Expediteur { get; }
        public string Texte { get; }
        public DateTime Date { get; } = DateTime.Now;

        public Message(string expediteur, string texte)
        {
            Expediteur = expediteur;
            Texte = texte;
        }
    }

    public static class Messagerie
    {
        /// <summary>
        /// Every user's messages, keyed by pseudo, shared by all sessions.
        /// </summary>
        public static Dictionary<string, List<Message>> Messageries = new Dictionary<string, List<Message>>();

        /// <summary>
        /// The pseudo chosen in this session; null until the user logs in.
        /// </summary>
        public static string UtilisateurCourant
        {
            get { return (string)HttpContext.Current.Session["UtilisateurCourant"]; }
            set { HttpContext.Current.Session["UtilisateurCourant"] = value; }
        }
    }
}
