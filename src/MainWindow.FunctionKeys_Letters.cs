using System;
using System.Collections.Generic;
using System.Media;
using System.Windows;
using System.Runtime.InteropServices;    // Contain the environment that needed for interact dll from native C++
using System.Drawing.Imaging;

using MahApps.Metro.Controls;
using NAudio.Wave;
using System.IO.Ports;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Interop;

using SmartLock.Data;

namespace SmartLock
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Ticking a function-key box adds its key code to the function blocked list. Each box is
        /// identified by its XAML name, so renaming a box in XAML breaks the match for that key.
        /// </summary>
        private void ChkF1_Checked(object sender, RoutedEventArgs e)
        {
            // The default is A, which is not a function key. A box whose name matches no case
            // would add A's code to the function list.
            Variables.Virtual_Key _Curr_Virtual_Key = Variables.Virtual_Key.A;

            switch(((System.Windows.Controls.CheckBox)sender).Name)
            {
                case nameof(chkF1):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F1;
                    break;

                case nameof(chkF2):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F2;
                    break;

                case nameof(chkF3):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F3;
                    break;

                case nameof(chkF4):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F4;
                    break;

                case nameof(chkF5):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F5;
                    break;

                case nameof(chkF6):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F6;
                    break;

                case nameof(chkF7):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F7;
                    break;

                case nameof(chkF8):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F8;
                    break;

                case nameof(chkF9):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F9;
                    break;

                // These three names are written as literals, so a rename would not be caught at
                // compile time the way the nameof cases are.
                case "chkF10":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F10;
                    break;

                case "chkF11":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F11;
                    break;

                case "chkF12":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F12;
                    break;
            }

            // The check keeps each key code in the list at most once, even when a Checked event
            // fires again for the same box.
            if (!Data.Curr_State._Disable_Function_List.Contains(Convert.ToInt32(_Curr_Virtual_Key)))
            {
                Data.Curr_State._Disable_Function_List.Add(Convert.ToInt32(_Curr_Virtual_Key));
            }
        }

        /// <summary>
        /// Unticking a function-key box unblocks its key again. It mirrors the Checked mapping, so
        /// both switches must be changed together.
        /// </summary>
        private void ChkF1_Unchecked(object sender, RoutedEventArgs e)
        {
            Variables.Virtual_Key _Curr_Virtual_Key = Variables.Virtual_Key.A;

            switch(((System.Windows.Controls.CheckBox)sender).Name)
            {
                case nameof(chkF1):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F1;
                    break;

                case nameof(chkF2):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F2;
                    break;

                case nameof(chkF3):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F3;
                    break;

                case nameof(chkF4):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F4;
                    break;

                case nameof(chkF5):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F5;
                    break;

                case nameof(chkF6):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F6;
                    break;

                case nameof(chkF7):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F7;
                    break;

                case nameof(chkF8):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F8;
                    break;

                case nameof(chkF9):
                    _Curr_Virtual_Key = Variables.Virtual_Key.F9;
                    break;

                case "chkF10":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F10;
                    break;

                case "chkF11":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F11;
                    break;

                case "chkF12":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F12;
                    break;
            }

            // Remove does nothing when the code is absent. Unticking a box that was never ticked
            // is harmless.
            Data.Curr_State._Disable_Function_List.Remove(Convert.ToInt32(_Curr_Virtual_Key));

            // Setting the flag false before unticking the select-all box stops its Unchecked
            // handler from clearing every function key when the user has only changed one of them.
            Data.Curr_State._Is_Unselect_All_Function = false;
            // This runs on every key untick, including each of the twelve made by the select-all
            // handler, where the select-all box is already unticked and nothing more happens.
            chkSelect_All_Function.IsChecked = false;
        }

        /// <summary>
        /// Unticking select-all clears all twelve function keys, and each one then runs
        /// ChkF1_Unchecked and is removed from the blocked list.
        /// </summary>
        private void ChkSelect_All_Function_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clearing all twelve happens only after the select-all box itself ticked them, which
            // sets the flag. A single key being unticked leaves the flag false, so the box clears
            // without unticking the other eleven keys.
            if (!Data.Curr_State._Is_Unselect_All_Function)
            {
                return;
            }
            chkF1.IsChecked = false;
            chkF2.IsChecked = false;
            chkF3.IsChecked = false;
            chkF4.IsChecked = false;
            chkF5.IsChecked = false;
            chkF6.IsChecked = false;
            chkF7.IsChecked = false;
            chkF8.IsChecked = false;
            chkF9.IsChecked = false;
            chkF10.IsChecked = false;
            chkF11.IsChecked = false;
            chkF12.IsChecked = false;
        }
        /// <summary>
        /// Ticking select-all ticks all twelve keys, and each one runs ChkF1_Checked and is
        /// added to the blocked list.
        /// </summary>
        private void ChkSelect_All_Function_Checked(object sender, RoutedEventArgs e)
        {
            chkF1.IsChecked = true;
            chkF2.IsChecked = true;
            chkF3.IsChecked = true;
            chkF4.IsChecked = true;
            chkF5.IsChecked = true;
            chkF6.IsChecked = true;
            chkF7.IsChecked = true;
            chkF8.IsChecked = true;
            chkF9.IsChecked = true;
            chkF10.IsChecked = true;
            chkF11.IsChecked = true;
            chkF12.IsChecked = true;
            // The flag is set once all twelve keys are ticked, so a later untick of the select-all
            // box clears the whole group.
            Data.Curr_State._Is_Unselect_All_Function = true;
        }

        /// <summary>
        /// Ticking a letter box adds its key code to the letter blocked list, with the same
        /// name-based mapping as the function keys.
        /// </summary>
        private void ChkA_Checked(object sender, RoutedEventArgs e)
        {
            // With A as the default, a box whose name matches no case blocks A.
            Variables.Virtual_Key _Curr_Virtual_Key = Variables.Virtual_Key.A;

            switch(((System.Windows.Controls.CheckBox)sender).Name)
            {
                case "chkA":
                    _Curr_Virtual_Key = Variables.Virtual_Key.A;
                    break;

                case "chkB":
                    _Curr_Virtual_Key = Variables.Virtual_Key.B;
                    break;

                case "chkC":
                    _Curr_Virtual_Key = Variables.Virtual_Key.C;
                    break;

                case "chkD":
                    _Curr_Virtual_Key = Variables.Virtual_Key.D;
                    break;

                case "chkE":
                    _Curr_Virtual_Key = Variables.Virtual_Key.E;
                    break;

                case "chkF":
                    _Curr_Virtual_Key = Variables.Virtual_Key.F;
                    break;

                case "chkG":
                    _Curr_Virtual_Key = Variables.Virtual_Key.G;
                    break;

                case "chkH":
                    _Curr_Virtual_Key = Variables.Virtual_Key.H;
                    break;

                case "chkI":
                    _Curr_Virtual_Key = Variables.Virtual_Key.I;
                    break;

                case "chkJ":
                    _Curr_Virtual_Key = Variables.Virtual_Key.J;
                    break;

                case "chkK":
                    _Curr_Virtual_Key = Variables.Virtual_Key.K;
                    break;

                case "chkL":
                    _Curr_Virtual_Key = Variables.Virtual_Key.L;
                    break;

                case "chkM":
                    _Curr_Virtual_Key = Variables.Virtual_Key.M;
                    break;

                case "chkN":
                    _Curr_Virtual_Key = Variables.Virtual_Key.N;
                    break;

                case "chkO":
                    _Curr_Virtual_Key = Variables.Virtual_Key.O;
                    break;

                case "chkP":
                    _Curr_Virtual_Key = Variables.Virtual_Key.P;
                    break;

                case "chkQ":
                    _Curr_Virtual_Key = Variables.Virtual_Key.Q;
                    break;

                case "chkR":
                    _Curr_Virtual_Key = Variables.Virtual_Key.R;
                    break;

                case "chkS":
                    _Curr_Virtual_Key = Variables.Virtual_Key.S;
                    break;

                case "chkT":
                    _Curr_Virtual_Key = Variables.Virtual_Key.T;
                    break;

                case "chkU":
                    _Curr_Virtual_Key = Variables.Virtual_Key.U;
                    break;

                case "chkV":
                    _Curr_Virtual_Key = Variables.Virtual_Key.V;
                    break;

                case "chkW":
                    _Curr_Virtual_Key = Variables.Virtual_Key.W;
                    break;

                case "chkX":
                    _Curr_Virtual_Key = Variables.Virtual_Key.X;
                    break;

                case "chkY":
                    _Curr_Virtual_Key = Variables.Virtual_Key.Y;
                    break;

                case "chkZ":
                    _Curr_Virtual_Key = Variables.Virtual_Key.Z;
                    break;
            }

            // The check keeps each letter code in the list at most once.
            if (!Data.Curr_State._Disable_AZ_List.Contains(Convert.ToInt32(_Curr_Virtual_Key)))
            {
                Data.Curr_State._Disable_AZ_List.Add(Convert.ToInt32(_Curr_Virtual_Key));
            }
        }
    }
}
