/*
 * Fills an HTML template from an HtmlBean. The template is read into named sections, placeholders
 * in each are replaced with encoded values, repeated rows are concatenated, and the five results
 * are put into the body section by string.Format before the page is written.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace DataAccess.HtmlHelper
{
    /// <summary>
    /// 策略实例页面生成器。模板中 div1 写策略信息，div2 写品种，div3tr 是参数的一行，div4tr 是时间表
    /// 的一行，div5 写监控风格；各段中的 ${名称} 换成 HtmlBean 中同名的值 (参数行是 ParamName,
    /// ParamValue, DefaultValue，时间表行是 StartTime, EndTime)，行按数据逐条重复。
    /// </summary>
    public class HtmlGeneratorImpl : HtmlGeneratorAbs
    {
        /// <summary>
        /// Generate stores nothing on the instance, so one shared object serves every call.
        /// </summary>
        private static readonly HtmlGeneratorImpl instance = new HtmlGeneratorImpl();

        public static HtmlGeneratorImpl Instance()
        {
            return instance;
        }

        public override void Generate(HtmlBean bean)
        {
            Dictionary<string, string> views = readHtml(bean.TemplatePath);
            // Each index matches a placeholder in body: sections[0] fills {0} and so on up to {4}.
            string[] sections = new string[5];

            sections[0] = Fill(Section(views, div1), "StrategyName", bean.StrategyName, "StrategyCode", bean.StrategyCode,
                "StrategyVersionCode", bean.StrategyVersionCode, "StrategyGeneral", bean.StrategyGeneral);
            // Names are joined with comma and space, so ["a", "b"] gives "a, b"; a null list gives
            // empty text.
            sections[1] = Fill(Section(views, div2), "IssueName", string.Join(", ", bean.IssueName ?? new List<string>()));
            StringBuilder rows = new StringBuilder();
            foreach (ParamBean param in bean.ParamBeans ?? new List<ParamBean>())
            {
                rows.Append(Fill(Section(views, div3tr), "ParamName", param.ParamName, "ParamValue", param.ParamValue, "DefaultValue", param.DefaultValue));
            }
            sections[2] = rows.ToString();
            rows = new StringBuilder();
            foreach (CalendarBean calendar in bean.CalendarBeans ?? new List<CalendarBean>())
            {
                rows.Append(Fill(Section(views, div4tr), "StartTime", calendar.StartTime, "EndTime", calendar.EndTime));
            }
            sections[3] = rows.ToString();
            sections[4] = Fill(Section(views, div5), "ImagePath", bean.ImagePath, "StrategyMonitorDescription", bean.StrategyMonitorDescription);

            // body must exist in the template and any literal brace in it must be doubled, since
            // string.Format reads braces as placeholders.
            writeHtml(bean.OutPath, string.Format(views[body], sections));
        }

        private static string Section(Dictionary<string, string> views, string name)
        {
            string view;
            // A section absent from the template yields empty text, so its values and rows drop
            // out.
            return views.TryGetValue(name, out view) ? view : "";
        }

        /// <summary>每对 (名称, 值) 把 ${名称} 换成 HTML 编码后的值</summary>
        private static string Fill(string view, params string[] namesAndValues)
        {
            StringBuilder text = new StringBuilder(view);
            // Pairs are read two at a time; a trailing name without a value is ignored.
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                // Values are HTML-encoded, so a<b appears as a&lt;b; null becomes empty.
                text.Replace("${" + namesAndValues[i] + "}", WebUtility.HtmlEncode(namesAndValues[i + 1] ?? ""));
            }
            return text.ToString();
        }
    }
}
