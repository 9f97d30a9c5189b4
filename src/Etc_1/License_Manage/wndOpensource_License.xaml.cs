using System.Runtime.CompilerServices;
using System.Windows;
using MahApps.Metro.Controls;

namespace SmartLock.Etc_1.License_Manage
{
    public partial class wndOpensource_License : MetroWindow
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public wndOpensource_License()
        {
            InitializeComponent();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object o, RoutedEventArgs s)
        {
            DialogResult = true;
            Close();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rtbLicense_TextChanged(object o, System.Windows.Controls.TextChangedEventArgs s)
        {
        }
    }
}
