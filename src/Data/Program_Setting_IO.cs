/*
 * Chooses a writable data folder for the program, then saves and loads its settings there as plain
 * line-based text files. Process_FolderFile runs first. It probes four candidate locations by
 * creating a test folder and file in each, stores the chosen base path in
 * Program_Settings.Basic_DataFolder_Path, makes sure that folder exists, and builds the five file
 * paths from it. For each file, paired version-check, save and load methods move values between
 * the file, the main window's checkboxes and the shared lists in Curr_State. Every format is
 * positional, so a load method must read lines in exactly the order its save method wrote them.
 * Failures in the save, load and version-check methods are shown in a message box and not passed
 * to the caller.
 */
using System;
using System.IO;
using System.Windows;


namespace SmartLock.Data
{
    public class Program_Setting_IO
    {
        /// <summary>
        /// The order of steps matters. Determine_EtcFolderFile_Path concatenates onto
        /// Basic_DataFolder_Path, so the folder must be chosen first. The folder is also created
        /// before any save method tries to write into it.
        /// </summary>
        public void Process_FolderFile(MainWindow main_window)
        {
            // Runs all four write probes and leaves the chosen folder in
            // Program_Settings.Basic_DataFolder_Path.
            this.Determine_DataFolder_Path();

            // When the LocalApplicationData or Personal path is chosen, it ends in a Program
            // subfolder, which is created here if it is absent. A failure is only reported, so the
            // later saves meet the missing folder on their own.
            this.Create_OneFolder(Program_Settings.Basic_DataFolder_Path);

            this.Determine_EtcFolderFile_Path(main_window);
        }


        /// <summary>
        /// Each base path chosen by Determine_DataFolder_Path ends in a backslash, so plain
        /// concatenation gives a full file name. For example, C:\ProgramData\ plus
        /// Program_Settings.ini gives C:\ProgramData\Program_Settings.ini. If this ran before the
        /// folder was determined, every path would be built on whatever Basic_DataFolder_Path held
        /// before.
        /// </summary>
        public void Determine_EtcFolderFile_Path(MainWindow main_window)
        {
            Program_Settings.ProgramSettings_PathFilename      = Program_Settings.Basic_DataFolder_Path + "Program_Settings.ini";
            Program_Settings.OptionMenuSettings_PathFilename   = Program_Settings.Basic_DataFolder_Path + "OptionMenu_Settings.ini";
            Program_Settings.LockCombinationKey_PathFilename   = Program_Settings.Basic_DataFolder_Path + "Lock_Combination_Key.ini";
            Program_Settings.SmartToggleKey_PathFilename       = Program_Settings.Basic_DataFolder_Path + "Smart_Toggle_Key.ini";
            Program_Settings.UseTip_SignFile_PathFilename      = Program_Settings.Basic_DataFolder_Path + "UseTip_Sign.ini";
        }


        /// <summary>
        /// Acts only when the folder is missing. Directory.CreateDirectory also creates any missing
        /// parent folders along the path.
        /// </summary>
        public void Create_OneFolder(string creating_folder_path)
        {
            //------------------------------
            // 폴더가 없다면, 폴더 생성.
            //------------------------------
            if ( !Directory.Exists(creating_folder_path) )
            {
                try
                {
                    Directory.CreateDirectory(creating_folder_path);
                }
                catch (Exception ex)
                {
                    // The error is shown but not rethrown, so the caller carries on as though the
                    // folder exists.
                    MessageBox.Show(ex.ToString());
                }
            }
        }




        /// <summary>
        /// Removes the _WritbleTest_ probe folder, together with the test file A inside it, from
        /// each of the four locations the Test_Of methods write to. These paths must stay identical
        /// to the probe paths, or test folders are left behind. Each delete swallows its own
        /// errors, so one folder that cannot be removed does not stop the others.
        /// </summary>
        public void Delete_WritbleTest_FolderFile()
        {
            string writtable_test_folder = "";

            //--------------------------------------
            // 폴더가 존재하면, 삭제.
            //--------------------------------------
            writtable_test_folder   = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\_WritbleTest_";
            // A recursive delete (true) is needed because the folder holds test file A. Deleting a
            // non-empty folder without recursion throws.
            if ( Directory.Exists(writtable_test_folder) )
            {
                try
                {
                    Directory.Delete(writtable_test_folder, true);
                }
                catch { }
            }

            
            // Personal location, the same base that Test_OfPersonalFolder probes.
            writtable_test_folder   = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\_WritbleTest_";
            if ( Directory.Exists(writtable_test_folder) )
            {
                try
                {
                    Directory.Delete(writtable_test_folder, true);
                }
                catch { }
            }


            // This is a fixed path on drive C, not a SpecialFolder lookup. It matches the string
            // used by Test_OfPublicDocumentsFolder.
            writtable_test_folder    = "C:\\Users\\Public\\Documents\\_WritbleTest_";
            if ( Directory.Exists(writtable_test_folder) )
            {
                try
                {
                    Directory.Delete(writtable_test_folder, true);
                }
                catch { }
            }

            
            // Fixed ProgramData path, matching Test_OfProgramDataFolder.
            writtable_test_folder    = "C:\\ProgramData\\_WritbleTest_";
            if ( Directory.Exists(writtable_test_folder) )
            {
                try
                {
                    Directory.Delete(writtable_test_folder, true);
                }
                catch { }
            }
        }


