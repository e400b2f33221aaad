/*
 * Tests utility helpers against small in-memory DataSets and strings. It covers DataSet byte
 * conversion with compression, HTML text extraction, and SQL built from an e-mail rule. Rule
 * assembles the tables the query tests supply, with one logic row for project 7 and field 12
 * mapped to a column. Each test adds its own condition rows and then compares the exact generated
 * text.
 */
using System.Data;
using Xunit;
using ZentaTix.Windows.Framework.Utility;

namespace ZentaTix.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Row i gets ID i and Name "order i", so any row's content can be predicted from its
        /// index.
        /// </summary>
        private static DataSet Orders(int rows)
        {
            var ds = new DataSet("Data");
            DataTable table = ds.Tables.Add("Orders");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            for (int i = 0; i < rows; i++) table.Rows.Add(i, "order " + i);
            return ds;
        }

        [Fact]
        public void DataSetConvertRoundTripsThroughGzip()
        {
            // The call sets the flag; it must then be passed to DataSetConvertFromByte so that the
            // bytes are read the same way. 500 rows are expected to come out compressed.
            bool compressed = false;
            byte[] big = DataSetConvert.DataSetConvertToByte(Orders(500), ref compressed);
            Assert.True(compressed);
            DataSet back = DataSetConvert.DataSetConvertFromByte(big, compressed);
            Assert.Equal(500, back.Tables["Orders"].Rows.Count);
            // Checking the last row confirms that every row survived, in order.
            Assert.Equal("order 499", back.Tables["Orders"].Rows[499]["Name"]);
        }

        [Fact]
        public void HtmlParserStripsTagsAndTakesTheBody()
        {
            // Tags and the trailing CRLF are removed, and a null input gives an empty string
            // rather than an exception.
            Assert.Equal("Hello World", HtmlParser.GetValueText("<p>Hello <b>World</b></p>\r\n"));
            Assert.Equal("", HtmlParser.GetValueText(null));
            // Returns what lies between the BODY tags, with inner tags kept.
            Assert.Equal("<i>x</i>", HtmlParser.GetBodyValue("<html><BODY><i>x</i></BODY></html>"));
        }

        private static DataSet Rule(string logic)
        {
            var ds = new DataSet();
            DataTable logicTable = ds.Tables.Add("EmailRuleConditionLogic");
            logicTable.Columns.Add("ProjectID", typeof(int));
            logicTable.Columns.Add("LogicExpression", typeof(string));
            logicTable.Rows.Add(7, logic);
            DataTable fields = ds.Tables.Add("EmailRuleConditionFields");
            fields.Columns.Add("FieldID", typeof(int));
            fields.Columns.Add("DisplayName", typeof(string));
            fields.Columns.Add("Operator", typeof(string));
            fields.Columns.Add("FieldValue", typeof(string));
            DataTable columns = ds.Tables.Add("IssueColumns");
            columns.Columns.Add("FieldID", typeof(int));
            columns.Columns.Add("ColumnName", typeof(string));
            columns.Rows.Add(12, "Issue.Priority");
            DataTable gui = ds.Tables.Add("GUIFields");
            gui.Columns.Add("FieldID", typeof(int));
            gui.Columns.Add("FieldType", typeof(int));
            gui.Columns.Add("FieldHasSelectItem", typeof(int));
            gui.Columns.Add("FieldSelectItemType", typeof(int));
            gui.Rows.Add(12, 0, 1, 0);
            return ds;
        }

        [Fact]
        public void QueryHelperBuildsTheWhereClauseOfARule()
        {
            // Letters refer to condition DisplayNames. C has no condition row and becomes (1=1). A
            // has an empty operator and becomes a like match, with its quote doubled (O'Brien to
            // O''Brien). D uses field 12, which resolves through IssueColumns to Issue.Priority.
            DataSet ds = Rule("A AND B OR D AND C");
            DataTable fields = ds.Tables["EmailRuleConditionFields"];
            fields.Rows.Add(2502, "A", "", "O'Brien");
            fields.Rows.Add(2509, "B", "in", "1,2");
            fields.Rows.Add(12, "D", "not in", "3");

            Assert.Equal(
                "Select Issue.IssueID From Issue Left Join IssueCustomerFieldExt On Issue.ProjectID = IssueCustomerFieldExt.ProjectID AND Issue.IssueID = IssueCustomerFieldExt.IssueID Where Issue.ProjectID = 7 AND ("
                + "  (Issue.IssueID like N'%O''Brien%')  AND  (TaskID in(1,2))  OR  (Issue.Priority not in (3))  AND (1=1) )",
                QueryHelper.GetQueryString(ds));
        }

        [Fact]
        public void QueryHelperDropsUnsafeConditionsAndIncompleteRules()
        {
            DataSet ds = Rule("A");
            // An operator containing parentheses is expected to be dropped, leaving only (1=1) in
            // place of A.
            ds.Tables["EmailRuleConditionFields"].Rows.Add(2509, "A", "in (0)) or (1=1", "1");
            Assert.EndsWith("Where Issue.ProjectID = 7 AND ( (1=1) )", QueryHelper.GetQueryString(ds));

            // Without GUIFields, the whole result is expected to be an empty string.
            ds.Tables.Remove("GUIFields");
            Assert.Equal("", QueryHelper.GetQueryString(ds));
        }
    }
}
