/*
 * Adds or removes a named value under the current user's Run registry key so Windows starts this
 * executable at logon. Each method opens the key for writing and checks the value before changing
 * it. Any exception raised inside the try block is discarded, including the one thrown when the
 * key is null, so callers get no result.
 */
using System.Windows.Forms; //Application.ExecutablePath.

using Microsoft.Win32;



namespace SmartLock.Etc_1
{
    public class Start_Program
    {
        public void Register_StartProgram(string program_name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                try
                {
                    // An existing value is left unchanged even if it holds a different path.
                    if (key.GetValue(program_name) == null) { key.SetValue(program_name, System.Windows.Forms.Application.ExecutablePath); }
                    key.Close();
                }
                catch { }
            }
        }


        public void Unregister_StartProgram(string program_name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                try
                {
                    if (key.GetValue(program_name) != null) { key.DeleteValue(program_name, false); }
                    key.Close();
                }
                catch { }
            }
        }
    }
}
