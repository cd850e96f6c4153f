using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WebApplication1.Controllers;
using WebApplication1.Models;

namespace WebApplication1.Tests
{
    [TestClass]
    public class VuesAnnuaireTests
    {
        /// <summary>
        /// The first and last persons in the order that the Aller* actions follow.
        /// </summary>
        static readonly Guid IdJean = new Guid("0a1b2c3d-0000-4000-8000-000000000001");
        static readonly Guid IdEmma = new Guid("0a1b2c3d-0000-4000-8000-00000000000c");

        /// <summary>
        /// The search results travel in ViewData["Resultats"], not as the view model.
        /// </summary>
        static List<Personne> Resultats(ActionResult r) => (List<Personne>)((ViewResult)r).ViewData["Resultats"];

        [TestMethod]
        public void RechercheDePersonnesPuisEnCache()
        {
            var c = ContexteDeTest.Preparer(new ExerciceRechercheDePersonnesController());
            // The leading space shows the name is trimmed; title 2 plus Dupont matches exactly one
            // person, Marie.
            var r = (ViewResult)c.Rechercher(2, " Dupont", null, null);
            Assert.AreEqual("Marie", Resultats(r).Single().Prenom);
            Assert.IsNull(r.ViewData["Message"]);
            // A new controller, so this hit comes from a shared cache and not from controller
            // state; "" counts as the same missing filter as null.
            c = ContexteDeTest.Preparer(new ExerciceRechercheDePersonnesController());
            Assert.AreEqual("Les données étaient présentes en cache !", ((ViewResult)c.Rechercher(2, "Dupont", "", null)).ViewData["Message"]);
        }

        [TestMethod]
        public void RechercheSansFiltreRefusee()
        {
            var c = ContexteDeTest.Preparer(new ExerciceRechercheDePersonnesController());
            // Null, blank and empty filters all count as absent: nothing is searched and one
            // model-level error is added.
            Assert.IsNull(Resultats(c.Rechercher(null, "  ", null, "")));
            Assert.AreEqual("Filtrez un mimimum, quand même !", c.ModelState[""].Errors.Single().ErrorMessage);
            var a = ContexteDeTest.Preparer(new ExerciceAnnuaireController());
            // A Nom of only spaces is no filter either.
            Assert.IsNull(Resultats(a.Index("Rechercher", new Personne { Nom = " " }, null, null, null)));
            Assert.AreEqual(1, a.ModelState[""].Errors.Count);
        }

        [TestMethod]
        public void AnnuaireTriePagineSelonLaPreference()
        {
            var c = ContexteDeTest.Preparer(new ExerciceAnnuaireController());
            // Sets two persons per page. The setting outlives this call, as the next Index shows.
            Assert.IsInstanceOfType(c.Preferences(2), typeof(RedirectToRouteResult));
            // TitreId 1 matches 5 persons; page 1, sorted by name descending, holds two of them.
            var r = c.Index(null, new Personne { TitreId = 1 }, "nom_desc", 1, null);
            Assert.AreEqual(5, ((ViewResult)r).ViewData["NbPersonnes"]);
            CollectionAssert.AreEqual(new[] { "Martin", "Leroy" }, Resultats(r).Select(p => p.Nom).ToList());
        }

        [TestMethod]
        public void AnnuaireValiderChangeLeTelephoneAffiche()
        {
            var c = ContexteDeTest.Preparer(new ExerciceAnnuaireController());
            Assert.AreEqual("01 23 45 67 12", Resultats(c.Index("ok", new Personne { Prenom = "Emma" }, null, null, null)).Single().Telephone);
            // Valider saves the new phone, and the next Index reads it back from the base.
            c.Valider(new Personne { Prenom = "Emma" }, "nom_asc", 0, IdEmma, "09 00 00 00 00");
            Assert.AreEqual("09 00 00 00 00", Resultats(c.Index("ok", new Personne { Prenom = "Emma" }, null, null, null)).Single().Telephone);
            var valider = typeof(ExerciceAnnuaireController).GetMethod("Valider");
            // Valider must accept POST only and demand the anti-forgery token.
            Assert.IsTrue(valider.IsDefined(typeof(HttpPostAttribute), true) && valider.IsDefined(typeof(ValidateAntiForgeryTokenAttribute), true));
        }

