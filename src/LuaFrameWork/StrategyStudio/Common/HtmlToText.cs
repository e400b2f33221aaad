/*
 * Turns HTML into plain text in four regex passes whose order matters.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace StrategyStudio.Common
{
    /// <summary>
    /// HTML转为纯文本：换行标记变为换行，去掉其他标记，解码实体，合并空白
    /// </summary>
    public class HtmlToText
    {
        private static readonly Regex LineBreak = new Regex(@"<\s*(br|/p|/div|/li|/tr)\s*/?>", RegexOptions.IgnoreCase);
        private static readonly Regex Script = new Regex(@"<(script|style)[^>]*>.*?</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Tag = new Regex(@"<[^>]*>");
        private static readonly Regex Spaces = new Regex(@"[ \t]+");

        public string Convert(string html)
        {
            if (string.IsNullOrEmpty(html)) return string.Empty;
            // Script and style blocks go first so their code is not kept, and breaks become
            // newlines before other tags are dropped. Entities are decoded after tag removal, so
            // "&lt;b&gt;" survives as text.
            string text = Script.Replace(html, string.Empty);
            text = LineBreak.Replace(text, "\n");
            text = WebUtility.HtmlDecode(Tag.Replace(text, string.Empty));
            return Spaces.Replace(text, " ").Trim();
        }
    }
}
