/*
 * Holds the program-wide mutable state as static fields that any window can read or write. The
 * static constructor gives each list an empty instance and each flag its starting value before
 * first use, so callers can add to the lists without null checks. The duration-time cancel
 * password is the one field left without a value: wndDurationTime_Password writes it and
 * wndDurationTime_Password_2 compares input against it, so the first dialog must succeed before
 * the second can ever accept a password.
 */
using System.Collections.Generic;
using SmartLock.Data;

namespace SmartLock.Data
{
    public class Curr_State
    {
        public static List<int> _Disable_Modifier_List;
        public static List<int> _Disable_Function_List;
        public static List<int> _Disable_AZ_List;
        public static List<int> _Disable_Num_List;
        public static List<int> _Disable_Etc_List;
        /// <summary>
        /// These two lists hold Variables.Virtual_Key values rather than plain ints, unlike the
        /// per-group lists above them.
        /// </summary>
        public static List<Variables.Virtual_Key> _Disable_ModifierKey_List;
        public static List<Variables.Virtual_Key> _Disable_NormalKey_List;
        /// <summary>
        /// Display names in the fixed order Ctrl, Alt, Shift, set once in the static constructor.
        /// </summary>
        public static string[] _ModifierKey_Name;

        public static List<int> _Disable_Mouse_List;

        public static bool _Is_Off_SpeakerMic;

        /// <summary>
        /// All six select-all flags start true in the static constructor, while their matching
        /// lists start empty.
        /// </summary>
        public static bool _Is_Unselect_All_Modifier;
        public static bool _Is_Unselect_All_Function;
        public static bool _Is_Unselect_All_AZ;
        public static bool _Is_Unselect_All_Num;
        public static bool _Is_Unselect_All_Etc;
        public static bool _Is_Unselect_All_Mouse;

        public static Variables.TimeLockMode _TimeLock_Mode;
        public static bool _Is_Must_Password_AtCancel;
        /// <summary>
        /// Stays null until wndDurationTime_Password stores a confirmed password;
        /// wndDurationTime_Password_2 checks typed input against it.
        /// </summary>
        public static string _DurationTime_CancelPassword;

        public static List<int> _SmartKey_List;
        public static List<int> _ToggleKey_List;

        public static Variables.DirectLockUnlock _Direct_Lock_Unlock;


        /// <summary>
        /// Runs once, before any static member is first used, so every list and flag here has its
        /// starting value from the start.
        /// </summary>
        static Curr_State()
        {
            _Disable_Modifier_List = new List<int>();
            _Disable_Function_List = new List<int>();
            _Disable_AZ_List = new List<int>();
            _Disable_Num_List = new List<int>();
            _Disable_Etc_List = new List<int>();
            _Disable_ModifierKey_List = new List<Variables.Virtual_Key>();
            _Disable_NormalKey_List = new List<Variables.Virtual_Key>();
            _ModifierKey_Name = new string[] { "Ctrl", "Alt", "Shift" };
            _Disable_Mouse_List = new List<int>();

            _Is_Off_SpeakerMic = false;

            _Is_Unselect_All_Modifier = true;
            _Is_Unselect_All_Function = true;
            _Is_Unselect_All_AZ = true;
            _Is_Unselect_All_Num = true;
            _Is_Unselect_All_Etc = true;
            _Is_Unselect_All_Mouse = true;

            _TimeLock_Mode = Variables.TimeLockMode.None;
            _Is_Must_Password_AtCancel = false;

            _SmartKey_List = new List<int>();
            _ToggleKey_List = new List<int>();

            _Direct_Lock_Unlock = Variables.DirectLockUnlock.None;
        }
    }
}
