using System.Runtime.CompilerServices;
using System.Windows;

namespace SmartLock.Etc_1.Direct_KeyDown_Lock
{
    public partial class wndDirect_KeyDown_Lock : Window
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public wndDirect_KeyDown_Lock()
        {
            InitializeComponent();
        }
    }
}
