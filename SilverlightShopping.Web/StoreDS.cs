/*
 * Publishes read-only RIA Services queries over the ShoppingEntities context; each returns an
 * unexecuted IQueryable, so no database query runs until the results are enumerated.
 */
using System;
using System.Linq;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;

namespace SilverlightShopping.Web
{
    // The shop's queries; nothing in the client submits changes, so there are no others.
    [EnableClientAccess]
    public class StoreDS : DbDomainService<ShoppingEntities>
    {
        public IQueryable<Customer> GetCustomers()
        {
            return this.DbContext.Customers;
        }

        public IQueryable<ShoppingItem> GetItemById(int id)
        {
            // Yields an empty result, not null, when no item has that id; since ItemID is the key,
            // there is at most one.
            return this.DbContext.ShoppingItems.Where(item => item.ItemID == id);
        }

        public IQueryable<Order> GetOrders()
        {
            return this.DbContext.Orders;
        }

        public IQueryable<ShoppingItem> GetShoppingItems()
        {
            return this.DbContext.ShoppingItems;
        }

        public IQueryable<sysdiagram> GetSysdiagrams()
        {
            return this.DbContext.sysdiagrams;
        }
    }
}
