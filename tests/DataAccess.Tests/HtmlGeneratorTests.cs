/*
 * Renders a strategy page from a hand-written template in a temporary folder and checks the
 * result. The test checks that values are substituted and escaped, that the issue list is joined,
 * and that the param and calendar rows repeat once per bean. It also checks that no placeholder is
 * left and the template's opening text is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataAccess.HtmlHelper;
using Xunit;

namespace DataAccess.Tests
{
    public class HtmlGeneratorTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, and Dispose
        /// deletes it with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "HtmlGeneratorTests_" + Guid.NewGuid().ToString("N"));

        public HtmlGeneratorTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StrategyPageIsWrittenFromTheTemplateWithOneRowPerParameterAndSchedule()
        {
            string template = Path.Combine(dir, "Template.htm");
            // The div3tr and div4tr rows are the repeating templates: the test expects one copy
            // per ParamBean and per CalendarBean.
            File.WriteAllLines(template, new[]
            {
                "<html><body>",
                "<div id=\"div1\"><h1>${StrategyName}</h1>${StrategyCode} ${StrategyVersionCode}<p>${StrategyGeneral}</p>",
                "</div>",
                "<div id=\"div2\">${IssueName}",
                "</div>",
                "<table>",
                "<tr><td><div id=\"div3tr\">${ParamName}=${ParamValue} (${DefaultValue})",
                "</div></td></tr>",
                "</table><table>",
                "<tr><td><div id=\"div4tr\">${StartTime}-${EndTime}",
                "</div></td></tr>",
                "</table>",
                "<div id=\"div5\"><img src=\"${ImagePath}\"/>${StrategyMonitorDescription}",
                "</div>",
                "</body></html>",
            });
            HtmlBean bean = new HtmlBean
            {
                TemplatePath = template,
                OutPath = Path.Combine(dir, "P1_S1_5.htm"),
                StrategyName = "Pairs <A&B>",
                StrategyCode = "S1",
                StrategyVersionCode = "5",
                IssueName = new List<string> { "600000", "000001" },
                ParamBeans = new List<ParamBean>
                {
                    new ParamBean { ParamName = "Lots", ParamValue = "3", DefaultValue = "1" },
                    new ParamBean { ParamName = "Stop", ParamValue = "0.5", DefaultValue = "1" },
                },
                CalendarBeans = new List<CalendarBean> { new CalendarBean { StartTime = "09:30", EndTime = "11:30" } },
            };

            HtmlGeneratorImpl.Instance().Generate(bean);

            string page = File.ReadAllText(bean.OutPath);
            // The name "Pairs <A&B>" has to come out HTML-escaped as "Pairs &lt;A&amp;B&gt;".
            Assert.Contains("<h1>Pairs &lt;A&amp;B&gt;</h1>S1 5", page);
            // The two issue names are joined with ", ".
            Assert.Contains("600000, 000001", page);
            Assert.Contains("Lots=3 (1)", page);
            Assert.Contains("Stop=0.5 (1)", page);
            Assert.Contains("09:30-11:30", page);
            // The bean sets no ImagePath or StrategyMonitorDescription, so this also needs those
            // placeholders replaced.
            Assert.DoesNotContain("${", page);
            // The template's first line passes through unchanged.
            Assert.StartsWith("<html><body>", page);
        }
    }
}
