/*
 * Compresses a file or a folder tree into a zip archive with SharpZipLib at level 6, optionally
 * password protected. Zip decides by what exists at the path. A folder goes through
 * ZipFileDictory, which writes the folder entry and its files, then recurses into subfolders on
 * the same output stream. A single file goes through ZipFile, and a path that is neither returns
 * false. Each file is read whole into memory, and most failures are reported as false rather than
 * thrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace StrategyStudio.Common
{
    public class ZipClass
    {
        #region    压缩文件夹 ============================
        private bool ZipFileDictory(string FolderToZip, ZipOutputStream s, string ParentFolderName)
        {
            bool res = true;
            string[] folders, filenames;
            ZipEntry entry = null;
            FileStream fs = null;
            Crc32 crc = new Crc32();
            try
            {
                // The folder's own name is the root of each entry path, so zipping "C:\data"
                // holding "a.txt" yields "data/" and "data/a.txt".
                entry = new ZipEntry(Path.Combine(ParentFolderName, Path.GetFileName(FolderToZip) + "/"));
                s.PutNextEntry(entry);
                s.Flush();

                filenames = Directory.GetFiles(FolderToZip);
                foreach (string file in filenames)
                {
                    fs = File.OpenRead(file);

                    // The whole file is loaded into one buffer so its size and CRC are known
                    // before its entry header is written.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    entry = new ZipEntry(Path.Combine(ParentFolderName, Path.GetFileName(FolderToZip) + "/" + Path.GetFileName(file)));
                    entry.DateTime = DateTime.Now;
                    entry.Size = fs.Length;

                    fs.Close();

                    crc.Reset();
                    crc.Update(buffer);

                    entry.Crc = crc.Value;
                    s.PutNextEntry(entry);



                    s.Write(buffer, 0, buffer.Length);

                }
            }
            catch
            {
                // An exception stops this folder's remaining files, but its subfolders are still
                // processed below. The method then returns false even if they all succeed.
                res = false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (entry != null)
                {
                    entry = null;
                }
                GC.Collect();
                GC.Collect(1);
            }

            folders = Directory.GetDirectories(FolderToZip);
            // Each subfolder is zipped with this folder's name added to the parent path, and the
            // first one that fails ends the loop with false.
            foreach (string folder in folders)
                if (!ZipFileDictory(folder, s, Path.Combine(ParentFolderName, Path.GetFileName(FolderToZip))))
                    return false;

            return res;
        }


        private bool ZipFileDictory(string FolderToZip, string ZipedFile, string Password)
        {
            if (!Directory.Exists(FolderToZip))
                return false;
            ZipOutputStream s1 = new ZipOutputStream(File.Create(ZipedFile));
            s1.SetLevel(6);

            // Password must not be null, because Trim is called on it. An all-whitespace value
            // means no encryption, and surrounding spaces are removed before use.
            if (!string.IsNullOrEmpty(Password.Trim()))
            {
                s1.Password = Password.Trim();
            }

            bool res1;
            try
            {
                res1 = ZipFileDictory(FolderToZip, s1, "");
            }
            finally
            {
                // Finish writes the archive's closing directory even when zipping failed, so
                // whatever entries were written stay in a readable archive on disk.
                s1.Finish();
                s1.Close();
            }

            return res1;

        }
        #endregion


        #region    压缩文件 =============================
        private bool ZipFile(string FileToZip, string ZipedFile, string Password)
        {
            if (!File.Exists(FileToZip))
                throw new FileNotFoundException("指定要压缩的文件: " + FileToZip +" 不存在!");

            FileStream ZipFile = null;
            ZipOutputStream ZipStream = null;
            ZipEntry ZipEntry = null;
            bool res = true;

            try
            {
                ZipFile = File.OpenRead(FileToZip);
                byte[] buffer = new byte[ZipFile.Length];
                ZipFile.Read(buffer, 0, buffer.Length);
                ZipFile.Close();

                ZipFile = File.Create(ZipedFile);
                ZipStream = new ZipOutputStream(ZipFile);
                if (!string.IsNullOrEmpty(Password.Trim()))
                {
                    ZipStream.Password = Password.Trim();
                }
                // The single entry is named by the file name alone, with no folder path.
                ZipEntry = new ZipEntry(Path.GetFileName(FileToZip));
                ZipStream.PutNextEntry(ZipEntry);
                ZipStream.SetLevel(6);


                ZipStream.Write(buffer, 0, buffer.Length);
            }
            catch
            {
                res = false;
            }
            finally
            {
                if (ZipEntry != null)
                {
                    ZipEntry = null;
                }
                if (ZipStream != null)
                {
                    ZipStream.Finish();
                    ZipStream.Close();
                }
                if (ZipFile != null)
                {
                    ZipFile.Close();
                    ZipFile = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
            return res;
        }
        #endregion


        
        public bool Zip(string FileToZip, string ZipedFile, string Password)
        {
            if (Directory.Exists(FileToZip))
                return ZipFileDictory(FileToZip, ZipedFile, Password);
            else if(File.Exists(FileToZip))
                return ZipFile(FileToZip, ZipedFile, Password);
            return false;
        }

        public bool Zip(string FileToZip, string ZipedFile)
        {
            // An empty password selects an unencrypted archive.
            return Zip(FileToZip, ZipedFile, "");
        }


    }



}
