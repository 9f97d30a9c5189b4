using System.Windows;
using MahApps.Metro.Controls;

namespace SmartLock.Etc_1.License_Manage
{
    public partial class wndOpensource_License : MetroWindow
    {
        public wndOpensource_License()
        {
            InitializeComponent();
        }


        private void btnOK_Click(object o, RoutedEventArgs s)
        {
            DialogResult = true;
            Close();
        }


        private void rtbLicense_TextChanged(object o, System.Windows.Controls.TextChangedEventArgs s)
        {
        }
    }
}
