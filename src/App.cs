using System;
using System.Windows;
using SmartLock.Etc_1.License_Manage;

namespace SmartLock
{
    public class App : Application
    {
        /// <summary>
        /// The licence and the use period are checked before any window opens; the program runs
        /// only when both allow it.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            License_Manager license_manager = new License_Manager();
            if (!license_manager.Is_Allow_ProgramUse() || license_manager.Is_Expired_OfUseDuration())
            {
                MessageBox.Show("This copy of SmartLock may not be used: its licence could not be confirmed or its use period has ended.",
                                "SmartLock", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            new App().Run(new MainWindow());
        }
    }
}
