/*
 * Asks for the cancel password once and closes with DialogResult true only when the entry equals
 * Curr_State._DurationTime_CancelPassword, which wndDurationTime_Password sets. A wrong entry
 * clears the box and keeps the window open for another try.
 */
using System.Windows;
using MahApps.Metro.Controls;
using SmartLock.Data;

namespace SmartLock.Etc_1.Duration_Time_Lock
{
    public partial class wndDurationTime_Password_2 : MetroWindow
    {
        public wndDurationTime_Password_2()
        {
            InitializeComponent();
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            pbPassword.Focus();
        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Empty input is rejected first, so it never reaches the comparison with the stored
            // password.
            if (pbPassword.Password == "")
            {
                MessageBox.Show("Please insert correct password !");
                pbPassword.Focus();
                return;
            }

            if (pbPassword.Password != Curr_State._DurationTime_CancelPassword)
            {
                MessageBox.Show("Incorrect password, try again.");
                pbPassword.Password = "";
                pbPassword.Focus();
                return;
            }

            // Reached only after the mismatch branch has returned, so this condition holds
            // whenever execution gets here.
            if (pbPassword.Password == Curr_State._DurationTime_CancelPassword)
            {
                DialogResult = true;
                Close();
            }
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
