/*
 * Asks the user to type a cancel password twice. When both boxes are non-empty and identical, it
 * stores the password in Curr_State._DurationTime_CancelPassword and closes with DialogResult
 * true. Cancel closes with false and leaves the stored value unchanged.
 */
using System.Windows;
using MahApps.Metro.Controls;
using SmartLock.Data;

namespace SmartLock.Etc_1.Duration_Time_Lock
{
    public partial class wndDurationTime_Password : MetroWindow
    {
        public wndDurationTime_Password()
        {
            InitializeComponent();
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            pbPassword_1.Focus();
        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Each empty box is checked before the comparison, so focus returns to whichever box
            // is blank.
            if (pbPassword_1.Password == "")
            {
                MessageBox.Show("Please insert correct password !");
                pbPassword_1.Focus();
                return;
            }

            if (pbPassword_2.Password == "")
            {
                MessageBox.Show("Please insert correct password !");
                pbPassword_2.Focus();
                return;
            }

            // On a mismatch both boxes are cleared, so the password has to be retyped starting
            // from the first box.
            if (pbPassword_1.Password != pbPassword_2.Password)
            {
                MessageBox.Show("Password mismatch !");
                pbPassword_2.Password = "";
                pbPassword_1.Password = "";
                pbPassword_1.Focus();
                return;
            }

            // Stored only after all three checks pass, so an empty or mismatched entry never
            // reaches shared state.
            Curr_State._DurationTime_CancelPassword = pbPassword_1.Password;
            // Setting DialogResult ends ShowDialog and hands this value back to the caller.
            DialogResult = true;
            Close();
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
