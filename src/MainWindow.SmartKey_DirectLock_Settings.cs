/*
 * Handles the lock window's settings and events: the timed lock countdown, the smart key and
 * toggle key pairs, the direct lock buttons, and the checkboxes that reflect which keys and mouse
 * buttons are disabled. Most state lives in static lists on Curr_State, and the list boxes here
 * mirror them index by index. Adding and removing smart keys must change the two Curr_State lists
 * and lbSmartToggleKey together, because lookups pair a smart key with its toggle key by position.
 * The timed lock relies on a timer whose tick compares the clock against SelectingDateTime and
 * either keeps the countdown text current or ends the lock. Ending it, by cancel or by timeout,
 * re-enables the setting controls and simulates a click on btLock_No.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Navigation;
using NAudio;
using NAudio.CoreAudioApi;
using HtmlAgilityPack;
using SmartLock.Data;
using SmartLock.Etc_1;
using SmartLock.Etc_1.Duration_Time_Lock;

namespace SmartLock
{
    public partial class MainWindow : MetroWindow
    {
        #region Event Process

        /// <summary>
        /// Cancels a running timed lock. When a password is required on cancel, the password dialog
        /// must return true or nothing changes. Otherwise the setting controls are unlocked again,
        /// the countdown is hidden, the timer is stopped, and btLock_No's Click handler runs as if
        /// the user had pressed it.
        /// </summary>
        private void btAtTimeLock_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // The flag is read at click time, so changing the setting during a lock affects the
            // next cancel.
            if (SmartLock.Data.Curr_State._Is_Must_Password_AtCancel)
            {
                wndDurationTime_Password_2 wndDurationTime_Password_2 = new wndDurationTime_Password_2();
                // ShowDialog returns a nullable bool. Only a true result lets the cancel go on, so
                // closing or dismissing the dialog leaves the lock running.
                if ((bool)wndDurationTime_Password_2.ShowDialog() == false)
                {
                    return;
                }
            }

            lbOption_Kind.IsEnabled = true;
            chkPassword_AtCancal.IsEnabled = true;
            rbDurationTime_Lock.IsEnabled = true;
            rbAtTime_Lock.IsEnabled = true;
            dtpAtTime_Picker.IsEnabled = true;
            btAtTimeLock_Start.IsEnabled = true;
            btAtTimeLock_Cancel.IsEnabled = false;
            tbAtTimeLock_Message1.Visibility = Visibility.Collapsed;
            tbAtTimeLock_Countdown.Visibility = Visibility.Collapsed;

            // The timer is stopped before the simulated click so no further tick can run the
            // timeout path a second time.
            timerAtTimeLock_CheckTime.Stop();

            // RaiseEvent with ButtonBase.ClickEvent invokes btLock_No's Click handlers directly,
            // without the button being pressed.
            btLock_No.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
        }

        /// <summary>
        /// Runs on every timer tick. When the chosen time has been reached, it performs the same
        /// reset as a cancel but without asking for a password. Otherwise it shows the time that is
        /// left.
        /// </summary>
        private void timerAtTimeLock_CheckTime_Tick(object sender, EventArgs e)
        {
            // The current time is stored in a field so the comparison and the remaining-time
            // subtraction use the same instant.
            _AtTimeLock_Now = DateTime.Now;

            // The comparison is >=, so a tick that lands after the target, even by a large margin,
            // still ends the lock once.
            if (_AtTimeLock_Now >= SelectingDateTime)
            {
                lbOption_Kind.IsEnabled = true;
                chkPassword_AtCancal.IsEnabled = true;
                rbDurationTime_Lock.IsEnabled = true;
                rbAtTime_Lock.IsEnabled = true;
                dtpAtTime_Picker.IsEnabled = true;
                btAtTimeLock_Start.IsEnabled = true;
                btAtTimeLock_Cancel.IsEnabled = false;
                tbAtTimeLock_Message1.Visibility = Visibility.Collapsed;
                tbAtTimeLock_Countdown.Visibility = Visibility.Collapsed;

                timerAtTimeLock_CheckTime.Stop();
                btLock_No.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            }
            else
            {
                // Example: with the target 1 h 2 min 5.5 s away, the TimeSpan is 3,725,500 ms,
                // which Show_Countdown turns into 1 hour, 2 minutes and 5 seconds.
                _AtTimeLock_Remain = SelectingDateTime - _AtTimeLock_Now;
                Show_Countdown(_AtTimeLock_Remain.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Opens a fixed web page through Process.Start. The address in the event arguments is not
        /// used.
        /// </summary>
        private void Hyperlink_Method_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start("http://vendor.example/software/smart-lock/");
        }

        /// <summary>
        /// Registers a new smart key and toggle key pair after checking that both are selected,
        /// that the smart key is not locked, and that neither key is already used in any existing
        /// pair.
        /// </summary>
        private void btSmartKey_Add_Click(object sender, RoutedEventArgs e)
        {
            if (cbSmartKey.SelectedItem == null)
            {
                System.Windows.MessageBox.Show("스마트키를 선택해주세요!", "에러", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                cbSmartKey.Focus();
                return;
            }
            if (cbToggleKey.SelectedItem == null)
            {
                System.Windows.MessageBox.Show("토글키를 선택해주세요!", "에러", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                cbToggleKey.Focus();
                return;
            }

            // Combo items are enum names added by Init_SmartKey and Init_ToggleKey, so Enum.Parse
            // turns each selection back into its Virtual_Key value.
            string _SmartKey = cbSmartKey.SelectedItem.ToString();
            Variables.Virtual_Key _Key_1 = (Variables.Virtual_Key)Enum.Parse(typeof(Variables.Virtual_Key), _SmartKey);
            string _ToggleKey = cbToggleKey.SelectedItem.ToString();
            Variables.Virtual_Key _Key_2 = (Variables.Virtual_Key)Enum.Parse(typeof(Variables.Virtual_Key), _ToggleKey);

            // Only the smart key is checked against the disabled-key lists. The toggle key is not
            // checked here.
            if (Is_Key_Unlocked((int)_Key_1) == false)
            {
                System.Windows.MessageBox.Show("입력하신 키는 잠겨진 키입니다!", "에러", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Is_SmartToggleKey_Registered looks in both lists, so a key already used as either a
            // smart key or a toggle key is rejected in either role.
            if (Is_SmartToggleKey_Registered(_Key_1) == true)
            {
                System.Windows.MessageBox.Show("입력하신 스마트키는 이미 등록되어 있습니다!", "에러", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (Is_SmartToggleKey_Registered(_Key_2) == true)
            {
                System.Windows.MessageBox.Show("입력하신 토글키는 이미 스마트키에 등록되어 있습니다!", "에러", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // 리스트에 스마트키 추가
            string _SmartToggleKey = _SmartKey + "+" + _ToggleKey + " 눌러!";
            // The display text and the two list entries are appended together so that index i
            // means the same pair in all three. Refresh_SmartToggleKey_List builds text in the
            // same format.
            lbSmartToggleKey.Items.Add(_SmartToggleKey);
            SmartLock.Data.Curr_State._SmartKey_List.Add((int)_Key_1);
            SmartLock.Data.Curr_State._ToggleKey_List.Add((int)_Key_2);
        }

        /// <summary>
        /// Removes the selected pair. It does nothing on an empty list and shows a message when no
        /// row is selected.
        /// </summary>
        private void btSmartKey_Remove_Click(object sender, RoutedEventArgs e)
        {
            if (lbSmartToggleKey.Items.Count <= 0)
            {
                return;
            }
            if (lbSmartToggleKey.SelectedIndex < 0)
            {
                System.Windows.MessageBox.Show("리스트에서 제거하고자 하는 스마트키를 선택해주세요!", "에러", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The list box index is used to remove from both Curr_State lists. This is correct
            // only while all three stay aligned, as Add and Refresh_SmartToggleKey_List keep them.
            int _SelectedIndex = lbSmartToggleKey.SelectedIndex;

            // 선택한 스마트키를 리스트에서 제거
            SmartLock.Data.Curr_State._SmartKey_List.RemoveAt(_SelectedIndex);
            SmartLock.Data.Curr_State._ToggleKey_List.RemoveAt(_SelectedIndex);
            // The list box row is removed last, because removing it first could change
            // SelectedIndex before the lists are trimmed.
            lbSmartToggleKey.Items.RemoveAt(_SelectedIndex);
        }

        private void Hyperlink_Method6_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start("http://vendor.example/software/smart-lock/method/index6");
        }

        /// <summary>
        /// Sets the direct lock state before calling Apply_DirectLock_State and
        /// Refresh_DirectLock_View, so both calls see the new value. The unlock and cancel handlers
        /// below follow the same order.
        /// </summary>
        private void btDirectLock_Lock_Click(object sender, RoutedEventArgs e)
        {
            SmartLock.Data.Curr_State._Direct_Lock_Unlock = Variables.DirectLockUnlock.Now_Lock_Being;

            Apply_DirectLock_State();
            Refresh_DirectLock_View();
        }

        private void btDirectLock_Lock_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling resets the state to None and also empties lbDirectLock_Work. The plain
            // lock and unlock handlers leave that list alone.
            SmartLock.Data.Curr_State._Direct_Lock_Unlock = Variables.DirectLockUnlock.None;

            Apply_DirectLock_State();
            Refresh_DirectLock_View();
            lbDirectLock_Work.Items.Clear();
        }

        private void btDirectLock_Unlock_Click(object sender, RoutedEventArgs e)
        {
            SmartLock.Data.Curr_State._Direct_Lock_Unlock = Variables.DirectLockUnlock.Now_Unlock_Being;

            Apply_DirectLock_State();
            Refresh_DirectLock_View();
        }

        /// <summary>
        /// Same reset as the lock cancel: state back to None, both helpers called in order, and the
        /// work list cleared.
        /// </summary>
        private void btDirectLock_Unlock_Cancel_Click(object sender, RoutedEventArgs e)
        {
            SmartLock.Data.Curr_State._Direct_Lock_Unlock = Variables.DirectLockUnlock.None;

            Apply_DirectLock_State();
            Refresh_DirectLock_View();
            lbDirectLock_Work.Items.Clear();
        }

        private void Hyperlink_Method7_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start("http://vendor.example/software/smart-lock/method/index7");
        }

        private void Hyperlink_Method8_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start("http://vendor.example/software/smart-lock/method/index8");
        }

        private void Hyperlink_Method9_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start("http://vendor.example/software/smart-lock/method/index9");
        }

        private void btMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

		#endregion


		#region Basic

        /// <summary>
        /// The current process is included in GetProcessesByName, so a count above one means
        /// another process with the same name is already running. In that case this instance shuts
        /// itself down.
        /// </summary>
        private void Check_Duplicate_Process()
        {
            if (Process.GetProcessesByName("SmartLock").Length > 1)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }

		#endregion


		#region Settings Key Mouse

        /// <summary>
        /// Shows whether a key is disabled by checking or unchecking the checkbox for its Windows
        /// virtual-key code. Example: code 65 (A) sets chkA.IsChecked to the value of disable.
        /// </summary>
        private void SetKeyboard_Disable_Or_Enable(int vkCode, bool disable)
        {
            CheckBox checkBox;
            // Codes without a matching checkbox, such as 108 or 189, fall to default.
            switch (vkCode)
            {
                case 8:
                    checkBox = chkBackSpace;
                    break;
                case 9:
                    checkBox = chkTab;
                    break;
                case 13:
                    checkBox = chkEnter;
                    break;
                case 19:
                    checkBox = chkPause;
                    break;
                case 20:
                    checkBox = chkCapsLock;
                    break;
                case 21:
                    checkBox = chkKor_Eng;
                    break;
                case 25:
                    checkBox = chkChinese_Char;
                    break;
                case 27:
                    checkBox = chkEsc;
                    break;
                case 32:
                    checkBox = chkSpacebar;
                    break;
                case 33:
                    checkBox = chkPageUp;
                    break;
                case 34:
                    checkBox = chkPageDown;
                    break;
                case 35:
                    checkBox = chkEnd;
                    break;
                case 36:
                    checkBox = chkHome;
                    break;
                case 37:
                    checkBox = chkArrowLeft;
                    break;
                case 38:
                    checkBox = chkArrowUp;
                    break;
                case 39:
                    checkBox = chkArroeRight;
                    break;
                case 40:
                    checkBox = chkArrowDown;
                    break;
                case 44:
                    checkBox = chkPrintScreen;
                    break;
                case 45:
                    checkBox = chkInsert;
                    break;
                case 46:
                    checkBox = chkDelete;
                    break;
                case 48:
                    checkBox = chkNum0;
                    break;
                case 49:
                    checkBox = chkNum1;
                    break;
                case 50:
                    checkBox = chkNum2;
                    break;
                case 51:
                    checkBox = chkNum3;
                    break;
                case 52:
                    checkBox = chkNum4;
                    break;
                case 53:
                    checkBox = chkNum5;
                    break;
                case 54:
                    checkBox = chkNum6;
                    break;
                case 55:
                    checkBox = chkNum7;
                    break;
                case 56:
                    checkBox = chkNum8;
                    break;
                case 57:
                    checkBox = chkNum9;
                    break;
                case 65:
                    checkBox = chkA;
                    break;
                case 66:
                    checkBox = chkB;
                    break;
                case 67:
                    checkBox = chkC;
                    break;
                case 68:
                    checkBox = chkD;
                    break;
                case 69:
                    checkBox = chkE;
                    break;
                case 70:
                    checkBox = chkF;
                    break;
                case 71:
                    checkBox = chkG;
                    break;
                case 72:
                    checkBox = chkH;
                    break;
                case 73:
                    checkBox = chkI;
                    break;
                case 74:
                    checkBox = chkJ;
                    break;
                case 75:
                    checkBox = chkK;
                    break;
                case 76:
                    checkBox = chkL;
                    break;
                case 77:
                    checkBox = chkM;
                    break;
                case 78:
                    checkBox = chkN;
                    break;
                case 79:
                    checkBox = chkO;
                    break;
                case 80:
                    checkBox = chkP;
                    break;
                case 81:
                    checkBox = chkQ;
                    break;
                case 82:
                    checkBox = chkR;
                    break;
                case 83:
                    checkBox = chkS;
                    break;
                case 84:
                    checkBox = chkT;
                    break;
                case 85:
                    checkBox = chkU;
                    break;
                case 86:
                    checkBox = chkV;
                    break;
                case 87:
                    checkBox = chkW;
                    break;
                case 88:
                    checkBox = chkX;
                    break;
                case 89:
                    checkBox = chkY;
                    break;
                case 90:
                    checkBox = chkZ;
                    break;
                case 91:
                    checkBox = chkLeftWindow;
                    break;
                case 92:
                    checkBox = chkRightWindow;
                    break;
                case 93:
                    checkBox = chkApplications;
                    break;
                case 96:
                    checkBox = chkKeyPad0;
                    break;
                case 97:
                    checkBox = chkKeyPad1;
                    break;
                case 98:
                    checkBox = chkKeyPad2;
                    break;
                case 99:
                    checkBox = chkKeyPad3;
                    break;
                case 100:
                    checkBox = chkKeyPad4;
                    break;
                case 101:
                    checkBox = chkKeyPad5;
                    break;
                case 102:
                    checkBox = chkKeyPad6;
                    break;
                case 103:
                    checkBox = chkKeyPad7;
                    break;
                case 104:
                    checkBox = chkKeyPad8;
                    break;
                case 105:
                    checkBox = chkKeyPad9;
                    break;
                case 106:
                    checkBox = chkKeypadMultiply;
                    break;
                case 107:
                    checkBox = chkKeypadPlus;
                    break;
                case 109:
                    checkBox = chkKeypadMinus;
                    break;
                case 110:
                    checkBox = chkKeypadDel;
                    break;
                case 111:
                    checkBox = chkKeypadSlash;
                    break;
                case 112:
                    checkBox = chkF1;
                    break;
                case 113:
                    checkBox = chkF2;
                    break;
                case 114:
                    checkBox = chkF3;
                    break;
                case 115:
                    checkBox = chkF4;
                    break;
                case 116:
                    checkBox = chkF5;
                    break;
                case 117:
                    checkBox = chkF6;
                    break;
                case 118:
                    checkBox = chkF7;
                    break;
                case 119:
                    checkBox = chkF8;
                    break;
                case 120:
                    checkBox = chkF9;
                    break;
                case 121:
                    checkBox = chkF10;
                    break;
                case 122:
                    checkBox = chkF11;
                    break;
                case 123:
                    checkBox = chkF12;
                    break;
                case 144:
                    checkBox = chkNumberLock;
                    break;
                case 145:
                    checkBox = chkScrollLock;
                    break;
                case 160:
                    checkBox = chkLeftShift;
                    break;
                case 161:
                    checkBox = chkRightShift;
                    break;
                case 162:
                    checkBox = chkLeftCtrl;
                    break;
                case 163:
                    checkBox = chkRightCtrl;
                    break;
                case 164:
                    checkBox = chkLeftAlt;
                    break;
                case 165:
                    checkBox = chkRightAlt;
                    break;
                case 186:
                    checkBox = chkColon;
                    break;
                case 187:
                    checkBox = chkPlus;
                    break;
                case 188:
                    checkBox = chkComma;
                    break;
                case 190:
                    checkBox = chkPeriod;
                    break;
                case 191:
                    checkBox = chkQuestion;
                    break;
                case 192:
                    checkBox = chkWave;
                    break;
                case 219:
                    checkBox = chkBracketLeft;
                    break;
                case 220:
                    checkBox = chkWon;
                    break;
                case 221:
                    checkBox = chkBracketRight;
                    break;
                case 222:
                    checkBox = chkQuote;
                    break;
                default:
                    // The default branch assigns a detached CheckBox, so an unmapped code changes
                    // nothing on screen. The null check below then only matters if one of the
                    // named checkbox fields is itself null.
                    checkBox = new CheckBox();
                    break;
            };
            if (checkBox != null)
            {
                checkBox.IsChecked = disable;
            }
        }

        /// <summary>
        /// Does the same for mouse messages. The down and up messages of one button map to the same
        /// checkbox, so either message updates it.
        /// </summary>
        private void SetMouse_Disable_Or_Enable(int mouse_message, bool disable)
        {
            CheckBox checkBox;
            switch (mouse_message)
            {
                // Only the right button, middle button and wheel have checkboxes. Any other
                // message, including left-button messages, falls to the detached default CheckBox
                // and has no visible effect.
                case (int)Variables.Virtual_Mouse.WM_RBUTTONDOWN:
                    checkBox = chkMouse_Right;
                    break;
                case (int)Variables.Virtual_Mouse.WM_RBUTTONUP:
                    checkBox = chkMouse_Right;
                    break;
                case (int)Variables.Virtual_Mouse.WM_MBUTTONDOWN:
                    checkBox = chkMouse_Middle;
                    break;
                case (int)Variables.Virtual_Mouse.WM_MBUTTONUP:
                    checkBox = chkMouse_Middle;
                    break;
                case (int)Variables.Virtual_Mouse.WM_MOUSEWHEEL:
                    checkBox = chkMouse_Wheel;
                    break;
                default:
                    checkBox = new CheckBox();
                    break;
            };
            if (checkBox != null)
            {
                checkBox.IsChecked = disable;
            }
        }

        /// <summary>
        /// Mutes or unmutes every audio endpoint Windows reports. That covers both playback and
        /// recording devices, in every state, including disabled or unplugged ones.
        /// </summary>
        private void SW_SpeakerMic(bool mute)
        {
            try
            {
                var _Enumerator = new MMDeviceEnumerator();
                var _Devices = _Enumerator.EnumerateAudioEndPoints(DataFlow.All, DeviceState.All);
                foreach (MMDevice mMDevice in _Devices)
                {
                    // Each device has its own try block, so one endpoint that refuses the change
                    // does not stop the rest from being set.
                    try
                    {
                        mMDevice.AudioEndpointVolume.Mute = mute;
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
        }

		#endregion


		#region Settings Lock

        /// <summary>
        /// Fills the modifier-key combo box in the order of Curr_State._ModifierKey_Name.
        /// </summary>
        private void Init_ModifierKey()
        {
            for (int i = 0; i < Curr_State._ModifierKey_Name.Length; i++)
            {
                cbModifierKey.Items.Add(Curr_State._ModifierKey_Name[i]);
            }
        }

        /// <summary>
        /// Fills the normal-key combo box with every Virtual_Key name and then removes a fixed set
        /// of names. The same exclusion list is used for the smart key and toggle key combos.
        /// </summary>
        private void Init_NormalKey()
        {
            foreach (var _NormalKey in System.Enum.GetValues(typeof(Variables.Virtual_Key)))
            {
                cbNormalKey.Items.Add(_NormalKey.ToString());
            }

            // Items.Remove matches strings by value and does nothing when a name is absent, so a
            // missing enum name causes no error.
            cbNormalKey.Items.Remove("WINLEFT");
            cbNormalKey.Items.Remove("WINRIGHT");
            cbNormalKey.Items.Remove("APPS");
            cbNormalKey.Items.Remove("NUMPAD0");
            cbNormalKey.Items.Remove("NUMPAD1");
            cbNormalKey.Items.Remove("NUMPAD2");
            cbNormalKey.Items.Remove("NUMPAD3");
            cbNormalKey.Items.Remove("NUMPAD4");
            cbNormalKey.Items.Remove("NUMPAD5");
        }

        /// <summary>
        /// Rebuilds the locked key-combination list box from Curr_State. Each row joins the
        /// modifier and the normal key at the same index with "+".
        /// </summary>
        private void Refresh_CombinationKey_List()
        {
            // 리스트뷰 싹 지우기 => 사용자가 키를 추가하기 전까지 등록한 키들을 표시
            lbCombinationKey.Items.Clear();

            // 사용자의 잠금 여부 설정을 다시 확인하여, 잠근 키들만 리스트에 나타냄
            for (int i = 0; i < Curr_State._Disable_ModifierKey_List.Count; i++)
            {
                // The two disable lists are read as parallel lists. _Disable_NormalKey_List must
                // have at least as many entries as _Disable_ModifierKey_List, or the indexer
                // throws.
                lbCombinationKey.Items.Add(Curr_State._Disable_ModifierKey_List[i] + "+" + Curr_State._Disable_NormalKey_List[i]);
            }
        }

        /// <summary>
        /// Checks whether a combination is already listed by comparing against the list box text,
        /// not the Curr_State lists. The caller must build the name in the same "modifier+key"
        /// format used by Refresh_CombinationKey_List.
        /// </summary>
        private bool Is_CombinationKey_Exist(string combination_name)
        {
            bool is_exist = false;

            // 선택한 키조합이 리스트뷰에 존재하는지 판별
            for (int i = 0; i < lbCombinationKey.Items.Count; i++)
            {
                // The loop keeps running after a match. That does not change the result, which is
                // true if any row matches.
                if (combination_name == lbCombinationKey.Items[i].ToString())
                {
                    is_exist = true;
                }
            }

            return is_exist;
        }

		#endregion


		#region Settings Time

        /// <summary>
        /// Fills the duration-lock pickers with integer items: hours 0 to 23 and minutes 0 to 59.
        /// </summary>
        private void Init_DurationTime()
        {
            for (int i = 0; i < 24; i++)
            {
                cbDurationTimeLock_Hour.Items.Add(i);
            }
            for (int i = 0; i < 60; i++)
            {
                cbDurationTimeLock_Minute.Items.Add(i);
            }
        }

		#endregion


		#region Datetime Countdown

        /// <summary>
        /// Splits a remaining time in milliseconds into whole hours, minutes and seconds, stores
        /// them in the countdown fields, and writes the text. Hours are not wrapped into days, so
        /// 90,000,000 ms is shown as 25 hours 0 minutes 0 seconds.
        /// </summary>
        private void Show_Countdown(double milliseconds)
        {
            // 1초 = 1000ms
            _Countdown_TotalSeconds = Math.Truncate(milliseconds / 1000);
            // 1시간 = 3600s
            _Countdown_Hour = Math.Truncate(_Countdown_TotalSeconds / 3600);
            // 1분 = 60s
            _Countdown_Minute = Math.Truncate((_Countdown_TotalSeconds % 3600) / 60);
            // 1초 = 1s
            _Countdown_Second = (_Countdown_TotalSeconds % 3600) % 60;

            // The parts are doubles, but after truncation they hold whole numbers, so they print
            // without a decimal part. Example: 3725 total seconds gives hour 1, (3725 % 3600) / 60
            // = 2 minutes, and 125 % 60 = 5 seconds.
            tbAtTimeLock_Countdown.Text = _Countdown_Hour + "시간 "
										+ _Countdown_Minute + "분 "
										+ _Countdown_Second + "초";
        }

		#endregion


		#region Settings Smart Lock

        /// <summary>
        /// Fills the smart-key combo with every Virtual_Key name minus the same excluded names as
        /// the normal-key combo. btSmartKey_Add_Click parses these strings back with Enum.Parse.
        /// </summary>
        private void Init_SmartKey()
        {
            foreach (var _Key in System.Enum.GetValues(typeof(Variables.Virtual_Key)))
            {
                cbSmartKey.Items.Add(_Key.ToString());
            }

            cbSmartKey.Items.Remove("WINLEFT");
            cbSmartKey.Items.Remove("WINRIGHT");
            cbSmartKey.Items.Remove("APPS");
            cbSmartKey.Items.Remove("NUMPAD0");
            cbSmartKey.Items.Remove("NUMPAD1");
            cbSmartKey.Items.Remove("NUMPAD2");
            cbSmartKey.Items.Remove("NUMPAD3");
            cbSmartKey.Items.Remove("NUMPAD4");
            cbSmartKey.Items.Remove("NUMPAD5");
        }

        /// <summary>
        /// Fills the toggle-key combo the same way as the smart-key combo, so both offer the same
        /// keys.
        /// </summary>
        private void Init_ToggleKey()
        {
            foreach (var _Key in System.Enum.GetValues(typeof(Variables.Virtual_Key)))
            {
                cbToggleKey.Items.Add(_Key.ToString());
            }

            cbToggleKey.Items.Remove("WINLEFT");
            cbToggleKey.Items.Remove("WINRIGHT");
            cbToggleKey.Items.Remove("APPS");
            cbToggleKey.Items.Remove("NUMPAD0");
            cbToggleKey.Items.Remove("NUMPAD1");
            cbToggleKey.Items.Remove("NUMPAD2");
            cbToggleKey.Items.Remove("NUMPAD3");
            cbToggleKey.Items.Remove("NUMPAD4");
            cbToggleKey.Items.Remove("NUMPAD5");
        }

        /// <summary>
        /// Rebuilds lbSmartToggleKey from the two parallel Curr_State lists. Casting each stored
        /// int back to Virtual_Key gives the same names the combos show, so rows match the text
        /// btSmartKey_Add_Click adds and removal by index stays aligned.
        /// </summary>
        private void Refresh_SmartToggleKey_List()
        {
            // 리스트뷰 싹 지우기 => 사용자가 키를 추가하기 전까지 등록한 키들을 표시
            lbSmartToggleKey.Items.Clear();

            // 사용자의 잠금 여부 설정을 다시 확인하여, 잠근 키들만 리스트에 나타냄
            for (int i = 0; i < Curr_State._SmartKey_List.Count; i++)
            {
                lbSmartToggleKey.Items.Add((Variables.Virtual_Key)Curr_State._SmartKey_List[i] + "+"
                                         + (Variables.Virtual_Key)Curr_State._ToggleKey_List[i] + " 눌러!");
            }
        }

		#endregion


		#region System Lock

        /// <summary>
        /// Returns false as soon as the code is found in any of the five disabled-key lists:
        /// modifier, function, letter, number and other. It returns true only when the key is in
        /// none of them.
        /// </summary>
        private bool Is_Key_Unlocked(int vkCode)
        {
            for (int i = 0; i < Curr_State._Disable_Modifier_List.Count; i++)
            {
                if (vkCode == SmartLock.Data.Curr_State._Disable_Modifier_List[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < Curr_State._Disable_Function_List.Count; i++)
            {
                if (vkCode == SmartLock.Data.Curr_State._Disable_Function_List[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < Curr_State._Disable_AZ_List.Count; i++)
            {
                if (vkCode == SmartLock.Data.Curr_State._Disable_AZ_List[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < Curr_State._Disable_Num_List.Count; i++)
            {
                if (vkCode == SmartLock.Data.Curr_State._Disable_Num_List[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < Curr_State._Disable_Etc_List.Count; i++)
            {
                if (vkCode == SmartLock.Data.Curr_State._Disable_Etc_List[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when the key is already used in any pair, either as a smart key or as a
        /// toggle key. Both lists are scanned in full.
        /// </summary>
        private bool Is_SmartToggleKey_Registered(Variables.Virtual_Key key)
        {
            bool is_registered = false;

            for (int i = 0; i < Curr_State._SmartKey_List.Count; i++)
            {
                if ((int)key == Curr_State._SmartKey_List[i])
                {
                    is_registered = true;
                }
            }
            for (int i = 0; i < Curr_State._ToggleKey_List.Count; i++)
            {
                if ((int)key == Curr_State._ToggleKey_List[i])
                {
                    is_registered = true;
                }
            }

            return is_registered;
        }

        private int Get_ToggleKey(int smart_key)
        {
            // Precondition: smart_key must be a registered smart key. IndexOf returns -1 otherwise,
            // and the list indexer then throws ArgumentOutOfRangeException. The toggle key is read
            // at the same index because the lists are parallel.
            int _Index = Curr_State._SmartKey_List.IndexOf(smart_key);

            return Curr_State._ToggleKey_List[_Index];
        }

        /// <summary>
        /// Treats a key as a smart-key press only when it is a registered smart key and no Ctrl,
        /// Alt or Shift is held on either side.
        /// </summary>
        private bool Is_SmartKey_Pressed(int vkCode)
        {
            int _Modifier_Index = 0;
            // GetKeyStates returns KeyStates flags. Bit 1 is Down, so the mask tests whether the
            // key is pressed now, whatever its toggled state.
            if (((byte)Keyboard.GetKeyStates(Key.LeftCtrl) & 1) > 0
                || ((byte)Keyboard.GetKeyStates(Key.RightCtrl) & 1) > 0)
            {
                _Modifier_Index++;
            }
            if (((byte)Keyboard.GetKeyStates(Key.LeftAlt) & 1) > 0
                || ((byte)Keyboard.GetKeyStates(Key.RightAlt) & 1) > 0)
            {
                _Modifier_Index++;
            }
            if (((byte)Keyboard.GetKeyStates(Key.LeftShift) & 1) > 0
                || ((byte)Keyboard.GetKeyStates(Key.RightShift) & 1) > 0)
            {
                _Modifier_Index++;
            }

            // The counter only matters as zero or not: any one held modifier, or several, makes
            // the press count as not a smart key.
            if (_Modifier_Index >= 1)
            {
                return false;
            }

            // The match uses only the smart key list. Toggle keys are not looked at here.
            for (int i = 0; i < Curr_State._SmartKey_List.Count; i++)
            {
                if (vkCode == Curr_State._SmartKey_List[i])
                {
                    return true;
                }
            }

            return false;
        }

		#endregion

	}
}
