using System;
using System.Windows;
using System.Windows.Forms;

using MahApps.Metro.Controls;

using SmartLock.Data;

namespace SmartLock
{
    public partial class MainWindow : MetroWindow
    {
        #region Lock & UnLock Common & DirectLockUnLock

        /// <summary>
        /// Checking if Key is Modifier-Key.
        /// </summary>
        /// <param name="_VKey"> _VKey </param>
        /// <returns> Bool </returns>
        private bool Is_Modifier_Key(int _VKey)
        {
            // Anything that is not a function key counts as modifier here, so unknown or unlisted
            // codes also return true.
            if (Is_Function_Key(_VKey))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Checking if Key is Function-Key (F1 ~ F12).
        /// </summary>
        /// <param name="_VKey"> _VKey </param>
        /// <returns> Bool </returns>
        private bool Is_Function_Key(int _VKey)
        {
            return _VKey >= (int)Variables.Virtual_Key.F1 && _VKey <= (int)Variables.Virtual_Key.F12;
        }

        /// <summary>
        /// Sorting Key into its Disable-List.
        /// </summary>
        /// <param name="_VKey"> _VKey </param>
        /// <returns> Void </returns>
        private void Sort_Key_IntoDisableList(int _VKey)
        {
            bool flag = false;

            Variables.Virtual_Key _virtualKey = (Variables.Virtual_Key)_VKey;

            // Modifier-Key 판별.
            switch (_virtualKey)
            {
                // Each group below is tried in turn, and the flag stops at the first match, so a
                // key lands in at most one Disable list. The group order decides which list wins
                // if a value ever matched more than one group.
                case Variables.Virtual_Key.LeftCtrl:
                    // Left and right variants are stored as separate codes, so locking one side
                    // does not touch the other.
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.LeftAlt:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.LeftShift:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.LeftWindow:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.RightCtrl:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.RightAlt:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.RightShift:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.RightWindow:
                    Curr_State._Disable_Modifier_List.Add(_VKey);
                    flag = true;
                    break;
            }

            // Return Modifier-Key.
            if (flag)
                return;

            // Function-Key 판별.
            switch (_virtualKey)
            {
                // F1 to F12 only; other function codes fall through to the later switches and, if
                // unlisted, are not stored at all.
                case Variables.Virtual_Key.F1:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F2:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F3:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F4:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F5:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F6:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F7:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F8:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F9:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F10:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F11:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F12:
                    Curr_State._Disable_Function_List.Add(_VKey);
                    flag = true;
                    break;
            }

            // Return Function-Key.
            if (flag)
                return;

            // A-Z Key 판별.
            switch (_virtualKey)
            {
                // Letters go to one shared list regardless of case, since the virtual code carries
                // no shift state.
                case Variables.Virtual_Key.A:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.B:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.C:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.D:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.E:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.F:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.G:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.H:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.I:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.J:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.K:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.L:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.M:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.N:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.O:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.P:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Q:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.R:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.S:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.T:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.U:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.V:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.W:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.X:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Y:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Z:
                    Curr_State._Disable_AZ_List.Add(_VKey);
                    flag = true;
                    break;
            }

            // Return A-Z Key.
            if (flag)
                return;

            // Number-Key 판별.
            switch (_virtualKey)
            {
                // The top-row digits and the keypad digits are different virtual codes but share
                // the number list, so the number group holds up to 20 entries.
                case Variables.Virtual_Key.Num0:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num1:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num2:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num3:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num4:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num5:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num6:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num7:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num8:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Num9:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                // Keypad digits are grouped with the top-row digits, but the keypad operators
                // below go to the Etc list.
                case Variables.Virtual_Key.KeyPad0:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad1:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad2:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad3:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad4:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad5:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad6:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad7:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad8:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeyPad9:
                    Curr_State._Disable_Num_List.Add(_VKey);
                    flag = true;
                    break;
            }

            // Return Number-Key.
            if (flag)
                return;

            // Etc-Key 판별.
            switch (_virtualKey)
            {
                // Last group: a code that matches none of these cases leaves every list unchanged,
                // and no error is raised. The cast from int to the enum accepts any value, so
                // unknown codes simply fall through.
                case Variables.Virtual_Key.Spacebar:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.BackSpace:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Tab:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Enter:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;

                // Navigation keys share the Etc list with editing and punctuation keys, so
                // clearing that list frees all of them together.
                case Variables.Virtual_Key.Insert:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Delete:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Home:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.End:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.PageUp:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.PageDown:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.ArrowUp:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.ArrowDown:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.ArrowLeft:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.ArrowRight:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.Pause:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.CapsLock:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Esc:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.PrintScreen:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.NumberLock:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.ScrollLock:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                // The keypad operators and the keypad delete belong here, not in the number group.
                case Variables.Virtual_Key.KeypadPlus:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeypadMinus:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeypadMultiply:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeypadSlash:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.KeypadDel:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Colon:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Plus:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Comma:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Period:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Question:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.BracketLeft:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.BracketRight:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                // The Won, Kor_Eng and Chinese_Char entries are keys of a Korean layout; on other
                // layouts these codes may never be pressed.
                case Variables.Virtual_Key.Won:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Quote:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Wave:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;

                case Variables.Virtual_Key.ApplicationsKey:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Kor_Eng:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
                case Variables.Virtual_Key.Chinese_Char:
                    Curr_State._Disable_Etc_List.Add(_VKey);
                    flag = true;
                    break;
            }
        }

        #endregion

        #region Direct Lock & Unlock

        /// <summary>
        /// Set Control Visible.
        /// </summary>
        /// <returns> Void </returns>
        private void Set_Control_Visible()
        {
            // The three modes are mutually exclusive. While one is running, both Start buttons and
            // the other mode's End button are collapsed, so lock and unlock cannot overlap. A
            // value outside the three cases leaves the current visibility untouched.
            switch (Curr_State._Direct_Lock_Unlock)
            {
                // Idle state: both Start buttons are offered, and the message and work log are
                // hidden.
                case Variables.DirectLockUnlock.None:
                    this.btDirectLock_Start.Visibility = Visibility.Visible;
                    this.btDirectLock_End.Visibility = Visibility.Collapsed;
                    this.btDirectUnlock_Start.Visibility = Visibility.Visible;
                    this.btDirectUnlock_End.Visibility = Visibility.Collapsed;
                    this.tbMessage_DirectLockUnlock.Visibility = Visibility.Collapsed;
                    this.lbDirectLock_Work.Visibility = Visibility.Collapsed;
                    break;
                // During a lock session, End is the only button shown, so the session can only be
                // left through it.
                case Variables.DirectLockUnlock.Now_Lock_Being:
                    this.btDirectLock_Start.Visibility = Visibility.Collapsed;
                    this.btDirectLock_End.Visibility = Visibility.Visible;
                    this.btDirectUnlock_Start.Visibility = Visibility.Collapsed;
                    this.btDirectUnlock_End.Visibility = Visibility.Collapsed;
                    this.tbMessage_DirectLockUnlock.Visibility = Visibility.Visible;
                    this.lbDirectLock_Work.Visibility = Visibility.Visible;
                    break;
                // Mirrors the lock case with the unlock End button; the message and work log stay
                // visible in both active modes.
                case Variables.DirectLockUnlock.Now_Unlock_Being:
                    this.btDirectLock_Start.Visibility = Visibility.Collapsed;
                    this.btDirectLock_End.Visibility = Visibility.Collapsed;
                    this.btDirectUnlock_Start.Visibility = Visibility.Collapsed;
                    this.btDirectUnlock_End.Visibility = Visibility.Visible;
                    this.tbMessage_DirectLockUnlock.Visibility = Visibility.Visible;
                    this.lbDirectLock_Work.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Set Control Text.
        /// </summary>
        /// <returns> Void </returns>
        private void Set_Control_Text()
        {
            // This must stay in step with Set_Control_Visible. The message box is only visible in
            // the two active modes, so the None text is set but not shown.
            switch (Curr_State._Direct_Lock_Unlock)
            {
                case Variables.DirectLockUnlock.None:
                    this.tbMessage_DirectLockUnlock.Text = "현재 키가 잠겨있지 않습니다.";
                    break;
                case Variables.DirectLockUnlock.Now_Lock_Being:
                    this.tbMessage_DirectLockUnlock.Text = "현재 키가 잠겨있습니다.";
                    break;
                case Variables.DirectLockUnlock.Now_Unlock_Being:
                    this.tbMessage_DirectLockUnlock.Text = "현재 키가 잠금 해제되었습니다.";
                    break;
            }
        }

        /// <summary>
        /// Refresh Direct Lock & Unlock View.
        /// </summary>
        /// <returns> Void </returns>
        private void Refresh_DirectLock_View()
        {
            Set_Control_Visible();
            Set_Control_Text();
        }

        /// <summary>
        /// Apply Direct Lock & Unlock State: the option list is usable only while no direct
        /// lock or unlock runs.
        /// </summary>
        /// <returns> Void </returns>
        private void Apply_DirectLock_State()
        {
            this.lbOption_Kind.IsEnabled = Curr_State._Direct_Lock_Unlock == Variables.DirectLockUnlock.None;
        }

        /// <summary>
        /// Add Work Item.
        /// </summary>
        /// <param name="_VKey"> input Virtual Key </param>
        /// <returns> Void </returns>
        private void Add_Work(int _VKey, bool _work)
        {
            // Concatenating the enum with a string writes its member name, or the plain number
            // when the code is not a defined member. The suffix marks the entry as a lock (true)
            // or an unlock (false) action.
            if (_work)
                this.lbDirectLock_Work.Items.Add(((Variables.Virtual_Key)_VKey) + " 잠금");
            else
                this.lbDirectLock_Work.Items.Add(((Variables.Virtual_Key)_VKey) + " 잠금 해제");
        }

        #endregion

        #region Window Tasks

        /// <summary>
        /// Control Variables.
        /// </summary>
        /// <param></param>
        /// <returns> Void </returns>
        private void Tray_Icon_Variables()
        {
            // In this framework, NotifyIcon.Text is limited to 63 characters, and a longer value
            // throws an ArgumentException. Keep the tooltip within that limit.
            this._Tray_Icon.Text = "우종군과 건우와 그의 일당들";
            // These balloon settings only take effect when a balloon tip is shown; setting them
            // does not display anything.
            this._Tray_Icon.BalloonTipIcon = ToolTipIcon.Info;
            this._Tray_Icon.BalloonTipTitle = "우종군과 건우와 그의 일당들";
        }

        /// <summary>
        /// Enable Tray-Icon.
        /// </summary>
        /// <param></param>
        /// <returns> Void </returns>
        public void Enable_TrayIcon()
        {
            // The window is hidden before the icon appears. While hidden, the tray icon is the
            // only way back to the window, so both steps must run together.
            this.Hide();
            this._Tray_Icon.Visible = true;
        }

        /// <summary>
        /// Disable Tray-Icon.
        /// </summary>
        /// <param></param>
        /// <returns> Void </returns>
        public void Disable_TrayIcon()
        {
            // This reverses Enable_TrayIcon. The window is shown again before the icon is removed,
            // so the app is never left with neither visible.
            this.Show();
            this._Tray_Icon.Visible = false;
        }

        #endregion
    }
}