        #region "__Program_Settings FILE CONTROL__"
        /// <summary>
        /// Deletes Program_Settings.ini when its first line differs from _Curr_Program_Version.
        /// When this runs before Load_ProgramSettings_FromFile, the load then finds no file and the
        /// in-memory values stay as they are. An empty file yields a null first line, which differs
        /// from any non-null version string, so an empty file is deleted too.
        /// </summary>
        public void Check_Version_OfProgramSettingFile()
        {
            string program_setting_version = "";

            try
            {
                if ( File.Exists(Program_Settings.ProgramSettings_PathFilename) )
                {
                    // The reader is disposed when this block ends, so the file is no longer held
                    // open when FileInfo.Delete runs below.
                    using ( StreamReader read_file = new StreamReader(Program_Settings.ProgramSettings_PathFilename) )
                    {
                        program_setting_version = read_file.ReadLine();
                    }

                    // Only an exact string match keeps the file. Extra whitespace on the version
                    // line counts as a mismatch.
                    if ( program_setting_version != Program_Settings._Curr_Program_Version )
                    {
                        FileInfo fileInfo = new FileInfo(Program_Settings.ProgramSettings_PathFilename);

                        // The second existence check covers the file disappearing between the two
                        // checks. In that case nothing is deleted.
                        if ( fileInfo.Exists )
                        {
                            fileInfo.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>
        /// Overwrites the file (append is false) with five lines: the version, then a label and a
        /// value for each of two flags. For example: version, _StartOptionMenuYN_, True,
        /// _StartOSBootYN_, False. Load_ProgramSettings_FromFile depends on this exact line order.
        /// </summary>
        public void Save_ProgramSettings_ToFile()
        {
            try
            {
                using (StreamWriter write_file = new StreamWriter(Program_Settings.ProgramSettings_PathFilename, false))
                {
                    //---------------------
                    // Save: Version
                    //---------------------
                    write_file.WriteLine(Program_Settings._Curr_Program_Version);
                    //---------------------------------------
                    // Save: 옵션설정창 시작
                    //---------------------------------------
                    write_file.WriteLine("_StartOptionMenuYN_");
                    // bool.ToString writes True or False, which Convert.ToBoolean reads back on
                    // load.
                    write_file.WriteLine(Program_Settings._Is_Start_EveOptionMenu.ToString());
                    //---------------------------
                    // Save: 시작 proram boot
                    //---------------------------
                    write_file.WriteLine("_StartOSBootYN_");
                    write_file.WriteLine(Program_Settings._Is_StartProgram.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        



        public void Load_ProgramSettings_FromFile()
        {
            string reading_str = "";
            
            try
            {
                if ( File.Exists(Program_Settings.ProgramSettings_PathFilename) )
                {
                    using (StreamReader read_file = new StreamReader(Program_Settings.ProgramSettings_PathFilename))
                    {
                        //---------------------
                        // Load: Version
                        //---------------------
                        read_file.ReadLine();
                        //---------------------------------------
                        // Load: 옵션설정창 시작
                        //---------------------------------------
                        read_file.ReadLine();
                        // If the file is short, ReadLine returns null, and Convert.ToBoolean turns
                        // null into false. Text such as yes throws FormatException, which is
                        // reported below.
                        reading_str = read_file.ReadLine();
                        Program_Settings._Is_Start_EveOptionMenu = Convert.ToBoolean(reading_str);
                        //---------------------------
                        // Load: 시작 proram boot
                        //---------------------------
                        read_file.ReadLine();
                        reading_str = read_file.ReadLine();
                        // If the earlier flag threw, this line never runs, so _Is_StartProgram
                        // keeps its previous value.
                        Program_Settings._Is_StartProgram = Convert.ToBoolean(reading_str);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion




        #region "__OptioMenu Control FILE CONTROL__"
        public void Check_Version_OfOptionMenuSettingFile()
        {
            string optionmenu_setting_version = "";

            try
            {
                if ( File.Exists(Program_Settings.OptionMenuSettings_PathFilename) )
                {
                    using ( StreamReader read_file = new StreamReader(Program_Settings.OptionMenuSettings_PathFilename) )
                    {
                        optionmenu_setting_version = read_file.ReadLine();
                    }

                    if ( optionmenu_setting_version != Program_Settings._Curr_OptionMenu_SettingFile_Version )
                    {
                        FileInfo fileInfo = new FileInfo(Program_Settings.OptionMenuSettings_PathFilename);

                        if ( fileInfo.Exists )
                        {
                            fileInfo.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        


        /// <summary>
        /// File layout: a version line, then seven label/value pairs for the lock checkboxes. Next
        /// come six groups (Modifier, Function, AZ, Num, Etc, Mouse). Each group has a select-all
        /// label and value, a count label and a count N, then a list label and N item lines. The
        /// speaker/mic label and value come last. Load_OptionMenuSettings_FromFile reads the same
        /// sequence, so adding or moving a line means changing both methods.
        /// </summary>
        public void Save_OptionMenuSettings_ToFile(MainWindow main_window)
        {
            try
            {
                using (StreamWriter write_file = new StreamWriter(Program_Settings.OptionMenuSettings_PathFilename, false))
                {
                    //------------------
                    // Save: Format
                    //------------------
                    write_file.WriteLine(Program_Settings._Curr_OptionMenu_SettingFile_Version);
                    //---------------------------
                    // Save: 제어키 ON/OFF 정보
                    //---------------------------
                    write_file.WriteLine("_Lock_Modifier_Is_Checked_");
                    write_file.WriteLine(main_window.chkLock_Modifier.IsChecked.ToString());

                    write_file.WriteLine("_Lock_Function_Is_Checked_");
                    write_file.WriteLine(main_window.chkLock_Function.IsChecked.ToString());

                    write_file.WriteLine("_Lock_AZ_Is_Checked_");
                    write_file.WriteLine(main_window.chkLock_AZ.IsChecked.ToString());

                    write_file.WriteLine("_Lock_Num_Is_Checked_");
                    write_file.WriteLine(main_window.chkLock_Num.IsChecked.ToString());

                    write_file.WriteLine("_Lock_Etc_Is_Checked_");
                    write_file.WriteLine(main_window.chkLockEtc.IsChecked.ToString());

                    write_file.WriteLine("_Lock_Mouse_Is_Checked_");
                    write_file.WriteLine(main_window.chkLock_Mouse.IsChecked.ToString());

                    write_file.WriteLine("_Lock_SpeakerMic_Is_Checked_");
                    write_file.WriteLine(main_window.chkLock_SpeakerMic.IsChecked.ToString());

                    write_file.WriteLine("_Chk_All_Modifier_Is_Checked_");
                    write_file.WriteLine(main_window.chkSelect_All_Modifier.IsChecked.ToString());

                    write_file.WriteLine("_Count_OfOFF_List_");
                    // The count is written before the items so the loader knows how many following
                    // lines belong to this list. Every group repeats the same label text, so only
                    // position tells the groups apart.
                    write_file.WriteLine(Curr_State._Disable_Modifier_List.Count.ToString());

                    write_file.WriteLine("_Lock_Disable_List_");
                    for (int i = 0; i < Curr_State._Disable_Modifier_List.Count; i ++)
                    {
                        // Each element is written with ToString, and the loader reads it back with
                        // Convert.ToInt32.
                        write_file.WriteLine(Curr_State._Disable_Modifier_List[i].ToString());
                    }

                    write_file.WriteLine("_Chk_All_Function_Is_Checked_");
                    write_file.WriteLine(main_window.chkSelect_All_Function.IsChecked.ToString());

                    write_file.WriteLine("_Count_OfOFF_List_");
                    write_file.WriteLine(Curr_State._Disable_Function_List.Count.ToString());

                    write_file.WriteLine("_Lock_Disable_List_");
                    for (int i = 0; i < Curr_State._Disable_Function_List.Count; i ++)
                    {
                        write_file.WriteLine(Curr_State._Disable_Function_List[i].ToString());
                    }

                    write_file.WriteLine("_Chk_All_AZ_Is_Checked_");
                    write_file.WriteLine(main_window.chkSelect_All_AZ.IsChecked.ToString());

                    write_file.WriteLine("_Count_OfOFF_List_");
                    write_file.WriteLine(Curr_State._Disable_AZ_List.Count.ToString());

                    write_file.WriteLine("_Lock_Disable_List_");
                    for (int i = 0; i < Curr_State._Disable_AZ_List.Count; i ++)
                    {
                        write_file.WriteLine(Curr_State._Disable_AZ_List[i].ToString());
                    }

                    write_file.WriteLine("_Chk_All_Num_Is_Checked_");
                    write_file.WriteLine(main_window.chkSelect_All_Num.IsChecked.ToString());

                    write_file.WriteLine("_Count_OfOFF_List_");
                    write_file.WriteLine(Curr_State._Disable_Num_List.Count.ToString());

                    write_file.WriteLine("_Lock_Disable_List_");
                    for (int i = 0; i < Curr_State._Disable_Num_List.Count; i ++)
                    {
                        write_file.WriteLine(Curr_State._Disable_Num_List[i].ToString());
                    }

                    write_file.WriteLine("_Chk_All_Etc_Is_Checked_");
                    write_file.WriteLine(main_window.chkSelect_All_Etc.IsChecked.ToString());

                    write_file.WriteLine("_Count_OfOFF_List_");
                    write_file.WriteLine(Curr_State._Disable_Etc_List.Count.ToString());

                    write_file.WriteLine("_Lock_Disable_List_");
                    for (int i = 0; i < Curr_State._Disable_Etc_List.Count; i ++)
                    {
                        write_file.WriteLine(Curr_State._Disable_Etc_List[i].ToString());
                    }

                    write_file.WriteLine("_Chk_All_Mouse_Is_Checked_");
                    write_file.WriteLine(main_window.chkSelect_All_Mouse.IsChecked.ToString());

                    write_file.WriteLine("_Count_OfOFF_List_");
                    write_file.WriteLine(Curr_State._Disable_Mouse_List.Count.ToString());

                    write_file.WriteLine("_Lock_Disable_List_");
                    for (int i = 0; i < Curr_State._Disable_Mouse_List.Count; i ++)
                    {
                        write_file.WriteLine(Curr_State._Disable_Mouse_List[i].ToString());
                    }

                    write_file.WriteLine("_Lock_SpeakerMic_");
                    // chkSpeakerMic is a separate checkbox from the chkLock_SpeakerMic value
                    // written earlier. Its value is the last line of the file.
                    write_file.WriteLine(main_window.chkSpeakerMic.IsChecked.ToString());

                    // Once they are written, all six lists are emptied. After a save, Curr_State
                    // holds no disabled items until Load_OptionMenuSettings_FromFile refills them.
                    // If any earlier write throws, these clears are skipped and the lists keep
                    // their contents.
                    Curr_State._Disable_Modifier_List.Clear();
                    Curr_State._Disable_Function_List.Clear();
                    Curr_State._Disable_AZ_List.Clear();
                    Curr_State._Disable_Num_List.Clear();
                    Curr_State._Disable_Etc_List.Clear();
                    Curr_State._Disable_Mouse_List.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        
        
        
        /// <summary>
        /// The six lists are emptied before reading, so repeated loads do not pile up duplicates.
        /// If the file is missing, the lists stay empty and every checkbox keeps its current state.
        /// </summary>
        public void Load_OptionMenuSettings_FromFile(MainWindow main_window)
        {
            int count_of_ListContents;
            

            Curr_State._Disable_Modifier_List.Clear();
            Curr_State._Disable_Function_List.Clear();
            Curr_State._Disable_AZ_List.Clear();
            Curr_State._Disable_Num_List.Clear();
            Curr_State._Disable_Etc_List.Clear();
            Curr_State._Disable_Mouse_List.Clear();


            try
            {
                if ( File.Exists(Program_Settings.OptionMenuSettings_PathFilename) )
                {
                    using (StreamReader read_file = new StreamReader(Program_Settings.OptionMenuSettings_PathFilename))
                    {
                        //------------------
                        // Load: Format
                        //------------------
                        read_file.ReadLine();
                        //---------------------------
                        // Load: 제어키 ON/OFF 정보
                        //---------------------------
                        read_file.ReadLine();
                        // Each bare ReadLine before an assignment discards a label line. The
                        // labels are never compared, so a misaligned file shifts every later value
                        // instead of being detected.
                        main_window.chkLock_Modifier.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkLock_Function.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkLock_AZ.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkLock_Num.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkLockEtc.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkLock_Mouse.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkLock_SpeakerMic.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        main_window.chkSelect_All_Modifier.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        // The count controls the loop below. A missing line reads as null, and
                        // Convert.ToInt32 turns it into 0, so the loop adds nothing. A count
                        // larger than the items present makes the loop read the next label as a
                        // number, which throws FormatException and stops the load.
                        count_of_ListContents = Convert.ToInt32(read_file.ReadLine());

                        read_file.ReadLine();
                        for (int i = 0; i < count_of_ListContents; i ++)
                        {
                            Curr_State._Disable_Modifier_List.Add( Convert.ToInt32(read_file.ReadLine()) );
                        }

                        read_file.ReadLine();
                        main_window.chkSelect_All_Function.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        // This count is reused for the Function group. It is read fresh here, so
                        // the value from the Modifier group has no effect.
                        count_of_ListContents = Convert.ToInt32(read_file.ReadLine());

                        read_file.ReadLine();
                        for (int i = 0; i < count_of_ListContents; i ++)
                        {
                            Curr_State._Disable_Function_List.Add(Convert.ToInt32(read_file.ReadLine()));
                        }
                        
                        read_file.ReadLine();
                        main_window.chkSelect_All_AZ.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        count_of_ListContents = Convert.ToInt32(read_file.ReadLine());

                        read_file.ReadLine();
                        for (int i = 0; i < count_of_ListContents; i ++)
                        {
                            Curr_State._Disable_AZ_List.Add(Convert.ToInt32(read_file.ReadLine()));
                        }

                        read_file.ReadLine();
                        main_window.chkSelect_All_Num.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        count_of_ListContents = Convert.ToInt32(read_file.ReadLine());

                        read_file.ReadLine();
                        for (int i = 0; i < count_of_ListContents; i ++)
                        {
                            Curr_State._Disable_Num_List.Add(Convert.ToInt32(read_file.ReadLine()));
                        }

                        read_file.ReadLine();
                        main_window.chkSelect_All_Etc.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        count_of_ListContents = Convert.ToInt32(read_file.ReadLine());

                        read_file.ReadLine();
                        for (int i = 0; i < count_of_ListContents; i ++)
                        {
                            Curr_State._Disable_Etc_List.Add(Convert.ToInt32(read_file.ReadLine()));
                        }

                        read_file.ReadLine();
                        main_window.chkSelect_All_Mouse.IsChecked = Convert.ToBoolean(read_file.ReadLine());

                        read_file.ReadLine();
                        count_of_ListContents = Convert.ToInt32(read_file.ReadLine());

                        read_file.ReadLine();
                        for (int i = 0; i < count_of_ListContents; i ++)
                        {
                            Curr_State._Disable_Mouse_List.Add(Convert.ToInt32(read_file.ReadLine()));
                        }

                        read_file.ReadLine();
                        // A chained assignment sends the same value to both chkSpeakerMic and
                        // Curr_State._Is_Off_SpeakerMic, so the two agree after a load.
                        main_window.chkSpeakerMic.IsChecked = Curr_State._Is_Off_SpeakerMic = Convert.ToBoolean(read_file.ReadLine());
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through leaves the checkboxes and lists filled up to the
                // failing line. Later checkboxes keep their old states and later lists stay empty.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion




        #region "__Control_Key FILE CONTROL__"
        /// <summary>
        /// Compares the first line with _Curr_Program_Version, the same string
        /// Save_LockCombinationKey_ToFile writes. The file is deleted on a mismatch, so the next
        /// load starts with no combinations.
        /// </summary>
        public void Check_Version_OfLockCombinationKeyFile()
        {
            string _lockcombinationkey_version = "";

            try
            {
                if ( File.Exists(Program_Settings.LockCombinationKey_PathFilename) )
                {
                    using ( StreamReader read_file = new StreamReader(Program_Settings.LockCombinationKey_PathFilename) )
                    {
                        _lockcombinationkey_version = read_file.ReadLine();
                    }

                    if ( _lockcombinationkey_version != Program_Settings._Curr_Program_Version )
                    {
                        FileInfo fileInfo = new FileInfo(Program_Settings.LockCombinationKey_PathFilename);

                        if ( fileInfo.Exists )
                        {
                            fileInfo.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        

        /// <summary>
        /// After the version line, each entry takes three lines: an empty separator, the modifier
        /// key's enum name, and the normal key's enum name. The two lists are used in parallel by
        /// index. The normal-key list must be at least as long as the modifier list, or indexing
        /// throws and the error is reported.
        /// </summary>
        public void Save_LockCombinationKey_ToFile()
        {
            try
            {
                using (StreamWriter write_file = new StreamWriter(Program_Settings.LockCombinationKey_PathFilename, false))
                {
                    //------------------
                    // Save: Format
                    //------------------
                    write_file.WriteLine(Program_Settings._Curr_Program_Version);

                    for (int i = 0; i < Curr_State._Disable_ModifierKey_List.Count; i ++)
                    {
                        // The blank line opens each entry. Load_LockCombinationKey_FromFile reads
                        // it and throws it away.
                        write_file.WriteLine("");
                        write_file.WriteLine( Curr_State._Disable_ModifierKey_List[i].ToString() );
                        write_file.WriteLine( Curr_State._Disable_NormalKey_List[i].ToString()   );
                    }

                    // Both lists are emptied once they are written. As in the option-menu save, an
                    // earlier exception skips these clears.
                    Curr_State._Disable_ModifierKey_List.Clear();
                    Curr_State._Disable_NormalKey_List.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }



        /// <summary>
        /// Both lists are emptied first, so a missing file leaves no combinations. Each pass of the
        /// loop reads one separator line and two key names.
        /// </summary>
        public void Load_LockCombinationKey_FromFile()
        {
            Curr_State._Disable_ModifierKey_List.Clear();
            Curr_State._Disable_NormalKey_List.Clear();

            try
            {
                if ( File.Exists(Program_Settings.LockCombinationKey_PathFilename) )
                {
                    using (StreamReader read_file = new StreamReader(Program_Settings.LockCombinationKey_PathFilename))
                    {
                        //------------------
                        // Load: Format
                        //------------------
                        read_file.ReadLine();
                        
                        // EndOfStream is checked only once per three-line entry. If the file ends
                        // mid-entry, ReadLine gives null and Enum.Parse throws. All earlier
                        // complete pairs are kept. If the break falls after the modifier name, the
                        // modifier list ends one item longer than the normal-key list.
                        while ( !read_file.EndOfStream )
                        {
                            read_file.ReadLine();

                            // Enum.Parse accepts the member names that ToString wrote on save. A
                            // name not in Variables.Virtual_Key throws ArgumentException and ends
                            // the load at that entry.
                            Curr_State._Disable_ModifierKey_List.Add( (Variables.Virtual_Key)Enum.Parse(typeof(Variables.Virtual_Key), read_file.ReadLine()));
                            Curr_State._Disable_NormalKey_List.Add(   (Variables.Virtual_Key)Enum.Parse(typeof(Variables.Virtual_Key), read_file.ReadLine()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion




        #region "__SmartToggleKey FILE CONTROL__"
        public void Check_Version_OfSmartToggleKeyFile()
        {
            string _smarttogglekeysetting_version = "";

            try
            {
                if (File.Exists(Program_Settings.SmartToggleKey_PathFilename))
                {
                    using (StreamReader read_file = new StreamReader(Program_Settings.SmartToggleKey_PathFilename))
                    {
                        _smarttogglekeysetting_version = read_file.ReadLine();
                    }

                    if (_smarttogglekeysetting_version != Program_Settings._Curr_SmartToggle_SettingFile_Version)
                    {
                        FileInfo fileInfo = new FileInfo(Program_Settings.SmartToggleKey_PathFilename);

                        if (fileInfo.Exists)
                        {
                            fileInfo.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }



        /// <summary>
        /// Uses the same three-line entry layout as the lock-combination file, but each entry holds
        /// two integers, _SmartKey_List[i] and _ToggleKey_List[i]. The lists are parallel by index,
        /// so _ToggleKey_List needs at least as many items as _SmartKey_List.
        /// </summary>
        public void Save_SmartToggleKey_ToFile()
        {
            try
            {
                using (StreamWriter write_file = new StreamWriter(Program_Settings.SmartToggleKey_PathFilename, false))
                {
                    //------------------
                    // Save: Format
                    //------------------
                    write_file.WriteLine(Program_Settings._Curr_SmartToggle_SettingFile_Version);

                    for (int i = 0; i < Curr_State._SmartKey_List.Count; i ++)
                    {
                        write_file.WriteLine("");
                        write_file.WriteLine( Curr_State._SmartKey_List[i].ToString() );
                        write_file.WriteLine( Curr_State._ToggleKey_List[i].ToString()   );
                    }

                    // Both lists are cleared after writing, leaving Curr_State empty until
                    // Load_SmartToggleKey_FromFile runs.
                    Curr_State._SmartKey_List.Clear();
                    Curr_State._ToggleKey_List.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }



        /// <summary>
        /// Refills both lists pair by pair, starting from empty lists.
        /// </summary>
        public void Load_SmartToggleKey_FromFile()
        {
            Curr_State._SmartKey_List.Clear();
            Curr_State._ToggleKey_List.Clear();

            try
            {
                if ( File.Exists(Program_Settings.SmartToggleKey_PathFilename) )
                {
                    using (StreamReader read_file = new StreamReader(Program_Settings.SmartToggleKey_PathFilename))
                    {
                        //------------------
                        // Load: Format
                        //------------------
                        read_file.ReadLine();
                        
                        // A truncated final entry behaves differently from the lock-combination
                        // loader. ReadLine returns null and Convert.ToInt32 turns it into 0
                        // instead of throwing. For example, a separator line with nothing after it
                        // adds the pair 0 and 0 and then ends the loop.
                        while ( !read_file.EndOfStream )
                        {
                            read_file.ReadLine();

                            Curr_State._SmartKey_List.Add( Convert.ToInt32( read_file.ReadLine() ) );
                            Curr_State._ToggleKey_List.Add(Convert.ToInt32( read_file.ReadLine() ) );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion




        #region "__UseTip_Sign.ini FILE CONTROL__"
        /// <summary>
        /// Returns true only while the sign file is absent. After Create_SignFile has run, it
        /// returns false. Only the file's existence is tested, never its contents.
        /// </summary>
        public bool Is_Output_UseTip()
        {
            FileInfo fileInfo = new FileInfo(Program_Settings.UseTip_SignFile_PathFilename);
            if (fileInfo.Exists)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writing any content creates the file, which is all that Is_Output_UseTip looks for. If
        /// the write fails, the error is reported, no file exists, and Is_Output_UseTip keeps
        /// returning true.
        /// </summary>
        public void Create_SignFile()
        {
            try
            {
                using (StreamWriter write_file = new StreamWriter(Program_Settings.UseTip_SignFile_PathFilename, false))
                {
                    write_file.WriteLine("Man, I'm really not sure if my code is any good.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion




        /// <summary>
        /// All four probes run before the choice is made, so every location gets a test folder
        /// whether or not it is picked. Delete_WritbleTest_FolderFile then removes all of them.
        /// ProgramData and Public Documents are used directly as the data folder, while the other
        /// two choices add a Program subfolder.
        /// </summary>
        void Determine_DataFolder_Path()
        {
            bool _Is_ProgramData  = this.Test_OfProgramDataFolder();
            bool _Is_LocalAppSpecial  = this.Test_OfLocalAppSpecialUserFolder();
            bool _Is_Personal  = this.Test_OfPersonalFolder();
            bool _Is_PublicDocuments  = this.Test_OfPublicDocumentsFolder();
            

            // Priority order is ProgramData, then Public Documents, then LocalApplicationData,
            // then Personal.
            if ( _Is_ProgramData )
            {
                Program_Settings.Basic_DataFolder_Path = ("C:\\ProgramData\\");
                this.Delete_WritbleTest_FolderFile();
            }
            else if ( _Is_PublicDocuments )
            {
                Program_Settings.Basic_DataFolder_Path = ("C:\\Users\\Public\\Documents\\");
                this.Delete_WritbleTest_FolderFile();
            }
            else if ( _Is_LocalAppSpecial )
            {
                Program_Settings.Basic_DataFolder_Path = (Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Program\\");
                this.Delete_WritbleTest_FolderFile();
            }
            else if ( _Is_Personal )
            {
                Program_Settings.Basic_DataFolder_Path = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Program\\");
                this.Delete_WritbleTest_FolderFile();
            }
            else 
            {
                // This branch runs when no probe succeeded. It uses the same Personal path as the
                // branch above, but with no confirmed write there.
                Program_Settings.Basic_DataFolder_Path = (Environment.GetFolderPath(Environment.SpecialFolder.Personal)  + "\\Program\\");
                this.Delete_WritbleTest_FolderFile();
            }
        }
        
        
        
        /// <summary>
        /// Returns true only when the probe folder could be created, after removing any old copy,
        /// and file A could be written inside it. The folder step and the file step run
        /// independently. A failed folder step still attempts the file write, but the result stays
        /// false.
        /// </summary>
        bool Test_OfPersonalFolder()
        {
            string folder_path          = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\_WritbleTest_";
            string file_path            = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\_WritbleTest_\\A";

            //------------------------------------------------------------------------------
            // 테스트 폴더가 기존에 있는 지 확인, 삭제 후 다시 생성함으로서 쓰기 권한 확인.
            //------------------------------------------------------------------------------
            bool _Is_CreateFolder   = false;

            // An existing folder is deleted recursively and then recreated, so the test proves the
            // right to create a folder and not just that an old one exists.
            if ( Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 삭제, 폴더 생성
                //--------------------
                try { 
                    DirectoryInfo directory = new DirectoryInfo(folder_path);
                    directory.Delete(true);

                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            else if ( !Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 생성
                //--------------------
                try { 
                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            //------------------------------------------------------------------------------
            // 텍스트 파일을 생성할 수 있는지 확인함으로서 파일 쓰기 권한 확인
            //------------------------------------------------------------------------------
            bool _Is_CreateFile     = false;

            // After a successful delete-and-recreate above, file A is normally absent, so the else
            // branch is the usual path. This branch mainly runs when the old folder could not be
            // removed.
            if ( File.Exists(file_path) )
            {
                //--------------------
                // 파일 삭제, 파일 생성
                //--------------------
                try {
                    FileInfo fileInfo = new FileInfo(file_path);

                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete(); 
                    }

                    // append is false, so the file is created or overwritten. A successful write
                    // proves the right to create files in the folder.
                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            else if ( !File.Exists(file_path) )
            {
                //--------------------
                // 파일 생성
                //--------------------
                try {
                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            //--------------------------------
            // 폴더와 파일 생성의 성공 여부.
            //--------------------------------
            if (_Is_CreateFolder)
            {
                if (_Is_CreateFile)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Same probe as Test_OfPersonalFolder, aimed at the fixed C:\ProgramData path. Its result
        /// is the first one Determine_DataFolder_Path checks.
        /// </summary>
        bool Test_OfProgramDataFolder()
        {
            string folder_path          = "C:\\ProgramData\\_WritbleTest_";
            string file_path            = "C:\\ProgramData\\_WritbleTest_\\A";

            //------------------------------------------------------------------------------
            // 테스트 폴더가 기존에 있는 지 확인, 삭제 후 다시 생성함으로서 쓰기 권한 확인.
            //------------------------------------------------------------------------------
            bool _Is_CreateFolder   = false;

            if ( Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 삭제, 폴더 생성
                //--------------------
                try { 
                    
                    DirectoryInfo directory = new DirectoryInfo(folder_path);
                    // Recursive delete removes any leftover test file A together with the folder.
                    directory.Delete(true);

                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            else if ( !Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 생성
                //--------------------
                try { 
                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            //------------------------------------------------------------------------------
            // 텍스트 파일을 생성할 수 있는지 확인함으로서 파일 쓰기 권한 확인
            //------------------------------------------------------------------------------
            bool _Is_CreateFile     = false;

            // As in the other probes, this branch is normally reached only when the old folder
            // survived the step above.
            if ( File.Exists(file_path) )
            {
                //--------------------
                // 파일 삭제, 파일 생성
                //--------------------
                try {
                    FileInfo fileInfo = new FileInfo(file_path);

                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete(); 
                    }

                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            else if ( !File.Exists(file_path) )
            {
                //--------------------
                // 파일 생성
                //--------------------
                try {
                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            //--------------------------------
            // 폴더와 파일 생성의 성공 여부.
            //--------------------------------
            if (_Is_CreateFolder)
            {
                if (_Is_CreateFile)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Same probe under LocalApplicationData. Both strings call GetFolderPath separately but
        /// build on the same base, so file A sits inside the probe folder.
        /// </summary>
        bool Test_OfLocalAppSpecialUserFolder()
        {
            string folder_path          = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\_WritbleTest_";
            string file_path            = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\_WritbleTest_\\A";

            //------------------------------------------------------------------------------
            // 테스트 폴더가 기존에 있는 지 확인, 삭제 후 다시 생성함으로서 쓰기 권한 확인.
            //------------------------------------------------------------------------------
            bool _Is_CreateFolder   = false;

            if ( Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 삭제, 폴더 생성
                //--------------------
                try { 
                    DirectoryInfo directory = new DirectoryInfo(folder_path);
                    directory.Delete(true);

                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            else if ( !Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 생성
                //--------------------
                try { 
                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            //------------------------------------------------------------------------------
            // 텍스트 파일을 생성할 수 있는지 확인함으로서 파일 쓰기 권한 확인
            //------------------------------------------------------------------------------
            bool _Is_CreateFile     = false;

            if ( File.Exists(file_path) )
            {
                //--------------------
                // 파일 삭제, 파일 생성
                //--------------------
                try {
                    FileInfo fileInfo = new FileInfo(file_path);

                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete(); 
                    }

                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            else if ( !File.Exists(file_path) )
            {
                //--------------------
                // 파일 생성
                //--------------------
                try {
                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            //--------------------------------
            // 폴더와 파일 생성의 성공 여부.
            //--------------------------------
            if (_Is_CreateFolder)
            {
                if (_Is_CreateFile)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Same probe against the fixed Public Documents path.
        /// </summary>
        bool Test_OfPublicDocumentsFolder()
        {
            // Both strings are fixed paths on drive C. They match the folder that
            // Delete_WritbleTest_FolderFile removes and the base path that
            // Determine_DataFolder_Path assigns when this probe wins.
            string folder_path          = "C:\\Users\\Public\\Documents\\_WritbleTest_";
            string file_path            = "C:\\Users\\Public\\Documents\\_WritbleTest_\\A";

            //------------------------------------------------------------------------------
            // 테스트 폴더가 기존에 있는 지 확인, 삭제 후 다시 생성함으로서 쓰기 권한 확인.
            //------------------------------------------------------------------------------
            bool _Is_CreateFolder   = false;

            if ( Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 삭제, 폴더 생성
                //--------------------
                try { 
                    DirectoryInfo directory = new DirectoryInfo(folder_path);
                    directory.Delete(true);

                    Directory.CreateDirectory(folder_path);

                    // The flag is set only after both the delete and the recreate have succeeded.
                    // If either throws, the catch leaves it false.
                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            else if ( !Directory.Exists(folder_path) )
            {
                //--------------------
                // 폴더 생성
                //--------------------
                try { 
                    Directory.CreateDirectory(folder_path);

                    _Is_CreateFolder    = true;
                }
                catch { _Is_CreateFolder    = false; }
            }
            //------------------------------------------------------------------------------
            // 텍스트 파일을 생성할 수 있는지 확인함으로서 파일 쓰기 권한 확인
            //------------------------------------------------------------------------------
            bool _Is_CreateFile     = false;

            if ( File.Exists(file_path) )
            {
                //--------------------
                // 파일 삭제, 파일 생성
                //--------------------
                try {
                    FileInfo fileInfo = new FileInfo(file_path);

                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete(); 
                    }

                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            else if ( !File.Exists(file_path) )
            {
                //--------------------
                // 파일 생성
                //--------------------
                try {
                    using (StreamWriter write_file = new StreamWriter(file_path, false))
                    {
                        write_file.WriteLine("For Test File");
                    }

                    _Is_CreateFile    = true;
                }
                catch { _Is_CreateFile    = false; }
            }
            //--------------------------------
            // 폴더와 파일 생성의 성공 여부.
            //--------------------------------
            if (_Is_CreateFolder)
            {
                // Both flags must be true. A failure in either step makes this location unusable
                // as the data folder.
                if (_Is_CreateFile)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
