/*
 * Writes keys to a fresh Common_Para.ini in a random temp folder. The test checks that an
 * overwritten key reads back with its new value, that sections are kept apart, and that a missing
 * key or section reads as an empty string.
 */
using System.IO;
using Xunit;

namespace VelnoTo.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void WrittenKeysInTwoSectionsReadBack_MissingKeyGivesDefault()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = dir + "\\Common_Para.ini";   //与IniFile的路径写法相同
            try
            {
                // WritePrivateProfileString returns nonzero on success.
                Assert.NotEqual(0, IniFile.WritePrivateProfileString("Robot", "Type", "I5", path));
                IniFile.WritePrivateProfileString("Motion", "Vm", "0.5", path);
                IniFile.WritePrivateProfileString("Robot", "Speed", "2", path);
                // This overwrites the first Type value, so reading it back must give I7, not I5.
                IniFile.WritePrivateProfileString("Robot", "Type", "I7", path);
                Assert.Equal("I7", IniFile.ContentValue("Robot", "Type", path));
                Assert.Equal("2", IniFile.ContentValue("Robot", "Speed", path));
                Assert.Equal("0.5", IniFile.ContentValue("Motion", "Vm", path));
                // A missing key in an existing section and a key in a missing section both give
                // "".
                Assert.Equal("", IniFile.ContentValue("Motion", "Type", path));
                Assert.Equal("", IniFile.ContentValue("Other", "Type", path));
                Assert.True(File.Exists(Path.Combine(dir, "Common_Para.ini")));
            }
            finally
            {
                // Removes the folder and the ini file inside it, even when an assert failed.
                Directory.Delete(dir, true);
            }
        }
    }
}
