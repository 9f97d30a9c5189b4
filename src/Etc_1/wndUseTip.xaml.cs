/*
 * Window whose OK button asks Program_Setting_IO to create its sign file and then closes. It never
 * sets DialogResult, unlike the sibling dialogs.
 */
using System.Windows;
using System.Windows.Controls;

using MahApps.Metro.Controls;

using SmartLock.Data;
using System.Windows.Threading;

namespace SmartLock.Etc_1
{
    /// <summary>
    /// wndUseTip.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wndUseTip : MetroWindow
    {
        public wndUseTip() { InitializeComponent(); }

        private void btOk_Click(object sender, RoutedEventArgs e) 
        { 
            // The sign file is created before Close.
            Program_Setting_IO IO = new Program_Setting_IO(); IO.Create_SignFile();

            Close();
        }
    }
}
