using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SilverlightShopping
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        // Executed when the page is navigated to.
        private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
        {
            // Select the link that matches the URI that was navigated to
            foreach (UIElement child in LinksStackPanel.Children)
            {
                HyperlinkButton hb = child as HyperlinkButton;
                // Children that are not hyperlinks, or have no target, keep their current visual
                // state.
                if (hb != null && hb.NavigateUri != null)
                {
                    // Exact text comparison: a link turns active only when its URI equals the
                    // navigated URI, query string included.
                    if (hb.NavigateUri.ToString().Equals(e.Uri.ToString())) 
                        VisualStateManager.GoToState(hb, "ActiveLink", true);
                    else
                        VisualStateManager.GoToState(hb, "InactiveLink", true);
                }
            }
        }

        // An error has occured during navigation. Show an error window and prevent the 
        // navigation from continuing
        private void ContentFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Marking the failure handled keeps the frame from raising it as an unhandled
            // exception.
            e.Handled = true;
            ChildWindow errorWin = new ErrorWindow(e.Uri);
            errorWin.Show();
        }
    }
}
