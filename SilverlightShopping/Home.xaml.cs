/*
 * A Silverlight navigation page that builds its XAML-declared controls and takes no action when
 * navigated to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SilverlightShopping
{
    public partial class Home : Page
    {
        public Home()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
