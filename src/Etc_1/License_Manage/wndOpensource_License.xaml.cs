/*
 * Shows the open-source license text in a dialog that OK closes with DialogResult true.
 */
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


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult ends ShowDialog and returns true to whoever opened this window.
            DialogResult = true;
            Close();
        }


        private void rtbLicense_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
        }
    }
}
