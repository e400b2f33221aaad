/*
 * Round-trips data through three archivers. SingleFileArchiver turns one file into bytes and back.
 * DirectoryArchiver packs a folder tree and unpacks it under another root. MultiFileArchiver packs
 * an explicit list of paths under a source folder. Each test works in Guid-named temp folders from
 * NewDir and deletes them at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pridedor.Liger.Utils.Compress;
using Xunit;

namespace Utils.Tests
{
    public class CompressTests
    {
        /// <summary>
        /// A new empty folder with a unique name, so tests cannot collide.
        /// </summary>
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "compress-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void SingleFileArchiverCompressesAFile()
        {
            string dir = NewDir();
            string file = Path.Combine(dir, "a.txt");
            // 3000 repeated characters compress well, and any truncation would show up as a byte
            // mismatch in the comparison.
            File.WriteAllText(file, new string('x', 3000));
            var archiver = new SingleFileArchiver();

            byte[] packed = archiver.FileCompress(file);

            Assert.Equal(File.ReadAllBytes(file), archiver.Decompress(packed));
            // A path that does not exist yields null rather than an exception.
            Assert.Null(archiver.FileCompress(Path.Combine(dir, "missing.txt")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DirectoryArchiverRestoresAFolderTree()
        {
            string source = NewDir();
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "top.txt"), "top");
            File.WriteAllText(Path.Combine(source, "sub", "inner.txt"), "inner");
            string target = NewDir();

            var archiver = new DirectoryArchiver();
            // The bytes from DirectoryCompress go straight into DirectoryDecompress. The target is
            // an existing empty folder from NewDir.
            archiver.DirectoryDecompress(target, archiver.DirectoryCompress(source));

            Assert.Equal("top", File.ReadAllText(Path.Combine(target, "top.txt")));
            // inner.txt coming back under sub shows that the folder layout below the root is kept.
            Assert.Equal("inner", File.ReadAllText(Path.Combine(target, "sub", "inner.txt")));
            Directory.Delete(source, true);
            Directory.Delete(target, true);
        }

        [Fact]
        public void MultiFileArchiverSkipsFilesItCannotRead()
        {
            string source = NewDir();
            string file = Path.Combine(source, "here.txt");
            File.WriteAllText(file, "here");
            string target = NewDir();

            var archiver = new MultiFileArchiver();
            // gone.txt never exists and comes first in the list, so the archiver has to carry on
            // past the unreadable path to pack here.txt.
            byte[] packed = archiver.Compress(source, new List<string> { Path.Combine(source, "gone.txt"), file });
            archiver.Decompress(target, packed);

            // Directory.GetFiles is not recursive, so this checks that the target root holds
            // here.txt and nothing else.
            Assert.Equal(new[] { "here.txt" }, Directory.GetFiles(target).Select(Path.GetFileName));
            Directory.Delete(source, true);
            Directory.Delete(target, true);
        }
    }
}
