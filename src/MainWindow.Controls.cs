using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SmartLock
{
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        internal delegate nint LowLevelMouseProc(int nCode, nint wParam, nint lParam);

        private delegate nint KeyboardHookCallback(int nCode, nint wParam, nint lParam);

        private struct KeyboardHookStruct
        {
            public System.Windows.Forms.Keys VirtualKeyCode;

            public int ScanCode;

            public int Flags;

            public int Time;

            public nint ExtraInfo;
        }

        static MainWindow()
        {
            _mouseProc = new LowLevelMouseProc(MouseHookCallback);
            _mouseHookID = IntPtr.Zero;
        }

        internal ListBox lbOption_Kind;
        internal TabControl tabOption_Main;

        internal Button btLock_No;
        internal Button btLock_OnlyKeyboard;
        internal Button btLock_All;
        internal CheckBox chkLock_Modifier;
        internal CheckBox chkLock_Function;
        internal CheckBox chkLock_AZ;
        internal CheckBox chkLock_Num;
        internal CheckBox chkLockEtc;
        internal CheckBox chkLock_Mouse;
        internal CheckBox chkLock_SpeakerMic;

        internal CheckBox chkSelect_All_Modifier;
        internal CheckBox chkLeftCtrl;
        internal CheckBox chkLeftAlt;
        internal CheckBox chkLeftShift;
        internal CheckBox chkLeftWindow;
        internal CheckBox chkRightCtrl;
        internal CheckBox chkRightAlt;
        internal CheckBox chkRightShift;
        internal CheckBox chkRightWindow;

        internal CheckBox chkSelect_All_Function;
        internal CheckBox chkF1;
        internal CheckBox chkF2;
        internal CheckBox chkF3;
        internal CheckBox chkF4;
        internal CheckBox chkF5;
        internal CheckBox chkF6;
        internal CheckBox chkF7;
        internal CheckBox chkF8;
        internal CheckBox chkF9;
        internal CheckBox chkF10;
        internal CheckBox chkF11;
        internal CheckBox chkF12;

        internal Grid gridAZ;
        internal CheckBox chkSelect_All_AZ;
        internal CheckBox chkA;
        internal CheckBox chkB;
        internal CheckBox chkC;
        internal CheckBox chkD;
        internal CheckBox chkE;
        internal CheckBox chkF;
        internal CheckBox chkG;
        internal CheckBox chkH;
        internal CheckBox chkI;
        internal CheckBox chkJ;
        internal CheckBox chkK;
        internal CheckBox chkL;
        internal CheckBox chkM;
        internal CheckBox chkN;
        internal CheckBox chkO;
        internal CheckBox chkP;
        internal CheckBox chkQ;
        internal CheckBox chkR;
        internal CheckBox chkS;
        internal CheckBox chkT;
        internal CheckBox chkU;
        internal CheckBox chkV;
        internal CheckBox chkW;
        internal CheckBox chkX;
        internal CheckBox chkY;
        internal CheckBox chkZ;

        internal CheckBox chkSelect_All_Num;
        internal CheckBox chkNum0;
        internal CheckBox chkNum1;
        internal CheckBox chkNum2;
        internal CheckBox chkNum3;
        internal CheckBox chkNum4;
        internal CheckBox chkNum5;
        internal CheckBox chkNum6;
        internal CheckBox chkNum7;
        internal CheckBox chkNum8;
        internal CheckBox chkNum9;
        internal CheckBox chkKeyPad0;
        internal CheckBox chkKeyPad1;
        internal CheckBox chkKeyPad2;
        internal CheckBox chkKeyPad3;
        internal CheckBox chkKeyPad4;
        internal CheckBox chkKeyPad5;
        internal CheckBox chkKeyPad6;
        internal CheckBox chkKeyPad7;
        internal CheckBox chkKeyPad8;
        internal CheckBox chkKeyPad9;

        internal CheckBox chkSelect_All_Etc;
        internal CheckBox chkSpacebar;
        internal CheckBox chkBackSpace;
        internal CheckBox chkTab;
        internal CheckBox chkEnter;
        internal CheckBox chkInsert;
        internal CheckBox chkDelete;
        internal CheckBox chkHome;
        internal CheckBox chkEnd;
        internal CheckBox chkPageUp;
        internal CheckBox chkPageDown;
        internal CheckBox chkArrowUp;
        internal CheckBox chkArrowDown;
        internal CheckBox chkArrowLeft;
        internal CheckBox chkArroeRight;
        internal CheckBox chkPause;
        internal CheckBox chkCapsLock;
        internal CheckBox chkEsc;
        internal CheckBox chkPrintScreen;
        internal CheckBox chkNumberLock;
        internal CheckBox chkScrollLock;
        internal CheckBox chkKeypadPlus;
        internal CheckBox chkKeypadMinus;
        internal CheckBox chkKeypadMultiply;
        internal CheckBox chkKeypadSlash;
        internal CheckBox chkKeypadDel;
        internal CheckBox chkColon;
        internal CheckBox chkPlus;
        internal CheckBox chkComma;
        internal CheckBox chkPeriod;
        internal CheckBox chkQuestion;
        internal CheckBox chkBracketLeft;
        internal CheckBox chkBracketRight;
        internal CheckBox chkWon;
        internal CheckBox chkQuote;
        internal CheckBox chkWave;
        internal CheckBox chkApplications;
        internal CheckBox chkKor_Eng;
        internal CheckBox chkChinese_Char;

        internal ComboBox cbModifierKey;
        internal ComboBox cbNormalKey;
        internal ListBox lbCombinationKey;
        internal Label lbCombinationKey_Howto;
        internal Hyperlink linkCombinationKey_Howto;
        internal TextBlock txbCombinationKey_Howto;

        internal CheckBox chkSelect_All_Mouse;
        internal CheckBox chkMouse_Right;
        internal CheckBox chkMouse_Middle;
        internal CheckBox chkMouse_Wheel;

        internal CheckBox chkSpeakerMic;
        internal CheckBox chkPassword_AtCancal;

        internal RadioButton rbDurationTime_Lock;
        internal RadioButton rbAtTime_Lock;
        internal Label lbTimeLock_Howto;
        internal Hyperlink linkTimeLock_Howto;
        internal TextBlock txbTimeLock_Howto;
        internal TabControl tabTimeLock_Kind;
        internal ComboBox cbDurationTimeLock_Hour;
        internal ComboBox cbDurationTimeLock_Minute;
        internal TextBlock tbDurationTimeLock_Message1;
        internal TextBlock tbDurationTimeLock_Countdown;
        internal Button btDurationTimeLock_Start;
        internal Button btDurationTimeLock_Cancel;
        internal MahApps.Metro.Controls.DateTimePicker dtpAtTime_Picker;
        internal TextBlock tbAtTimeLock_Message1;
        internal TextBlock tbAtTimeLock_Countdown;
        internal Button btAtTimeLock_Start;
        internal Button btAtTimeLock_Cancel;

        internal ComboBox cbSmartKey;
        internal ComboBox cbToggleKey;
        internal ListBox lbSmartToggleKey;
        internal Label lbSmartKey_Howto;
        internal Hyperlink linkSmartKey_Howto;
        internal TextBlock txbSmartKey_Howto;

        internal Button btDirectLock_Start;
        internal Button btDirectLock_End;
        internal Button btDirectUnlock_Start;
        internal Button btDirectUnlock_End;
        internal TextBlock tbMessage_DirectLockUnlock;
        internal ListBox lbDirectLock_Work;
        internal Label lbDirectLock_Howto;
        internal Hyperlink linkDirectLock_Howto;
        internal TextBlock txbDirectLock_Howto;

        internal Button btToTray;
        internal TextBlock tbNew_Version;
        internal Label lbNew_Version_Download;

        public void InitializeComponent()
        {
            Loaded += Window_Loaded;
            Closing += MainWindow_Closing;
            ContentRendered += Window_ContentRendered;

            Menu menu = new Menu();
            menu.Items.Add(CreateMenuItem("Exit", MenuExit_Click));
            menu.Items.Add(CreateMenuItem("Option", MenuOption_Click));
            menu.Items.Add(CreateMenuItem("Data Folder", MenuDataFolder_Click));
            menu.Items.Add(CreateMenuItem("Bug Report", MenuBugReport_Click));
            menu.Items.Add(CreateMenuItem("How To", MenuHowTo_Click));
            menu.Items.Add(CreateMenuItem("Site", MenuSite_Click));
            menu.Items.Add(CreateMenuItem("Program Info", MenuProgramInfo_Click));

            lbOption_Kind = new ListBox();
            lbOption_Kind.SelectionChanged += LbOption_Kind_SelectionChanged;

            tabOption_Main = new TabControl();

            btLock_No = new Button();
            btLock_No.Click += BtnUnlockAll_Click;
            btLock_OnlyKeyboard = new Button();
            btLock_OnlyKeyboard.Click += BtnLockKeyboard_Click;
            btLock_All = new Button();
            btLock_All.Click += BtnLockAll_Click;

            chkLock_Modifier = new CheckBox();
            chkLock_Modifier.Checked += ChkLock_Modifier_Checked;
            chkLock_Modifier.Unchecked += ChkLock_Modifier_Unchecked;
            chkLock_Function = new CheckBox();
            chkLock_Function.Checked += ChkLock_Function_Checked;
            chkLock_Function.Unchecked += ChkLock_Function_Unchecked;
            chkLock_AZ = new CheckBox();
            chkLock_AZ.Checked += ChkLock_AZ_Checked;
            chkLock_AZ.Unchecked += ChkLock_AZ_Unchecked;
            chkLock_Num = new CheckBox();
            chkLock_Num.Checked += ChkLock_Num_Checked;
            chkLock_Num.Unchecked += ChkLock_Num_Unchecked;
            chkLockEtc = new CheckBox();
            chkLockEtc.Checked += ChkLockEtc_Checked;
            chkLockEtc.Unchecked += ChkLockEtc_Unchecked;
            chkLock_Mouse = new CheckBox();
            chkLock_Mouse.Checked += ChkLock_Mouse_Checked;
            chkLock_Mouse.Unchecked += ChkLock_Mouse_Unchecked;
            chkLock_SpeakerMic = new CheckBox();
            chkLock_SpeakerMic.Checked += ChkLock_SpeakerMic_Checked;
            chkLock_SpeakerMic.Unchecked += ChkLock_SpeakerMic_Unchecked;

            AddPage(tabOption_Main, CreateStack(
                CreateRow(btLock_No, btLock_OnlyKeyboard, btLock_All),
                CreateRow(chkLock_Modifier, chkLock_Function, chkLock_AZ, chkLock_Num, chkLockEtc, chkLock_Mouse, chkLock_SpeakerMic)));

            chkSelect_All_Modifier = new CheckBox();
            chkLeftCtrl = new CheckBox();
            chkLeftAlt = new CheckBox();
            chkLeftShift = new CheckBox();
            chkLeftWindow = new CheckBox();
            chkRightCtrl = new CheckBox();
            chkRightAlt = new CheckBox();
            chkRightShift = new CheckBox();
            chkRightWindow = new CheckBox();

            AddPage(tabOption_Main, CreateStack(
                chkSelect_All_Modifier,
                CreateRow(chkLeftCtrl, chkLeftAlt, chkLeftShift, chkLeftWindow),
                CreateRow(chkRightCtrl, chkRightAlt, chkRightShift, chkRightWindow)));

            chkSelect_All_Function = new CheckBox();
            chkF1 = new CheckBox();
            chkF2 = new CheckBox();
            chkF3 = new CheckBox();
            chkF4 = new CheckBox();
            chkF5 = new CheckBox();
            chkF6 = new CheckBox();
            chkF7 = new CheckBox();
            chkF8 = new CheckBox();
            chkF9 = new CheckBox();
            chkF10 = new CheckBox();
            chkF11 = new CheckBox();
            chkF12 = new CheckBox();

            AddPage(tabOption_Main, CreateStack(
                chkSelect_All_Function,
                CreateRow(chkF1, chkF2, chkF3, chkF4, chkF5, chkF6, chkF7, chkF8, chkF9, chkF10, chkF11, chkF12)));

            gridAZ = new Grid();
            chkSelect_All_AZ = new CheckBox();
            chkA = new CheckBox();
            chkB = new CheckBox();
            chkC = new CheckBox();
            chkD = new CheckBox();
            chkE = new CheckBox();
            chkF = new CheckBox();
            chkG = new CheckBox();
            chkH = new CheckBox();
            chkI = new CheckBox();
            chkJ = new CheckBox();
            chkK = new CheckBox();
            chkL = new CheckBox();
            chkM = new CheckBox();
            chkN = new CheckBox();
            chkO = new CheckBox();
            chkP = new CheckBox();
            chkQ = new CheckBox();
            chkR = new CheckBox();
            chkS = new CheckBox();
            chkT = new CheckBox();
            chkU = new CheckBox();
            chkV = new CheckBox();
            chkW = new CheckBox();
            chkX = new CheckBox();
            chkY = new CheckBox();
            chkZ = new CheckBox();

            gridAZ.Children.Add(CreateStack(
                chkSelect_All_AZ,
                CreateRow(chkA, chkB, chkC, chkD, chkE, chkF, chkG, chkH, chkI, chkJ, chkK, chkL, chkM,
                    chkN, chkO, chkP, chkQ, chkR, chkS, chkT, chkU, chkV, chkW, chkX, chkY, chkZ)));
            AddPage(tabOption_Main, gridAZ);

            chkSelect_All_Num = new CheckBox();
            chkNum0 = new CheckBox();
            chkNum1 = new CheckBox();
            chkNum2 = new CheckBox();
            chkNum3 = new CheckBox();
            chkNum4 = new CheckBox();
            chkNum5 = new CheckBox();
            chkNum6 = new CheckBox();
            chkNum7 = new CheckBox();
            chkNum8 = new CheckBox();
            chkNum9 = new CheckBox();
            chkKeyPad0 = new CheckBox();
            chkKeyPad1 = new CheckBox();
            chkKeyPad2 = new CheckBox();
            chkKeyPad3 = new CheckBox();
            chkKeyPad4 = new CheckBox();
            chkKeyPad5 = new CheckBox();
            chkKeyPad6 = new CheckBox();
            chkKeyPad7 = new CheckBox();
            chkKeyPad8 = new CheckBox();
            chkKeyPad9 = new CheckBox();

            AddPage(tabOption_Main, CreateStack(
                chkSelect_All_Num,
                CreateRow(chkNum0, chkNum1, chkNum2, chkNum3, chkNum4, chkNum5, chkNum6, chkNum7, chkNum8, chkNum9),
                CreateRow(chkKeyPad0, chkKeyPad1, chkKeyPad2, chkKeyPad3, chkKeyPad4, chkKeyPad5, chkKeyPad6, chkKeyPad7, chkKeyPad8, chkKeyPad9)));

            chkSelect_All_Etc = new CheckBox();
            chkSpacebar = new CheckBox();
            chkBackSpace = new CheckBox();
            chkTab = new CheckBox();
            chkEnter = new CheckBox();
            chkInsert = new CheckBox();
            chkDelete = new CheckBox();
            chkHome = new CheckBox();
            chkEnd = new CheckBox();
            chkPageUp = new CheckBox();
            chkPageDown = new CheckBox();
            chkArrowUp = new CheckBox();
            chkArrowDown = new CheckBox();
            chkArrowLeft = new CheckBox();
            chkArroeRight = new CheckBox();
            chkPause = new CheckBox();
            chkCapsLock = new CheckBox();
            chkEsc = new CheckBox();
            chkPrintScreen = new CheckBox();
            chkNumberLock = new CheckBox();
            chkScrollLock = new CheckBox();
            chkKeypadPlus = new CheckBox();
            chkKeypadMinus = new CheckBox();
            chkKeypadMultiply = new CheckBox();
            chkKeypadSlash = new CheckBox();
            chkKeypadDel = new CheckBox();
            chkColon = new CheckBox();
            chkPlus = new CheckBox();
            chkComma = new CheckBox();
            chkPeriod = new CheckBox();
            chkQuestion = new CheckBox();
            chkBracketLeft = new CheckBox();
            chkBracketRight = new CheckBox();
            chkWon = new CheckBox();
            chkQuote = new CheckBox();
            chkWave = new CheckBox();
            chkApplications = new CheckBox();
            chkKor_Eng = new CheckBox();
            chkChinese_Char = new CheckBox();

            AddPage(tabOption_Main, CreateStack(
                chkSelect_All_Etc,
                CreateRow(chkSpacebar, chkBackSpace, chkTab, chkEnter, chkInsert, chkDelete, chkHome, chkEnd,
                    chkPageUp, chkPageDown, chkArrowUp, chkArrowDown, chkArrowLeft, chkArroeRight, chkPause,
                    chkCapsLock, chkEsc, chkPrintScreen, chkNumberLock, chkScrollLock, chkKeypadPlus,
                    chkKeypadMinus, chkKeypadMultiply, chkKeypadSlash, chkKeypadDel, chkColon, chkPlus,
                    chkComma, chkPeriod, chkQuestion, chkBracketLeft, chkBracketRight, chkWon, chkQuote,
                    chkWave, chkApplications, chkKor_Eng, chkChinese_Char)));

            cbModifierKey = new ComboBox();
            cbNormalKey = new ComboBox();
            Button btCombinationKey_Add = new Button { Content = "Add" };
            btCombinationKey_Add.Click += OnSelect_Add_CombinationKey;
            lbCombinationKey = new ListBox();
            Button btCombinationKey_First = new Button { Content = "Sort Up" };
            btCombinationKey_First.Click += OnSort_ListBoxItems_Upper;
            Button btCombinationKey_Second = new Button { Content = "Sort Down" };
            btCombinationKey_Second.Click += OnSort_ListBoxItems_Lower;
            Button btCombinationKey_Third = new Button { Content = "Delete" };
            btCombinationKey_Third.Click += OnDelete_Selection_Item;
            lbCombinationKey_Howto = new Label();
            linkCombinationKey_Howto = new Hyperlink();
            linkCombinationKey_Howto.RequestNavigate += Hyperlink_Method6_RequestNavigate;
            txbCombinationKey_Howto = new TextBlock { Text = "Pick a modifier key and a key, then Add: that combination stays locked." };

            AddPage(tabOption_Main, CreateStack(
                CreateRow(cbModifierKey, cbNormalKey, btCombinationKey_Add),
                lbCombinationKey,
                CreateRow(btCombinationKey_First, btCombinationKey_Second, btCombinationKey_Third),
                CreateHowto(lbCombinationKey_Howto, linkCombinationKey_Howto),
                txbCombinationKey_Howto));

            chkSelect_All_Mouse = new CheckBox();
            chkMouse_Right = new CheckBox();
            chkMouse_Middle = new CheckBox();
            chkMouse_Wheel = new CheckBox();

            AddPage(tabOption_Main, CreateStack(
                chkSelect_All_Mouse,
                CreateRow(chkMouse_Right, chkMouse_Middle, chkMouse_Wheel)));

            chkSpeakerMic = new CheckBox();
            chkPassword_AtCancal = new CheckBox();
            chkPassword_AtCancal.Checked += OnChange_Must_Password_AtCancel_Checked;
            chkPassword_AtCancal.Unchecked += OnChange_Must_Password_AtCancel_Unchecked;

            AddPage(tabOption_Main, CreateStack(chkSpeakerMic, chkPassword_AtCancal));

            rbDurationTime_Lock = new RadioButton();
            rbDurationTime_Lock.Checked += OnChange_TimeLock_Mode_DurationTime;
            rbAtTime_Lock = new RadioButton();
            rbAtTime_Lock.Checked += OnChange_TimeLock_Mode_AtTime;
            lbTimeLock_Howto = new Label();
            linkTimeLock_Howto = new Hyperlink();
            linkTimeLock_Howto.RequestNavigate += Hyperlink_Method7_RequestNavigate;
            txbTimeLock_Howto = new TextBlock { Text = "Lock for hours and minutes, or until a date and time; Cancel ends the lock." };

            tabTimeLock_Kind = new TabControl();

            cbDurationTimeLock_Hour = new ComboBox();
            cbDurationTimeLock_Minute = new ComboBox();
            tbDurationTimeLock_Message1 = new TextBlock { Text = "Locked for the chosen time. Time left:" };
            tbDurationTimeLock_Countdown = new TextBlock();
            btDurationTimeLock_Start = new Button();
            btDurationTimeLock_Start.Click += OnClick_DurationTimeLock_Start;
            btDurationTimeLock_Cancel = new Button();
            btDurationTimeLock_Cancel.Click += OnCLick_DurationTimeLock_Cancel;

            AddPage(tabTimeLock_Kind, CreateStack(
                CreateRow(cbDurationTimeLock_Hour, cbDurationTimeLock_Minute),
                tbDurationTimeLock_Message1,
                tbDurationTimeLock_Countdown,
                CreateRow(btDurationTimeLock_Start, btDurationTimeLock_Cancel)));

            dtpAtTime_Picker = new MahApps.Metro.Controls.DateTimePicker();
            dtpAtTime_Picker.SelectedDateTimeChanged += OnDateTimeLock_DateChange;
            tbAtTimeLock_Message1 = new TextBlock { Text = "Locked until the chosen date and time. Time left:" };
            tbAtTimeLock_Countdown = new TextBlock();
            btAtTimeLock_Start = new Button();
            btAtTimeLock_Start.Click += OnClickd_AtTimeLock_Start;
            btAtTimeLock_Cancel = new Button();
            btAtTimeLock_Cancel.Click += btAtTimeLock_Cancel_Click;

            AddPage(tabTimeLock_Kind, CreateStack(
                dtpAtTime_Picker,
                tbAtTimeLock_Message1,
                tbAtTimeLock_Countdown,
                CreateRow(btAtTimeLock_Start, btAtTimeLock_Cancel)));

            AddPage(tabOption_Main, CreateStack(
                CreateRow(rbDurationTime_Lock, rbAtTime_Lock),
                CreateHowto(lbTimeLock_Howto, linkTimeLock_Howto),
                txbTimeLock_Howto,
                tabTimeLock_Kind));

            cbSmartKey = new ComboBox();
            cbToggleKey = new ComboBox();
            Button btSmartToggleKey_Add = new Button { Content = "Add" };
            btSmartToggleKey_Add.Click += btSmartKey_Add_Click;
            lbSmartToggleKey = new ListBox();
            Button btSmartToggleKey_Remove = new Button { Content = "Remove" };
            btSmartToggleKey_Remove.Click += btSmartKey_Remove_Click;
            lbSmartKey_Howto = new Label();
            linkSmartKey_Howto = new Hyperlink();
            linkSmartKey_Howto.RequestNavigate += Hyperlink_Method8_RequestNavigate;
            txbSmartKey_Howto = new TextBlock { Text = "Pressing the smart key locks or unlocks its toggle key." };

            AddPage(tabOption_Main, CreateStack(
                CreateRow(cbSmartKey, cbToggleKey, btSmartToggleKey_Add),
                lbSmartToggleKey,
                btSmartToggleKey_Remove,
                CreateHowto(lbSmartKey_Howto, linkSmartKey_Howto),
                txbSmartKey_Howto));

            btDirectLock_Start = new Button();
            btDirectLock_Start.Click += btDirectLock_Lock_Click;
            btDirectLock_End = new Button();
            btDirectLock_End.Click += btDirectLock_Lock_Cancel_Click;
            btDirectUnlock_Start = new Button();
            btDirectUnlock_Start.Click += btDirectLock_Unlock_Click;
            btDirectUnlock_End = new Button();
            btDirectUnlock_End.Click += btDirectLock_Unlock_Cancel_Click;
            tbMessage_DirectLockUnlock = new TextBlock();
            lbDirectLock_Work = new ListBox();
            lbDirectLock_Howto = new Label();
            linkDirectLock_Howto = new Hyperlink();
            linkDirectLock_Howto.RequestNavigate += Hyperlink_Method9_RequestNavigate;
            txbDirectLock_Howto = new TextBlock { Text = "After Start, each key pressed is locked (or unlocked) until End." };

            AddPage(tabOption_Main, CreateStack(
                CreateRow(btDirectLock_Start, btDirectLock_End, btDirectUnlock_Start, btDirectUnlock_End),
                tbMessage_DirectLockUnlock,
                lbDirectLock_Work,
                CreateHowto(lbDirectLock_Howto, linkDirectLock_Howto),
                txbDirectLock_Howto));

            btToTray = new Button();
            btToTray.Click += BtnToTray_Click;
            tbNew_Version = new TextBlock();
            lbNew_Version_Download = new Label { Visibility = Visibility.Collapsed };
            Hyperlink linkNew_Version_Download = new Hyperlink(new Run("Download")) { NavigateUri = new Uri("https://smartlock.example/download") };
            linkNew_Version_Download.RequestNavigate += OnDownload;
            lbNew_Version_Download.Content = new TextBlock(linkNew_Version_Download);
            WrapPanel version = CreateRow(tbNew_Version, lbNew_Version_Download);

            Grid body = new Grid();
            body.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            body.ColumnDefinitions.Add(new ColumnDefinition());
            Grid.SetColumn(lbOption_Kind, 0);
            Grid.SetColumn(tabOption_Main, 1);
            body.Children.Add(lbOption_Kind);
            body.Children.Add(tabOption_Main);

            DockPanel root = new DockPanel();
            DockPanel.SetDock(menu, Dock.Top);
            DockPanel.SetDock(btToTray, Dock.Bottom);
            DockPanel.SetDock(version, Dock.Bottom);
            root.Children.Add(menu);
            root.Children.Add(btToTray);
            root.Children.Add(version);
            root.Children.Add(body);

            Content = root;
        }

        private static MenuItem CreateMenuItem(string header, RoutedEventHandler click)
        {
            MenuItem item = new MenuItem { Header = header };
            item.Click += click;
            return item;
        }

        private static StackPanel CreateStack(params UIElement[] children)
        {
            StackPanel panel = new StackPanel();
            foreach (UIElement child in children)
            {
                panel.Children.Add(child);
            }
            return panel;
        }

        private static WrapPanel CreateRow(params UIElement[] children)
        {
            WrapPanel panel = new WrapPanel();
            foreach (UIElement child in children)
            {
                panel.Children.Add(child);
            }
            return panel;
        }

        private static Label CreateHowto(Label label, Hyperlink link)
        {
            // A Hyperlink raises RequestNavigate only when it has a NavigateUri; its handler opens
            // the page of its own method.
            link.Inlines.Add("How to use");
            link.NavigateUri = new Uri("http://vendor.example/software/smart-lock/");
            label.Content = new TextBlock(link);
            return label;
        }

        private static void AddPage(TabControl tabControl, UIElement content)
        {
            tabControl.Items.Add(new TabItem { Content = content });
        }
    }
}
namespace SmartLock.Properties
{
    [CompilerGenerated]
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SmartLock.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }

    [CompilerGenerated]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        static Settings()
        {
            defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
        }
    }
}
