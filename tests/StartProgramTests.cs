using Microsoft.Win32;
using SmartLock.Etc_1;
using Xunit;

namespace SmartLock.Tests
{
    public class StartProgramTests
    {
        const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// A name of its own keeps the tests away from other entries under the Run key.
        /// </summary>
        const string Name = "SmartLock_Test";

        public StartProgramTests()
        {
            // Windows always has the Run key; Mono's own registry has it only once made.
            Registry.CurrentUser.CreateSubKey(RunKey).Close();
        }

        static object Value()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                // A missing name yields null, which the unregister check relies on.
                return key.GetValue(Name);
            }
        }

        [Fact]
        public void Register_writes_the_executable_path_and_Unregister_removes_it()
        {
            Start_Program starter = new Start_Program();

            starter.Register_StartProgram(Name);
            Assert.Equal(System.Windows.Forms.Application.ExecutablePath, Value());

            starter.Unregister_StartProgram(Name);
            Assert.Null(Value());
        }

        [Fact]
        public void Register_keeps_a_value_that_is_already_there()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey, true))
            {
                key.SetValue(Name, "old path");
            }

            new Start_Program().Register_StartProgram(Name);
            Assert.Equal("old path", Value());

            // Without this removal, the first test would find "old path" kept and fail its
            // equality check.
            new Start_Program().Unregister_StartProgram(Name);
        }
    }
}
