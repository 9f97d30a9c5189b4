/*
 * Options dialog for two startup flags held in Program_Settings. On Loaded, Initialize_Control
 * copies the stored flags into the checkboxes, and selecting the first option kind switches the
 * tab control through SelectionChanged. Any Checked or Unchecked event sets is_LoadForm. OK writes
 * the checkbox states back, and adds or removes the "SmartLock" Run entry, only when that flag is
 * set. Cancel closes with DialogResult false and writes nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using MahApps.Metro.Controls;

using SmartLock.Data;
using SmartLock.Etc_1;



namespace SmartLock.Option
{
    /// <summary>
    /// wndOption_Edit.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wndOption_Edit : MetroWindow
    {
        #region Variables
        /// <summary>
        /// Form 최초 로딩후 설정값 변경시 체크
        /// </summary>
        bool is_LoadForm = false;
        #endregion


        //---------------------------------------------------------------------




        #region Title   : 폼생성자...(Form Constructor...)
        /// <summary>
        /// 폼생성자...(Form Constructor...)
        /// </summary>
        public wndOption_Edit() { InitializeComponent(); }
        #endregion


        #region Title   : 컨트롤 초기화 Event(Form Load) ... (Control Initialization Event(Form Load) ...)

        // ...초기화 일반화 처리 이벤트(Generalization Event)...
        private void wndOption_Edit_Loaded(object sender, RoutedEventArgs e) { Initialize_Control(); lbOption_Kind.SelectedIndex = 0; }

        // Form Loading 완료 Event...
        private void wndOption_Edit_ContentRendered(object sender, EventArgs e) { }

        #endregion


        #region Title   : Option 설정 필드...(Option setting field...)
        private void btOk_Click(object sender, RoutedEventArgs e)
        {
            // If no checkbox event fired, OK skips both the settings assignment and the registry
            // update.
            if (is_LoadForm)
            {
                // Assigns only the in-memory settings field; nothing in this method persists it.
                Program_Settings._Is_Start_EveOptionMenu = (bool)chkStart_EveOption.IsChecked;

                Program_Settings._Is_StartProgram        = (bool)chkStartProgram  .IsChecked;
                // Registering leaves an existing SmartLock value as it is, and unregistering does
                // nothing when there is none. Both ignore registry errors, so the flag and the
                // actual Run entry can disagree.
                if (chkStartProgram.IsChecked == true) { Start_Program starter = new Start_Program(); starter.Register_StartProgram("SmartLock"); }
                if (chkStartProgram.IsChecked == false) { Start_Program starter = new Start_Program(); starter.Unregister_StartProgram("SmartLock"); }
            }

            // True even when nothing changed, so callers cannot use it to detect edits.
            DialogResult = true;
            Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// 폼 닫기 직전 발생 Event...(The form occurs immediately before the Event close...)
        /// </summary>
        private void wndOption_Edit_Closing(object sender, CancelEventArgs e) { }
        #endregion


        #region Title   : Option Kind Selection Event...(Option Kind Selection Event...)
        private void lbOption_Kind_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Tabs are matched by position: item N of lbOption_Kind shows tab N, so both must keep
            // the same order and count.
            tabOption.SelectedIndex = lbOption_Kind.SelectedIndex;
        }
        #endregion




        //---------------------------------------------------------------------


        private void chkStart_EveOption_Checked  (object sender, RoutedEventArgs e) { is_LoadForm = true; }

        private void chkStart_EveOption_Unchecked(object sender, RoutedEventArgs e) { is_LoadForm = true; }

        private void chkStartProgram_Checked     (object sender, RoutedEventArgs e) { is_LoadForm = true; }

        private void chkStartProgram_Unchecked   (object sender, RoutedEventArgs e) { is_LoadForm = true; }




        //---------------------------------------------------------------------




        #region Title   : Custom Method (User Defined Method)...(Custom Method (User Defined Method)...)

        /// <summary>
        /// Form 초기 설정 정보 Loading 처리...(Form Load the initial setup information processing...)
        /// <para>* 설정값 Setting(Setting value Setting)</para>
        /// </summary>
        void Initialize_Control()
        {
            // Assigning IsChecked changes the box state just as a click does, so any Checked or
            // Unchecked handlers run during this load.
            chkStart_EveOption.IsChecked = Program_Settings._Is_Start_EveOptionMenu;

            chkStartProgram.IsChecked = Program_Settings._Is_StartProgram;
        }
        #endregion
    }
}
