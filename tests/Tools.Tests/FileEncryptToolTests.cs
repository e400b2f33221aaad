/*
 * Tests the FileEncMain form of the file encryption tool on three dummy files it writes into the
 * startup folder, with upgradeTest as the output folder. Open fills the form's three text boxes
 * with semicolon-separated file lists for the common, admin and client groups. Click presses a
 * button and closes every message box it raises. The tests then inspect what the buttons wrote:
 * per-file zips under upgradeTest, MD5 manifests under upgradeConfig, and zipped ClientConfig.xml
 * files.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileEncryptTool;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tools.Tests
{
    public class FileEncryptToolTests
    {
        static readonly string Root = Application.StartupPath;
        static readonly string Out = Path.Combine(Root, "upgradeTest");

        /// <summary>
        /// Each call rewrites the three files with fixed content, so the MD5 test can predict their
        /// hashes. upgradeConfig is created because the manifests are read from there.
        /// </summary>
        static FileEncMain Open(string common, string admin, string client)
        {
            File.WriteAllText(Path.Combine(Root, "enc_common.dll"), "common");
            File.WriteAllText(Path.Combine(Root, "enc_admin.exe"), "admin");
            File.WriteAllText(Path.Combine(Root, "enc_client.exe"), "client");
            Directory.CreateDirectory(Path.Combine(Root, "upgradeConfig"));
            var form = new FileEncMain("upgradeTest");
            form.Show();
            form.Controls["richTextBox1"].Text = common;
            form.Controls["richTextBoxAdmin"].Text = admin;
            form.Controls["richTextBoxClient"].Text = client;
            return form;
        }

        static void Click(Form form, string button)
        {
            // CloseAll answers every new form with true, so any message box the button raises is
            // closed and the click returns.
            Dialogs.CloseAll(() => ((Button)form.Controls[button]).PerformClick());
        }

        [Fact]
        public void ClearAndZipPutEachListedFileInItsOwnArchive()
        {
            using (var form = Open("enc_common.dll;\n", "enc_admin.exe;\n", "enc_client.exe;\nmissing.dll;\n"))
            {
                // Clear is expected to create the Admin and Client subfolders that Zip writes
                // into.
                Click(form, "buttonClear");
                Assert.True(Directory.Exists(Path.Combine(Out, "Admin")) && Directory.Exists(Path.Combine(Out, "Client")));
                Click(form, "buttonZip");
            }
            using (var zip = new ZipFile(Path.Combine(Out, "enc_common.dll.zip")))
            {
                Assert.Equal("enc_common.dll", zip[0].Name);
            }
            Assert.True(File.Exists(Path.Combine(Out, "Admin", "enc_admin.exe.zip")));
            // missing.dll is in the client list but does not exist, so the client folder is
            // expected to hold only the one archive.
            Assert.Equal(new[] { "enc_client.exe.zip" }, Directory.GetFiles(Path.Combine(Out, "Client")).Select(Path.GetFileName));
        }

        static string Md5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // X2 gives upper-case hex digits, so the manifest must store each MD5 in the same
                // case, hashed from the file text's ASCII bytes.
                return string.Concat(md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }

        [Fact]
        public void ManifestsHoldTheMd5OfEachExistingFileOfTheirLists()
        {
            using (var form = Open("enc_common.dll;\nmissing.dll;\n", "enc_admin.exe;\n", "enc_client.exe;\n"))
            {
                Click(form, "buttonGetFile");
            }
            var admin = new DataSet();
            admin.ReadXml(Path.Combine(Root, "upgradeConfig", "FileEncrypt_Admin.key"), XmlReadMode.ReadSchema);
            var rows = admin.Tables[0].Rows.Cast<DataRow>().ToDictionary(r => (string)r["fileName"], r => (string)r["encryptStr"]);
            // The assertion relies on the dictionary keeping row order: the admin manifest lists
            // the common file first, then the admin one, and skips missing.dll.
            Assert.Equal(new[] { "enc_common.dll", "enc_admin.exe" }, rows.Keys);
            Assert.Equal(Md5("common"), rows["enc_common.dll"]);
            Assert.Equal(Md5("admin"), rows["enc_admin.exe"]);
            var client = new DataSet();
            client.ReadXml(Path.Combine(Root, "upgradeConfig", "FileEncrypt_Client.key"), XmlReadMode.ReadSchema);
            // The client manifest also starts with the common file, so the common list goes into
            // both manifests.
            Assert.Equal(new[] { "enc_common.dll", "enc_client.exe" }, client.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["fileName"]));
        }

        [Fact]
        public void PackingZipsTheConfigFilesOfAdminAndClientOnce()
        {
            using (var form = Open("", "", ""))
            {
                Click(form, "buttonClear");
                File.WriteAllText(Path.Combine(Out, "Admin", "ClientConfig.xml"), "<SOHS/>");
                File.WriteAllText(Path.Combine(Out, "Client", "ClientConfig.xml"), "<SOHS/>");
                Click(form, "buttonConfigZip");
                // A second press must neither add another archive nor leave the xml beside it, so
                // each folder holds exactly ClientConfig.xml.zip.
                Click(form, "buttonConfigZip");
            }
            Assert.Equal(new[] { "ClientConfig.xml.zip" }, Directory.GetFiles(Path.Combine(Out, "Admin")).Select(Path.GetFileName));
            Assert.Equal(new[] { "ClientConfig.xml.zip" }, Directory.GetFiles(Path.Combine(Out, "Client")).Select(Path.GetFileName));
        }
    }
}
