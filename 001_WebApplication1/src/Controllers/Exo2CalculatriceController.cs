/*
 * Runs a memory calculator with no server state. Model binding rebuilds the Calcul from the posted
 * fields, operateur picks one operation, and the updated model is sent back to the view.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class Exo2CalculatriceController : Controller
    {
        // GET: Exo2Calculatrice
        public ActionResult Index(string operateur, Calcul calculEnCours)
        {
            try
            {
                // A null or unknown operator matches no case, so the model is returned unchanged.
                switch (operateur)
                {
                    // The binary operators combine Resultat with Operande and store the result in
                    // both Resultat and Affichage. For example, Resultat 8 with Operande 2 and "-"
                    // gives 6 in both.
                    case "+":
                        calculEnCours.Affichage = (calculEnCours.Resultat =
                            calculEnCours.Resultat + calculEnCours.Operande);
                        break;
                    case "-":
                        calculEnCours.Affichage = (calculEnCours.Resultat =
                            calculEnCours.Resultat - calculEnCours.Operande);
                        break;
                    case "x":
                        calculEnCours.Affichage = (calculEnCours.Resultat =
                            calculEnCours.Resultat * calculEnCours.Operande);
                        break;
                    case "/":
                        calculEnCours.Affichage = (calculEnCours.Resultat =
                            calculEnCours.Resultat / calculEnCours.Operande);
                        break;
                    // The memory keys change only Memoire, and the display shows the operand. MC
                    // also leaves Affichage as it was.
                    case "M+":
                        calculEnCours.Memoire += calculEnCours.Operande;
                        calculEnCours.Affichage = calculEnCours.Operande;
                        break;
                    case "M-":
                        calculEnCours.Memoire -= calculEnCours.Operande;
                        calculEnCours.Affichage = calculEnCours.Operande;
                        break;
                    case "MC":
                        calculEnCours.Memoire = 0;
                        break;
                    case "MR":
                        calculEnCours.Operande = calculEnCours.Memoire;
                        calculEnCours.Affichage = calculEnCours.Operande;
                        break;
                    // This negates the operand and also makes it the running result. For example,
                    // Operande 5 sets Operande, Resultat and Affichage to -5.
                    case "±":
                        calculEnCours.Affichage = (calculEnCours.Resultat = calculEnCours.Operande = 
                            -calculEnCours.Operande);
                        break;
                }
            }
            catch(Exception ex)
            {
                // Any exception from an operation becomes a message shown in the view, with the
                // exception's type name, instead of an error page.
                calculEnCours.Message = $"Erreur {ex.GetType().Name} : {ex.Message}";
            }
            return View(calculEnCours);
        }
    }
}
