using Microsoft.VisualStudio.TestTools.UnitTesting;
using MvcAvecTests.Controllers;
using System.Web.Mvc;

namespace MvcAvecTests.Controllers.Tests
{
	// Les tests doivent décorer leur classe par l'attribut TestClass
	[TestClass()]   
	public class CalculatriceControllerTest
	{
		// Les tests s'écrivent en décorant la méthode par l'attribut TestMethod

		[TestMethod()]   
		// Exemple : aucun argument fourni 
		// Le contrôleur devrait rediriger vers la page Index
		public void AdditionnerSansArgumentTest()
		{
			// Créer un objet test du contrôleur que vous voulez tester
			CalculatriceController controller = new CalculatriceController();

			// Appeler l'action `Additionner`.
			// Le résultat doit être une redirection vers `Index` puisque les deux
			// arguments sont absent.
			// On caste le résultat en RedirectToRouteResult et on teste si ça fonctionne
			RedirectToRouteResult redirection = controller.Additionner() as RedirectToRouteResult;
			// The "as" cast yields null for any other result type, so the null check fails the
			// test instead of throwing; comparing RouteValues["action"] with Equals needs the key
			// to exist.
			Assert.IsTrue(redirection != null && redirection.RouteValues["action"].Equals("Index"),
				"L'action Additionner sans argument doit rediriger vers l'action index");
		}

		/// <summary>
		/// Teste si une exception est lancée lors de la tentative de convertir un premier
		/// paramètre non numérique en `int`. On passe "truc" comme premier paramètre
		/// pour déclencher l'erreur.
		/// </summary>
		[TestMethod()]
		public void AdditionnerPremierPasNumeriqueTest()
		{
			// On doit recevoir le bon retour
			CalculatriceController controller = new CalculatriceController();
			// The direct cast throws InvalidCastException if the action returns a redirect or
			// other non-view result, which fails the test.
			ViewResult resultat = (ViewResult)controller.Additionner("truc", "1");
			int nombre;
			// ViewBag is dynamic, so "is string" must pass first; a message that parses as an int
			// would look like a sum, so the error text must not be numeric.
			Assert.IsTrue(resultat.ViewBag.Resultat is string && !int.TryParse(resultat.ViewBag.Resultat, out nombre),
				"Le premier paramètre n'est pas un entier, on devrait fournir un message d'erreur dans ViewBag.Resultat");
		}

		/// <summary>
		/// Teste si une exception est lancée lors de la tentative de convertir un deuxième
		/// paramètre non numérique en `int`. On passe "truc" comme deuxième paramètre
		/// pour déclencher l'erreur.
		/// </summary>
		[TestMethod]
		public void AdditionnerSecondPasNumeriqueTest()
		{
			// On doit recevoir le bon retour
			CalculatriceController controller = new CalculatriceController();
			// "1" parses, so only the second argument can cause the error message.
			ViewResult resultat = (ViewResult)controller.Additionner("1", "truc");
			int nombre;
			Assert.IsTrue(resultat.ViewBag.Resultat is string && !int.TryParse(resultat.ViewBag.Resultat, out nombre),
				"Le 2nd paramètre n'est pas un entier, on devrait fournir un message d'erreur dans ViewBag.Resultat");
		}

		/// <summary>
		/// Teste le débordement d'un entier pour déclencher une exception OverflowException
		/// </summary>
		[TestMethod]
		public void AdditionnerDebordementTest()
		{
			// On passe `int.MaxValue` comme paramètre pour déclencher le débordement
			CalculatriceController controller = new CalculatriceController();
			// int.MaxValue + int.MaxValue is 4294967294, beyond the 2147483647 limit, so the sum
			// only raises OverflowException under checked arithmetic; unchecked it wraps to -2.
			ViewResult resultat = (ViewResult)controller.Additionner(int.MaxValue.ToString(), int.MaxValue.ToString());
			int nombre;
			Assert.IsTrue(resultat.ViewBag.Resultat is string && !int.TryParse(resultat.ViewBag.Resultat, out nombre),
				"Le calcul aurait causer un débordement, on devrait fournir un message d'erreur dans ViewBag.Resultat");
		}

	}
}
