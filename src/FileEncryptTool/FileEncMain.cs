/*
 * A Windows Forms tool that builds an upgrade package from files in the application folder. It
 * does this in numbered steps, each run by a button. Step 1 resets the output folder named by
 * productorName and creates its Admin and Client subfolders. Step 2 zips each listed file into
 * that folder. Step 3 writes MD5 manifests and starts upgrade.bat. Step 4 zips any loose files
 * left in Admin and Client, then reports. Three text boxes hold semicolon-separated file names
 * relative to Application.StartupPath; the common list goes into both the admin and client
 * outputs. The steps share sb for messages and progressBar1 for progress, and step 4 relies on
 * step 1 having created the subfolders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace FileEncryptTool
{
    public partial class FileEncMain : Form
    {
        /// <summary>
        /// Collects warning text from GetZipFile and ExecuteBAT across button clicks; nothing in
        /// this class clears it, so the report in buttonConfigZip_Click also shows messages from
        /// earlier steps.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Name of the output folder under the application folder, and the argument passed to
        /// upgrade.bat; defaults to "upgrade" unless the second constructor supplies another name.
        /// </summary>
        string productorName = "upgrade";
        public FileEncMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Lets the caller choose the output folder name, which every step then uses in its paths.
        /// </summary>
        public FileEncMain(string productorN)
        {
            InitializeComponent();
            productorName = productorN;
        }
        private int m_step = -1;
        /// <summary>
        /// Step 3: writes the admin manifest, then the client manifest, then starts upgrade.bat
        /// without waiting for it to finish.
        /// </summary>
        private void buttonGetFile_Click(object sender, EventArgs e)
        {
            m_step++;
            SetControlEnable();

            WriteAdminfiles();
            WriteClientfiles();
            ExecuteBAT();

        }
        /// <summary>
        /// Builds the admin manifest from the common list plus the Admin list. Each entry is
        /// trimmed of newlines and kept only if that file exists under the startup folder; the
        /// manifest records its relative name and MD5. It is written as XML with schema to
        /// upgradeConfig\FileEncrypt_Admin.key, a folder this method does not create.
        /// </summary>
        private void WriteAdminfiles()
        {
            string[] generalfiles = GetFiles(Application.StartupPath, richTextBox1.Text, SearchOption.AllDirectories);
            string[] currentfiles = GetFiles(Application.StartupPath, richTextBoxAdmin.Text, SearchOption.AllDirectories);

            ArrayList al = new ArrayList();
            al.AddRange(generalfiles);
            // A name that appears in both lists is added twice, so it gets two rows.
            al.AddRange(currentfiles);

            DataSet ds = new DataSet("FileEncrypt");
            DataTable dt = new DataTable("files");

            dt.Columns.Add("fileName", Type.GetType("System.String"));
            dt.Columns.Add("encryptStr", Type.GetType("System.String"));
            string fileName = "";
           
            progressBar1.Value = 0;
            // The bar counts every list entry, including blanks and missing files that produce no
            // row.
            progressBar1.Maximum = al.Count;

            foreach (string sz in al)
            {
                DataRow dr = dt.NewRow();
                // Entries split from box text such as "a.exe;\nb.dll;" arrive as "\nb.dll", so the
                // newline must go before the path is built.
                fileName = sz.Replace("\n", "");
                // An empty entry gives a path ending in a backslash, which names a directory, so
                // File.Exists is false and the entry is skipped.
                if (File.Exists(Application.StartupPath + "\\" + fileName))
                {
                    dr["fileName"] = fileName;
                    dr["encryptStr"] = GetFileMD5(Application.StartupPath + "\\" + fileName);
                    dt.Rows.Add(dr);
                }

                // Guarding against Maximum avoids the ArgumentOutOfRangeException that ProgressBar
                // throws for a Value above Maximum.
                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
            }
            ds.Tables.Add(dt);
            // WriteSchema embeds the column types so that a reader using XmlReadMode.ReadSchema,
            // as button1_Click does, gets the same table shape back.
            ds.WriteXml(Application.StartupPath + "\\upgradeConfig" + "\\FileEncrypt_Admin.key", XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Same as WriteAdminfiles but pairs the common list with the Client list and writes
        /// FileEncrypt_Client.key.
        /// </summary>
        private void WriteClientfiles()
        {
            string[] generalfiles = GetFiles(Application.StartupPath, richTextBox1.Text, SearchOption.AllDirectories);
            string[] currentfiles = GetFiles(Application.StartupPath, richTextBoxClient.Text, SearchOption.AllDirectories);

            ArrayList al = new ArrayList();
            al.AddRange(generalfiles);
            al.AddRange(currentfiles);

            DataSet ds = new DataSet("FileEncrypt");
            DataTable dt = new DataTable("files");
            dt.Columns.Add("fileName", Type.GetType("System.String"));
            dt.Columns.Add("encryptStr", Type.GetType("System.String"));
            string fileName = "";

            progressBar1.Value = 0;
            progressBar1.Maximum = al.Count;

            foreach (string sz in al)
            {
                DataRow dr = dt.NewRow();
                fileName = sz.Replace("\n", "");
                if (File.Exists(Application.StartupPath + "\\" + fileName))
                {
                    dr["fileName"] = fileName;
                    dr["encryptStr"] = GetFileMD5(Application.StartupPath + "\\" + fileName);
                    dt.Rows.Add(dr);
                }

                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
            }
            ds.Tables.Add(dt);
            ds.WriteXml(Application.StartupPath + "\\upgradeConfig" + "\\FileEncrypt_Client.key", XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Case-insensitive membership test: it returns true as soon as any element matches str
        /// ignoring case, and false for an empty array.
        /// </summary>
        bool isContinue(string str, string[] source)
        {
            foreach (string str1 in source)
            {
                if (str1.ToLower() == str.ToLower())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns searchPattern split on ';' and nothing more. For example "a.exe;\nb.dll;" gives
        /// "a.exe", "\nb.dll" and "", which is why every caller strips "\n" and tolerates empty
        /// names.
        /// </summary>
        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            string[] reStr;
            reStr = searchPattern.Split(';');
            return reStr;
        }
        /// <summary>生成MD5摘要</summary>
        /// <param name="filename">要验证的文件名</param>
        public string GetFileMD5(string filename)
        {
            try
            {
                // The file is opened read-only and hashed as a stream, so the whole file is never
                // loaded into memory at once.
                FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
                MD5 md5 = MD5.Create();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                // BitConverter yields uppercase pairs such as "9E-10-7D"; removing the dashes
                // leaves a 32-character uppercase hex string, the form stored in and compared
                // against the manifests.
                return BitConverter.ToString(retVal).Replace("-", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Checks files against FileEncrypt.key, read from the current working directory rather
        /// than the startup folder. For each row it reports the file as missing, identical, or
        /// different by recomputing the MD5 and comparing the hex strings exactly.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            ds.ReadXml("FileEncrypt.key", XmlReadMode.ReadSchema);
            string str = "";
            StringBuilder sbr = new StringBuilder();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (!File.Exists(Application.StartupPath + "\\" + dr["fileName"].ToString()))
                {
                    sbr.AppendFormat("文件名:{0} 文件丢失^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^! \r\n", dr["fileName"].ToString());
                    continue;
                }
                str = GetFileMD5(Application.StartupPath + "\\" + dr["fileName"].ToString());
                sbr.AppendFormat("文件名:{0} 结果:{1} \r\n", dr["fileName"].ToString(), str == dr["encryptStr"].ToString() ? "文件相同**!" : "文件不同^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^!");
            }
            MessageBox.Show("文件对比结果:" + sbr.ToString(), "文件对比", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void FileEncMain_Load(object sender, EventArgs e)
        {
            // Runs once when the form loads, so m_step has already advanced from -1 to 0 before
            // any button is clicked.
            m_step++;
            SetControlEnable();
        }

        /// <summary>
        /// Step 2: zips the common files into the output folder root, Admin files into Admin, and
        /// Client files into Client, each as name.zip, and finally zips DLAction.bat.
        /// </summary>
        private void buttonZip_Click(object sender, EventArgs e)
        {
            m_step++;
            SetControlEnable();

            bool reBool = false;
            string filesStr = "";
            string[] generalfiles = GetFiles(Application.StartupPath, richTextBox1.Text, SearchOption.AllDirectories);
            progressBar1.Value = 0;
            progressBar1.Maximum = generalfiles.Length;

            foreach (string sz in generalfiles)
            {
                filesStr = sz.Replace("\n", "");
                if (filesStr == "")
                {
                    continue;
                }
                // A file name containing a subfolder, such as "lib\x.dll", produces a nested
                // target path; GetZipFile creates the missing directories.
                reBool = GetZipFile(Application.StartupPath + "\\" + filesStr, Application.StartupPath + "\\" + productorName + "\\" + filesStr + ".zip");

                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
                // Only a thrown zip error makes GetZipFile return false; a missing source returns
                // true, so this loop keeps going past missing files.
                if (!reBool)
                {
                    return;
                }
            }
            string[] currentfiles = GetFiles(Application.StartupPath, richTextBoxAdmin.Text, SearchOption.AllDirectories);
            progressBar1.Value = 0;
            progressBar1.Maximum = currentfiles.Length;

            foreach (string sz in currentfiles)
            {
                filesStr = sz.Replace("\n", "");
                if (filesStr == "")
                {
                    continue;
                }
                GetZipFile(Application.StartupPath + "\\" + filesStr, Application.StartupPath + "\\" + productorName + "\\Admin\\" + filesStr + ".zip");

                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
                if (!reBool)
                {
                    return;
                }
            }
            string[] currentfilesClient = GetFiles(Application.StartupPath, richTextBoxClient.Text, SearchOption.AllDirectories);
            progressBar1.Value = 0;
            progressBar1.Maximum = currentfilesClient.Length;

            foreach (string sz in currentfilesClient)
            {
                filesStr = sz.Replace("\n", "");
                if (filesStr == "")
                {
                    continue;
                }
                GetZipFile(Application.StartupPath + "\\" + filesStr, Application.StartupPath + "\\" + productorName + "\\Client\\" + filesStr + ".zip");
                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
                if (!reBool)
                {
                    return;
                }
            }
            // DLAction.bat is always packed into the output folder root; if it is absent, only a
            // note is added to sb.
            GetZipFile(Application.StartupPath + "\\DLAction.bat", Application.StartupPath + "\\" + productorName + "\\DLAction.bat.zip");
            if (progressBar1.Value < progressBar1.Maximum)
            {
                progressBar1.Value = progressBar1.Value + 1;
            }
        }
        /// <summary>
        /// Step 4: in Admin and then Client, wraps each file that lacks a .zip extension into a
        /// sibling "name.ext.zip" and deletes the original once zipping succeeds. It stops at the
        /// first failure. Directory.GetFiles throws if step 1 has not created these folders.
        /// </summary>
        void ExcuteConfigFileZip()
        {
            string[] currentfiles = Directory.GetFiles(Application.StartupPath + "\\" + productorName + "\\Admin\\");
            //压缩文件
            bool reBool = true;
            progressBar1.Value = 0;
            progressBar1.Maximum = currentfiles.Length;

            foreach (string sz in currentfiles)
            {
                // Path.GetExtension keeps the leading dot and compares with case, so only a
                // lowercase ".zip" is left alone.
                if (Path.GetExtension(sz) != ".zip")
                {
                    reBool = GetZipFile(sz, sz + ".zip");
                    // The source is deleted only after the archive has been written, so a failed
                    // zip leaves the original in place.
                    if (reBool)
                        File.Delete(sz);
                }

                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
                if (!reBool)
                {
                    return;
                }
            }
            string[] currentfilesClient = Directory.GetFiles(Application.StartupPath + "\\" + productorName + "\\Client\\");
            progressBar1.Value = 0;
            progressBar1.Maximum = currentfilesClient.Length;

            foreach (string sz in currentfilesClient)
            {
                if (Path.GetExtension(sz) != ".zip")
                {
                    reBool = GetZipFile(sz, sz + ".zip");
                    if (reBool)
                        File.Delete(sz);
                }


                if (progressBar1.Value < progressBar1.Maximum)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                }
                if (!reBool)
                {
                    return;
                }
            }

        }

        /// <summary>
        /// Runs upgrade.bat by starting a hidden cmd.exe with redirected input and writing each
        /// line of the batch file to it, followed by "exit". It then blocks until cmd ends, because
        /// the process never exits without that final command.
        /// </summary>
        void ExcuteBatFile()
        {
            if (File.Exists(Application.StartupPath + @"\upgradeConfig\upgrade.bat"))
            {
                using (StreamReader sr = new StreamReader(Application.StartupPath + @"\upgradeConfig\upgrade.bat"))
                {
                    Process p = new Process();

                    p.StartInfo.FileName = "cmd.exe";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardInput = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    string str;

                    while (sr.Peek() != -1)
                    {
                        str = sr.ReadLine();
                        p.StandardInput.WriteLine(str);
                    }

                    sr.Close();
                    p.StandardInput.WriteLine("exit");
                    p.WaitForExit();
                    p.Close();
                }


            }
        }



        /// <summary>
        /// Starts upgrade.bat through the shell with productorName as its argument and returns once
        /// the process has started, not when it finishes. A missing batch file or a failed start
        /// adds a note to sb and returns false; an exception returns false with no note.
        /// </summary>
        bool ExecuteBAT()
        {
            Process p = new Process();

            if (File.Exists(Application.StartupPath + @"\upgradeConfig\upgrade.bat"))
            {
                try
                {
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.FileName = Application.StartupPath + @"\upgradeConfig\upgrade.bat";
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.Arguments = productorName;
                    if (p.Start())
                    {
                        return true;
                    }
                    sb.AppendFormat("执行bat文件失败！");
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // Close releases this Process object's handle only; the started batch keeps
                    // running.
                    p.Close();
                }


            }
            sb.AppendFormat("bat文件没找到！");
            return false;
        }
        /// <summary>
        /// Compresses one file into a new single-entry zip archive, overwriting any target. A
        /// missing source only adds a note to sb and returns true, so callers treat it as success.
        /// Any exception is shown in a message box and returns false.
        /// </summary>
        bool GetZipFile(string sourceFileName, string targetFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                sb.AppendFormat("文件名：{0} 没找到!", sourceFileName);
                return true;
            }
            try
            {
                string targetDir = Path.GetDirectoryName(targetFileName);
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }
                using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(targetFileName)))
                {
                    // Level 9 is SharpZipLib's strongest deflate setting.
                    zipStream.SetLevel(9);

                    byte[] buffer = new byte[4096]; //缓冲区大小

                    string entryName = sourceFileName; //ZipEntry的名字

                    // The entry uses only the file name, so the archive holds no folder structure
                    // even when the source sits in a subfolder.
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ZipEntry(Path.GetFileName(entryName));

                    entry.DateTime = DateTime.Now;
                    zipStream.PutNextEntry(entry);

                    using (FileStream fs = File.OpenRead(entryName))
                    {
                        int sourceBytes;
                        do
                        {
                            // Copies in 4096-byte chunks. The last Read returns 0, writing zero
                            // bytes changes nothing, and the loop then ends.
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            zipStream.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                    // Finish writes the zip central directory; without it the archive would be
                    // unreadable.
                    zipStream.Finish();
                    zipStream.Close();
                }
                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0} 文件压缩失败!原因:{1}", sourceFileName, ex.Message), "DTS Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        private void SetControlEnable()
        {
        }

        /// <summary>
        /// Step 1: recursively deletes the output folder and everything in it, then recreates the
        /// empty Admin and Client subfolders that steps 2 and 4 write into. Any I/O error is shown
        /// instead of thrown.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            m_step++;
            SetControlEnable();

            try
            {
                if (Directory.Exists(Application.StartupPath + "\\" + productorName))
                {
                    Directory.Delete(Application.StartupPath + "\\" + productorName, true);

                }
                if (!Directory.Exists(Application.StartupPath + "\\" + productorName + "\\Admin"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\" + productorName + "\\Admin");
                }
                if (!Directory.Exists(Application.StartupPath + "\\" + productorName + "\\Client"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\" + productorName + "\\Client");
                }
                MessageBox.Show("清空文件夹成功!", "DTS Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("清空文件夹失败!原因:{0}", ex.Message), "DTS Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// After zipping the loose files, shows every note gathered in sb, or a completion message
        /// if none was recorded.
        /// </summary>
        private void buttonConfigZip_Click(object sender, EventArgs e)
        {
            m_step++;
            SetControlEnable();

            ExcuteConfigFileZip();
            if (sb.Length > 0)
            {
                MessageBox.Show(sb.ToString(), "文件对比", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                MessageBox.Show("加密文件生成完成!", "文件对比", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
