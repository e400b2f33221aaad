using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ZentaTix.Windows.Framework.Utility
{
    /// <summary>
    /// HTML 解析類別
    /// </summary>
    public class HtmlParser
	{
		/// <summary> 
		/// 得到去除Html標記的純文字 
		/// </summary> 
		/// <param name="html">Html字元串</param> 
		/// <returns>去除Html標記後文字</returns> 
		public static string GetValueText(string html)
		{
			if (html == null) { return ""; }
			if (html.Length == 0) { return ""; }

			Regex regex = new Regex("<[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Compiled); 
			// Line breaks are dropped without a space, so words on adjacent lines are joined.
			return regex.Replace(html, "").Replace("\r", "").Replace("\n", "").Trim(); 
		} 

				
		/// <summary>
		/// 將&amp;lt;、&amp;gt;、&amp;amp;還原為對應字元
		/// </summary>
		/// <param name="html">Html文字</param>
		/// <returns>還原後的文字</returns>
		public static string RemoveHTMLTagText(string html)
		{
			// Throws on null, unlike GetValueText.
			if (html.Length == 0) { return ""; }

			html = html.Replace("&lt;", "<");
			html = html.Replace("&gt;", ">");
			// &amp; is replaced last so "&amp;lt;" becomes "&lt;" rather than "<".
			html = html.Replace("&amp;", "&");

			return html;
		}

		/// <summary>
		/// 是否为Html文字
		/// </summary>
		/// <param name="text">文字</param>
		/// <returns>bool</returns>
		public static bool IsHTMLText(string text)
		{
			if (text.Length == 0) { return false; }
			// Square brackets form character classes, so [<|&lt;] matches one character from that
			// set, not the literal text "&lt;"; the pattern needs HTML, BODY, /BODY and /HTML in
			// that order.
			Regex regex = new Regex (@"(.*)[<|&lt;]HTML[>|&gt;]([\s\S]*?)[<|&lt;]BODY[>|&gt;]([\s\S]*?)[<|&lt;]/BODY[>|&gt;]([\s\S]*?)[<|&lt;]/HTML[>|&gt;](.*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			Match m = regex.Match(text);

			return m.Success;
		}

		/// <summary>
		/// 是否具有错乱的Html标签?
		/// </summary>
		/// <param name="html">HTML字符</param>
		/// <returns>布爾值</returns>
		public static bool HaveHTMLTagText(string html)
		{
			if (html.Length == 0) { return false; }

			// [&lt;] matches a single character from &, l, t or ;, so text such as "tHTML" also
			// counts as a match.
			Regex regex = new Regex(@"(.*)[&lt;]HTML", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			Match m = regex.Match(html);

			return m.Success;
		}

		/// <summary>
		/// 获取正确的Html标签编码
		/// </summary>
		/// <param name="disorderedHTML">错误的编码</param>
		/// <returns>整理後的文字</returns>
		public static string GetRightHTML(string disorderedHTML)
		{						
			// Returns the input unchanged when HaveHTMLTagText is false; otherwise the loop runs
			// until that check fails or a pass no longer changes the text, each pass stripping tags
			// and then restoring &lt;, &gt; and &amp;, so entity-encoded markup turns into real tags
			// for the next pass.
			if (HaveHTMLTagText(disorderedHTML))
			{
				string RightHTML = disorderedHTML;
				while (HaveHTMLTagText(RightHTML))
				{
					string previousHTML = RightHTML;
					RightHTML = GetValueText(RightHTML);
					RightHTML = RemoveHTMLTagText(RightHTML);
					if (RightHTML == previousHTML) { break; }
				}

				return RightHTML;
			}
			else
				return disorderedHTML;
		}

		/// <summary>
		/// 得到Body的Html内容
		/// </summary>
		/// <param name="html">Html內容</param>
		/// <returns>Body內容</returns>
		public static string GetBodyValue(string html)
		{
			if (html.Length == 0) { return ""; }

			Match m = Regex.Match(html, "<body>([\\s\\S]*?)</body>",RegexOptions.IgnoreCase);
			// Returns an empty string when there is no body element, because the failed match's
			// group value is empty.
			return m.Groups[1].Value.Replace("<BODY>","").Replace("</BODY>","");
		}

		public static string GetBodyValueEx(string html,Dictionary<string,bool> option)
		{
			// 傳入字串為Null時，回傳空字串
			if (html == null || html.Length == 0)
				return string.Empty;

			string tmpString=string.Empty;
			Match m = Regex.Match(html, "<body>([\\s\\S]*?)</body>", RegexOptions.IgnoreCase);
			tmpString=m.Groups[1].Value.Replace("<BODY>", "").Replace("</BODY>", "");

			if (option.ContainsKey("IgnoreFont") && option["IgnoreFont"])
			{
				foreach (Match matchTmp in Regex.Matches(tmpString, "<font(.|\\r\\n)+?>", RegexOptions.IgnoreCase))
				{
					tmpString = tmpString.Replace(matchTmp.Value, string.Empty);
				}

				foreach (Match matchTmp in Regex.Matches(tmpString, "</font>", RegexOptions.IgnoreCase))
				{
					tmpString = tmpString.Replace(matchTmp.Value, string.Empty);
				}
			}

			if (option.ContainsKey("IgnoreFontSize") && option["IgnoreFontSize"])
			{
				foreach (Match matchTmp in Regex.Matches(tmpString, "<font(.|\\r\\n)+?size=(\\d+)>", RegexOptions.IgnoreCase))
				{
					// Replaces the size digits only inside the matched tag.
					int sizeStart = matchTmp.Groups[2].Index - matchTmp.Index;
					string newTag = matchTmp.Value.Substring(0, sizeStart) + "$FONTSIZE$" + matchTmp.Value.Substring(sizeStart + matchTmp.Groups[2].Length);
					tmpString = tmpString.Replace(matchTmp.Value, newTag);					
				}
			}

			return tmpString;
		}
	}
}
