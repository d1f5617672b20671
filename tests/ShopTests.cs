/*
 * Checks the shop end to end against one Site, which xUnit creates once for this class and
 * disposes after its last test. Some tests call the web server over HTTP and read the XML it
 * returns. Others start the client through the Plugin stub, type lines into it and check the
 * screen text that comes back, where a link shows as [caption -> address] followed by its style
 * name. Each of these calls site.Start first, so none depends on where an earlier test left the
 * app. The last three tests build entities and pages directly and use no server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using Silverlight;
using SilverlightShopping.ViewModels;
using SilverlightShopping.Views;
using SilverlightShopping.Web;
using Xunit;

namespace SilverlightShopping.Tests
{
    public class ShopTests : IClassFixture<Site>
    {
        private readonly Site site;

        public ShopTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public async Task SiteAnswersQueriesFromTheDatabaseAndFailuresWith500()
        {
            using (HttpClient http = new HttpClient())
            {
                // The segment is the service's full name with dots turned into dashes plus .svc,
                // so SilverlightShopping.Web.StoreDS becomes SilverlightShopping-Web-StoreDS.svc,
                // which is the key the server stub builds for it.
                string service = site.Address + "/ClientBin/SilverlightShopping-Web-StoreDS.svc/";
                string item = await http.GetStringAsync(service + "GetItemById?id=2");
                Assert.Contains("<ItemName>Mug</ItemName>", item);
                // Id 2 is the Mug row that Site seeds; the Teapot, id 1, must not come back.
                Assert.DoesNotContain("Teapot", item);
                // abc does not convert to the id parameter, so the server answers 500 with the
                // innermost exception's message, which is expected to quote the value.
                HttpResponseMessage failed = await http.GetAsync(service + "GetItemById?id=abc");
                Assert.Equal(HttpStatusCode.InternalServerError, failed.StatusCode);
                Assert.Contains("'abc'", await failed.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public void AppOpensHomeWithItsLinkActiveAndItsWebContextCurrent()
        {
            string screen = site.Start();
            Assert.Contains("[Home -> /Home] ActiveLink", screen);
            Assert.Contains("[Store -> /Store] InactiveLink", screen);
            Assert.Same(Application.Current.ApplicationLifetimeObjects[0], WebContext.Current);
        }

        [Fact]
        public void LinksOpenTheirPagesAndOnlyTheShownOneIsActive()
        {
            site.Start();
            string about = site.Type("About");
            Assert.Contains("SilverlightShopping is a small shop.", about);
            Assert.Contains("[About -> /About] ActiveLink", about);
            Assert.Contains("[Home -> /Home] InactiveLink", about);
            Assert.Contains("[Store -> /Store] ActiveLink", site.Type("Store"));
        }

        [Fact]
        public void AnAddressWithNoPageOrAFailingPageOpensTheErrorWindowUntilOk()
        {
            site.Start();
            Assert.Contains("Page not found: \"/Nowhere\"", site.Type("/Nowhere"));
            Assert.DoesNotContain("== Error ==", site.Type("OK"));
            // A checkout address whose prodid is not a number is expected to give the same
            // not-found error as a page that does not exist.
            Assert.Contains("Page not found: \"/CheckOut?prodid=abc\"", site.Type("/CheckOut?prodid=abc"));
        }

        [Fact]
        public void StoreListsTheItemsAsLinksToCheckOut()
        {
            site.Start();
            string store = site.Type("Store");
            Assert.Contains("[Teapot -> /CheckOut?prodid=1]", store);
            Assert.Contains("[Mug -> /CheckOut?prodid=2]", store);
        }

        [Fact]
        public void CheckOutShowsTheClickedItemWithNoLinkActive()
        {
            site.Start();
            site.Type("Store");
            string checkOut = site.Type("Mug");
            Assert.Contains("A tall mug", checkOut);
            // InactiveLink contains ActiveLink, so it is removed first; otherwise every inactive
            // link would fail this check.
            Assert.DoesNotContain("ActiveLink", checkOut.Replace("InactiveLink", ""));
        }

        [Fact]
        public void CheckOutShowsNoItemForAnUnknownIdAndAFailedLoadsMessage()
        {
            site.Start();
            // No item has id 99, so the screen is expected to hold only three non-empty lines.
            Assert.Equal(3, site.Type("/CheckOut?prodid=99").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
            // Nothing listens on port 1 of the loopback address, so after this restart the item
            // load fails and the error is expected to appear in a message box.
            site.Start("http://127.0.0.1:1");
            Assert.Contains("MessageBox: Connection refused", site.Type("/CheckOut?prodid=1"));
        }

        [Fact]
        public void StoreDSLoadsEachQueryIntoOneObjectPerEntityAndResolvesAssociations()
        {
            site.Start();
            StoreDS context = new StoreDS();
            context.Load(context.GetCustomersQuery(), null, null);
            context.Load(context.GetShoppingItemsQuery(), null, null);
            context.Load(context.GetOrdersQuery(), null, null);
            LoadOperation<sysdiagram> diagrams = context.Load(context.GetSysdiagramsQuery(), null, null);
            // The items query has already loaded the Mug, so the Same check on the order's item
            // shows that this second load yields that same object and not a copy.
            LoadOperation<ShoppingItem> mug = context.Load(context.GetItemByIdQuery(2), null, null);
            // Settle is called after every load has been issued and before any result is read.
            Plugin.Settle();
            Order order = context.Orders.Single();
            Assert.Equal("Ann", order.Customer.CustomerName);
            Assert.Same(mug.Entities.Single(), order.ShoppingItem);
            Assert.Contains(order, order.Customer.Orders);
            Assert.Contains(order, order.ShoppingItem.Orders);
            Assert.Equal("diagram", diagrams.Entities.Single().name);
        }

        [Fact]
        public void EntityPropertiesRefuseWhatTheirAttributesForbid()
        {
            ShoppingItem item = new ShoppingItem { ItemName = "Mug" };
            Assert.Throws<ValidationException>(() => item.ItemName = null);
            Assert.Throws<ValidationException>(() => item.ItemName = new string('x', 51));
            Assert.Equal("Mug", item.ItemName);
        }

        [Fact]
        public void OrderCustomerTakesTheKeyAndJoinsTheOrdersAndNullClearsBoth()
        {
            Customer customer = new Customer { CustomerID = 7 };
            Order order = new Order { Customer = customer };
            Assert.Equal(7, order.CustomerID);
            Assert.Contains(order, customer.Orders);
            order.Customer = null;
            Assert.Equal(0, order.CustomerID);
            Assert.Empty(customer.Orders);
        }

        [Fact]
        public void ChangeNotificationRaisesOnceForANewValueAndRefusesAnEmptyName()
        {
            CheckOut page = new CheckOut();
            ViewModelBase model = new ViewModelBase();
            List<string> raised = new List<string>();
            page.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            ShoppingItem item = new ShoppingItem();
            page.myPurchaseItem = item;
            // Assigning the same item again is expected to raise nothing, so the list holds one
            // entry from the page and one from the model.
            page.myPurchaseItem = item;
            model.OnPropertyChanged("Name");
            Assert.Equal(new[] { "myPurchaseItem", "Name" }, raised);
            Assert.Throws<ArgumentException>(() => page.OnPropertyChanged(""));
            Assert.Throws<ArgumentException>(() => model.OnPropertyChanged(""));
        }
    }
}
