/*
 * Supplies the fixed locations of the program's data folder and settings files, along with startup
 * flags and version strings, all as static fields set once in the static constructor. Each file
 * path is built by appending a file name to the same base folder text, written out again on every
 * line rather than taken from Basic_DataFolder_Path. Changing the folder therefore means editing
 * each path, not just the first.
 */
namespace SmartLock.Data
{
    public static class Program_Settings
    {
        public static string Basic_DataFolder_Path;
        public static string ProgramSettings_PathFilename;
        public static string OptionMenuSettings_PathFilename;
        public static string LockCombinationKey_PathFilename;
        public static string SmartToggleKey_PathFilename;
        public static string UseTip_SignFile_PathFilename;


        public static bool _Is_Start_EveOptionMenu;
        public static bool _Is_StartProgram;


        public static string _Curr_Program_Version;
        public static string _Curr_OptionMenu_SettingFile_Version;
        public static string _Curr_SmartToggle_SettingFile_Version;


        static Program_Settings()
        {
            Basic_DataFolder_Path = "C:\\Users\\Public\\Programs\\MacroKeyLock_Program";
            ProgramSettings_PathFilename = "C:\\Users\\Public\\Programs\\MacroKeyLock_Program" +
                                           "\\Program_Settings.txt";
            OptionMenuSettings_PathFilename = "C:\\Users\\Public\\Programs\\MacroKeyLock_Program" +
                                              "\\OptionMenu_Settings.txt";
            LockCombinationKey_PathFilename = "C:\\Users\\Public\\Programs\\MacroKeyLock_Program" +
                                              "\\Lock_Combination_Key_1.txt";
            SmartToggleKey_PathFilename = "C:\\Users\\Public\\Programs\\MacroKeyLock_Program" +
                                          "\\Smart_Toggle_Key_1.txt";
            // Points at a marker entry in the data folder, not at one of the settings text files.
            UseTip_SignFile_PathFilename = "C:\\Users\\Public\\Programs\\MacroKeyLock_Program\\[NOT_DELETE]";

            _Is_Start_EveOptionMenu = true;
            _Is_StartProgram = true;

            // The program version is dotted text, while both setting-file versions are single
            // numbers kept as strings.
            _Curr_Program_Version = "1.0.0";
            _Curr_OptionMenu_SettingFile_Version = "1";
            _Curr_SmartToggle_SettingFile_Version = "1";
        }
    }
}
