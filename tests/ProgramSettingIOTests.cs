using System.IO;
using SmartLock.Data;
using Xunit;

namespace SmartLock.Tests
{
    public class ProgramSettingIOTests
    {
        [Fact]
        public void The_use_tip_shows_until_its_sign_file_exists()
        {
            // A random temp name means no sign file exists yet, so the tip starts shown.
            string sign_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // This setting is static, so it stays changed for other tests in the process.
            Program_Settings.UseTip_SignFile_PathFilename = sign_file;
            Program_Setting_IO io = new Program_Setting_IO();

            Assert.True(io.Is_Output_UseTip());

            File.WriteAllText(sign_file, "");
            try
            {
                Assert.False(io.Is_Output_UseTip());
            }
            finally
            {
                // Deleting the file lets later runs start with the tip shown again.
                File.Delete(sign_file);
            }
        }
    }
}
