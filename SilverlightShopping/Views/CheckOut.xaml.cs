/*
 * Checkout page that reads a product id from the navigation query string, loads the matching
 * ShoppingItem through a StoreDS context and exposes it as myPurchaseItem. The page is its own
 * DataContext, so bindings read myPurchaseItem and refresh through the page's own PropertyChanged
 * event. The load is asynchronous, and its callback sets the property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SilverlightShopping.Web;
using System.Linq;
using System.ServiceModel.DomainServices.Client;

namespace SilverlightShopping.Views
{
    public partial class CheckOut : Page, INotifyPropertyChanged
    {
        public StoreDS context;

        private ShoppingItem _myPurchaseItem;
        public ShoppingItem myPurchaseItem
        {
            get
            {
                return _myPurchaseItem;
            }
            set
            {
                // Assigning the same item again raises no change notification.
                if (value != _myPurchaseItem)
                {
                    _myPurchaseItem = value;
                    OnPropertyChanged("myPurchaseItem");
                }
            }
        }

        public CheckOut()
        {
            InitializeComponent();
            // Binding to the page itself lets the XAML reach myPurchaseItem without a separate
            // view model.
            this.DataContext = this;

            context = new StoreDS();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without a prodid key, nothing is loaded and myPurchaseItem stays as it was.
            if (this.NavigationContext.QueryString.ContainsKey("prodid"))
            {
                // A non-numeric prodid such as "abc" makes Convert.ToInt32 throw a
                // FormatException.
                int id = Convert.ToInt32(this.NavigationContext.QueryString["prodid"]);
                context.Load(context.GetItemByIdQuery(id), delegate(LoadOperation<ShoppingItem> loadoperation)
                {
                    if (loadoperation.HasError)
                    {
                        MessageBox.Show(loadoperation.Error.Message);
                    }
                    else
                    {
                        // FirstOrDefault leaves the property null when no item has that id.
                        this.myPurchaseItem = loadoperation.Entities.FirstOrDefault();
                    }
                }, null);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (String.IsNullOrEmpty(propertyName))
                throw new ArgumentException("propertyName");

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
