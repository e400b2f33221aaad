/*
 * Checks that IniFile keeps a setting in the file on disk and can read a file written outside it.
 * Each test works in its own random folder under the temp path, so no run sees another run's file.
 * A new IniFile is made for each call, so the value read back is not one held by the writer's
 * instance.
 */
using System.IO;
using ObdaNor.BRIVIFENGui.Helper;
using Xunit;

namespace Native.Tests
{
    /// <summary>
    /// The launcher's IniFile reads and writes its settings through kernel32's private-profile
    /// functions, which the Windows API stand-in serves under Mono.
    /// </summary>
    public class IniSettingsTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void A_value_written_is_read_back_by_the_next_reader()
        {
            // The folder is joined with a backslash, as a Windows path, rather than with
            // Path.Combine; the folder is new, so the first write is what creates the file.
            string file = NewFolder() + "\\dump.ini";
            new IniFile(file).IniWriteValue("setting", "ver", "8.8.1.0");
            new IniFile(file).IniWriteValue("setting", "ver", "8.9.0.0");

            Assert.Equal("8.9.0.0", new IniFile(file).IniReadValue("setting", "ver"));
        }

        [Fact]
        public void Reads_a_file_another_program_wrote_ignoring_case_and_spaces()
        {
            string dir = NewFolder();
            // The file on disk is Dump.INI with section Setting and key Ver padded by spaces,
            // while the reader asks for dump.ini, setting and ver, so the match must ignore case
            // in file name, section and key and trim the spaces around key and value.
            File.WriteAllText(Path.Combine(dir, "Dump.INI"),
                "; written elsewhere\r\n[Other]\r\nver=1\r\n[Setting]\r\n  Ver = 8.8.1.0 \r\n");
            IniFile ini = new IniFile(dir + "\\dump.ini");

            Assert.Equal("8.8.1.0", ini.IniReadValue("setting", "ver"));
            // A key missing from a section that exists reads as the empty string.
            Assert.Equal("", ini.IniReadValue("setting", "missing"));
        }
    }
}
