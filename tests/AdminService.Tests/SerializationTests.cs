/*
 * Round-trips a long select item through the generic serializer and a UTF-8 byte array through the
 * byte serializer, checking that both come back equal.
 */
using System.Text;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace AdminService.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void APageAndRawBytesComeBackAfterARoundTrip()
        {
            GUIFieldSelectItemLogic item = new GUIFieldSelectItemLogic();
            item.ItemText = new string('x', 500);
            item.ItemValue = 7;
            bool compressed = false;
            byte[] data = SerializationHelper<GUIFieldSelectItemLogic>.Serialize(item, ref compressed);
            // 500 repeated characters come back with the flag set to true, and the same flag is
            // then handed to Deserialize.
            Assert.True(compressed);
            GUIFieldSelectItemLogic back = SerializationHelper<GUIFieldSelectItemLogic>.Deserialize(data, compressed);
            Assert.Equal(item.ItemText, back.ItemText);
            Assert.Equal(7, back.ItemValue);

            byte[] raw = Encoding.UTF8.GetBytes(new string('y', 300));
            // compressed is reused from above as a ref argument; Serialize sets it here and
            // Deserialize reads it back.
            byte[] packed = SerializeHelper.Serialize(raw, ref compressed);
            Assert.Equal(raw, SerializeHelper.Deserialize(packed, compressed));
        }
    }
}
