/*
 * Shows which address failed to load; pressing OK sets DialogResult to true, which closes the
 * child window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SilverlightShopping
{
    public partial class ErrorWindow : ChildWindow
    {
        public ErrorWindow(Uri uri)
        {
            InitializeComponent();
            ErrorText.Text = "Page not found: \"" + uri + "\"";
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
