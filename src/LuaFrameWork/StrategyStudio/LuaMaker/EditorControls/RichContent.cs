/*
 * Draws one line of text with a range emphasised. SetRichContent splits Content into before,
 * highlight and after parts, and it must run before Render, which draws the parts left to right:
 * normal font, then bold red, then normal again.
 */
using System.Drawing;

namespace StrategyStudio.LuaMaker.EditorControls
{
    /// <summary>
    /// 一行提示文字，其中[HighLightStart, HightLightEnd)一段以粗体高亮绘制
    /// </summary>
    public class RichContent
    {
        private string before = string.Empty, highLight = string.Empty, after = string.Empty;

        public RichContent(Graphics graphics, string content, Font font)
        {
            Graphics = graphics;
            Content = content;
            Font = font;
        }

        public Graphics Graphics { get; set; }

        public string Content { get; set; }

        public Font Font { get; set; }

        public int HighLightStart { get; set; }

        public int HightLightEnd { get; set; }

        /// <summary>
        /// 按高亮范围把文字分成三段；范围无效时整段不高亮
        /// </summary>
        public void SetRichContent()
        {
            string text = Content ?? string.Empty;
            // An invalid range leaves all of the text unhighlighted; for "abc", start 1 and end 5
            // fail because 5 > 3.
            if (HighLightStart < 0 || HightLightEnd < HighLightStart || HightLightEnd > text.Length)
            {
                before = text;
                highLight = after = string.Empty;
                return;
            }
            before = text.Substring(0, HighLightStart);
            // For "abcdef" with start 2 and end 4, the parts are "ab", "cd" and "ef".
            highLight = text.Substring(HighLightStart, HightLightEnd - HighLightStart);
            after = text.Substring(HightLightEnd);
        }

        public void Render(Graphics g, Brush brush, SizeF offset, StringFormat format)
        {
            Font font = Font ?? SystemFonts.DefaultFont;
            float x = offset.Width;
            x += Draw(g, before, font, brush, x, offset.Height, format);
            using (Font bold = new Font(font, FontStyle.Bold))
                x += Draw(g, highLight, bold, Brushes.Red, x, offset.Height, format);
            Draw(g, after, font, brush, x, offset.Height, format);
        }

        private static float Draw(Graphics g, string text, Font font, Brush brush, float x, float y, StringFormat format)
        {
            if (text.Length == 0) return 0;
            g.DrawString(text, font, brush, x, y, format);
            // The measured width advances x, so the next part starts where this one ends.
            return g.MeasureString(text, font, new PointF(x, y), StringFormat.GenericTypographic).Width;
        }
    }
}
