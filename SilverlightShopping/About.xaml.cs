/*
 * Code-behind for a navigation page that only builds its XAML content and does nothing extra when
 * navigated to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using SilverlightShopping.Web;

namespace SilverlightShopping
{
    public partial class About : Page
    {
        public About()
        {
            // Builds the elements declared in the page's XAML.
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
