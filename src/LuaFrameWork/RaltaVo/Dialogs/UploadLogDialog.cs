/*
 * All the work runs when the dialog loads. It asks for a zip path, copies every file from the two
 * log folders into a temporary folder named after that path, then zips and deletes that folder.
 * The dialog closes itself afterwards, whether or not the user cancelled.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Gathers the client's log files (the event library's Logs folder under the configuration
    /// directory, and the program's log folder) into one zip file the user sends on.
    /// </summary>
    public class UploadLogDialog : BaseDialog
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Zip files (*.zip)|*.zip";
                dialog.FileName = string.Format("{0}_{1:yyyyMMddHHmmss}_Logs.zip", CallBackClass.OwnerID, DateTime.Now);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    string logs = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(dialog.FileName));
                    foreach (string folder in new string[] { CallBackClass.GetDBDirectory() + "\\Logs", Application.StartupPath + "\\log" })
                    {
                        if (Directory.Exists(folder))
                        {
                            foreach (string file in Directory.GetFiles(folder))
                            {
                                // The temporary folder is only created when a file is about to be
                                // copied, so the Exists check below is what tells whether any log
                                // was found. Overwrite is on, so when a file name appears in both
                                // folders, the copy from the program's log folder wins.
                                Directory.CreateDirectory(logs);
                                File.Copy(file, Path.Combine(logs, Path.GetFileName(file)), true);
                            }
                        }
                    }
                    if (Directory.Exists(logs))
                    {
                        // Zips only the files directly inside the temporary folder, with recursion
                        // off and no filter, before it is deleted.
                        new FastZip().CreateZip(dialog.FileName, logs, false, null);
                        Directory.Delete(logs, true);
                        MessageBox.Show("日志已打包: " + dialog.FileName, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("没有日志文件!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            this.Close();
        }
    }
}
