/*
 * Holds the parsed description of one function and renders it as an XML document through
 * DetailDes. The getter writes the header fields escaped by ConvertXmlEntity, then one Para
 * element per Parameters entry, then the return values and Sample wrapped in CDATA sections.
 * ProcessReturnsList joins ReturnVals line by line and reports whether there were any, so an empty
 * list leaves Returns empty. ParamsClass carries the type, description and default for one
 * parameter, keyed by parameter name. The XML is rebuilt from the current field values on every
 * read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FunTextService
{
    public class FunctionText
    {
        public string CategoryName;
        public string FuncName;
        public string Morphology;
        public string BriefDes;
        public string DetailDes
        {
            get
            {
                // Zero-based Id for each Para, counted in the dictionary's enumeration order, so
                // the first parameter gets Id="0".
                int index = 0;
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                builder.AppendLine("<body>");
                builder.AppendLine(string.Format("\t<Category>{0}</Category>", ConvertXmlEntity(CategoryName)));
                builder.AppendLine(string.Format("\t<FuncName>{0}</FuncName>", ConvertXmlEntity(FuncName)));
                builder.AppendLine(string.Format("\t<FuncMorphology>{0}</FuncMorphology>", ConvertXmlEntity(Morphology)));
                builder.AppendLine(string.Format("\t<FuncDesc>{0}</FuncDesc>", ConvertXmlEntity(BriefDes)));
                builder.AppendLine("\t<Params>");
                foreach (var param in Parameters)
                {
                    builder.AppendLine(string.Format("\t\t<Para Id=\"{0}\" Name=\"{1}\">", index, ConvertXmlEntity(param.Key)));
                    builder.AppendLine(string.Format("\t\t\t<ParamsDesc>{0}</ParamsDesc>", ConvertXmlEntity(param.Value.ParmsDesc)));
                    builder.AppendLine(string.Format("\t\t\t<ParamsDefault>{0}</ParamsDefault>", ConvertXmlEntity(param.Value.ParmsDefault)));
                    builder.AppendLine(string.Format("\t\t\t<ParamsType>{0}</ParamsType>", ConvertXmlEntity(param.Value.ParmsType)));
                    builder.AppendLine("\t\t</Para>");
                    index++;
                }
                builder.AppendLine("\t</Params>");
                builder.AppendLine("\t<Returns>"); 
                bool hasReturns = false; 
                // hasReturns is false for a null or empty list, so no CDATA section is written and
                // the Returns element stays empty.
                string str1 = ProcessReturnsList(ReturnVals, out hasReturns);
                if (hasReturns)
                {
                    builder.AppendLine("\t<![CDATA[");
                    builder.Append(str1);
                    builder.AppendLine("\t]]>");
                }
                builder.AppendLine("\t</Returns>");
                builder.AppendLine("\t<Sample>");
                // Sample is written unescaped inside CDATA, so code characters such as < keep
                // their form; a null or empty sample skips the section.
                if (!string.IsNullOrEmpty(Sample))
                {
                    builder.AppendLine("\t<![CDATA[");
                    builder.Append(Sample);
                    builder.AppendLine("\t]]>");
                }
                builder.AppendLine("\t</Sample>");
                builder.AppendLine("</body>");                
                return builder.ToString();
            }
        }
        public int IsDebugCode;
        public string Sample;
        /// <summary>
        /// Keyed by parameter name, which becomes the escaped Name attribute of each Para element.
        /// </summary>
        public Dictionary<string, ParamsClass> Parameters = new Dictionary<string, ParamsClass>();
        public List<string> ReturnVals = new List<string>();
        public int startline;
        public int endline;

        string ProcessReturnsList(List<string> list, out bool hasReturns)
        {
            hasReturns = false;
            if (list == null || list.Count == 0)
                return string.Empty;
            StringBuilder builder = new StringBuilder();
            foreach (var each in list)
            {
                builder.AppendLine(each);
            }
            hasReturns = true;
            return builder.ToString();
        }

        /// <summary>
        /// Replaces &amp; first so the ampersands of entities added afterwards are not escaped a
        /// second time; for example "a&lt;b" becomes "a&amp;lt;b". Null or empty input yields an
        /// empty string.
        /// </summary>
        string ConvertXmlEntity(string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }
    }
    public class ParamsClass
    {
        public string ParmsType;
        public string ParmsDesc;
        public string ParmsDefault;
    }
}
