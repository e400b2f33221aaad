/*
 * Extracts a zip archive, optionally password protected, into a folder entry by entry through
 * SharpZipLib's ZipInputStream. A missing archive is silently ignored, and the target folder is
 * created if needed. Entries that resolve outside the folder are skipped. Errors from opening,
 * reading or writing propagate after the finally block has closed the streams.
 */
using System;

using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace StrategyStudio.Common
{
    public class UnZipClass
    {

        public static void UnZip(string FileToUpZip, string ZipedFolder, string Password)
        {
            if (!File.Exists(FileToUpZip))
            {
                return;
            }
            if (!Directory.Exists(ZipedFolder))
            {
                Directory.CreateDirectory(ZipedFolder);
            }

            ZipInputStream s = null;
            ZipEntry theEntry = null;
            string fileName;
            FileStream streamWriter = null;

            // The trailing separator makes the prefix test below exact. With base "C:\out\", a
            // path in the sibling folder "C:\out2\" does not match, which "C:\out" alone would
            // allow.
            string baseFolder = Path.GetFullPath(ZipedFolder);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFolder.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }

            try
            {
                s = new ZipInputStream(File.OpenRead(FileToUpZip));

                s.Password = Password;
                while ((theEntry = s.GetNextEntry()) != null)
                {

                    if (theEntry.Name != String.Empty)
                    {

                        fileName = Path.Combine(ZipedFolder, theEntry.Name);

                        string fullName = Path.GetFullPath(fileName);
                        // Example: an entry named "..\x.txt" resolves to the parent of the target
                        // folder, fails this test and is not written.
                        if (!fullName.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // Names ending in a slash are directory entries, so only the folder is
                        // created.
                        if (fileName.EndsWith("/") || fileName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(fileName);
                            continue;
                        }
                        streamWriter = File.Create(fileName);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // Copies in 2048-byte chunks until Read returns 0 at the end of the
                            // current entry.
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        // The writer is closed here for each entry so the variable can be reused;
                        // the finally block only closes a writer left open by an exception.
                        streamWriter.Close();
                        streamWriter = null;
                    }
                }
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter = null;
                }
                if (theEntry != null)
                {
                    theEntry = null;
                }
                if (s != null)
                {
                    s.Close();
                    s = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
        }
    }
}