        /// <summary>
        /// One controller per call, as per request: PartialView keeps the previous model when given null.
        /// </summary>
        [TestMethod]
        public void ParcoursAuDelaDuDernierGardeLAncienId()
        {
            Assert.AreEqual(IdJean, ((Personne)new ExerciceParcoursAjaxController().AllerPremier().Model).Id);
            Assert.AreEqual(IdEmma, ((Personne)new ExerciceParcoursAjaxController().AllerDernier().Model).Id);
            var r = new ExerciceParcoursAjaxController().AllerSuivant(IdEmma);
            // Past the last person there is no model; ViewData["AncienId"] keeps the id that was
            // shown.
            Assert.IsNull(r.Model);
            Assert.AreEqual(IdEmma, r.ViewData["AncienId"]);
            Assert.AreEqual("Michel", ((Personne)new ExerciceParcoursAjaxController().AllerPrecedent(IdEmma).Model).Nom);
        }

        [TestMethod]
        public void TitresAvecLeursPersonnes()
        {
            var titres = (List<Titre>)((ViewResult)new ExempleJQueryUIController().Index()).Model;
            // The titles come with their persons loaded: two persons hold the title Docteur.
            Assert.AreEqual(2, titres.Single(t => t.Libelle == "Docteur").Personnes.Count);
        }

        [TestMethod]
        public void AFaireAjouteRefuseLeBlancEtSupprime()
        {
            int n;
            Tache t;
            using (var c = new ExempleAFaireEFCodeFirstController())
            {
                // A blank name is refused, so n is the count without this test's task.
                n = ((IEnumerable<Tache>)((ViewResult)c.Ajouter("   ")).Model).Count();
                t = ((IEnumerable<Tache>)((ViewResult)c.Ajouter("Tâche code first")).Model).Single(x => x.Nom == "Tâche code first");
            }
            using (var c = new ExempleAFaireEFCodeFirstController())
                Assert.AreEqual(n, ((IEnumerable<Tache>)((ViewResult)c.Supprimer(t.Id)).Model).Count());
            using (var c = new ExempleAFaireEFCodeFirstController())
                Assert.AreEqual(n, ((IEnumerable<Tache>)((ViewResult)c.Supprimer(t.Id)).Model).Count());
        }

        [TestMethod]
        public async Task AFaireAsyncAjouteRefuseLeBlancEtSupprime()
        {
            int n;
            Tache t;
            using (var c = new ExempleAsyncEFController())
            {
                // The same rules as the synchronous controller, with one space as the blank name.
                n = ((List<Tache>)((ViewResult)await c.Ajouter(" ")).Model).Count;
                t = ((List<Tache>)((ViewResult)await c.Ajouter("Tâche async")).Model).Single(x => x.Nom == "Tâche async");
            }
            using (var c = new ExempleAsyncEFController())
                Assert.AreEqual(n, ((List<Tache>)((ViewResult)await c.Supprimer(t.Id)).Model).Count);
            using (var c = new ExempleAsyncEFController())
                Assert.AreEqual(n, ((List<Tache>)((ViewResult)await c.Supprimer(t.Id)).Model).Count);
        }

        [TestMethod]
        public void AnnoncesSuppressionEtErreurs()
        {
            using (var c = new AnnoncesController())
            {
                Assert.AreEqual("Bruno", ((List<Annonce>)((ViewResult)c.Index()).Model).Single(a => a.Titre == "Cherche colocation").Redacteur.Nom);
                // A null id gives 400 and an unknown id gives 404.
                Assert.AreEqual(400, ((HttpStatusCodeResult)c.Delete(null)).StatusCode);
                Assert.IsInstanceOfType(c.Delete(Guid.NewGuid()), typeof(HttpNotFoundResult));
                var id = new Guid("a0000000-0000-4000-8000-000000000003");
                c.DeleteConfirmed(id);
                // Once the deletion is confirmed, the same id gives 404.
                Assert.IsInstanceOfType(c.Delete(id), typeof(HttpNotFoundResult));
            }
        }
    }
}
