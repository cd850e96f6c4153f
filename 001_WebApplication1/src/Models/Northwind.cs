using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace WebApplication1.Models
{
    public class NorthwindEntities : DbContext
    {
        public NorthwindEntities() : base("name=NorthwindEntities") { }

        public virtual DbSet<Category> Categories { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<Shipper> Shippers { get; set; }
    }

    public class Category
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Virtual, so Entity Framework can lazy-load the products while the context is open.
        /// </summary>
        public virtual ICollection<Product> Products { get; set; }
    }

    public class Product
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Nullable foreign key: a product may have no category, and then Category stays null.
        /// </summary>
        public int? CategoryID { get; set; }
        /// <summary>
        /// The concurrency token: an update or delete only goes through while the base still holds
        /// the price that was read.
        /// </summary>
        [ConcurrencyCheck]
        public decimal? UnitPrice { get; set; }
        public short? UnitsInStock { get; set; }
        public virtual Category Category { get; set; }
    }

    public class Shipper
    {
        public int ShipperID { get; set; }
        /// <summary>
        /// Checked by MVC model binding, and again by Entity Framework when SaveChanges validates
        /// the entity.
        /// </summary>
        [Required]
        public string CompanyName { get; set; }
        public string Phone { get; set; }
    }
}
