using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Image = System.Drawing.Image;

namespace WebApplication1.Controllers {

  /// <summary>
  /// Cette classe est consacrée à l'explication du renvoi de fichiers du serveur
  /// vers le navigateur dans un programme ASP.Net MVC.
  /// </summary>
  public class ExempleNonHtmlController : Controller {

    /// <summary>Verrou empêchant l'accès simultané à notre zone de travail ContextePourMesurer.</summary>
    private static readonly object VerrouContextePourMesurer = new object();

    /// <summary>Un contexte de dessin (pas un contexte DataBase comme Entity Framework).
    /// On n'est pas obligés de l'initialiser au premier accès puis de le retourner avec "using",
    /// car on ne dessine pas, on n'en a fait que mesurer un texte avec "context.MeasureString".
    /// De plus on peut le sortir d'une action méthode vers le niveau de la classe : il sera partagé par
    /// tous les threads créés pour chaque visite web. Vu qu'il est relativement lourd à créer, c'est une idée.</summary>
    private static readonly Graphics ContextePourMesurer = Graphics.FromImage(new Bitmap(1, 1));


    /// <summary>Flux en mémoire que l'action Tracer va remplir de Bytes.</summary>
    private MemoryStream FluxASortir;


    /// <summary>Affiche une page d'exemple pour tracer un texte avec la fonte qu'on a choisie.</summary>
    public ActionResult Index() {
      ViewBag.Texte = "Lancez-vous !"; ViewBag.Fonte = "Arial";
      return View(FontFamily.Families.Select(f=>f.Name));
    }


    /// <summary>Prend le nom d'une fonte et un texte puis, en une seule action, renvoie le flux
    /// sous forme d'une image correspondant à ces deux paramètres.</summary>
    /// <param name="fonte">Nom de la fonte installée sur le serveur. Requête type :
    /// /ExempleNonHtml/Tracer?fonte=Times New Roman&amp;texte=Devoir terminé. Bonne soirée.</param>
    /// <param name="texte">Texte à tracer.</param>
    public ActionResult Tracer(string fonte, string texte) {

      // An unknown font name falls back to the generic sans-serif family; the size is always 48.
      Font font = new Font(FontFamily.Families.FirstOrDefault(ff=>ff.Name==fonte) ?? FontFamily.GenericSansSerif, 48, FontStyle.Regular);

      // On mesure combien d'espace est nécessaire pour imprimer notre texte. On ajoutera 10 pixels d'épaisseur
      // autour du texte quel qu'il soit, donc 20 pixels de plus en largeur et en hauteur.
      Size mesureBrute;
      // Graphics objects are not thread-safe, and this one is static and shared by every request.
      lock(VerrouContextePourMesurer) {
        // E.g. 120.7 × 73.4 is truncated to 120 × 73, giving a 140 × 93 bitmap with a 10-pixel
        // margin.
        var s = ContextePourMesurer.MeasureString(texte, font); // SizeF (float et non int), donc approx. de la taille réelle
        mesureBrute = new Size((int)s.Width+20, (int)s.Height+20);
      }

      // A partir de la mesure ci-dessus, on crée un bitmap qui correspond exactement à la taille nécessaire.
      // Il n'y aura plus qu'à le renvoyer au client via la méthode File de Controller.
      using(Bitmap bmp = new Bitmap(mesureBrute.Width, mesureBrute.Height)) {
        using(Graphics g = Graphics.FromImage(bmp)) {
          g.FillRectangle(Brushes.Transparent, 0, 0, bmp.Width, bmp.Height);
          g.DrawString(texte, font, Brushes.Red, 10, 10);
        }
        // The font is only needed to measure and draw, so it is released before encoding.
        font.Dispose();


        // On passe par un stream pour pouvoir renvoyer l'image avec la méthode File du Controller.
        FluxASortir = new MemoryStream();
        bmp.Save(FluxASortir, ImageFormat.Png);
        // Saving leaves the position at the end; File would otherwise send nothing.
        FluxASortir.Seek(0, SeekOrigin.Begin);  // On revient au début pour que la lecture commence à l'index 0.

        // ImageFormat.Png.ToString() gives "Png", so the content type is "image/png".
        return File(fileStream: FluxASortir, contentType: "image/"+ImageFormat.Png.ToString().ToLower());
      }
    }

    /// <summary>Libère le flux contenant l'image résultante quand le système n'en a plus besoin.</summary>
    /// <param name="disposing">S'il vaut <c>true</c>, on libère aussi les ressources managées, dont le flux.</param>
    protected override void Dispose (bool disposing) {
      // The stream is kept in a field so that it outlives the action and is released when the
      // controller is.
      if (disposing && FluxASortir != null) FluxASortir.Dispose();
      base.Dispose(disposing);
    }
  }
}
