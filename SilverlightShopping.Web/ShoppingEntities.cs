/*
 * Maps four tables to Entity Framework Core sets and opens them in PostgreSQL through the Npgsql
 * provider, reading the connection string from the application's configuration whenever a context
 * instance is configured. The entity classes hold plain properties only, with keys found by EF
 * Core's naming convention or by [Key], and no navigation properties link them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace SilverlightShopping.Web
{
    // The shop's database; its connection string is ShoppingEntities in Web.config.
    public class ShoppingEntities : DbContext
    {
        public DbSet<Customer> Customers { get; set; }
        public DbSet<Order> Orders { get; set; }
        public DbSet<ShoppingItem> ShoppingItems { get; set; }
        public DbSet<sysdiagram> sysdiagrams { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // A missing entry makes the indexer return null, so this line throws
            // NullReferenceException on the context's first use.
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["ShoppingEntities"].ConnectionString);
        }
    }

    public class Customer
    {
        /// <summary>
        /// EF Core takes CustomerID as the key because it matches the type name plus Id, ignoring
        /// case; ItemID and diagram_id match no such name, hence their [Key] attributes.
        /// </summary>
        public int CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerCountry { get; set; }
    }

    public class Order
    {
        public int OrderID { get; set; }
        public int CustomerID { get; set; }
        public int Items { get; set; }
        public DateTime ShippingDate { get; set; }
    }

    public class ShoppingItem
    {
        [Key]
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        public string ItemDescription { get; set; }
        public string ItemColor { get; set; }
        public string ItemPicture { get; set; }
        public double ItemPrice { get; set; }
        public int Quantity { get; set; }
    }

    public class sysdiagram
    {
        [Key]
        public int diagram_id { get; set; }
        public string name { get; set; }
        public int principal_id { get; set; }
        public int? version { get; set; }
        public byte[] definition { get; set; }
    }
}
