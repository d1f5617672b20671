using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace SilverlightShopping.Views
{
    public partial class Store : Page
    {
        public Store()
        {
            // InitializeComponent builds the page from its XAML; its controls are unavailable
            // before this.
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
