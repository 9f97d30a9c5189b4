/*
 * Window whose OK button closes it with DialogResult true. Its license button opens
 * wndOpensource_License modally and returns only after that window closes.
 */
using System.Windows;
using MahApps.Metro.Controls;


using SmartLock.Etc_1.License_Manage;



namespace SmartLock.Etc_1
{
    public partial class wndProgramInfo : MetroWindow
    {
        public wndProgramInfo() { InitializeComponent(); }

        private void btOk_Click(object sender, RoutedEventArgs e) { DialogResult = true; Close(); }

        private void btLicense_Information_Click(object sender, RoutedEventArgs e)
        {
            wndOpensource_License license_window = new wndOpensource_License(); license_window.ShowDialog();
        }
    }
}
