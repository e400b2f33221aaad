/*
 * Tests how SSMessageContainer parses one Lua table-constructor row into FieldInfoDic, and that
 * its ToString output parses back to the same fields. Numbers come back typed Double and text
 * typed String, and keys may be bare or bracketed strings. Text that is not a braced key=value row
 * raises FormatException.
 */
using StrategyMonitor.Server;
using Xunit;

namespace LuaFrameWork.Tests
{
    public class SSMessageContainerTests
    {
        [Fact]
        public void RowOfLuaTableTextBecomesTypedFields()
        {
            // Fields may be separated by a comma or a semicolon, and a bracketed key may contain a
            // space. A single-quoted value turns its escaped double quotes into plain quote
            // characters.
            SSMessageContainer msg = new SSMessageContainer("{ Code = \"600000\", [\"Last Price\"]=12.5; Note='a \\\"b\\\"' }");

            Assert.Equal(3, msg.FieldInfoDic.Count);
            Assert.Equal("600000", msg.FieldInfoDic["Code"].FieldValue);
            Assert.Equal((int)SSMessageContainer.FieldType.Type_String, msg.FieldInfoDic["Code"].FieldType);
            Assert.Equal(12.5, msg.FieldInfoDic["Last Price"].FieldValue);
            Assert.Equal((int)SSMessageContainer.FieldType.Type_Double, msg.FieldInfoDic["Last Price"].FieldType);
            Assert.Equal("a \"b\"", msg.FieldInfoDic["Note"].FieldValue);
        }

        [Fact]
        public void ToStringIsReadBackAsTheSameFields()
        {
            SSMessageContainer msg = new SSMessageContainer();
            msg.FieldInfoDic["Qty"] = new SSMessageContainer.FieldInfo { FieldName = "Qty", FieldType = 0, FieldValue = 300 };
            msg.FieldInfoDic["Side"] = new SSMessageContainer.FieldInfo { FieldName = "Side", FieldType = 2, FieldValue = "B\n" };

            // Qty was stored as an int with type 0 but is read back as the double 300.0. The
            // newline in Side survives ToString's quoting.
            SSMessageContainer copy = new SSMessageContainer(msg.ToString());

            Assert.Equal(300.0, copy.FieldInfoDic["Qty"].FieldValue);
            Assert.Equal("B\n", copy.FieldInfoDic["Side"].FieldValue);
        }

        [Fact]
        public void TextThatIsNotATableRowIsRejected()
        {
            // The first text has no braces, and the second has no '=' between key and value.
            Assert.Throws<System.FormatException>(() => new SSMessageContainer("Code=1"));
            Assert.Throws<System.FormatException>(() => new SSMessageContainer("{Code 1}"));
        }
    }
}
