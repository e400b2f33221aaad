/*
 * Runs the MakePdf executable in its own application domain against a generated back-test folder,
 * then inspects the PDFs it writes. Input builds the folder from GB2312-encoded parameter and CSV
 * files plus two small JPEG charts. Run sets SystemRoot to the parent of the test binaries' folder
 * and executes the assembly with the input folder and a new output folder. Each test then checks
 * bookmarks, page counts or which files exist in that output. Every Input call uses a new
 * Guid-named temp folder, and Run derives its output folder from it, so tests never share files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace Tools.Tests
{
    public class MakePdfTests
    {
        /// <summary>
        /// Every text file Input writes uses this code page, so the Chinese headers, stock names
        /// and parameter values reach the tool as GB2312 bytes.
        /// </summary>
        static readonly Encoding Gb = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// Writes a small back-test result set: the parameters, the CSV tables, two charts, and
        /// the folder of one of the two selected stocks.
        /// </summary>
        static string Input(string para)
        {
            string dir = Path.Combine(Path.GetTempPath(), "makepdf-" + Guid.NewGuid().ToString("N"));
            // The subfolder is named after the first of the two selected codes. Only that stock
            // gets per-stock data, which is why the first test expects 600000.pdf but not
            // 600036.pdf.
            Directory.CreateDirectory(Path.Combine(dir, "600000"));
            File.WriteAllText(Path.Combine(dir, "ParaForBK.ini"), para, Gb);
            File.WriteAllText(Path.Combine(dir, "ResultStaticData.csv"), "项目,数值\n总收益,12.5%\n交易次数,40\n", Gb);
            // The last column joins both selected stock codes with a semicolon.
            File.WriteAllText(Path.Combine(dir, "plateAnalysis.csv"), "板块,股票数,占比,a,b,c,d,股票\n银行,2,50%,1,1,1,1,600000;600036\n", Gb);
            File.WriteAllText(Path.Combine(dir, "ParaConfigure.csv"), "参数,值\n周期,日线\n", Gb);
            File.WriteAllText(Path.Combine(dir, "SelectedStock.csv"), "序号,代码,名称\n1,600000,浦发银行\n2,600036,招商银行\n", Gb);
            File.WriteAllText(Path.Combine(dir, "600000", "analysisReport.csv"), "项目,数值\n收益,5%\n", Gb);
            // The header row is the numbers 0 to 12 and the single data row repeats them, so the
            // trade list has 13 columns. The third test rewrites this file with 14 columns.
            File.WriteAllText(Path.Combine(dir, "600000", "EveryTrade.csv"),
                string.Join(",", Enumerable.Range(0, 13)) + "\n" + string.Join(",", Enumerable.Range(0, 13)) + "\n", Gb);
            // One chart lies at the top level and one in the stock folder. The forward slash in
            // the second name becomes part of the combined path.
            foreach (string chart in new[] { "cszt1.jpg", "600000/csgg1.jpg" })
            {
                using (var bitmap = new Bitmap(300, 200))
                {
                    // The line runs from the bottom-left corner (0,200) to the top-right corner
                    // (300,0), so the saved image is not blank.
                    Graphics.FromImage(bitmap).DrawLine(Pens.Red, 0, 200, 300, 0);
                    bitmap.Save(Path.Combine(dir, chart), ImageFormat.Jpeg);
                }
            }
            return dir;
        }

        /// <summary>Runs MakePdf.exe as its start does, with the fonts of the install folder.</summary>
        static string Run(string input)
        {
            string output = input + "-out";
            Directory.CreateDirectory(output);
            // Environment variables belong to the whole process, so the new domain sees this value
            // too. It is never restored, so later tests in the same process see it as well.
            Environment.SetEnvironmentVariable("SystemRoot", Path.GetDirectoryName(Application.StartupPath));
            // A separate domain lets the exe's entry point run in this process with the two
            // folders as its arguments, and lets the test unload it afterwards.
            AppDomain domain = AppDomain.CreateDomain("MakePdf");
            try
            {
                domain.ExecuteAssembly(Path.Combine(Application.StartupPath, "MakePdf.exe"), new[] { input, output });
            }
            finally
            {
                // Unloading in finally tears the domain down even when the run throws. The
                // exception still propagates and fails the test.
                AppDomain.Unload(domain);
            }
            return output;
        }

        [Fact]
        public void BackTestReportHasItsSectionsBookmarkedAndOneReportPerSelectedStockWithData()
        {
            // The parameter line has six comma-separated fields, and the third holds two entries
            // joined by a semicolon. The second test passes only five fields.
            string output = Run(Input("成功率,u1,S1;S2,0,20240101,20240630\n"));

            var reader = new PdfReader(Path.Combine(output, "BackTest.pdf"));
            var bookmarks = SimpleBookmark.GetBookmark(reader);
            Assert.Equal(new[] { "一、统计数据", "二、图表列表", "三、板块分析", "四、参数设置", "五、选股列表" },
                bookmarks.Select(b => (string)b["Title"]));
            // The second section's bookmark must have exactly ten child entries. Only their count
            // is checked, not their titles.
            Assert.Equal(10, ((System.Collections.ICollection)bookmarks[1]["Kids"]).Count);
            // Only a lower bound on the page count is checked.
            Assert.True(reader.NumberOfPages >= 9);
            Assert.True(File.Exists(Path.Combine(output, "600000.pdf")));
            // 600036 is in the selected list but has no folder of its own, so no report is
            // expected for it.
            Assert.False(File.Exists(Path.Combine(output, "600036.pdf")));
        }

        [Fact]
        public void ParametersWithoutSixFieldsStopTheExportBeforeAnyPdf()
        {
            string output = Run(Input("成功率,u1,S1,0,20240101\n"));
            // Directory.GetFiles lists only files, so an empty result means neither BackTest.pdf
            // nor any stock report was written.
            Assert.Empty(Directory.GetFiles(output));
        }

        [Fact]
        public void ATradeListOfOtherColumnsDropsOnlyThatTableNotTheReports()
        {
            string input = Input("成功率,u1,S1;S2,0,20240101,20240630\n");
            // 14 columns where the success-rate mode's widths are 13.
            File.WriteAllText(Path.Combine(input, "600000", "EveryTrade.csv"),
                string.Join(",", Enumerable.Range(0, 14)) + "\n" + string.Join(",", Enumerable.Range(0, 14)) + "\n", Gb);
            string output = Run(input);

            // The summary report still carries all five section bookmarks even though the stock's
            // trade list is malformed.
            Assert.Equal(5, SimpleBookmark.GetBookmark(new PdfReader(Path.Combine(output, "BackTest.pdf"))).Count);
            // The stock report is still written and has three top-level bookmarks. Only the trade
            // table is affected by the extra column.
            Assert.Equal(3, SimpleBookmark.GetBookmark(new PdfReader(Path.Combine(output, "600000.pdf"))).Count);
        }
    }
}
