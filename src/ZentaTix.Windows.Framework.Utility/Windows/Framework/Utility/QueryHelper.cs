/*
 * Builds SQL Server query text that selects issue IDs, working from a DataSet that describes a
 * rule. One logic row gives a project ID and a boolean expression over single capital letters.
 * Each condition-field row, keyed by its DisplayName letter, becomes a SQL predicate chosen by
 * field ID in GetFieldQueryString. GetQueryString stores the DataSet, project ID and
 * letter-to-predicate table in static fields that the private builders read, so those builders
 * depend on the latest call's state. Finally the letters are replaced by their predicates and the
 * expression is wrapped in a project-filtered SELECT.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections;
namespace ZentaTix.Windows.Framework.Utility
{
    public class QueryHelper
	{

        /// <summary>
        /// Set by GetQueryString and read by GetFiledcolumnName and GetFieldInfo for the
        /// IssueColumns and GUIFields lookups. It is replaced before the table checks run, so a
        /// rejected DataSet still becomes the current one.
        /// </summary>
        private static DataSet myds = null;
        /// <summary>
        /// Taken from the logic row and spliced into the outer SELECT and into the group, role,
        /// notes and tracking subqueries.
        /// </summary>
        private static int projectID = 0;
        /// <summary>
        /// Maps a DisplayName letter to its predicate text. Each GetQueryString call that passes
        /// its table checks rebuilds it, and SetFieldLogic reads it during the regex replacement.
        /// </summary>
        private static Hashtable fieldsHt = new Hashtable();
        private static string queryNote  = string.Empty;
        private static string queryHistory = string.Empty;


        /// <summary>
        /// Returns an empty string unless ds is non-null, has the four named tables, exactly one
        /// logic row and at least one condition row.
        /// </summary>
        public static string GetQueryString(DataSet ds)
        {
            if (ds == null) return string.Empty;
            myds = ds;
            if (!ds.Tables.Contains("EmailRuleConditionFields")) return string.Empty;
            if (!ds.Tables.Contains("EmailRuleConditionLogic")) return string.Empty;
            if (!ds.Tables.Contains("IssueColumns")) return string.Empty;
            if (!ds.Tables.Contains("GUIFields")) return string.Empty;
            if (ds.Tables["EmailRuleConditionLogic"].Rows.Count != 1) return string.Empty;
            if (ds.Tables["EmailRuleConditionFields"].Rows.Count == 0) return string.Empty;

            DataRow drLogic = ds.Tables["EmailRuleConditionLogic"].Rows[0];
            // The cast needs a non-null Int32 in ProjectID; any other stored type throws
            // InvalidCastException, as the FieldID cast below does.
            projectID = (int)drLogic["ProjectID"];
            string logicExpression = drLogic["LogicExpression"].ToString();

            string whereCondition = string.Empty;
            string strFieldLogic = string.Empty;
            string strSetFieldLogic = string.Empty;
            int nFieldID = 0;

            fieldsHt = new Hashtable();

            // A later row with the same DisplayName overwrites the earlier entry. Example: rows A
            // (FieldID 2503) and B (FieldID 2507) store their predicates under "A" and "B"; either
            // may be empty.
            foreach (DataRow dr in ds.Tables["EmailRuleConditionFields"].Rows)
            {
                nFieldID = (int)dr["FieldID"];
                strFieldLogic = dr["DisplayName"].ToString();

                // An empty predicate here is not an error: SetFieldLogic later turns it into
                // (1=1).
                string str = GetFieldQueryString(dr, nFieldID);
                fieldsHt[strFieldLogic] = str;
            }
            // The pattern needs whitespace on both sides of one capital letter, so padding lets a
            // letter at the very start or end match. Words such as AND or OR are several letters
            // and stay untouched. A letter touching a parenthesis, as in "(B", has no space before
            // it and is left as is.
            logicExpression = " " + logicExpression + " ";
            // Example: with fieldsHt A=" (x) " and no entry for B, " A AND B " becomes "(x) AND
            // (1=1)" apart from extra spaces.
            logicExpression = System.Text.RegularExpressions.Regex.Replace(logicExpression, @"\s{1,}[A-Z]{1}\s{1,}", new System.Text.RegularExpressions.MatchEvaluator(SetFieldLogic));
            
            // Only a non-blank expression is wrapped; a blank one is returned unchanged. The left
            // join puts IssueCustomerFieldExt columns in scope for the predicates alongside Issue
            // columns.
            if(logicExpression.Trim() != string.Empty)
                logicExpression = "Select Issue.IssueID From Issue Left Join IssueCustomerFieldExt On Issue.ProjectID = IssueCustomerFieldExt.ProjectID AND Issue.IssueID = IssueCustomerFieldExt.IssueID Where Issue.ProjectID = " + projectID +" AND (" + logicExpression + ")";
            //逻辑表达式得到解析
            return logicExpression;
        }

        /// <summary>
        /// Regex callback: it trims the matched letter, looks up its predicate and pads it with
        /// spaces so it stays apart from neighbouring words. Convert.ToString turns a missing entry
        /// into an empty string, and an empty or blank predicate becomes the always-true (1=1).
        /// </summary>
        private static string SetFieldLogic(System.Text.RegularExpressions.Match m)
        {
            string strMatch = m.Value;
            string strSetFieldKey = " " + Convert.ToString(fieldsHt[strMatch.Trim()]) + " ";
            if (strSetFieldKey.Trim() == string.Empty) strSetFieldKey = " (1=1) ";
            return strSetFieldKey;
        }

        /// <summary>
        /// Reads Operator and FieldValue from the row. IDs below 2000 also get a column name from
        /// IssueColumns; the 25xx cases set their own column instead.
        /// </summary>
        private static string GetFieldQueryString(DataRow dr, int fieldID)
        {
            string op = dr["Operator"].ToString();
            string fieldValue = dr["FieldValue"].ToString();
            string columnName = string.Empty;
            if (fieldID < 2000)
            {
                columnName = GetFiledcolumnName(fieldID);
            }
            return GetFieldQueryString(fieldID,columnName,op,fieldValue,dr);
        }

        /// <summary>
        /// DataTable.Select with the filter FieldID=n. A name comes back only when exactly one row
        /// matches, so zero or duplicate rows give an empty column name.
        /// </summary>
        private static string GetFiledcolumnName(int fieldID)
        {
            //查找IssueColumns表，得到列名
            DataRow [] drColumns = myds.Tables["IssueColumns"].Select("FieldID=" + fieldID);
            if (drColumns.Length == 1) return drColumns[0]["ColumnName"].ToString();
            return string.Empty;
        }

        /// <summary>
        /// Same single-match rule on GUIFields, returning null instead of an empty string.
        /// </summary>
        private static DataRow GetFieldInfo(int fieldID)
        {
            DataRow [] drInfo = myds.Tables["GUIFields"].Select("FieldID=" + fieldID);
            if (drInfo.Length == 1) return drInfo[0];
            return null;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s; null becomes empty.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// True for an optional minus and one or more digits, with optional surrounding whitespace.
        /// " 42 " and "-7" pass; "1.5", "" and null fail.
        /// </summary>
        private static bool IsNumber(string value)
        {
            return value != null && Regex.IsMatch(value, @"^\s*-?[0-9]+\s*$");
        }

        /// <summary>
        /// True for a comma-separated list of integers or single-quoted strings, each string with
        /// an optional N prefix and doubled quotes inside. "1, -2, N'a''b'" passes; "1;2", a bare
        /// word or an empty string fails, since at least one item is required.
        /// </summary>
        private static bool IsValueList(string value)
        {
            const string item = @"(?:-?[0-9]+|N?'(?:[^']|'')*')";
            return value != null && Regex.IsMatch(value, @"^\s*" + item + @"\s*(?:,\s*" + item + @"\s*)*$");
        }

        /// <summary>
        /// Case-insensitively, with surrounding whitespace, accepts in, like or between with an
        /// optional not, and =, &lt;&gt;, !=, &lt;=, &gt;=, &lt; and &gt;. "NOT IN" passes;
        /// "datediff" fails.
        /// </summary>
        private static bool IsOperator(string value)
        {
            return value != null && Regex.IsMatch(value, @"^\s*(?:(?:not\s+)?(?:in|like|between)|=|<>|!=|<=|>=|<|>)\s*$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Splits on the case-sensitive substring "and" and checks only the first part. "7and3" and
        /// "7" pass, "x and 3" fails, and an empty string passes because it has no parts. A null
        /// value throws at Split.
        /// </summary>
        private static bool IsDayCount(string value)
        {
            string[] parts = value.Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries);
            return parts.Length == 0 || IsNumber(parts[0]);
        }

        /// <summary>
        /// Dispatches on fieldID: 0 is a workflow transition or state test, 6 a workflow state
        /// list, 2501–2511 fixed issue fields, and any other ID a custom field looked up in
        /// GUIFields.
        /// </summary>
        private static string GetFieldQueryString(int fieldID,string columnName,string operate,string fieldValue,System.Data.DataRow dr)
        {
            string strRetValue = string.Empty;

            //有原子过程的情况
            string[] arrFieldValues ;
            string[] TempStrings;
            string strName = string.Empty;
            string strTemp = string.Empty;
            string strConditionValue = string.Empty;
            string strv;
            string[] strTempArray;
            DataRow drFields;
            int nFieldType,nHasSelectItem,nHasSelectType;

            switch (fieldID) 
            {		 
                case 0: //Workflow
                    // Equals on the boxed value matches only an Int32 2 or 3. Any other FieldType
                    // leaves the result empty.
                    if (dr["FieldType"].Equals(2))
                    {
                        strRetValue=GetWorkFlowQueryString(fieldValue,operate,dr);
                    }
                    else if (dr["FieldType"].Equals(3))
                    {
                        strRetValue=GetWorkFlowQueryStringByState(fieldValue,operate,dr);
                    }
                    break;

                case 2501://quickTextSearch
                    // KeyWordInclude lists the text areas to search: 1 is issue title and
                    // description, 2 workflow description, 3 notes. The area clauses are joined
                    // with OR, so "1,3" gives "(issue clause OR notes subquery)".
                    string conValues =dr["KeyWordInclude"].ToString();
                    arrFieldValues = conValues.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
                    foreach(string v in arrFieldValues)
                    {
                        if(v.Equals("1"))
                            strTemp = GetKeyQueryString(1,fieldValue);
                        if(v.Equals("2"))
                            strTemp = GetKeyQueryString(2,fieldValue);
                        if(v.Equals("3"))
                            strTemp = GetKeyQueryString(3,fieldValue);
                        if(strRetValue != string.Empty) strRetValue = strRetValue + " OR " + strTemp;
                        else strRetValue = strTemp;
                    }
                    if(strRetValue != string.Empty) strRetValue = " (" + strRetValue + ") ";
                    break;

                case 2502://find a specific issue
                    columnName = "Issue.IssueID";
                    // Substring match on the issue ID text, so a value of 12 also matches 112 or
                    // 120.
                    strRetValue =" (" + columnName + " like N'%" + EscapeLiteral(fieldValue) + "%') ";
                    break;

                case 2503://Assigned To
                    
                    // CurrentOwnerType says whether CurrentOwner holds a group, role or user ID;
                    // GetUsersQueryString uses it to tell them apart.
                    columnName = "CurrentOwner";
                    strName  = "CurrentOwnerType";
                    strRetValue = GetUsersQueryString(fieldValue,columnName,strName,operate);
                    break;

                case 2504://Submitter
                    columnName = "Submitter";
                    strName  = "SubmitterType";
                    strRetValue = GetUsersQueryString(fieldValue,columnName,strName,operate);
                    break;

                case 2505://Closed By
                    columnName = "ClosedByPerson";
                    // Items look like id:suffix, and only the part before the first colon is kept.
                    // Example: "5:3,7:1" gives "5,7" and the clause (ClosedByPerson in (5,7)).
                    arrFieldValues = fieldValue.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
                    strConditionValue = string.Empty;
                    foreach(string s in arrFieldValues)
                    {
                        TempStrings = s.Split(new string[]{":"},StringSplitOptions.RemoveEmptyEntries);
                        if( TempStrings.Length != 0)
                        {
                            if(strConditionValue == string.Empty) strConditionValue = TempStrings[0];
                            else strConditionValue = strConditionValue  + "," + TempStrings[0];
                        }
                    }
                    // The joined IDs must pass IsValueList, otherwise no clause is produced.
                    if(arrFieldValues.Length != 0 && IsValueList(strConditionValue))
                        strRetValue =" (" + columnName + " in  (" + strConditionValue + ")) ";
                    break;

                case 2506://Date Closed
                    columnName = "DateClosed";
                    strRetValue = GetDatesQueryString(fieldID,columnName,operate,fieldValue);
                    break;
                
                case 2507://Date Created
                    columnName = "DateCreated";
                    strRetValue = GetDatesQueryString(fieldID,columnName,operate,fieldValue);
                    break;
                case 2508://Date Modified
                    columnName = "DateModified";
                    strRetValue = GetDatesQueryString(fieldID,columnName,operate,fieldValue);
                    strName = "";
                    break;

                case 2509://Task
                    // The operator and list are spliced in verbatim once screened, e.g. "in" with
                    // "1,2" gives (TaskID in(1,2)).
                    if (IsOperator(operate) && IsValueList(fieldValue))
                        strRetValue =" (TaskID " + operate + "(" + fieldValue + ")) ";
                    break;

                case 2510:
                    // Matches issues whose task belongs to a subproject whose ID contains the
                    // value as a substring.
                    strRetValue =" (TaskID in (select taskid from task where subprojectid like N'%" + EscapeLiteral(fieldValue) + "%'))";
                    break;

                case 2511: //Assigned By Person

                    columnName = "AssignedByPersonID";
                    // This overload has no type column, so the membership and direct-ID tests are
                    // not tied to an owner type.
                    strRetValue = GetUsersQueryString(fieldValue,columnName);
                    break;

                case 6://custom Field for workFlow
                    // WorkFlowID is spliced in unquoted, so it must pass IsNumber. Example: "in",
                    // "3,4" and WorkFlowID 2 give ((StateID in(3,4)) and (WorkFlowID=2)).
                    if (IsOperator(operate) && IsValueList(fieldValue) && IsNumber(dr["WorkFlowID"].ToString()))
                        strRetValue =" ((StateID " + operate + "(" + fieldValue + ")) and (WorkFlowID=" + dr["WorkFlowID"].ToString() + ")) ";
                    break;

                default://custom fields
                    // A custom field needs exactly one GUIFields row, and the three casts need
                    // non-null Int32 values in it.
                    drFields = GetFieldInfo(fieldID);
                    if (drFields == null) return string.Empty;
                    nFieldType = (int) drFields["FieldType"];
                    nHasSelectItem = (int) drFields["FieldHasSelectItem"];
                    nHasSelectType = (int) drFields["FieldSelectItemType"];

                    // FieldType 0 is treated as text, 2 goes to GetintQueryString, and every other
                    // type is treated as a date.
                    if (nFieldType == 0) 
                    {
                        strRetValue = GetSingleQueryString(fieldID,nHasSelectItem,columnName,operate,fieldValue);
                    }
                    else if (nFieldType == 2)//整数的查询没有实现，先按照字符型的处理
                    {
                        strRetValue = GetintQueryString(fieldID,nHasSelectItem,columnName,operate,fieldValue);
                    }
                    else
                    {
                        strRetValue = GetDatesQueryString(fieldID,columnName,operate,fieldValue);
                    }
                    break;
            }

            return strRetValue;
        }

        /// <summary>
        /// Without select items, the value is matched as a substring with LIKE. With select items,
        /// the operator and value list are spliced in once IsOperator and IsValueList pass, e.g.
        /// "in" and "1,2" give (col in (1,2)). Failing checks give an empty string.
        /// </summary>
        private static string GetSingleQueryString(int fieldID,int hasItems,string columnName,string operate,string fieldValue)
        {
            string strRetValue = string.Empty;
            if (hasItems == 0)
            {
                strRetValue = " (" + columnName + " LIKE N'%" + EscapeLiteral(fieldValue) + "%') ";
            }
            else if (IsOperator(operate) && IsValueList(fieldValue))
            {
                strRetValue = " (" + columnName + " " + operate + " (" + fieldValue + ")) ";
            }
            return strRetValue;
        }
        private static string GetintQueryString(int fieldID,int hasItems, string columnName, string operate, string fieldValue)
        {
            //未实现整数的查询功能，初步按照字符来处理
            string strRetValue = " (" + columnName + " LIKE N'%" + EscapeLiteral(fieldValue) + "%') ";
            return strRetValue;
        }

        /// <summary>
        /// Handles three operator forms, matched case-insensitively: datediff for a window in days,
        /// between for two literal bounds, and any IsOperator comparison against a single date.
        /// </summary>
        private static string GetDatesQueryString(int fieldID,string columnName,string operate,string fieldValue)
        {
            string strReturnValue = string.Empty;
            string[] v ;
            switch(operate.ToLower())
            {
                case "datediff":
                    // fieldValue is N or NandM, and N is checked numeric before being spliced.
                    // Example: "7" keeps rows whose date is fewer than 7 days from now in either
                    // direction, because of ABS.
                    if (!IsDayCount(fieldValue)) return string.Empty;
                    v = fieldValue.Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries);
                    if (v.Length == 0) return string.Empty;
                    if (v.Length == 2)
                    {
                        // For "7and3", this keeps rows whose date is within 7 days of three days
                        // ago. The date is inserted in an ISO 8601 format that reads the same
                        // under any culture.
                        int offset;
                        // A non-integer offset part rejects the whole condition.
                        if (!int.TryParse(v[1], out offset)) return string.Empty;
                        strReturnValue = " (ABS(DATEDIFF(day," + columnName + ",'" + DateTime.Now.AddDays(-offset).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'))<" + v[0] + ")";
                    }
                    else
                    {
                        strReturnValue = " (ABS(DATEDIFF(day," + columnName + ",'" + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'))<" + v[0] + ")";
                    }
                    break;
                case "between":
                    // Quotes are doubled before splitting on "and", so each bound fits its own
                    // quoted literal. Anything but two parts gives an empty string. Example:
                    // "d1andd2" gives (col BETWEEN 'd1' AND 'd2').
                    v = EscapeLiteral(fieldValue).Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries);
                    if (v.Length == 2)
                    {
                        strReturnValue = " (" + columnName + " " + operate.ToUpper() + " '" + v[0] + "' AND '" + v[1] + "') ";
                    }
                    else
                        return string.Empty;
                    break;
                default:
                    //转换为日期型，不成功返回NULL，不会报错
                    if (!IsOperator(operate)) return string.Empty;
                    // DATEDIFF(day, value, column) is the column's day minus the value's day. So
                    // ">" keeps later dates, and "<=" keeps the same day or earlier. Rows whose
                    // column is not a date compare NULL with 0 and are excluded.
                    strReturnValue = " (DATEDIFF(day,'" + EscapeLiteral(fieldValue) + "',case isdate(" + columnName + ") when 1 then " + columnName + " else null end) " + operate + "0)";
                    break;
            }
            return strReturnValue;
        }

        /// <summary>
        /// Builds a text search from comma-separated mode:text items, with quotes doubled first.
        /// Modes any, all and none test for a substring; exac uses LIKE without added % wildcards.
        /// flag picks the columns: 1 issue title and description, 2 workflow description, 3 note
        /// title and description. Clauses are joined with AND, so flag 1 and "any:foo,none:bar"
        /// require foo in title or description and bar in neither.
        /// </summary>
        private static string GetKeyQueryString(int flag, string fieldValue)
        {
            string strRetValue = string.Empty;
            string typeStr = string.Empty;
            string strTemp = string.Empty;
            string[] v = EscapeLiteral(fieldValue).Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
            string[] strJuge;
            foreach(string sa in v)
            {
                // Text containing a further colon splits into more than two parts and matches no
                // mode branch, since each needs exactly two.
                strJuge = sa.Split(new string[]{":"},StringSplitOptions.RemoveEmptyEntries);
                if (flag.Equals(1))
                {
                    if (strJuge[0].Equals("any") && strJuge.Length == 2)
                    {
                        typeStr = " ((IssueTitle like N'%" + strJuge[1] + "%') or (IssueDescription like N'%" + strJuge[1] + "%')) ";
                    }
                    if (strJuge[0].Equals("all") && strJuge.Length == 2)
                    {
                        typeStr = " ((IssueTitle like N'%" + strJuge[1] + "%') or (IssueDescription like N'%" + strJuge[1] + "%')) ";
                    }
                    if (strJuge[0].Equals("none") && strJuge.Length == 2)
                    {
                        typeStr = " ((IssueTitle not like N'%" + strJuge[1] + "%') and (IssueDescription not like N'%" + strJuge[1] + "%')) ";
                    }
                    if (strJuge[0].Equals("exac") && strJuge.Length == 2)
                    {
                        typeStr = " ((IssueTitle like N'" + strJuge[1] + "') or (IssueDescription like N'" + strJuge[1] + "')) ";
                    }
                    if (typeStr != string.Empty)
                    {
                        if(strTemp != string.Empty) strTemp = strTemp + " AND " + typeStr;
                        else if(typeStr != string.Empty) strTemp = typeStr;
                    }
                }
                if (flag.Equals(2))
                {
                    if (strJuge[0].Equals("any") && strJuge.Length == 2)
                    {
                        typeStr = " (WorkflowDescription like N'%" + strJuge[1] + "%') ";
                    }
                    if (strJuge[0].Equals("all") && strJuge.Length == 2)
                    {
                        typeStr = " (WorkflowDescription like N'%" + strJuge[1] + "%') ";
                    }
                    if (strJuge[0].Equals("none") && strJuge.Length == 2)
                    {
                        typeStr = " (WorkflowDescription not like N'%" + strJuge[1] + "%') ";
                    }
                    if (strJuge[0].Equals("exac") && strJuge.Length == 2)
                    {
                        typeStr = " (WorkflowDescription like N'" + strJuge[1] + "') ";
                    }
                    if (typeStr != string.Empty)
                    {
                        if(strTemp != string.Empty) strTemp = strTemp + " AND " + typeStr;
                        else if(typeStr != string.Empty) strTemp = typeStr;
                    }
                }
                if (flag.Equals(3))
                {
                    if (strJuge[0].Equals("any") && strJuge.Length == 2)
                    {
                        typeStr = " ((NoteTitle like N'%" + strJuge[1] + "%') or (NotesDescription like N'%" + strJuge[1] + "%')) ";
                    }
                    if (strJuge[0].Equals("all") && strJuge.Length == 2)
                    {
                        typeStr = " ((NoteTitle like N'%" + strJuge[1] + "%') or (NotesDescription like N'%" + strJuge[1] + "%')) ";
                    }
                    if (strJuge[0].Equals("none") && strJuge.Length == 2)
                    {
                        typeStr = " ((NoteTitle not like N'%" + strJuge[1] + "%') or (NotesDescription not like N'%" + strJuge[1] + "%')) ";
                    }
                    if (strJuge[0].Equals("exac") && strJuge.Length == 2)
                    {
                        typeStr = " ((NoteTitle like N'" + strJuge[1] + "') or (NotesDescription like N'" + strJuge[1] + "')) ";
                    }
                    if (typeStr != string.Empty)
                    {
                        if(strTemp != string.Empty) strTemp = strTemp + " AND " + typeStr;
                        else if(typeStr != string.Empty) strTemp = typeStr;
                    }
                }

            }
                
            // Note clauses name IssueNotes columns, so for flag 3 they are moved into a subquery
            // on IssueNotes for the current project.
            if (strTemp != string.Empty && flag.Equals(3))
            {
                strTemp = " (Issue.IssueID in (select IssueID From IssueNotes where projectID=" + projectID +" and " + strTemp + "))";
            }
            return strTemp;
        }
        /// <summary>
        /// Turns comma-separated id:type items into clauses joined with OR, dropping items
        /// GetUserQueryString rejects. Operator "in", in any letter case, keeps the group as is;
        /// any other operator wraps it in not (...). Example: "4:3,9:1" with "not in" gives not
        /// ((user 4 clause) OR (group 9 clause)).
        /// </summary>
        private static string GetUsersQueryString(string fieldValue, string fieldName, string nameType, string operate)
        {
            string[] v = fieldValue.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
            string strTemp = string.Empty;
            string curStr = string.Empty;
            foreach(string s in v)
            {
                curStr = GetUserQueryString(s,fieldName,nameType);
                if(curStr != string.Empty)
                {
                    if( strTemp == string.Empty)  strTemp = curStr;
                    else strTemp = strTemp + " OR " + curStr;
                }
            }
            if(strTemp != string.Empty) 
            {
                if(operate.ToLower().Equals("in"))
                {
                    strTemp = " ("  + strTemp + ") ";
                }
                else
                {
                    strTemp = " not ("  + strTemp + ") ";
                }

            }
            return strTemp;
        }

        /// <summary>
        /// Same OR joining without a type column; it takes no operator, so the result is never
        /// negated.
        /// </summary>
        private static string GetUsersQueryString(string fieldValue, string fieldName)
        {
            string[] v = fieldValue.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
            string strTemp = string.Empty;
            string curStr = string.Empty;
            foreach(string s in v)
            {
                curStr = GetUserQueryString(s,fieldName);
                if(curStr != string.Empty)
                {
                    if( strTemp == string.Empty)  strTemp = curStr;
                    else strTemp = strTemp + " OR " + curStr;
                }
            }
            if(strTemp != string.Empty) strTemp = " ("  + strTemp + ") ";
            return strTemp;
        }
        /// <summary>
        /// For group (1) or role (2), it matches an owner that is a user belonging to that group
        /// (GroupMembers) or role (ProjectMembers) in the project, or the group or role itself
        /// stored with its own type. Example: "4:1" on CurrentOwner gives ((CurrentOwner in
        /// (members of group 4) and CurrentOwnerType=3) Or (CurrentOwner=4 AND CurrentOwnerType =
        /// 1)). The id must be numeric, and unknown types give an empty string.
        /// </summary>
        private static string GetUserQueryString(string fieldValue, string fieldName, string nameType)
        {
            //typename	Value
            //Group	1
            //Role	2
            //User	3
            //fieldValue:id:type
            //CurrentOwnerType INT 1--Group/2--Role/3--User
            string [] v = fieldValue.Split(new string[]{":"},StringSplitOptions.RemoveEmptyEntries);
            string strRetValue = string.Empty;               
            if (v.Length != 2 || !IsNumber(v[0])) return string.Empty;
            if (v[1] == "1")
            {
                strRetValue = " ((" + fieldName + " in (SELECT UserID FROM GroupMembers WHERE ProjectID=" + projectID +" AND  GroupID=" + v[0] + ") and " + nameType + "=3 ) Or (" + fieldName + "=" + v[0] + " AND " +  nameType + " = " + v[1] + "))";
            }
            else if (v[1] == "2")
            {
                strRetValue = " ((" + fieldName + " in (SELECT UserID FROM ProjectMembers WHERE ProjectID=" + projectID +" AND  RoleID=" + v[0] + ") and " + nameType + "=3 ) Or (" + fieldName + "=" + v[0] + " AND " +  nameType + " = " + v[1] + "))";
            }
            else if (v[1] == "3")
            {
                strRetValue = " (" + fieldName + " = " + v[0] + " AND " + nameType + " = " + v[1] + ")";
            }
            else return string.Empty;
            return strRetValue;
        }

        /// <summary>
        /// Like the three-argument version but with no type column: group or role members match,
        /// and so does a column value equal to the id itself.
        /// </summary>
        private static string GetUserQueryString(string fieldValue, string fieldName)
        {
            //typename	Value
            //Group	1
            //Role	2
            //User	3
            //fieldValue:id:type
            string [] v = fieldValue.Split(new string[]{":"},StringSplitOptions.RemoveEmptyEntries);
            string strRetValue = string.Empty;               
            if (v.Length != 2 || !IsNumber(v[0])) return string.Empty;
            if (v[1] == "1")
            {
                strRetValue = " (" + fieldName + " in (SELECT UserID FROM GroupMembers WHERE ProjectID=" + projectID +" AND  GroupID=" + v[0] + ")  Or (" + fieldName + "=" + v[0] + "))";
            }
            else if (v[1] == "2")
            {
                strRetValue = " (" + fieldName + " in (SELECT UserID FROM ProjectMembers WHERE ProjectID=" + projectID +" AND  RoleID=" + v[0] + ") Or (" + fieldName + "=" + v[0] + "))";
            }
            else if (v[1] == "3")
            {
                strRetValue = " (" + fieldName + " = " + v[0] + ")";
            }
            else return string.Empty;
            return strRetValue;
        }

        /// <summary>
        /// Builds conditions on IssueTracking rows from three inputs: TransitionIDs listed in
        /// fieldValue, the changer in ChangeBy, and the change date from DateType and DateValue.
        /// These are ANDed inside an IssueTracking subquery for the project, and WorkFlowID, when
        /// present, is ANDed outside it. Example: "3,4", ChangeBy "9:3", no date and WorkFlowID 2
        /// give ((WorkFlowID=2) AND ( Issue.IssueID IN (... AND (TransitionID in (3,4)) AND
        /// (ChangedByUserID=9)))).
        /// </summary>
        private static string GetWorkFlowQueryString(string fieldValue, string operate, System.Data.DataRow dr)
        {
            string strRetValue = string.Empty;
            string curStr = string.Empty;
            string changeBy = dr["ChangeBy"].ToString();
            int fieldType = 0;
            // A DBNull DateType means no date filter; otherwise the cast needs an Int32.
            if(!(dr["DateType"]==System.DBNull.Value)) fieldType = (int) dr["DateType"];
            // A relative window (type 1) with an empty DateValue becomes no date filter rather
            // than a rejection.
            if (fieldType == 1 && dr["DateValue"].ToString().Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries).Length == 0) fieldType = 0;
            string [] TempStrings;

            if(fieldValue != string.Empty) 	//Changes To
            {
                if (!IsValueList(fieldValue)) return string.Empty;
                curStr = " (TransitionID in (" + fieldValue + ")) ";
                if(strRetValue != string.Empty) strRetValue = strRetValue + " AND " + curStr;
                else strRetValue = curStr;
            }

            // Failing either check drops the whole workflow condition. Both values are later
            // spliced in unquoted.
            if (fieldType == 1 && !IsDayCount(dr["DateValue"].ToString())) return string.Empty;
            if (!(dr["WorkFlowID"]==System.DBNull.Value) && !IsNumber(dr["WorkFlowID"].ToString())) return string.Empty;

            if(changeBy != string.Empty)
            {
                TempStrings = changeBy.Split(new char[]{':'},StringSplitOptions.RemoveEmptyEntries);
                if(TempStrings.Length == 2 && IsNumber(TempStrings[0]))
                {
                    if(TempStrings[1]=="1")
                    {
                        curStr = " (ChangedByUserID in (SELECT UserID FROM GroupMembers WHERE ProjectID=" + projectID +" AND  GroupID=" + TempStrings[0] +")) ";
                    }
                    else if (TempStrings[1]=="2")
                    {
                        curStr = " (ChangedByUserID in (SELECT UserID FROM ProjectMembers WHERE ProjectID=" + projectID +" AND  RoleID=" + TempStrings[0] +")) ";
                    }
                    else if (TempStrings[1]=="3")
                    {
                        // User ID 0 adds no changer clause, so changes by anyone match.
                        if(TempStrings[0]!="0")
                        {
                            curStr = " (ChangedByUserID=" + TempStrings[0] +") ";
                        }
                    }

                    if(curStr != string.Empty)
                    {
                        if(strRetValue != string.Empty) strRetValue = strRetValue + " AND " + curStr;
                        else strRetValue = curStr;
                    }
                }
            }

            // Type 1 is a relative window like the datediff form in GetDatesQueryString. Type 2 is
            // a BETWEEN range on two quote-doubled values split on "and".
            if (fieldType == 1 || fieldType == 2)
            {
                string [] TempValues;
                string date = EscapeLiteral(dr["DateValue"].ToString());
                TempValues = date.Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries);
                if (fieldType == 1)
                {
                    if (TempValues.Length == 2)
                    {
                        int offset;
                        if (!int.TryParse(TempValues[1], out offset)) return string.Empty;
                        curStr = " (ABS(DATEDIFF(day,DateChanged,'" + DateTime.Now.AddDays(-offset).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) +"'))<" + TempValues[0] + ")";
                    }
                    else
                    {
                        curStr = " (ABS(DATEDIFF(day,DateChanged,'" + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) +"'))<" + TempValues[0] + ")";
                    }
                }
                else
                {
                    if (TempValues.Length == 2)
                    {
                        curStr = " (DateChanged Between '" + TempValues[0] +"' AND '" + TempValues[1] + "') ";
                    }
                }
                if(curStr != string.Empty)
                {
                    if(strRetValue != string.Empty) strRetValue = strRetValue + " AND " + curStr;
                    else strRetValue = curStr;
                }
            }								
            //联合条件
            if(strRetValue != string.Empty)
            {	
                strRetValue = "( Issue.IssueID IN (Select IssueID From IssueTracking Where ProjectID=" + projectID + " AND " + strRetValue + ")) ";
            }
            // A WorkFlowID alone still yields a condition when nothing else was given.
            if(!(dr["WorkFlowID"]==System.DBNull.Value))
            {
                if(strRetValue == string.Empty) strRetValue = " (WorkFlowID=" + dr["WorkFlowID"].ToString() + ") ";
                else strRetValue =" ((WorkFlowID=" + dr["WorkFlowID"].ToString() + ") AND " + strRetValue + ") ";
            }
            return strRetValue;
        }
		
        /// <summary>
        /// Same structure as GetWorkFlowQueryString, but fieldValue is prev,curr,mode. Mode 1
        /// requires a tracking row moving from prev to curr; any other mode requires that the issue
        /// has no such row. A state of 0 compares the column with itself, which matches any
        /// non-null state. Example: "5,0,1" gives PreviousStateID = 5 AND CurrentStateID =
        /// CurrentStateID.
        /// </summary>
        private static string GetWorkFlowQueryStringByState(string fieldValue, string operate, System.Data.DataRow dr)
        {
            string strRetValue = string.Empty;
            string curStr = string.Empty;
            string changeBy = dr["ChangeBy"].ToString();
            int fieldType = 0;
            if(!(dr["DateType"]==System.DBNull.Value)) fieldType = (int) dr["DateType"];
            if (fieldType == 1 && dr["DateValue"].ToString().Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries).Length == 0) fieldType = 0;
            string [] TempStrings;
            string tempSAll = "";
            string tempS = "";

            if(fieldValue != string.Empty) 	//Changes To
            {
                string[] FlowValue = fieldValue.Split(',');
                // Anything other than three parts with numeric states skips the state test without
                // rejecting the condition.
                if(FlowValue.Length == 3 && IsNumber(FlowValue[0]) && IsNumber(FlowValue[1]))
                {
                    tempS = "";
                    string tempSStatus="";
                    if(FlowValue[2] == "1")
                    {
                        tempS = " PreviousStateID = " + (FlowValue[0] == "0" ? " PreviousStateID " : FlowValue[0]);

                        tempSStatus = " AND CurrentStateID = " + (FlowValue[1] == "0" ? " CurrentStateID " : FlowValue[1]);
                    }
                    else
                    {
                        // This NOT IN clause is later placed inside the IssueTracking IN subquery
                        // built below, so both apply together.
                        tempSAll = " Issue.IssueID not in (Select IssueID from IssueTracking WHERE ";
                        tempS = " (PreviousStateID = " + (FlowValue[0] == "0" ? " PreviousStateID " : FlowValue[0]);
                        tempSStatus = " AND CurrentStateID = " + (FlowValue[1] == "0" ? " CurrentStateID " : FlowValue[1]) + "))";
                    }
                    strRetValue = tempSAll + tempS + tempSStatus;
                }
            }

            if (fieldType == 1 && !IsDayCount(dr["DateValue"].ToString())) return string.Empty;
            if (!(dr["WorkFlowID"]==System.DBNull.Value) && !IsNumber(dr["WorkFlowID"].ToString())) return string.Empty;

            if(changeBy != string.Empty)
            {
                TempStrings = changeBy.Split(new char[]{':'},StringSplitOptions.RemoveEmptyEntries);
                if(TempStrings.Length == 2 && IsNumber(TempStrings[0]))
                {
                    if(TempStrings[1]=="1")
                    {
                        curStr = " (ChangedByUserID in (SELECT UserID FROM GroupMembers WHERE ProjectID=" + projectID +" AND  GroupID=" + TempStrings[0] +")) ";
                    }
                    else if (TempStrings[1]=="2")
                    {
                        curStr = " (ChangedByUserID in (SELECT UserID FROM ProjectMembers WHERE ProjectID=" + projectID +" AND  RoleID=" + TempStrings[0] +")) ";
                    }
                    else if (TempStrings[1]=="3")
                    {
                        // Unlike the transition builder, user 0 here adds a self-comparison, which
                        // matches changes by any non-null changer.
                        if(TempStrings[0]=="0")
                        {
                            curStr = " (ChangedByUserID=ChangedByUserID)";
                        }
                        else
                        {
                            curStr = " (ChangedByUserID=" + TempStrings[0] +") ";
                        }
                    }

                    if(curStr != string.Empty)
                    {
                        if(strRetValue != string.Empty) strRetValue = strRetValue + " AND " + curStr;
                        else strRetValue = curStr;
                    }
                }
            }

            // Same date handling as in GetWorkFlowQueryString, applied to DateChanged.
            if (fieldType == 1 || fieldType == 2)
            {
                string [] TempValues;
                string date = EscapeLiteral(dr["DateValue"].ToString());
                TempValues = date.Split(new string[]{"and"},StringSplitOptions.RemoveEmptyEntries);
                if (fieldType == 1)
                {
                    if (TempValues.Length == 2)
                    {
                        int offset;
                        if (!int.TryParse(TempValues[1], out offset)) return string.Empty;
                        curStr = " (ABS(DATEDIFF(day,DateChanged,'" + DateTime.Now.AddDays(-offset).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) +"'))<" + TempValues[0] + ")";
                    }
                    else
                    {
                        curStr = " (ABS(DATEDIFF(day,DateChanged,'" + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) +"'))<" + TempValues[0] + ")";
                    }
                }
                else
                {
                    if (TempValues.Length == 2)
                    {
                        curStr = " (DateChanged Between '" + TempValues[0] +"' AND '" + TempValues[1] + "') ";
                    }
                }
                if(curStr != string.Empty)
                {
                    if(strRetValue != string.Empty) strRetValue = strRetValue + " AND " + curStr;
                    else strRetValue = curStr;
                }
            }								
            //联合条件
            if(strRetValue != string.Empty)
            {	
                strRetValue = "( Issue.IssueID IN (Select IssueID From IssueTracking Where ProjectID=" + projectID + " AND " + strRetValue + ")) ";
            }
            if(!(dr["WorkFlowID"]==System.DBNull.Value))
            {
                if(strRetValue == string.Empty) strRetValue = " (WorkFlowID=" + dr["WorkFlowID"].ToString() + ") ";
                else strRetValue =" ((WorkFlowID=" + dr["WorkFlowID"].ToString() + ") AND " + strRetValue + ") ";
            }
            return strRetValue;
        }
    }
}
