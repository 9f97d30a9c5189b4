/*
 * Decides, from low-level hook callbacks, whether a keystroke or mouse message is swallowed, by
 * matching it against the disable lists held in Curr_State, and handles the main window's menu,
 * tray and checkbox events that fill those lists. Lock buttons set group checkboxes, and each
 * group box drives its select-all box. For modifiers, the select-all box drives eight per-key
 * boxes whose handlers add or remove codes in _Disable_Modifier_List. The shared flag
 * _Is_Unselect_All_Modifier decides whether unchecking the select-all box also clears its
 * children. On close, settings are saved before the timers stop, UnInit runs and the mouse hook is
 * removed.
 */
using MahApps.Metro.Controls;
using SmartLock.Data;
using SmartLock.Etc_1;
using SmartLock.Option;
using SmartLock.util;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using static SmartLock.util.Commons;

namespace SmartLock
{
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Returns true when vkCode should be blocked. It first counts how many of the Ctrl, Alt
        /// and Shift groups are held. With two or more held it always returns false. With exactly
        /// one held it only looks for a matching modifier and key pair. With none held it checks
        /// the five plain lists. For example, with Ctrl held and vkCode listed only in
        /// _Disable_AZ_List, no pair matches and the result is false.
        /// </summary>
        private static bool IsKeyDisabled(int vkCode)
        {
            bool isCtrl = false;
            bool isAlt = false;
            bool isShift = false;
            int pressedCount = 0;
            // The Down flag of KeyStates is bit value 1, so this tests whether either Ctrl key is
            // held right now. The Toggled bit (2) is ignored.
            if (((byte)System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.LeftCtrl) & 1) > 0
                || ((byte)System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.RightCtrl) & 1) > 0)
            {
                isCtrl = true;
                pressedCount++;
            }
            if (((byte)System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.LeftAlt) & 1) > 0
                || ((byte)System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.RightAlt) & 1) > 0)
            {
                isAlt = true;
                pressedCount++;
            }
            if (((byte)System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.LeftShift) & 1) > 0
                || ((byte)System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.RightShift) & 1) > 0)
            {
                isShift = true;
                pressedCount++;
            }
            // A combination such as Ctrl+Shift lets any key through, whatever the lists hold.
            if (pressedCount >= 2)
                return false;
            if (pressedCount == 1)
            {
                if (isCtrl)
                {
                    // The two lists are read in parallel. Entry i of _Disable_ModifierKey_List
                    // pairs with entry i of _Disable_NormalKey_List, so the second list must be at
                    // least as long as the first or the index throws.
                    for (int i = 0; i < Curr_State._Disable_ModifierKey_List.Count; i++)
                    {
                        if (Curr_State._Disable_ModifierKey_List[i] == Variables.Virtual_Key.Ctrl
                            && vkCode == Convert.ToInt32(Curr_State._Disable_NormalKey_List[i]))
                        {
                            return true;
                        }
                    }
                }
                // These checks are not else-branches. Only one flag can be true here, though,
                // because pressedCount is 1.
                if (isAlt)
                {
                    for (int i = 0; i < Curr_State._Disable_ModifierKey_List.Count; i++)
                    {
                        if (Curr_State._Disable_ModifierKey_List[i] == Variables.Virtual_Key.Alt
                            && vkCode == Convert.ToInt32(Curr_State._Disable_NormalKey_List[i]))
                        {
                            return true;
                        }
                    }
                }
                if (isShift)
                {
                    for (int i = 0; i < Curr_State._Disable_ModifierKey_List.Count; i++)
                    {
                        if (Curr_State._Disable_ModifierKey_List[i] == Variables.Virtual_Key.Shift
                            && vkCode == Convert.ToInt32(Curr_State._Disable_NormalKey_List[i]))
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached with one modifier held only if no pair matched, and then skipped. A held
            // modifier therefore disables the plain lists.
            if (pressedCount == 0)
            {
                // The five lists are scanned in turn, and the first match returns true. Any one of
                // them can block the key alone.
                for (int i = 0; i < Curr_State._Disable_Modifier_List.Count; i++)
                {
                    if (vkCode == Curr_State._Disable_Modifier_List[i])
                        return true;
                }
                for (int i = 0; i < Curr_State._Disable_Function_List.Count; i++)
                {
                    if (vkCode == Curr_State._Disable_Function_List[i])
                        return true;
                }
                for (int i = 0; i < Curr_State._Disable_AZ_List.Count; i++)
                {
                    if (vkCode == Curr_State._Disable_AZ_List[i])
                        return true;
                }
                for (int i = 0; i < Curr_State._Disable_Num_List.Count; i++)
                {
                    if (vkCode == Curr_State._Disable_Num_List[i])
                        return true;
                }
                for (int i = 0; i < Curr_State._Disable_Etc_List.Count; i++)
                {
                    if (vkCode == Curr_State._Disable_Etc_List[i])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The mouse messages the hook checks, numbered as Variables.Virtual_Mouse, whose entries
        /// fill _Disable_Mouse_List.
        /// </summary>
        private enum MouseMessages
        {
            /// <summary>
            /// These are the mouse message ids a low-level mouse hook receives in wParam. Messages
            /// not listed here, such as left-button or move, always reach CallNextHookEx.
            /// </summary>
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_MOUSEWHEEL = 0x020A
        }

        /// <summary>
        /// The value 14 is the low-level mouse hook type. A thread id of 0 makes the hook global,
        /// and it needs a module handle, taken from the main module's name. MainWindow_Closing
        /// unhooks _mouseHookID, and MouseHookCallback chains through it.
        /// </summary>
        private static IntPtr SetMouseHook(LowLevelMouseProc proc)
        {
            // The using blocks dispose the Process and ProcessModule wrappers once the module name
            // has been read. The hook itself is not tied to them.
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                using (ProcessModule mainModule = currentProcess.MainModule)
                {
                    return SetWindowsHookEx(14, proc, GetModuleHandle(mainModule.ModuleName), 0U);
                }
            }
        }

        /// <summary>
        /// A negative nCode must be passed on untouched. Returning a nonzero value, here 1,
        /// swallows the message. For example, a wheel turn arrives as 0x020A; if
        /// _Disable_Mouse_List contains 0x020A the method returns 1 and no window sees the wheel.
        /// Otherwise it falls through to the chain.
        /// </summary>
        private static IntPtr MouseHookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // Each block handles one message id. At most one can match a given wParam, so the
            // order has no effect on the result.
            if (nCode >= 0 && (int)wParam == (int)MouseMessages.WM_RBUTTONDOWN)
            {
                for (int i = 0; i < Curr_State._Disable_Mouse_List.Count; i++)
                {
                    if (Convert.ToInt32(MouseMessages.WM_RBUTTONDOWN) == Curr_State._Disable_Mouse_List[i])
                        return (IntPtr)1;
                }
            }
            if (nCode >= 0 && (int)wParam == (int)MouseMessages.WM_RBUTTONUP)
            {
                for (int i = 0; i < Curr_State._Disable_Mouse_List.Count; i++)
                {
                    if (Convert.ToInt32(MouseMessages.WM_RBUTTONUP) == Curr_State._Disable_Mouse_List[i])
                        return (IntPtr)1;
                }
            }
            if (nCode >= 0 && (int)wParam == (int)MouseMessages.WM_MBUTTONDOWN)
            {
                for (int i = 0; i < Curr_State._Disable_Mouse_List.Count; i++)
                {
                    if (Convert.ToInt32(MouseMessages.WM_MBUTTONDOWN) == Curr_State._Disable_Mouse_List[i])
                        return (IntPtr)1;
                }
            }
            if (nCode >= 0 && (int)wParam == (int)MouseMessages.WM_MBUTTONUP)
            {
                for (int i = 0; i < Curr_State._Disable_Mouse_List.Count; i++)
                {
                    if (Convert.ToInt32(MouseMessages.WM_MBUTTONUP) == Curr_State._Disable_Mouse_List[i])
                        return (IntPtr)1;
                }
            }
            if (nCode >= 0 && (int)wParam == (int)MouseMessages.WM_MOUSEWHEEL)
            {
                for (int i = 0; i < Curr_State._Disable_Mouse_List.Count; i++)
                {
                    if (Convert.ToInt32(MouseMessages.WM_MOUSEWHEEL) == Curr_State._Disable_Mouse_List[i])
                        return (IntPtr)1;
                }
            }
            // Messages that are not blocked go on down the hook chain, so other hooks and the
            // target window still receive them.
            return CallNextHookEx(_mouseHookID, nCode, wParam, lParam);
        }

        /// <summary>
        /// Clicking the tray icon reverses BtnToTray_Click, which calls Enable_TrayIcon.
        /// </summary>
        private void _Tray_Icon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Disable_TrayIcon();
        }

        private void MenuExit_Click(object sender, RoutedEventArgs e)
        {
            // Shutting down closes the window, which runs MainWindow_Closing, where settings are
            // saved and the hook removed.
            System.Windows.Application.Current.Shutdown();
        }

        private void MenuOption_Click(object sender, RoutedEventArgs e)
        {
            new wndOption_Edit().ShowDialog();
        }

        private void MenuDataFolder_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a path lets the shell open it, here the data folder joined with a
            // stored suffix.
            Process.Start(Program_Settings.Basic_DataFolder_Path + Hidden_Strings.Get(232));
        }

        private void MenuBugReport_Click(object sender, RoutedEventArgs e)
        {
            // The main window's Title is handed to the contact window.
            wndContactUs wnd = new wndContactUs(Title);
            wnd.ShowDialog();
        }

        private void MenuHowTo_Click(object sender, RoutedEventArgs e)
        {
            wndHowTo wnd = new wndHowTo();
            wnd.ShowDialog();
        }

        private void MenuSite_Click(object sender, RoutedEventArgs e)
        {
            wnddralatra_Site wnd = new wnddralatra_Site();
            wnd.ShowDialog();
        }

        private void MenuProgramInfo_Click(object sender, RoutedEventArgs e)
        {
            wndProgramInfo wnd = new wndProgramInfo();
            wnd.ShowDialog();
        }

        private void BtnToTray_Click(object sender, RoutedEventArgs e)
        {
            Enable_TrayIcon();
        }

        private void LbOption_Kind_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The list box and the tab control are kept in step by index, so both must list their
            // entries in the same order.
            tabOption_Main.SelectedIndex = lbOption_Kind.SelectedIndex;
        }

        private void ChkTopmost_Checked(object sender, RoutedEventArgs e)
        {
            Topmost = true;
        }

        private void ChkTopmost_Unchecked(object sender, RoutedEventArgs e)
        {
            Topmost = false;
        }

        /// <summary>
        /// The four settings files are written first, while the checkboxes still hold the user's
        /// state; Save_OptionMenuSettings_ToFile is given this window for that. Only then are both
        /// timers stopped, UnInit called and the mouse hook released.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            _Program_Setting_IO.Save_ProgramSettings_ToFile();
            _Program_Setting_IO.Save_OptionMenuSettings_ToFile(this);
            _Program_Setting_IO.Save_LockCombinationKey_ToFile();
            _Program_Setting_IO.Save_SmartToggleKey_ToFile();

            timer_Timelock.Stop();
            timerAtTimeLock_CheckTime.Stop();
            UnInit();
            // Unhooking here stops MouseHookCallback from being called once the window is gone.
            UnhookWindowsHookEx(_mouseHookID);
        }

        /// <summary>
        /// Each select-all box is checked before it is unchecked. Setting IsChecked to false on a
        /// box that is already false raises no Unchecked event. For modifiers, the Checked step
        /// also sets _Is_Unselect_All_Modifier, so the following uncheck really clears every child
        /// key.
        /// </summary>
        private void BtnUnlockAll_Click(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Modifier.IsChecked = true;
            chkSelect_All_Function.IsChecked = true;
            chkSelect_All_AZ.IsChecked = true;
            chkSelect_All_Num.IsChecked = true;
            chkSelect_All_Etc.IsChecked = true;
            chkSelect_All_Mouse.IsChecked = true;
            chkSelect_All_Modifier.IsChecked = false;
            chkSelect_All_Function.IsChecked = false;
            chkSelect_All_AZ.IsChecked = false;
            chkSelect_All_Num.IsChecked = false;
            chkSelect_All_Etc.IsChecked = false;
            chkSelect_All_Mouse.IsChecked = false;
            // The speaker and microphone box has no select-all partner, so it is cleared directly.
            chkSpeakerMic.IsChecked = false;
            chkLock_Modifier.IsChecked = false;
            chkLock_Function.IsChecked = false;
            chkLock_AZ.IsChecked = false;
            chkLock_Num.IsChecked = false;
            chkLockEtc.IsChecked = false;
            chkLock_Mouse.IsChecked = false;
            chkLock_SpeakerMic.IsChecked = false;
        }

        private void BtnLockKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // A keyboard-only lock also unchecks the mouse and speaker/mic locks if they were on.
            chkLock_Modifier.IsChecked = true;
            chkLock_Function.IsChecked = true;
            chkLock_AZ.IsChecked = true;
            chkLock_Num.IsChecked = true;
            chkLockEtc.IsChecked = true;
            chkLock_Mouse.IsChecked = false;
            chkLock_SpeakerMic.IsChecked = false;
        }

        private void BtnLockAll_Click(object sender, RoutedEventArgs e)
        {
            chkLock_Modifier.IsChecked = true;
            chkLock_Function.IsChecked = true;
            chkLock_AZ.IsChecked = true;
            chkLock_Num.IsChecked = true;
            chkLockEtc.IsChecked = true;
            chkLock_Mouse.IsChecked = true;
            chkLock_SpeakerMic.IsChecked = true;
        }

        /// <summary>
        /// Each lock box mirrors onto its select-all box. For modifiers, that cascades into the
        /// per-key handlers that fill _Disable_Modifier_List.
        /// </summary>
        private void ChkLock_Modifier_Checked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Modifier.IsChecked = true;
        }

        private void ChkLock_Modifier_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Modifier.IsChecked = false;
        }

        private void ChkLock_Function_Checked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Function.IsChecked = true;
        }

        private void ChkLock_Function_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Function.IsChecked = false;
        }

        private void ChkLock_AZ_Checked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_AZ.IsChecked = true;
        }

        private void ChkLock_AZ_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_AZ.IsChecked = false;
        }

        private void ChkLock_Num_Checked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Num.IsChecked = true;
        }

        private void ChkLock_Num_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Num.IsChecked = false;
        }

        private void ChkLockEtc_Checked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Etc.IsChecked = true;
        }

        private void ChkLockEtc_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Etc.IsChecked = false;
        }

        private void ChkLock_Mouse_Checked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Mouse.IsChecked = true;
        }

        private void ChkLock_Mouse_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSelect_All_Mouse.IsChecked = false;
        }

        private void ChkLock_SpeakerMic_Checked(object sender, RoutedEventArgs e)
        {
            chkSpeakerMic.IsChecked = true;
        }

        private void ChkLock_SpeakerMic_Unchecked(object sender, RoutedEventArgs e)
        {
            chkSpeakerMic.IsChecked = false;
        }

        /// <summary>
        /// Shared Checked handler for the eight modifier key boxes. It maps the sender's Name to a
        /// virtual-key code and records that code as disabled.
        /// </summary>
        private void ChkLeftCtrl_Checked(object sender, RoutedEventArgs e)
        {
            Variables.Virtual_Key key = Variables.Virtual_Key.A;
            string name = ((System.Windows.Controls.CheckBox)sender).Name;
            if (name == Hidden_Strings.Get(238))
            {
                key = Variables.Virtual_Key.LeftCtrl;
            }
            else if (name == Hidden_Strings.Get(264))
            {
                key = Variables.Virtual_Key.LeftAlt;
            }
            else if (name == Hidden_Strings.Get(288))
            {
                key = Variables.Virtual_Key.LeftShift;
            }
            else if (name == Hidden_Strings.Get(316))
            {
                key = Variables.Virtual_Key.LeftWindow;
            }
            else if (name == Hidden_Strings.Get(346))
            {
                key = Variables.Virtual_Key.RightCtrl;
            }
            else if (name == Hidden_Strings.Get(374))
            {
                key = Variables.Virtual_Key.RightAlt;
            }
            else if (name == Hidden_Strings.Get(400))
            {
                key = Variables.Virtual_Key.RightShift;
            }
            else if (name == Hidden_Strings.Get(430))
            {
                key = Variables.Virtual_Key.RightWindow;
            }
            // The Contains check keeps the list free of duplicates, so the single Remove in the
            // Unchecked handler fully clears a key.
            if (!Curr_State._Disable_Modifier_List.Contains(Convert.ToInt32(key)))
            {
                Curr_State._Disable_Modifier_List.Add(Convert.ToInt32(key));
            }
        }

        /// <summary>
        /// Shared Unchecked handler. It maps the box to its key code the same way, drops that code
        /// from the disable list and clears the select-all box without clearing siblings.
        /// </summary>
        private void ChkLeftCtrl_Unchecked(object sender, RoutedEventArgs e)
        {
            Variables.Virtual_Key key = Variables.Virtual_Key.A;
            System.Windows.Controls.CheckBox chkTarget = (System.Windows.Controls.CheckBox)sender;
            // A sender with this one name returns before the list or the flag is touched.
            if (chkTarget.Name == Hidden_Strings.Get(462))
            {
                return;
            }
            string name = chkTarget.Name;
            if (name == Hidden_Strings.Get(238))
            {
                key = Variables.Virtual_Key.LeftCtrl;
            }
            else if (name == Hidden_Strings.Get(264))
            {
                key = Variables.Virtual_Key.LeftAlt;
            }
            else if (name == Hidden_Strings.Get(288))
            {
                key = Variables.Virtual_Key.LeftShift;
            }
            else if (name == Hidden_Strings.Get(316))
            {
                key = Variables.Virtual_Key.LeftWindow;
            }
            else if (name == Hidden_Strings.Get(346))
            {
                key = Variables.Virtual_Key.RightCtrl;
            }
            else if (name == Hidden_Strings.Get(374))
            {
                key = Variables.Virtual_Key.RightAlt;
            }
            else if (name == Hidden_Strings.Get(400))
            {
                key = Variables.Virtual_Key.RightShift;
            }
            else if (name == Hidden_Strings.Get(430))
            {
                key = Variables.Virtual_Key.RightWindow;
            }
            // Remove does nothing if the code is absent, so unchecking a key that was never added
            // is harmless.
            Curr_State._Disable_Modifier_List.Remove(Convert.ToInt32(key));
            // The flag is cleared before the select-all box is unchecked.
            // ChkSelect_All_Modifier_Unchecked then returns early, and unchecking one key leaves
            // the other seven checked.
            Curr_State._Is_Unselect_All_Modifier = false;
            chkSelect_All_Modifier.IsChecked = false;
        }

        /// <summary>
        /// Checking each child fires ChkLeftCtrl_Checked, which fills _Disable_Modifier_List. The
        /// flag is set afterwards, so a later uncheck of the select-all box clears all children.
        /// </summary>
        private void ChkSelect_All_Modifier_Checked(object sender, RoutedEventArgs e)
        {
            chkLeftCtrl.IsChecked = true;
            chkLeftAlt.IsChecked = true;
            chkLeftShift.IsChecked = true;
            chkLeftWindow.IsChecked = true;
            chkRightCtrl.IsChecked = true;
            chkRightAlt.IsChecked = true;
            chkRightShift.IsChecked = true;
            chkRightWindow.IsChecked = true;
            Curr_State._Is_Unselect_All_Modifier = true;
        }

        /// <summary>
        /// Example: the user unchecks chkLeftAlt. The flag is now false, the select-all box
        /// unchecks and this handler returns, so only LeftAlt leaves _Disable_Modifier_List. If the
        /// user unchecks the select-all box directly, the flag is still true from the Checked
        /// handler, and all eight children are cleared.
        /// </summary>
        private void ChkSelect_All_Modifier_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!Curr_State._Is_Unselect_All_Modifier)
                return;
            // Each of these assignments fires ChkLeftCtrl_Unchecked. That handler clears the flag
            // on the first one, but this loop has already passed its check, so all eight boxes are
            // cleared.
            chkLeftCtrl.IsChecked = false;
            chkLeftAlt.IsChecked = false;
            chkLeftShift.IsChecked = false;
            chkLeftWindow.IsChecked = false;
            chkRightCtrl.IsChecked = false;
            chkRightAlt.IsChecked = false;
            chkRightShift.IsChecked = false;
            chkRightWindow.IsChecked = false;
        }
    }
}
