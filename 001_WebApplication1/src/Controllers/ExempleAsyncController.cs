/*
 * Compares running four simulated workloads one after another with running them concurrently. Both
 * POST actions record the start time in ViewBag.DebutTraitement, do the work and then render the
 * Index view.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace WebApplication1.Controllers
{
    public class ExempleAsyncController : Controller
    {
        // GET: ExempleAsync
        public ActionResult Index()
        {
            return View();
        }

        async Task<bool> FaireUnGrosCalculSurUneRessourceAsync(int quelleRessource, int complexite)
        {
            // Task.Run moves the Sleep onto a pool thread, so awaiting frees the request thread,
            // but a pool thread stays blocked for complexite milliseconds.
            return await Task.Run(() =>
            {
                Thread.Sleep(complexite);
                return true;
            });
        }

        void FaireUnGrosCalculSurUneRessource(int quelleRessource, int complexite)
        {
            Thread.Sleep(complexite);
        }

        [HttpPost]
        public async Task<ActionResult> CalculerAsync()
        {
            ViewBag.DebutTraitement = System.DateTime.Now;

            // All four tasks start here without waiting, so WhenAll completes after roughly the
            // longest delay of 1200 ms. Calculer below takes about 1200 + 500 + 1100 + 200 = 3000
            // ms.
            var t1 = FaireUnGrosCalculSurUneRessourceAsync(1, 1200);
            var t2 = FaireUnGrosCalculSurUneRessourceAsync(2, 500);
            var t3 = FaireUnGrosCalculSurUneRessourceAsync(3, 1100);
            var t4 = FaireUnGrosCalculSurUneRessourceAsync(4, 200);

            await Task.WhenAll(t1, t2, t3, t4);

            return View("Index");
        }

        [HttpPost]
        public ActionResult Calculer()
        {
            ViewBag.DebutTraitement = System.DateTime.Now;

            FaireUnGrosCalculSurUneRessource(1, 1200);
            FaireUnGrosCalculSurUneRessource(2, 500);
            FaireUnGrosCalculSurUneRessource(3, 1100);
            FaireUnGrosCalculSurUneRessource(4, 200);

            return View("Index");
        }
    }
}
