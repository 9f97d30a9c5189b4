using System.Windows;



namespace SmartLock.Etc_1
{
    /// <summary>
    /// wndBug_Report.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wndBug_Report : Window
    {
        /// <summary>
        /// Plain window closed only by its OK button.
        /// </summary>
        public wndBug_Report() { InitializeComponent(); }


        private void btOk_Click(object sender, RoutedEventArgs e) { DialogResult = true; Close(); }
    }
}
