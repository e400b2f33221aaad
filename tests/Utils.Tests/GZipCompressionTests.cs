/*
 * Checks that GZipCompression shrinks a very repetitive buffer (5000 'a' characters plus a short
 * tail) and that decompressing it gives back the identical bytes.
 */
using System.Text;
using Pridedor.Liger.Utils.Compress;
using Xunit;

namespace Utils.Tests
{
    public class GZipCompressionTests
    {
        [Fact]
        public void CompressThenDecompressGivesTheBytesBack()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 5000) + "tail");
            var gzip = new GZipCompression();
            byte[] packed = gzip.Compress(data);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, gzip.Decompress(packed));
        }
    }
}
