/*
 * Exposes Northwind products over Web API for listing, detail, full update, creation and deletion.
 * All actions share one Entity Framework context that lives as long as the controller and is
 * disposed with it. Reads project to anonymous shapes, so only the chosen columns leave the
 * database.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class ExempleProductsWebApiController : ApiController
    {
        private NorthwindEntities DC = new NorthwindEntities();
        
        // GET api/ExempleProductsWebApi
        public IQueryable<object> GetProducts()
        {
            return DC.Products
                    .Select(p => new {p.ProductID, p.ProductName});
        }

        // GET api/ExempleProductsWebApi/5
        public IHttpActionResult GetProduct(int id)
        {
            // The projection comes before FirstOrDefault, so one SQL query returns at most one row
            // with the category fields joined in. No match gives null and a 404.
            var product = DC.Products
                .Select(p => new 
                { 
                    p.ProductID, 
                    p.ProductName, 
                    CategoryName = p.Category.CategoryName,
                    p.Category.Description,
                    p.UnitPrice,
                    p.UnitsInStock
                })
                .FirstOrDefault(p => p.ProductID == id);
            if (product == null)
                return NotFound();
            return Ok(product);
        }

        // PUT api/ExempleProductsWebApi/5
        public IHttpActionResult PutProduct(int id, Product product)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            if (id != product.ProductID)
                return BadRequest();

            // Marking the whole entity Modified writes every column from the request body without
            // loading the row first.
            DC.Entry(product).State = System.Data.Entity.EntityState.Modified;

            try
            {
                DC.SaveChanges();
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)
            {
                // A concurrency failure for a row that no longer exists becomes a 404, and any
                // other is rethrown.
                if (!DC.Products.Any(p => p.ProductID == id))
                    return NotFound();
                else
                    throw;
            }

            return StatusCode(HttpStatusCode.NoContent);
        }

        // POST api/ExempleProductsWebApi
        public IHttpActionResult PostProduct(Product product)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);


            // Every new product is stored under category 1, whatever the body carries.
            product.CategoryID = 1;
            DC.Products.Add(product);
            DC.SaveChanges();

            return CreatedAtRoute(
                "DefaultApi", 
                new { id = product.ProductID }, 
                product);
        }

        // DELETE api/ExempleProductsWebApi/5
        public IHttpActionResult DeleteProduct(int id)
        {
            // A stub holding only the key is marked Deleted, so no read comes before the DELETE. A
            // missing row shows up as a concurrency exception, which is mapped to a 404.
            DC.Entry(new Product() { ProductID = id }).State = System.Data.Entity.EntityState.Deleted;
            int nbOperations;
            try
            {
                nbOperations = DC.SaveChanges();
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)
            {
                return NotFound();
            }

            // SaveChanges returns the number of entries written, which is 1 when the stub was
            // deleted.
            if (nbOperations != 1)
                return NotFound();
            else
                return Ok(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DC.Dispose();
            base.Dispose(disposing);
        }
    }
}
