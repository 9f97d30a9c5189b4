/*
 * Handles the option controls of the main window and the time lock that runs from them. Key boxes
 * and mouse boxes add or remove integer codes in lists kept on Curr_State. The combination list
 * box is mirrored by two parallel lists of modifier and normal keys. Select-all boxes work with
 * the per-box handlers through the _Is_Unselect_All_ flags, so freeing one item unticks select-all
 * without clearing the rest. The duration lock and the at-time lock each disable the option
 * controls and start a one-second DispatcherTimer. The duration lock re-enables the controls when
 * it is cancelled or when its time runs out, then raises a Click on btLock_No.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Diagnostics;
using SmartLock.Data;
using MahApps.Metro.Controls;
using static SmartLock.Data.Variables;
using System.Windows.Threading;
using SmartLock.Etc_1.Duration_Time_Lock;


namespace SmartLock
{
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Ticks every key box on the Etc page. In WPF, setting IsChecked to true on a box that is
        /// already ticked raises no Checked event. For a box that does fire, ChkSpacebar_Checked
        /// skips keys already in the list, so ticking select-all twice adds no duplicates.
        /// </summary>
        void ChkSelect_All_Etc_Checked(object sender, RoutedEventArgs e)
        {
            chkSpacebar.IsChecked               = true;
            chkBackSpace.IsChecked              = true;
            chkTab.IsChecked                    = true;
            chkEnter.IsChecked                  = true;
            chkInsert.IsChecked                 = true;
            chkDelete.IsChecked                 = true;
            chkHome.IsChecked                   = true;
            chkEnd.IsChecked                    = true;
            chkPageUp.IsChecked                 = true;
            chkPageDown.IsChecked               = true;
            chkArrowUp.IsChecked                = true;
            chkArrowDown.IsChecked              = true;
            chkArrowLeft.IsChecked              = true;
            chkArroeRight.IsChecked             = true;
            chkPause.IsChecked                  = true;
            chkCapsLock.IsChecked               = true;
            chkEsc.IsChecked                    = true;
            chkPrintScreen.IsChecked            = true;
            chkNumberLock.IsChecked             = true;
            chkScrollLock.IsChecked             = true;
            chkKeypadPlus.IsChecked             = true;
            chkKeypadMinus.IsChecked            = true;
            chkKeypadMultiply.IsChecked         = true;
            chkKeypadSlash.IsChecked            = true;
            chkKeypadDel.IsChecked              = true;
            chkColon.IsChecked                  = true;
            chkPlus.IsChecked                   = true;
            chkComma.IsChecked                  = true;
            chkPeriod.IsChecked                 = true;
            chkQuestion.IsChecked               = true;
            chkBracketLeft.IsChecked            = true;
            chkBracketRight.IsChecked           = true;
            chkWon.IsChecked                    = true;
            chkQuote.IsChecked                  = true;
            chkWave.IsChecked                   = true;
            chkApplications.IsChecked           = true;
            chkKor_Eng.IsChecked                = true;
            chkChinese_Char.IsChecked           = true;

            // The flag is set only here and cleared by each per-box unticking. If one box was
            // freed by hand, unticking select-all leaves the other keys locked. Ticking select-all
            // again re-arms the flag.
            Curr_State._Is_Unselect_All_Etc      = true;
        }
        /// <summary>
        /// Maps a key box of the Etc page to its virtual key by the box's name. As in the other
        /// groups, a name that matches no case gives A.
        /// </summary>
        Virtual_Key Etc_Key(object sender)
        {
            switch( ((CheckBox) sender).Name )
            {
                case nameof(chkSpacebar):           return Virtual_Key.Spacebar;
                case nameof(chkBackSpace):          return Virtual_Key.BackSpace;
                case nameof(chkTab):                return Virtual_Key.Tab;
                case nameof(chkEnter):              return Virtual_Key.Enter;
                case nameof(chkInsert):             return Virtual_Key.Insert;
                case nameof(chkDelete):             return Virtual_Key.Delete;
                case nameof(chkHome):               return Virtual_Key.Home;
                case nameof(chkEnd):                return Virtual_Key.End;
                case nameof(chkPageUp):             return Virtual_Key.PageUp;
                case nameof(chkPageDown):           return Virtual_Key.PageDown;
                case nameof(chkArrowUp):            return Virtual_Key.ArrowUp;
                case nameof(chkArrowDown):          return Virtual_Key.ArrowDown;
                case nameof(chkArrowLeft):          return Virtual_Key.ArrowLeft;
                case nameof(chkArroeRight):         return Virtual_Key.ArrowRight;
                case nameof(chkPause):              return Virtual_Key.Pause;
                case nameof(chkCapsLock):           return Virtual_Key.CapsLock;
                case nameof(chkEsc):                return Virtual_Key.Esc;
                case nameof(chkPrintScreen):        return Virtual_Key.PrintScreen;
                case nameof(chkNumberLock):         return Virtual_Key.NumberLock;
                case nameof(chkScrollLock):         return Virtual_Key.ScrollLock;
                case nameof(chkKeypadPlus):         return Virtual_Key.KeypadPlus;
                case nameof(chkKeypadMinus):        return Virtual_Key.KeypadMinus;
                case nameof(chkKeypadMultiply):     return Virtual_Key.KeypadMultiply;
                case nameof(chkKeypadSlash):        return Virtual_Key.KeypadSlash;
                case nameof(chkKeypadDel):          return Virtual_Key.KeypadDel;
                case nameof(chkColon):              return Virtual_Key.Colon;
                case nameof(chkPlus):               return Virtual_Key.Plus;
                case nameof(chkComma):              return Virtual_Key.Comma;
                case nameof(chkPeriod):             return Virtual_Key.Period;
                case nameof(chkQuestion):           return Virtual_Key.Question;
                case nameof(chkBracketLeft):        return Virtual_Key.BracketLeft;
                case nameof(chkBracketRight):       return Virtual_Key.BracketRight;
                case nameof(chkWon):                return Virtual_Key.Won;
                case nameof(chkQuote):              return Virtual_Key.Quote;
                case nameof(chkWave):               return Virtual_Key.Wave;
                case nameof(chkApplications):       return Virtual_Key.ApplicationsKey;
                case nameof(chkKor_Eng):            return Virtual_Key.Kor_Eng;
                case nameof(chkChinese_Char):       return Virtual_Key.Chinese_Char;
                default:                            return Virtual_Key.A;
            }
        }
        /// <summary>
        /// Ticking a key box of the Etc page locks its key, once.
        /// </summary>
        void ChkSpacebar_Checked(object sender, RoutedEventArgs e)
        {
            // The key is stored as the integer value of its Virtual_Key. The Contains check keeps
            // the list free of duplicates, which is what lets one Remove fully unlock the key.
            int key = Convert.ToInt32( Etc_Key(sender) );
            if( ! Curr_State._Disable_Etc_List.Contains(key) )
            {
                Curr_State._Disable_Etc_List.Add(key);
            }
        }
        /// <summary>
        /// Unticking a key box unlocks its key. The flag is cleared first, so unticking the
        /// select-all box leaves the other keys locked.
        /// </summary>
        void ChkSpacebar_Unchecked(object sender, RoutedEventArgs e)
        {
            // List.Remove drops only the first match, and that is enough here because the Checked
            // handler never adds a key twice.
            Curr_State._Disable_Etc_List.Remove( Convert.ToInt32( Etc_Key(sender) ) );

            Curr_State._Is_Unselect_All_Etc     = false;
            // If select-all was ticked, its Unchecked handler runs now and sees the flag already
            // false. If it was already unticked, WPF raises no event at all.
            this.chkSelect_All_Etc.IsChecked    = false;
        }
        void ChkSelect_All_Etc_Unchecked(object sender, RoutedEventArgs e)
        {
            // Returns when the unticking came from a per-box handler, so the other boxes keep
            // their state.
            if( ! Curr_State._Is_Unselect_All_Etc )     return;

            // Each assignment may run a per-box Unchecked handler, which clears the flag and sets
            // select-all to false. Select-all is already false, so this method is not re-entered
            // and the loop reaches every box.
            chkSpacebar.IsChecked               = false;
            chkBackSpace.IsChecked              = false;
            chkTab.IsChecked                    = false;
            chkEnter.IsChecked                  = false;
            chkInsert.IsChecked                 = false;
            chkDelete.IsChecked                 = false;
            chkHome.IsChecked                   = false;
            chkEnd.IsChecked                    = false;
            chkPageUp.IsChecked                 = false;
            chkPageDown.IsChecked               = false;
            chkArrowUp.IsChecked                = false;
            chkArrowDown.IsChecked              = false;
            chkArrowLeft.IsChecked              = false;
            chkArroeRight.IsChecked             = false;
            chkPause.IsChecked                  = false;
            chkCapsLock.IsChecked               = false;
            chkEsc.IsChecked                    = false;
            chkPrintScreen.IsChecked            = false;
            chkNumberLock.IsChecked             = false;
            chkScrollLock.IsChecked             = false;
            chkKeypadPlus.IsChecked             = false;
            chkKeypadMinus.IsChecked            = false;
            chkKeypadMultiply.IsChecked         = false;
            chkKeypadSlash.IsChecked            = false;
            chkKeypadDel.IsChecked              = false;
            chkColon.IsChecked                  = false;
            chkPlus.IsChecked                   = false;
            chkComma.IsChecked                  = false;
            chkPeriod.IsChecked                 = false;
            chkQuestion.IsChecked               = false;
            chkBracketLeft.IsChecked            = false;
            chkBracketRight.IsChecked           = false;
            chkWon.IsChecked                    = false;
            chkQuote.IsChecked                  = false;
            chkWave.IsChecked                   = false;
            chkApplications.IsChecked           = false;
            chkKor_Eng.IsChecked                = false;
            chkChinese_Char.IsChecked           = false;
        }


        void OnSelect_Add_CombinationKey(object sender, RoutedEventArgs e)
        {
            // Both combo boxes must have a selection before anything is parsed. The first empty
            // one gets focus and nothing is added.
            if( cbModifierKey.SelectedItem == null )
            {
                MessageBox.Show("Please select Modifier Key", "Information", MessageBoxButton.OK, MessageBoxImage.Warning );
                cbModifierKey.Focus();
                return;
            }

            if( cbNormalKey.SelectedItem == null )
            {
                MessageBox.Show("Please select Normal Key", "Information", MessageBoxButton.OK, MessageBoxImage.Warning );
                cbNormalKey.Focus();
                return;
            }

            string modifiey_name = cbModifierKey.SelectedItem.ToString();
            // Enum.Parse needs the item text to be a Virtual_Key member name (or a number), and it
            // throws ArgumentException otherwise.
            Virtual_Key modifiey_eunm = (Virtual_Key) Enum.Parse(typeof(Virtual_Key), modifiey_name);

            string normal_name = cbNormalKey.SelectedItem.ToString();
            Virtual_Key normal_eunm = (Virtual_Key) Enum.Parse(typeof(Virtual_Key), normal_name);

            // A modifier item "X" and a normal item "Y" give "X+Y". This text is both what the
            // list box shows and what OnDelete_Selection_Item later splits on '+'.
            string combin_name = modifiey_name + "+" + normal_name;

            if( Is_CombinationKey_Exist(combin_name) )
            {
                MessageBox.Show("It has already been added.", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The two lists are always appended together, so index i of the modifier list pairs
            // with index i of the normal list. The order of the list box is independent of them.
            lbCombinationKey.Items.Add( combin_name );
            Curr_State._Disable_ModifierKey_List.Add(modifiey_eunm);
            Curr_State._Disable_NormalKey_List.Add(normal_eunm);
        }
        void OnSort_ListBoxItems_Upper(object sender, RoutedEventArgs e)
        {
            // The item texts are copied out first because Items is cleared before the sorted texts
            // are added back.
            List<string> temp = new List<string>();
            int nSize = lbCombinationKey.Items.Count;
            for(int i = 0; i < nSize; i++)
            {
                temp.Add( lbCombinationKey.Items[i].ToString() ) ;
            }
            // List<string>.Sort uses the default culture-sensitive string comparison. Only the
            // list box is reordered; the two parallel key lists keep their original order.
            temp.Sort();

            lbCombinationKey.Items.Clear();
            for(int i=0; i < temp.Count; i++)
            {
                lbCombinationKey.Items.Add( temp[i] );
            }
        }
        void OnSort_ListBoxItems_Lower(object sender, RoutedEventArgs e)
        {
            List<string> temp = new List<string>();
            int nSize = lbCombinationKey.Items.Count;
            for(int i = 0; i < nSize; i++)
            {
                temp.Add( lbCombinationKey.Items[i].ToString() ) ;
            }
            temp.Sort();
            // Sorting ascending and then reversing gives descending order, e.g. "A+C", "A+B"
            // rather than "A+B", "A+C".
            temp.Reverse();

            lbCombinationKey.Items.Clear();
            for(int i=0; i < temp.Count; i++)
            {
                lbCombinationKey.Items.Add( temp[i] );
            }
        }
        void OnDelete_Selection_Item(object sender, RoutedEventArgs e)
        {
            if( lbCombinationKey.SelectedItem == null )
            {
                MessageBox.Show("Please select Item.", "Information", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Relies on the "modifier+normal" text built when the item was added: arr[0] is the
            // modifier name and arr[1] is the normal key name.
            string[] arr = lbCombinationKey.SelectedItem.ToString().Split('+') ;

            Virtual_Key modifiey_eunm = (Virtual_Key) Enum.Parse(typeof(Virtual_Key), arr[0]);
            Virtual_Key normal_eunm   = (Virtual_Key) Enum.Parse(typeof(Virtual_Key), arr[1]);

            // The pair is found by value, not by list box position, because sorting can move list
            // box items away from their index in the parallel lists.
            for( int i = 0; i < Curr_State._Disable_ModifierKey_List.Count; i++)
            {
                if( Curr_State._Disable_ModifierKey_List[i] == modifiey_eunm && Curr_State._Disable_NormalKey_List[i] == normal_eunm )
                {
                    // Both lists lose the same index, so the pairing of modifier and normal keys
                    // stays aligned.
                    Curr_State._Disable_ModifierKey_List.RemoveAt(i) ;
                    Curr_State._Disable_NormalKey_List.RemoveAt(i) ;
                }
            }

            // SelectedIndex still points at the chosen item, because the list box has not changed
            // since SelectedItem was read.
            lbCombinationKey.Items.RemoveAt(lbCombinationKey.SelectedIndex) ;
        }


        void OnDownload(object sender, RequestNavigateEventArgs e)
        {
            // Opens a fixed address; the target carried in e is not used.
            Process.Start( "https://smartlock.example/download" );
        }
        void ChkMouse_Right_Checked(object sender, RoutedEventArgs e)
        {
            // XBUTTONDOWN and XBUTTONUP act as "nothing chosen" markers: a slot still holding its
            // marker after the switch is not added. A box whose Name matches no case adds nothing.
            Virtual_Mouse First      = Virtual_Mouse.WM_XBUTTONDOWN;
            Virtual_Mouse Second     = Virtual_Mouse.WM_XBUTTONUP;

            string name = ((CheckBox) sender).Name;

            switch( name )
            {
                // Names are compared as literal strings, so a box renamed in markup no longer
                // matches its case.
                case "Mouse_Left_Click":
                    First  = Virtual_Mouse.WM_LBUTTONDOWN;
                    Second = Virtual_Mouse.WM_LBUTTONUP;
                    break;

                case "chkMouse_Right":
                    First  = Virtual_Mouse.WM_RBUTTONDOWN;
                    Second = Virtual_Mouse.WM_RBUTTONUP;
                    break;

                case "chkMouse_Middle":
                    First  = Virtual_Mouse.WM_MBUTTONDOWN;
                    Second = Virtual_Mouse.WM_MBUTTONUP;
                    break;

                // The wheel and double-click cases fill only First, so Second keeps its marker and
                // only one message is locked.
                case "chkMouse_Wheel":
                    First  = Virtual_Mouse.WM_MOUSEWHEEL;
                    break;

                case "Mouse_Middle_Click":
                    First  = Virtual_Mouse.WM_LBUTTONDBLCLK;
                    break;

                case "Mouse_Middle_Drag":
                    First  = Virtual_Mouse.WM_RBUTTONDBLCLK;
                    break;

                case "Mouse_Wheel":
                    First  = Virtual_Mouse.WM_MBUTTONDBLCLK;
                    break;
            }

            if( First != Virtual_Mouse.WM_XBUTTONDOWN )
            {
                // The Contains check keeps each message code at most once in the list, so one
                // Remove in the Unchecked handler frees it.
                if( ! Curr_State._Disable_Mouse_List.Contains( Convert.ToInt32(First) ) )
                {
                    Curr_State._Disable_Mouse_List.Add( Convert.ToInt32(First) ) ;
                }
            }

            if( Second != Virtual_Mouse.WM_XBUTTONUP )
            {
                if( ! Curr_State._Disable_Mouse_List.Contains( Convert.ToInt32(Second) ) )
                {
                    Curr_State._Disable_Mouse_List.Add( Convert.ToInt32(Second) ) ;
                }
            }
        }
        void ChkMouse_Right_Unchecked(object sender, RoutedEventArgs e)
        {
            Virtual_Mouse First      = Virtual_Mouse.WM_XBUTTONUP;
            Virtual_Mouse Second     = Virtual_Mouse.WM_XBUTTONUP;

            CheckBox chk = (CheckBox)sender;

            // The select-all box returns at once, so unticking it neither removes messages nor
            // clears the flag that ChkSelect_All_Mouse_Unchecked reads.
            if( chk.Name == "chkSelect_All_Mouse" )     return;

            string name = chk.Name;

            switch( name )
            {
                case "Mouse_Left_Click":
                    First  = Virtual_Mouse.WM_LBUTTONDOWN;
                    Second = Virtual_Mouse.WM_LBUTTONUP;
                    break;

                case "chkMouse_Right":
                    First  = Virtual_Mouse.WM_RBUTTONDOWN;
                    Second = Virtual_Mouse.WM_RBUTTONUP;
                    break;

                case "chkMouse_Middle":
                    First  = Virtual_Mouse.WM_MBUTTONDOWN;
                    Second = Virtual_Mouse.WM_MBUTTONUP;
                    break;

                case "chkMouse_Wheel":
                    First  = Virtual_Mouse.WM_MOUSEWHEEL;
                    break;

                case "Mouse_Middle_Click":
                    First  = Virtual_Mouse.WM_LBUTTONDBLCLK;
                    break;

                case "Mouse_Middle_Drag":
                    First  = Virtual_Mouse.WM_RBUTTONDBLCLK;
                    break;

                case "Mouse_Wheel":
                    First  = Virtual_Mouse.WM_MBUTTONDBLCLK;
                    break;
            }

            if( First != Virtual_Mouse.WM_XBUTTONDOWN )
            {
                // List.Remove does nothing when the code is absent, so unticking a box whose
                // message was never added is harmless.
                Curr_State._Disable_Mouse_List.Remove( Convert.ToInt32(First) ) ;
            }

            if( Second != Virtual_Mouse.WM_XBUTTONUP )
            {
                Curr_State._Disable_Mouse_List.Remove( Convert.ToInt32(Second) ) ;
            }

            // Turning the flag off before unchecking select-all makes ChkSelect_All_Mouse_Unchecked
            // return early. This way, freeing one button does not clear all the others.
            Curr_State._Is_Unselect_All_Mouse   = false;
            this.chkSelect_All_Mouse.IsChecked  = false;
        }
        /// <summary>
        /// Ticks the right, middle and wheel boxes, then arms the flag so that a direct unticking
        /// of select-all clears those three boxes.
        /// </summary>
        void ChkSelect_All_Mouse_Checked(object sender, RoutedEventArgs e)
        {
            chkMouse_Right.IsChecked                    = true;
            chkMouse_Middle.IsChecked                   = true;
            chkMouse_Wheel.IsChecked                    = true;

            Curr_State._Is_Unselect_All_Mouse           = true;
        }
        void ChkSelect_All_Mouse_Unchecked(object sender, RoutedEventArgs e)
        {
            // A per-box unticking has already cleared the flag, so the remaining boxes stay
            // ticked.
            if( ! Curr_State._Is_Unselect_All_Mouse )   return;

            chkMouse_Right.IsChecked                    = false;
            chkMouse_Middle.IsChecked                   = false;
            chkMouse_Wheel.IsChecked                    = false;
        }


        void ChkSpeakerMic_Checked(object sender, RoutedEventArgs e)
        {
            // The flag is set after the call, so it changes only if SW_SpeakerMic returns without
            // throwing.
            SW_SpeakerMic(true);

            Curr_State._Is_Off_SpeakerMic = true;
        }
        void ChkSpeakerMic_Unchecked(object sender, RoutedEventArgs e)
        {
            SW_SpeakerMic(false) ;

            Curr_State._Is_Off_SpeakerMic = false;
        }
        void OnChange_Must_Password_AtCancel_Checked(object sender, RoutedEventArgs e)
        {
            // Read by the start handlers of both lock modes and by the duration cancel handler to
            // decide whether a password dialog is shown.
            Curr_State._Is_Must_Password_AtCancel = true;
        }
        void OnChange_Must_Password_AtCancel_Unchecked(object sender, RoutedEventArgs e)
        {
            Curr_State._Is_Must_Password_AtCancel = false;
        }


        void OnChange_TimeLock_Mode_DurationTime(object sender, RoutedEventArgs e)
        {
            // Switches the lock-kind tab control to its first page and records the mode on
            // Curr_State.
            tabTimeLock_Kind.SelectedIndex = 0;
            Curr_State._TimeLock_Mode      = TimeLockMode.DurationTime_Lock;
        }
        void OnClick_DurationTimeLock_Start(object sender, RoutedEventArgs e)
        {
            if( Curr_State._Is_Must_Password_AtCancel )
            {
                wndDurationTime_Password dlgPassword = new wndDurationTime_Password();
                // Only a true dialog result continues. Any other result returns before any control
                // or timer changes.
                if( ! (bool)dlgPassword.ShowDialog() )
                {
                    return;
                }
            }

            // While the lock runs, Cancel is the only enabled duration control, so the mode, hours
            // and minutes cannot change mid-countdown.
            this.lbOption_Kind.IsEnabled            = false ;
            this.chkPassword_AtCancal.IsEnabled     = false ;
            this.rbDurationTime_Lock.IsEnabled      = false ;
            this.rbAtTime_Lock.IsEnabled            = false ;
            this.cbDurationTimeLock_Hour.IsEnabled  = false ;
            this.cbDurationTimeLock_Minute.IsEnabled= false ;
            this.btDurationTimeLock_Start.IsEnabled = false ;
            this.btDurationTimeLock_Cancel.IsEnabled= true ;
            this.tbDurationTimeLock_Message1.Visibility  = Visibility.Visible;
            this.tbDurationTimeLock_Countdown.Visibility = Visibility.Visible;

            // The start time is recorded once. Every tick measures against it instead of counting
            // ticks, so late ticks do not add drift.
            duration_time_lock_start_date   = DateTime.Now;
            // The selected index is taken as the value itself: hour index 2 and minute index 30
            // give 02:30:00. With both at 0 the duration is zero and the first tick ends the lock.
            duration_time_lock_duration     = new TimeSpan( cbDurationTimeLock_Hour.SelectedIndex ,
                                                            cbDurationTimeLock_Minute.SelectedIndex ,
                                                            0)  ;

            timer_Timelock.Interval         = TimeSpan.FromSeconds(1);
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // starts. Removing a handler that is not attached does nothing.
            timer_Timelock.Tick            -= OnDurationTimeLock_Tick;
            timer_Timelock.Tick            += OnDurationTimeLock_Tick;

            // The first Tick comes about one second after Start, so the countdown text is first
            // written then.
            timer_Timelock.Start() ;
        }
        void OnCLick_DurationTimeLock_Cancel(object sender, RoutedEventArgs e)
        {
            if( Curr_State._Is_Must_Password_AtCancel )
            {
                // Cancelling uses a different dialog class from starting, and only a true result
                // goes on.
                wndDurationTime_Password_2 dlgPassword = new wndDurationTime_Password_2();
                if( ! (bool)dlgPassword.ShowDialog() )
                {
                    return;
                }
            }

            this.lbOption_Kind.IsEnabled             = true ;
            this.chkPassword_AtCancal.IsEnabled      = true ;
            this.rbDurationTime_Lock.IsEnabled       = true ;
            this.rbAtTime_Lock.IsEnabled             = true ;
            this.cbDurationTimeLock_Hour.IsEnabled   = true ;
            this.cbDurationTimeLock_Minute.IsEnabled = true ;
            this.btDurationTimeLock_Start.IsEnabled  = true ;
            this.btDurationTimeLock_Cancel.IsEnabled = false ;
            this.tbDurationTimeLock_Message1.Visibility  = Visibility.Hidden;
            this.tbDurationTimeLock_Countdown.Visibility = Visibility.Hidden;

            // The timer is stopped before the Click is raised, so no further tick can run the
            // expiry path after a cancel.
            timer_Timelock.Stop() ;

            // Raises the Click routed event on btLock_No, which runs its Click handlers as a user
            // click would. Expiry in OnDurationTimeLock_Tick does the same.
            btLock_No.RaiseEvent( new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent) );
        }
        void OnDurationTimeLock_Tick(Object sender, EventArgs e)
        {
            duration_time_lock_tick  = DateTime.Now;
            // Elapsed time comes from the wall clock, DateTime.Now minus the start date.
            duration_time_lock_elapsed = duration_time_lock_tick - duration_time_lock_start_date;

            // Uses >= so a zero duration ends at the first tick. The expiry branch repeats the
            // cancel handler's steps without asking for a password.
            if( duration_time_lock_elapsed >= duration_time_lock_duration )
            {
                this.lbOption_Kind.IsEnabled             = true ;
                this.chkPassword_AtCancal.IsEnabled      = true ;
                this.rbDurationTime_Lock.IsEnabled       = true ;
                this.rbAtTime_Lock.IsEnabled             = true ;
                this.cbDurationTimeLock_Hour.IsEnabled   = true ;
                this.cbDurationTimeLock_Minute.IsEnabled = true ;
                this.btDurationTimeLock_Start.IsEnabled  = true ;
                this.btDurationTimeLock_Cancel.IsEnabled = false ;
                this.tbDurationTimeLock_Message1.Visibility  = Visibility.Hidden;
                this.tbDurationTimeLock_Countdown.Visibility = Visibility.Hidden;

                timer_Timelock.Stop() ;

                btLock_No.RaiseEvent( new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent) );
            }
            else
            {
                // With a duration of 01:30:00 and 10 s elapsed, left_time is 01:29:50, shown as "1
                // hours 29 minutes 50 seconds."
                left_time = duration_time_lock_duration - duration_time_lock_elapsed;

                // The TimeSpan components are used, so a remaining time of a day or more would
                // lose its Days part in this text.
                tbDurationTimeLock_Countdown.Text = left_time.Hours + " hours " +
                                                    left_time.Minutes + " minutes " +
                                                    left_time.Seconds + " seconds.";

            }
        }

        void OnChange_TimeLock_Mode_AtTime(object sender, RoutedEventArgs e)
        {
            // Switches the lock-kind tab control to its second page and records the at-time mode.
            tabTimeLock_Kind.SelectedIndex = 1;
            Curr_State._TimeLock_Mode      = TimeLockMode.AtTime_Lock;
        }
        void OnDateTimeLock_DateChange(object sender, RoutedPropertyChangedEventArgs< DateTime? > e)
        {
            // GetValueOrDefault yields DateTime.MinValue when the picker is cleared. The start
            // handler checks HasValue separately for that case.
            SelectingDateTime       = dtpAtTime_Picker.SelectedDateTime.GetValueOrDefault() ;
        }
        void OnClickd_AtTimeLock_Start(object sender, RoutedEventArgs e)
        {
            if( ! dtpAtTime_Picker.SelectedDateTime.HasValue )
            {
                MessageBox.Show("Please select a date.", "Information", MessageBoxButton.OK, MessageBoxImage.Information );
                return;
            }

            // Compares against SelectingDateTime, which is kept up to date by
            // OnDateTimeLock_DateChange. The comparison is strict, so a time equal to now is
            // accepted.
            if( DateTime.Now > SelectingDateTime )
            {
                MessageBox.Show("The date and time selected are in front of the current date and time.",
                                 "Information", MessageBoxButton.OK, MessageBoxImage.Warning ) ;
                return;
            }

            // The same password dialog as the duration start is used. Any result other than true
            // leaves the controls untouched.
            if( Curr_State._Is_Must_Password_AtCancel )
            {
                wndDurationTime_Password dlgPassword = new wndDurationTime_Password() ;
                if( ! (bool) dlgPassword.ShowDialog() )
                {
                    return ;
                }
            }

            this.lbOption_Kind.IsEnabled             = false ;
            this.chkPassword_AtCancal.IsEnabled      = false ;
            this.rbDurationTime_Lock.IsEnabled       = false ;
            this.rbAtTime_Lock.IsEnabled             = false ;
            this.dtpAtTime_Picker.IsEnabled          = false ;
            this.btAtTimeLock_Start.IsEnabled        = false ;
            this.btAtTimeLock_Cancel.IsEnabled       = true ;
            this.tbAtTimeLock_Message1.Visibility    = Visibility.Visible;
            this.tbAtTimeLock_Countdown.Visibility   = Visibility.Visible;

            // Built from the same hour and minute combo boxes as the duration lock, with each
            // selected index used as the value.
            at_time_lock_duration                    = new TimeSpan( cbDurationTimeLock_Hour.SelectedIndex , 
                                                                     cbDurationTimeLock_Minute.SelectedIndex,
                                                                     0)  ;

            timerAtTimeLock_CheckTime.Interval       = TimeSpan.FromSeconds(1);
            // Removing and re-adding the handler leaves timerAtTimeLock_CheckTime with one
            // subscription after repeated starts.
            timerAtTimeLock_CheckTime.Tick          -= timerAtTimeLock_CheckTime_Tick;
            timerAtTimeLock_CheckTime.Tick          += timerAtTimeLock_CheckTime_Tick;

            timerAtTimeLock_CheckTime.Start();
        }
    }
}
