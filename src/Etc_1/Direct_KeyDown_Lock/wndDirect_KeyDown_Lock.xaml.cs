/*
 * Defines a WPF window that only loads its XAML layout and has no code-side behaviour.
 */
using System.Windows;

namespace SmartLock.Etc_1.Direct_KeyDown_Lock
{
    public partial class wndDirect_KeyDown_Lock : Window
    {
        public wndDirect_KeyDown_Lock()
        {
            InitializeComponent();
        }
    }
}
