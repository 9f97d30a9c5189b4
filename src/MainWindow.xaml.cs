/*
 * Runs the lock settings window and the global keyboard hook that blocks, unblocks and toggles
 * keys. The constructor names each control after its field and fills the option list. It then
 * loads the saved setting files, checking each file's version before loading it, and asks
 * License_Manager for a newer version when a connection is reported; the duplicate-process check
 * runs last. Window_Loaded wires shared Checked and Unchecked handlers for each key group, sets up
 * the tray icon, installs the keyboard and mouse hooks, replays every saved disabled key and mouse
 * button, and primes the time lock controls. HookCallback reads Curr_State on every key event:
 * direct lock or unlock mode captures the key, a disabled key is swallowed, and a smart key flips
 * its toggle key before being passed on.
 */
using MahApps.Metro.Controls;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using SmartLock.Data;
using System.Drawing;
using HtmlAgilityPack;
using System.Windows.Forms;
using static SmartLock.util.Commons;
using static SmartLock.Data.Variables;
using SmartLock.util;
using SmartLock.Etc_1;
using SmartLock.Etc_1.License_Manage;
using System.Reflection;

namespace SmartLock
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// One instance serves the folder step and every version-check and load call in the
        /// constructor; the window passes itself to the calls that take it.
        /// </summary>
        private readonly Program_Setting_IO _Program_Setting_IO = new Program_Setting_IO();
        /// <summary>
        /// A Windows Forms tray icon held by a WPF window; its icon file, click handler and
        /// starting visibility are set in Window_Loaded, after the constructor has read the
        /// settings.
        /// </summary>
        private readonly NotifyIcon _Tray_Icon = new NotifyIcon();

        private DateTime duration_time_lock_start_date;
        private DateTime duration_time_lock_tick;
        private TimeSpan duration_time_lock_duration;
        private TimeSpan duration_time_lock_elapsed;
        private TimeSpan left_time;
        /// <summary>
        /// A DispatcherTimer raises Tick on the dispatcher of the thread that created it, here the
        /// UI thread, so tick code may update controls without Invoke.
        /// </summary>
        private readonly DispatcherTimer timer_Timelock = new DispatcherTimer();

        private DateTime SelectingDateTime;
        private TimeSpan at_time_lock_duration;
        private DateTime _AtTimeLock_Now;
        private TimeSpan _AtTimeLock_Remain;
        private double _Countdown_TotalSeconds;
        private double _Countdown_Hour;
        private double _Countdown_Minute;
        private double _Countdown_Second;
        /// <summary>
        /// Like timer_Timelock, this timer ticks on the UI thread's dispatcher.
        /// </summary>
        private readonly DispatcherTimer timerAtTimeLock_CheckTime = new DispatcherTimer();

        /// <summary>
        /// Static, like _hookID, because MouseHookCallback is static. The delegate is kept so the
        /// garbage collector cannot reclaim it while the hook still calls it.
        /// </summary>
        private static LowLevelMouseProc _mouseProc;
        /// <summary>
        /// Handle returned by SetMouseHook in Set_Modifier_Event; kept static alongside _mouseProc.
        /// </summary>
        private static IntPtr _mouseHookID;

        /// <summary>
        /// Builds the window, loads the saved settings and sets up the tray icon. A second copy of
        /// the program shuts down here, after the load, so its save on closing writes back what it
        /// read.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The group handlers tell their boxes apart by Name, so each control takes the name of
            // its field. Boxes and buttons show that name, without its prefix, as their caption.
            foreach (FieldInfo field in typeof(MainWindow).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // GetFields with NonPublic and DeclaredOnly picks up the internal control fields
                // that XAML generates for this class; fields holding non-elements, such as the
                // timers, the settings object and the NotifyIcon, fail the is-test and are
                // skipped.
                if (field.GetValue(this) is FrameworkElement element)
                {
                    element.Name = field.Name;
                    if (element is System.Windows.Controls.Primitives.ButtonBase button)
                    {
                        // TrimStart drops every leading lowercase letter, so
                        // chkSelect_All_Modifier becomes "Select All Modifier" and chkF1 becomes
                        // "F1". CheckBox and RadioButton both derive from ButtonBase, so they get
                        // captions too. A name made only of lowercase letters would be trimmed to
                        // an empty caption.
                        button.Content = field.Name.TrimStart("abcdefghijklmnopqrstuvwxyz".ToCharArray()).Replace('_', ' ');
                    }
                }
            }
            // One entry per page of tabOption_Main, in the same order.
            lbOption_Kind.ItemsSource = new string[] { "Lock", "Modifier Keys", "Function Keys", "A - Z", "Numbers", "Other Keys",
                "Combination Keys", "Mouse", "Speaker / Password", "Time Lock", "Smart Key", "Direct Lock" };
            // Set before the version check because Is_Update_Needed receives Title as one of its
            // inputs.
            Title = "SmartLock v" + Program_Settings._Curr_Program_Version;

            // The folder step runs first, and each Check_Version_Of call comes right before the
            // load of the same file, so no file is loaded before its check.
            _Program_Setting_IO.Process_FolderFile(this);
            _Program_Setting_IO.Check_Version_OfProgramSettingFile();
            _Program_Setting_IO.Load_ProgramSettings_FromFile();
            _Program_Setting_IO.Check_Version_OfOptionMenuSettingFile();
            _Program_Setting_IO.Load_OptionMenuSettings_FromFile(this);
            _Program_Setting_IO.Check_Version_OfLockCombinationKeyFile();
            _Program_Setting_IO.Load_LockCombinationKey_FromFile();
            _Program_Setting_IO.Check_Version_OfSmartToggleKeyFile();
            _Program_Setting_IO.Load_SmartToggleKey_FromFile();

            License_Manager license_manager = new License_Manager();
            // Without a connection this whole block is skipped and tbNew_Version keeps whatever
            // text it already had.
            if (license_manager.Is_InternetConnected())
            {
                string new_version = license_manager.Get_NewVersion();
                // The box is filled before Is_Update_Needed runs; that call is handed the same box
                // and the download label along with the version string.
                tbNew_Version.Text = new_version;
                license_manager.Is_Update_Needed(new_version, Title, tbNew_Version, lbNew_Version_Download);
            }

            Tray_Icon_Variables();
            Check_Duplicate_Process();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Eventhandler - Available infinity Ctrl, Alt, Shift, Window
            chkSelect_All_Modifier.Checked += ChkSelect_All_Modifier_Checked;
            // Handlers are attached here, not in the constructor, so any IsChecked change made
            // before this point runs none of them.
            chkSelect_All_Modifier.Unchecked += ChkSelect_All_Modifier_Unchecked;
            // All eight modifier boxes, left and right, are routed to the same two handlers.
            chkLeftCtrl.Checked += ChkLeftCtrl_Checked;
            chkLeftAlt.Checked += ChkLeftCtrl_Checked;
            chkLeftShift.Checked += ChkLeftCtrl_Checked;
            chkLeftWindow.Checked += ChkLeftCtrl_Checked;
            chkLeftCtrl.Unchecked += ChkLeftCtrl_Unchecked;
            chkLeftAlt.Unchecked += ChkLeftCtrl_Unchecked;
            chkLeftShift.Unchecked += ChkLeftCtrl_Unchecked;
            chkLeftWindow.Unchecked += ChkLeftCtrl_Unchecked;
            chkRightCtrl.Checked += ChkLeftCtrl_Checked;
            chkRightAlt.Checked += ChkLeftCtrl_Checked;
            chkRightShift.Checked += ChkLeftCtrl_Checked;
            chkRightWindow.Checked += ChkLeftCtrl_Checked;
            chkRightCtrl.Unchecked += ChkLeftCtrl_Unchecked;
            chkRightAlt.Unchecked += ChkLeftCtrl_Unchecked;
            chkRightShift.Unchecked += ChkLeftCtrl_Unchecked;
            chkRightWindow.Unchecked += ChkLeftCtrl_Unchecked;

            // F1 ~ F12
            chkSelect_All_Function.Checked += ChkSelect_All_Function_Checked;
            chkSelect_All_Function.Unchecked += ChkSelect_All_Function_Unchecked;
            // The twelve function key boxes share ChkF1_Checked and ChkF1_Unchecked.
            chkF1.Checked += ChkF1_Checked;
            chkF2.Checked += ChkF1_Checked;
            chkF3.Checked += ChkF1_Checked;
            chkF4.Checked += ChkF1_Checked;
            chkF5.Checked += ChkF1_Checked;
            chkF6.Checked += ChkF1_Checked;
            chkF7.Checked += ChkF1_Checked;
            chkF8.Checked += ChkF1_Checked;
            chkF9.Checked += ChkF1_Checked;
            chkF10.Checked += ChkF1_Checked;
            chkF11.Checked += ChkF1_Checked;
            chkF12.Checked += ChkF1_Checked;
            chkF1.Unchecked += ChkF1_Unchecked;
            chkF2.Unchecked += ChkF1_Unchecked;
            chkF3.Unchecked += ChkF1_Unchecked;
            chkF4.Unchecked += ChkF1_Unchecked;
            chkF5.Unchecked += ChkF1_Unchecked;
            chkF6.Unchecked += ChkF1_Unchecked;
            chkF7.Unchecked += ChkF1_Unchecked;
            chkF8.Unchecked += ChkF1_Unchecked;
            chkF9.Unchecked += ChkF1_Unchecked;
            chkF10.Unchecked += ChkF1_Unchecked;
            chkF11.Unchecked += ChkF1_Unchecked;
            chkF12.Unchecked += ChkF1_Unchecked;

            // Available a ~ z , A ~ Z
            chkSelect_All_AZ.Checked += ChkSelect_All_AZ_Checked;
            chkSelect_All_AZ.Unchecked += ChkSelect_All_AZ_Unchecked;
            // All twenty-six letter boxes share ChkA_Checked and ChkA_Unchecked.
            chkA.Checked += ChkA_Checked;
            chkB.Checked += ChkA_Checked;
            chkC.Checked += ChkA_Checked;
            chkD.Checked += ChkA_Checked;
            chkE.Checked += ChkA_Checked;
            chkF.Checked += ChkA_Checked;
            chkG.Checked += ChkA_Checked;
            chkH.Checked += ChkA_Checked;
            chkI.Checked += ChkA_Checked;
            chkJ.Checked += ChkA_Checked;
            chkK.Checked += ChkA_Checked;
            chkL.Checked += ChkA_Checked;
            chkM.Checked += ChkA_Checked;
            chkN.Checked += ChkA_Checked;
            chkO.Checked += ChkA_Checked;
            chkP.Checked += ChkA_Checked;
            chkQ.Checked += ChkA_Checked;
            chkR.Checked += ChkA_Checked;
            chkS.Checked += ChkA_Checked;
            chkT.Checked += ChkA_Checked;
            chkU.Checked += ChkA_Checked;
            chkV.Checked += ChkA_Checked;
            chkW.Checked += ChkA_Checked;
            chkX.Checked += ChkA_Checked;
            chkY.Checked += ChkA_Checked;
            chkZ.Checked += ChkA_Checked;
            chkA.Unchecked += ChkA_Unchecked;
            chkB.Unchecked += ChkA_Unchecked;
            chkC.Unchecked += ChkA_Unchecked;
            chkD.Unchecked += ChkA_Unchecked;
            chkE.Unchecked += ChkA_Unchecked;
            chkF.Unchecked += ChkA_Unchecked;
            chkG.Unchecked += ChkA_Unchecked;
            chkH.Unchecked += ChkA_Unchecked;
            chkI.Unchecked += ChkA_Unchecked;
            chkJ.Unchecked += ChkA_Unchecked;
            chkK.Unchecked += ChkA_Unchecked;
            chkL.Unchecked += ChkA_Unchecked;
            chkM.Unchecked += ChkA_Unchecked;
            chkN.Unchecked += ChkA_Unchecked;
            chkO.Unchecked += ChkA_Unchecked;
            chkP.Unchecked += ChkA_Unchecked;
            chkQ.Unchecked += ChkA_Unchecked;
            chkR.Unchecked += ChkA_Unchecked;
            chkS.Unchecked += ChkA_Unchecked;
            chkT.Unchecked += ChkA_Unchecked;
            chkU.Unchecked += ChkA_Unchecked;
            chkV.Unchecked += ChkA_Unchecked;
            chkW.Unchecked += ChkA_Unchecked;
            chkX.Unchecked += ChkA_Unchecked;
            chkY.Unchecked += ChkA_Unchecked;
            chkZ.Unchecked += ChkA_Unchecked;

            // Available 0 ~ 9
            chkSelect_All_Num.Checked += ChkSelect_All_Num_Checked;
            chkSelect_All_Num.Unchecked += ChkSelect_All_Num_Unchecked;
            // The number group covers both the top-row digits and the ten keypad digits, so twenty
            // boxes share this handler pair.
            chkNum0.Checked += ChkNum0_Checked;
            chkNum1.Checked += ChkNum0_Checked;
            chkNum2.Checked += ChkNum0_Checked;
            chkNum3.Checked += ChkNum0_Checked;
            chkNum4.Checked += ChkNum0_Checked;
            chkNum5.Checked += ChkNum0_Checked;
            chkNum6.Checked += ChkNum0_Checked;
            chkNum7.Checked += ChkNum0_Checked;
            chkNum8.Checked += ChkNum0_Checked;
            chkNum9.Checked += ChkNum0_Checked;
            chkKeyPad0.Checked += ChkNum0_Checked;
            chkKeyPad1.Checked += ChkNum0_Checked;
            chkKeyPad2.Checked += ChkNum0_Checked;
            chkKeyPad3.Checked += ChkNum0_Checked;
            chkKeyPad4.Checked += ChkNum0_Checked;
            chkKeyPad5.Checked += ChkNum0_Checked;
            chkKeyPad6.Checked += ChkNum0_Checked;
            chkKeyPad7.Checked += ChkNum0_Checked;
            chkKeyPad8.Checked += ChkNum0_Checked;
            chkKeyPad9.Checked += ChkNum0_Checked;
            chkNum0.Unchecked += ChkNum0_Unchecked;
            chkNum1.Unchecked += ChkNum0_Unchecked;
            chkNum2.Unchecked += ChkNum0_Unchecked;
            chkNum3.Unchecked += ChkNum0_Unchecked;
            chkNum4.Unchecked += ChkNum0_Unchecked;
            chkNum5.Unchecked += ChkNum0_Unchecked;
            chkNum6.Unchecked += ChkNum0_Unchecked;
            chkNum7.Unchecked += ChkNum0_Unchecked;
            chkNum8.Unchecked += ChkNum0_Unchecked;
            chkNum9.Unchecked += ChkNum0_Unchecked;
            chkKeyPad0.Unchecked += ChkNum0_Unchecked;
            chkKeyPad1.Unchecked += ChkNum0_Unchecked;
            chkKeyPad2.Unchecked += ChkNum0_Unchecked;
            chkKeyPad3.Unchecked += ChkNum0_Unchecked;
            chkKeyPad4.Unchecked += ChkNum0_Unchecked;
            chkKeyPad5.Unchecked += ChkNum0_Unchecked;
            chkKeyPad6.Unchecked += ChkNum0_Unchecked;
            chkKeyPad7.Unchecked += ChkNum0_Unchecked;
            chkKeyPad8.Unchecked += ChkNum0_Unchecked;
            chkKeyPad9.Unchecked += ChkNum0_Unchecked;

            // Available CapsLock, NumberLock, ScrollLock, Keypad +-*/.
            chkSelect_All_Etc.Checked += ChkSelect_All_Etc_Checked;
            chkSelect_All_Etc.Unchecked += ChkSelect_All_Etc_Unchecked;
            // This group takes every remaining key box, thirty-eight of them, and routes them all
            // to the Spacebar handlers.
            chkSpacebar.Checked += ChkSpacebar_Checked;
            chkBackSpace.Checked += ChkSpacebar_Checked;
            chkTab.Checked += ChkSpacebar_Checked;
            chkEnter.Checked += ChkSpacebar_Checked;
            chkInsert.Checked += ChkSpacebar_Checked;
            chkDelete.Checked += ChkSpacebar_Checked;
            chkHome.Checked += ChkSpacebar_Checked;
            chkEnd.Checked += ChkSpacebar_Checked;
            chkPageUp.Checked += ChkSpacebar_Checked;
            chkPageDown.Checked += ChkSpacebar_Checked;
            chkArrowUp.Checked += ChkSpacebar_Checked;
            chkArrowDown.Checked += ChkSpacebar_Checked;
            chkArrowLeft.Checked += ChkSpacebar_Checked;
            chkArroeRight.Checked += ChkSpacebar_Checked;
            chkPause.Checked += ChkSpacebar_Checked;
            chkCapsLock.Checked += ChkSpacebar_Checked;
            chkEsc.Checked += ChkSpacebar_Checked;
            chkPrintScreen.Checked += ChkSpacebar_Checked;
            chkNumberLock.Checked += ChkSpacebar_Checked;
            chkScrollLock.Checked += ChkSpacebar_Checked;
            chkKeypadPlus.Checked += ChkSpacebar_Checked;
            chkKeypadMinus.Checked += ChkSpacebar_Checked;
            chkKeypadMultiply.Checked += ChkSpacebar_Checked;
            chkKeypadSlash.Checked += ChkSpacebar_Checked;
            chkKeypadDel.Checked += ChkSpacebar_Checked;
            chkColon.Checked += ChkSpacebar_Checked;
            chkPlus.Checked += ChkSpacebar_Checked;
            chkComma.Checked += ChkSpacebar_Checked;
            chkPeriod.Checked += ChkSpacebar_Checked;
            chkQuestion.Checked += ChkSpacebar_Checked;
            chkBracketLeft.Checked += ChkSpacebar_Checked;
            chkBracketRight.Checked += ChkSpacebar_Checked;
            chkWon.Checked += ChkSpacebar_Checked;
            chkQuote.Checked += ChkSpacebar_Checked;
            chkWave.Checked += ChkSpacebar_Checked;
            chkApplications.Checked += ChkSpacebar_Checked;
            chkKor_Eng.Checked += ChkSpacebar_Checked;
            chkChinese_Char.Checked += ChkSpacebar_Checked;

            chkSpacebar.Unchecked += ChkSpacebar_Unchecked;
            chkBackSpace.Unchecked += ChkSpacebar_Unchecked;
            chkTab.Unchecked += ChkSpacebar_Unchecked;
            chkEnter.Unchecked += ChkSpacebar_Unchecked;
            chkInsert.Unchecked += ChkSpacebar_Unchecked;
            chkDelete.Unchecked += ChkSpacebar_Unchecked;
            chkHome.Unchecked += ChkSpacebar_Unchecked;
            chkEnd.Unchecked += ChkSpacebar_Unchecked;
            chkPageUp.Unchecked += ChkSpacebar_Unchecked;
            chkPageDown.Unchecked += ChkSpacebar_Unchecked;
            chkArrowUp.Unchecked += ChkSpacebar_Unchecked;
            chkArrowDown.Unchecked += ChkSpacebar_Unchecked;
            chkArrowLeft.Unchecked += ChkSpacebar_Unchecked;
            chkArroeRight.Unchecked += ChkSpacebar_Unchecked;
            chkPause.Unchecked += ChkSpacebar_Unchecked;
            chkCapsLock.Unchecked += ChkSpacebar_Unchecked;
            chkEsc.Unchecked += ChkSpacebar_Unchecked;
            chkPrintScreen.Unchecked += ChkSpacebar_Unchecked;
            chkNumberLock.Unchecked += ChkSpacebar_Unchecked;
            chkScrollLock.Unchecked += ChkSpacebar_Unchecked;
            chkKeypadPlus.Unchecked += ChkSpacebar_Unchecked;
            chkKeypadMinus.Unchecked += ChkSpacebar_Unchecked;
            chkKeypadMultiply.Unchecked += ChkSpacebar_Unchecked;
            chkKeypadSlash.Unchecked += ChkSpacebar_Unchecked;
            chkKeypadDel.Unchecked += ChkSpacebar_Unchecked;
            chkColon.Unchecked += ChkSpacebar_Unchecked;
            chkPlus.Unchecked += ChkSpacebar_Unchecked;
            chkComma.Unchecked += ChkSpacebar_Unchecked;
            chkPeriod.Unchecked += ChkSpacebar_Unchecked;
            chkQuestion.Unchecked += ChkSpacebar_Unchecked;
            chkBracketLeft.Unchecked += ChkSpacebar_Unchecked;
            chkBracketRight.Unchecked += ChkSpacebar_Unchecked;
            chkWon.Unchecked += ChkSpacebar_Unchecked;
            chkQuote.Unchecked += ChkSpacebar_Unchecked;
            chkWave.Unchecked += ChkSpacebar_Unchecked;
            chkApplications.Unchecked += ChkSpacebar_Unchecked;
            chkKor_Eng.Unchecked += ChkSpacebar_Unchecked;
            chkChinese_Char.Unchecked += ChkSpacebar_Unchecked;

            // Event Block Mouse Right, Middle and Wheel
            chkSelect_All_Mouse.Checked += ChkSelect_All_Mouse_Checked;
            chkSelect_All_Mouse.Unchecked += ChkSelect_All_Mouse_Unchecked;
            // Only the right button, middle button and wheel have boxes; the left button has none
            // in this group.
            chkMouse_Right.Checked += ChkMouse_Right_Checked;
            chkMouse_Middle.Checked += ChkMouse_Right_Checked;
            chkMouse_Wheel.Checked += ChkMouse_Right_Checked;

            chkMouse_Right.Unchecked += ChkMouse_Right_Unchecked;
            chkMouse_Middle.Unchecked += ChkMouse_Right_Unchecked;
            chkMouse_Wheel.Unchecked += ChkMouse_Right_Unchecked;

            // Block MicroPhone SpeakerMic
            chkSpeakerMic.Checked += ChkSpeakerMic_Checked;
            chkSpeakerMic.Unchecked += ChkSpeakerMic_Unchecked;
            // Picks the first option entry, "Lock", after the handlers above are attached.
            lbOption_Kind.SelectedIndex = 0;

            // Event Modifier
            Set_Modifier_Event();

            // 트레이 아이콘 설정
            _Tray_Icon.Icon = new Icon($"{System.Windows.Forms.Application.StartupPath}" + Strings.Icon_Tray);
            _Tray_Icon.MouseClick += _Tray_Icon_MouseClick;

            // Tray Icon 시작시에는 꺼두고 시작
            _Tray_Icon.Visible = false;
            // Enable_TrayIcon always runs; when _Is_Start_EveOptionMenu is set, Disable_TrayIcon
            // follows at once, so that flag decides the final state.
            Enable_TrayIcon();
            if (Program_Settings._Is_Start_EveOptionMenu)
            {
                Disable_TrayIcon();
            }
            // Show, not ShowDialog, so the tip window opens without blocking the rest of this
            // handler.
            if (_Program_Setting_IO.Is_Output_UseTip())
            {
                new wndUseTip().Show();
            }

            // 각 리스트별 풀어준 키 Keyboard Lock
            for (int i = 0; i < Data.Curr_State._Disable_Modifier_List.Count; i++)
            {
                // Passing true disables the code, as in HookCallback's lock branch. The saved
                // lists are replayed in turn: modifier, function, letter, number, other keys, then
                // mouse buttons. An empty list makes its loop do nothing.
                SetKeyboard_Disable_Or_Enable(Data.Curr_State._Disable_Modifier_List[i], true);
            }
            for (int i = 0; i < Data.Curr_State._Disable_Function_List.Count; i++)
            {
                SetKeyboard_Disable_Or_Enable(Data.Curr_State._Disable_Function_List[i], true);
            }
            for (int i = 0; i < Data.Curr_State._Disable_AZ_List.Count; i++)
            {
                SetKeyboard_Disable_Or_Enable(Data.Curr_State._Disable_AZ_List[i], true);
            }
            for (int i = 0; i < Data.Curr_State._Disable_Num_List.Count; i++)
            {
                SetKeyboard_Disable_Or_Enable(Data.Curr_State._Disable_Num_List[i], true);
            }
            for (int i = 0; i < Data.Curr_State._Disable_Etc_List.Count; i++)
            {
                SetKeyboard_Disable_Or_Enable(Data.Curr_State._Disable_Etc_List[i], true);
            }
            for (int i = 0; i < Data.Curr_State._Disable_Mouse_List.Count; i++)
            {
                // Mouse entries go through SetMouse_Disable_Or_Enable instead; the mouse hook was
                // installed earlier in this handler by Set_Modifier_Event.
                SetMouse_Disable_Or_Enable(Data.Curr_State._Disable_Mouse_List[i], true);
            }

            // These startup steps run only after the hooks are installed and the saved lists have
            // been replayed.
            SpeakerMic_Begin();
            RadioBox_Begin();
            Combobox_Begin();
            Init_DurationTime();

            Event_BtCurrTime_Nominal_Lock();
            Event_BtCurrTime_Nominal_Unlock();
            Refresh_DirectLock_View();

            rbDurationTime_Lock.IsChecked = true;
            cbDurationTimeLock_Hour.SelectedIndex = 0;
            cbDurationTimeLock_Minute.SelectedIndex= 5;

            btDurationTimeLock_Cancel.IsEnabled = false;
            btAtTimeLock_Cancel.IsEnabled = false;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Installs the keyboard hook and the mouse hook; MainWindow_Closing releases both.
        /// </summary>
        private void Set_Modifier_Event()
        {
            // The keyboard hook is installed first, then the mouse hook, whose handle goes into
            // _mouseHookID for later release.
            Init_SetWindowHookEx();
            _mouseHookID = SetMouseHook(_mouseProc);
        }

        private void SpeakerMic_Begin()
        {
            // When the saved flag is false nothing is called, so the speaker and mic are left as
            // they are.
            if (Curr_State._Is_Off_SpeakerMic)
            {
                SW_SpeakerMic(true);
            }
        }

        private void RadioBox_Begin()
        {
            // Any other mode value leaves both radio buttons as they were.
            switch (Curr_State._TimeLock_Mode)
            {
                case Variables.TimeLockMode.DurationTime_Lock:
                    rbDurationTime_Lock.IsChecked = true;
                    break;
                case Variables.TimeLockMode.AtTime_Lock:
                    rbAtTime_Lock.IsChecked = true;
                    break;
            }
        }

        private void Combobox_Begin()
        {
            Init_ModifierKey();
            Init_NormalKey();
            Init_SmartKey();
            Init_ToggleKey();
            Refresh_CombinationKey_List();
            Refresh_SmartToggleKey_List();
        }

        /// <summary>
        /// The duration lock's message and countdown start hidden; its start handler shows them.
        /// </summary>
        private void Event_BtCurrTime_Nominal_Lock()
        {
            // Hidden keeps the blocks' layout space, unlike the Collapsed used for the at-time
            // lock, so the duration panel does not reflow when they appear.
            tbDurationTimeLock_Message1.Visibility = Visibility.Hidden;
            tbDurationTimeLock_Countdown.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The at-time lock's message and countdown start hidden; its start handler shows them.
        /// </summary>
        private void Event_BtCurrTime_Nominal_Unlock()
        {
            // Collapsed removes both blocks from layout, so neighbouring controls take their space
            // until the blocks are shown again.
            tbAtTimeLock_Message1.Visibility = Visibility.Collapsed;
            tbAtTimeLock_Countdown.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same shape as the Win32 low-level keyboard callback: nCode, the message in wParam and a
        /// pointer to a KBDLLHOOKSTRUCT in lParam.
        /// </summary>
        public delegate IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Static so that UnInit and every CallNextHookEx in HookCallback use the one installed
        /// hook handle.
        /// </summary>
        public static IntPtr _hookID;
        /// <summary>
        /// Holds the delegate for the same reason as _mouseProc: the native hook keeps only a
        /// function pointer, so the delegate must stay reachable.
        /// </summary>
        public LowLevelKeyboardProc _proc;

        private void Init_SetWindowHookEx()
        {
            System.Diagnostics.ProcessModule curModule = System.Diagnostics.Process.GetCurrentProcess().MainModule;
            _proc = new LowLevelKeyboardProc(HookCallback);
            // Thread id 0 makes the hook global for the desktop. Windows calls a low-level hook
            // back on the installing thread, here the UI thread, through its message loop, so
            // HookCallback has to return quickly.
            _hookID = SetWindowsHookEx(WH_KEYBOARD_LL, _proc, GetModuleHandle(curModule.ModuleName), 0);
        }

        private void UnInit()
        {
            // Zeroing the handle marks the hook as removed; Init_SetWindowHookEx must run again
            // before any key is blocked.
            UnhookWindowsHookEx(_hookID);
            _hookID = IntPtr.Zero;
        }


        /// <summary>
        /// Each toggle alternates between 0 and 1 on every hook call. The hook fires for both
        /// key-down and key-up, so for one physical press only the first event acts and the second
        /// is only swallowed, or for a smart key only passed on. If one event of a pair is missed,
        /// the toggle is out of phase until the next odd event.
        /// </summary>
        static int _lockToggle = 0;
        static int _unlockToggle = 0;

        /// <summary>
        /// Phase toggle for the smart-key branch only, kept apart from the lock and unlock toggles.
        /// </summary>
        static int _modifierToggle = 0;

        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // A negative nCode has to go straight to CallNextHookEx without processing, which the
            // final return does.
            if (nCode >= 0)
            {
                bool isSmartKey = false;

                // vkCode is the virtual-key code used for every lookup below. wParam, which tells
                // key-down from key-up, is not read, so the toggles pair the events instead.
                KBDLLHOOKSTRUCT kbdStruct = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));

                // In "lock now" mode, the next key pressed is itself recorded as disabled and
                // listed by Add_Work, and it is never delivered.
                if (Curr_State._Direct_Lock_Unlock == Variables.DirectLockUnlock.Now_Lock_Being)
                {
                    // Worked case: in lock mode, pressing A (vk 65) sends a key-down while
                    // _lockToggle is 0, so 65 is disabled, Add_Work(65, true) runs and the toggle
                    // becomes 1. The key-up then finds 1, resets it to 0 and is swallowed without
                    // acting again.
                    if (_lockToggle == 1)
                    {
                        _lockToggle = 0;
                        return (IntPtr)1;
                    }
                    SetKeyboard_Disable_Or_Enable(Convert.ToInt32(kbdStruct.vkCode), true);
                    Add_Work(Convert.ToInt32(kbdStruct.vkCode), true);
                    if (_lockToggle == 0)
                    {
                        _lockToggle = 1;
                    }
                    else
                    {
                        _lockToggle = 0;
                    }
                    // Returning 1 instead of calling CallNextHookEx keeps the event from every
                    // later hook and from the target window.
                    return (IntPtr)1;
                }
                else if (Curr_State._Direct_Lock_Unlock == Variables.DirectLockUnlock.Now_Unlock_Being)
                {
                    // Unlock mode is tested before IsKeyDisabled, so a key that is currently
                    // disabled still reaches this branch and is re-enabled by pressing it; the
                    // event itself is swallowed, as in lock mode.
                    if (_unlockToggle == 1)
                    {
                        _unlockToggle = 0;
                        return (IntPtr)1;
                    }
                    SetKeyboard_Disable_Or_Enable(Convert.ToInt32(kbdStruct.vkCode), false);
                    Add_Work(Convert.ToInt32(kbdStruct.vkCode), false);
                    if (_unlockToggle == 0)
                    {
                        _unlockToggle = 1;
                    }
                    else
                    {
                        _unlockToggle = 0;
                    }
                    return (IntPtr)1;
                }
                // When IsKeyDisabled reports true for this code, the event is dropped
                // here, ahead of modifier handling.
                if (IsKeyDisabled(Convert.ToInt32(kbdStruct.vkCode)))
                {
                    return (IntPtr)1;
                }

                // A smart key flips the lock state of its toggle key instead of being blocked, and
                // the event is still passed on afterwards.
                isSmartKey = Is_SmartKey_Pressed(Convert.ToInt32(kbdStruct.vkCode));
                // The disabled test runs first, so a smart key that is itself disabled is dropped
                // above and never flips anything.
                if (isSmartKey)
                {
                    // Second event of the same press: it is passed on without a flip, so the flip
                    // below happens once per press and the key is not left held down.
                    if (_modifierToggle == 1)
                    {
                        _modifierToggle = 0;
                        return CallNextHookEx(_hookID, nCode, wParam, lParam);
                    }
                    // The smart key is first mapped to its toggle key by Get_ToggleKey, so the
                    // state is read and flipped for that code.
                    int toggleKey = Get_ToggleKey(Convert.ToInt32(kbdStruct.vkCode));
                    // Worked case: if the toggle key is unlocked, isLocked is false and the call
                    // passes true, which disables it. On the next press isLocked is true and false
                    // is passed, which enables it again.
                    bool isLocked = !Is_Key_Unlocked(toggleKey);

                    SetKeyboard_Disable_Or_Enable(toggleKey, !isLocked);

                    if (_modifierToggle == 0)
                    {
                        _modifierToggle = 1;
                    }
                    else
                    {
                        _modifierToggle = 0;
                    }

                    // Unlike the lock and unlock branches, the smart key's own event goes on to
                    // later hooks and to the target window.
                    return CallNextHookEx(_hookID, nCode, wParam, lParam);
                }
            }
            // Reached for a negative nCode and for any key that is not disabled, not a smart key
            // and not taken by a direct lock or unlock mode.
            return CallNextHookEx(_hookID, nCode, wParam, lParam);
        }
    }
}
