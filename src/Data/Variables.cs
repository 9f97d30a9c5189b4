namespace SmartLock.Data
{
    public class Variables
    {
        /// <summary>
        /// Windows virtual-key codes. Shift, Ctrl and Alt are the plain modifier codes that the
        /// combination lists use; the left and right codes are the ones the hook reports.
        /// </summary>
        public enum Virtual_Key
        {
            BackSpace = 8,
            Tab = 9,
            Enter = 13,
            Shift = 16,
            Ctrl = 17,
            Alt = 18,
            Pause = 19,
            CapsLock = 20,
            Kor_Eng = 21,
            Chinese_Char = 25,
            Esc = 27,
            Spacebar = 32,
            PageUp = 33,
            PageDown = 34,
            End = 35,
            Home = 36,
            ArrowLeft = 37,
            ArrowUp = 38,
            ArrowRight = 39,
            ArrowDown = 40,
            PrintScreen = 44,
            Insert = 45,
            Delete = 46,
            Num0 = 48, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9,
            A = 65, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
            LeftWindow = 91,
            RightWindow = 92,
            ApplicationsKey = 93,
            KeyPad0 = 96, KeyPad1, KeyPad2, KeyPad3, KeyPad4, KeyPad5, KeyPad6, KeyPad7, KeyPad8, KeyPad9,
            KeypadMultiply = 106,
            KeypadPlus = 107,
            KeypadMinus = 109,
            KeypadDel = 110,
            KeypadSlash = 111,
            F1 = 112, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
            NumberLock = 144,
            ScrollLock = 145,
            LeftShift = 160,
            RightShift = 161,
            LeftCtrl = 162,
            RightCtrl = 163,
            LeftAlt = 164,
            RightAlt = 165,
            Colon = 186,
            Plus = 187,
            Comma = 188,
            Period = 190,
            Question = 191,
            Wave = 192,
            BracketLeft = 219,
            Won = 220,
            BracketRight = 221,
            Quote = 222
        }

        /// <summary>
        /// Mouse window messages, as the low-level mouse hook reports them in wParam.
        /// </summary>
        public enum Virtual_Mouse
        {
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_RBUTTONDBLCLK = 0x0206,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_MBUTTONDBLCLK = 0x0209,
            WM_MOUSEWHEEL = 0x020A,
            WM_XBUTTONDOWN = 0x020B,
            WM_XBUTTONUP = 0x020C
        }

        public enum TimeLockMode
        {
            None,
            DurationTime_Lock,
            AtTime_Lock
        }

        public enum DirectLockUnlock
        {
            None,
            Now_Lock_Being,
            Now_Unlock_Being
        }
    }
}
