/*
 * Holds one strategy out-event's IDs and named fields, and converts the fields to and from a
 * single Lua table row. ToString writes every field as a bracketed quoted key. The string
 * constructor walks the row with one index that SkipBlanks, Expect and ReadQuoted take by
 * reference and advance, so each helper resumes where the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace StrategyMonitor.Server
{
    /// <summary>
    /// One out-event of a strategy as the monitor sees it: its event and request IDs and its
    /// fields by name. ToString writes it as one Lua table row ({Name="text",Price=1.5}), and the
    /// string constructor reads that text back: quoted values are strings, the others numbers.
    /// </summary>
    public class SSMessageContainer
    {
        /// <summary>
        /// Its values 1 and 2 are the double and string codes that the row parser stores in
        /// FieldInfo.FieldType.
        /// </summary>
        public enum FieldType
        {
            Type_Double = 1,
            Type_String = 2
        }

        public class FieldInfo
        {
            public string FieldName = string.Empty;
            /// <summary>
            /// 0 int, 1 double, 2 and 3 string, as the event library's getFieldAttr gives them.
            /// </summary>
            public int FieldType;
            public object FieldValue = string.Empty;
            public bool IsNeedContinue;

            public string Name
            {
                get { return FieldName; }
                set { FieldName = value; }
            }
        }

        public int RequestID;
        public int SysRequestID;
        public string EventID = string.Empty;
        public EEventMsgType EventMsgType = EEventMsgType.Object;
        public EEventCommandType EventCommandType;
        public Dictionary<string, FieldInfo> FieldInfoDic = new Dictionary<string, FieldInfo>();

        public SSMessageContainer()
        {
        }

        public SSMessageContainer(string rowOfLuaTable)
        {
            string s = rowOfLuaTable.Trim();
            if (!s.StartsWith("{") || !s.EndsWith("}"))
            {
                throw new FormatException("Not a Lua table row: " + rowOfLuaTable);
            }
            // i starts just after '{' and end points at '}', so every scan stops before the
            // closing brace; for "{a=1}" that is i=1, end=4.
            int i = 1;
            int end = s.Length - 1;
            while (true)
            {
                SkipBlanks(s, ref i, end);
                // An empty row "{}" or a trailing separator ends here, leaving only the fields
                // read so far.
                if (i >= end)
                {
                    break;
                }
                string name;
                if (s[i] == '[')
                {
                    i++;
                    SkipBlanks(s, ref i, end);
                    name = ReadQuoted(s, ref i, end);
                    SkipBlanks(s, ref i, end);
                    Expect(s, ref i, ']');
                }
                else
                {
                    int start = i;
                    while (i < end && (char.IsLetterOrDigit(s[i]) || s[i] == '_'))
                    {
                        i++;
                    }
                    name = s.Substring(start, i - start);
                }
                SkipBlanks(s, ref i, end);
                Expect(s, ref i, '=');
                SkipBlanks(s, ref i, end);
                FieldInfo field = new FieldInfo();
                field.FieldName = name;
                if (i < end && (s[i] == '"' || s[i] == '\''))
                {
                    field.FieldType = (int)FieldType.Type_String;
                    field.FieldValue = ReadQuoted(s, ref i, end);
                }
                else
                {
                    int start = i;
                    // An unquoted value runs to the next ',' or ';' or to the closing brace and is
                    // trimmed, so " 1.5 " parses as 1.5; text such as "nil" makes double.Parse
                    // throw FormatException.
                    while (i < end && s[i] != ',' && s[i] != ';')
                    {
                        i++;
                    }
                    field.FieldType = (int)FieldType.Type_Double;
                    field.FieldValue = double.Parse(s.Substring(start, i - start).Trim(), CultureInfo.InvariantCulture);
                }
                // A repeated key replaces the earlier field, so the last one wins.
                FieldInfoDic[name] = field;
                SkipBlanks(s, ref i, end);
                // The separator is optional after a quoted value; after a number the scan has
                // already stopped on it.
                if (i < end && (s[i] == ',' || s[i] == ';'))
                {
                    i++;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (FieldInfo field in FieldInfoDic.Values)
            {
                // Anything beyond the opening "{" means a field was written, so commas go only
                // between fields.
                if (sb.Length > 1)
                {
                    sb.Append(',');
                }
                sb.Append("[\"").Append(Escape(field.FieldName)).Append("\"]=");
                object value = field.FieldValue;
                // Only an int or double whose type code is 0 or 1 is written bare; a type-1 field
                // holding the string "1.5" is written as "1.5" in quotes and reads back as type 2.
                if ((field.FieldType == 0 || field.FieldType == 1) && (value is int || value is double))
                {
                    sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append('"').Append(Escape(Convert.ToString(value, CultureInfo.InvariantCulture))).Append('"');
                }
            }
            return sb.Append('}').ToString();
        }

        private static string Escape(string text)
        {
            // Backslashes are doubled first so the backslashes added for quotes and line breaks
            // are not doubled again; ReadQuoted turns \n and \r back into line breaks and \" back
            // into a quote.
            return (text ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static void SkipBlanks(string s, ref int i, int end)
        {
            while (i < end && char.IsWhiteSpace(s[i]))
            {
                i++;
            }
        }

        private static void Expect(string s, ref int i, char c)
        {
            // i may equal end here, and the '}' there never matches an expected '=' or quote, so a
            // row cut off inside a field throws FormatException.
            if (i >= s.Length || s[i] != c)
            {
                throw new FormatException("'" + c + "' expected at " + i + ": " + s);
            }
            i++;
        }

        private static string ReadQuoted(string s, ref int i, int end)
        {
            // The opening quote may be " or ', and only the same character closes the string; the
            // other one stays as text.
            char quote = s[i++];
            StringBuilder sb = new StringBuilder();
            while (i < end && s[i] != quote)
            {
                char c = s[i++];
                if (c == '\\' && i < end)
                {
                    c = s[i++];
                    // A backslash before any other character keeps that character, so \' inside a
                    // single-quoted string yields a quote.
                    c = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
                }
                sb.Append(c);
            }
            Expect(s, ref i, quote);
            return sb.ToString();
        }
    }

    public enum EEventMsgType
    {
        Object,
        Command
    }

    public enum EEventCommandType
    {
        Clear,
        Refresh
    }
}
