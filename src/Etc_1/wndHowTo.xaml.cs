/*
 * Window that closes itself with DialogResult true when OK is clicked.
 */
using System.Windows;



namespace SmartLock.Etc_1
{
    public partial class wndHowTo : Window
    {
        public wndHowTo() { InitializeComponent(); }

        private void btOk_Click(object sender, RoutedEventArgs e) { DialogResult = true; Close(); }
    }
}
