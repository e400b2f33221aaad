/*
 * Builds PDF backtest reports with iTextSharp from CSV tables and JPG charts in an input folder.
 * Main reads the two folder arguments and a one-line parameter file, then writes BackTest.pdf to
 * the output folder. While it draws the selected-stock table it fills a stock list, and afterwards
 * MainStock writes one report per listed stock whose subfolder exists. Each report has a cover
 * page, a contents page whose page numbers sit in PdfTemplates left empty until the end, and
 * content pages whose numbers are stored in static arrays as writer.PageNumber minus nPageOffset.
 * Bookmarks and the template numbers are filled in only after every page exists, and then the
 * document is closed.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;


namespace MakePdf
{
    /// <summary>
    /// All members are static, so fonts, paths, page-number arrays and templates are shared by the
    /// main report and by every per-stock report. Each per-stock run overwrites the S arrays and
    /// templates left by the previous one.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Top-level section titles of the main report. Index i pairs with nPageNum[i] and tpl[i].
        /// AddIndex compares the array reference with this field to pick the larger font and to
        /// nest sub-entries after entries 1 and 2.
        /// </summary>
        static string[] pdfBookmarks = new string[] { "一、统计数据", "二、图表列表", "三、板块分析", "四、参数设置", "五、选股列表" };
        /// <summary>
        /// Working copy of the ten chart titles, filled in Main from one of the two arrays below.
        /// Its ten slots pair with nPicPageNum and tplPic.
        /// </summary>
        static string[] picBookmarks = new string[10];
        /// <summary>
        /// Copied into picBookmarks when strBTMode equals "成功率". It differs from picBookmarksREAL
        /// only in the ninth title.
        /// </summary>
        static string[] picBookmarksSIMPLE = new string[10] {
                                                "1、成功率测试", "2、总交易散布(按触发点计)", "3、每笔收益率分布",
                                                "4、月份平均每笔回报率（按触发点记）", "5、月度回报率", "6、最佳卖点统计", 
                                                "7、最佳买点统计", "8、收益率", "9、模拟权益线", "10、回归分析" };
        /// <summary>
        /// Copied into picBookmarks for every other mode string.
        /// </summary>
        static string[] picBookmarksREAL = new string[10] {
                                                "1、成功率测试", "2、总交易散布(按触发点计)", "3、每笔收益率分布",
                                                "4、月份平均每笔回报率（按触发点记）", "5、月度回报率", "6、最佳卖点统计", 
                                                "7、最佳买点统计", "8、收益率", "9、权益资金线", "10、回归分析" }; 
        /// <summary>
        /// Two subtitles under section index 2. Both bookmarks and both contents entries point to
        /// the same page.
        /// </summary>
        static string[] plateBookmarks = new string[] { "1、板块分布", "2、板块列表" };
        // interval based.
        static string[] pdfBookmarksS = new string[] { "一、分析报告", "二、图表", "三、逐笔交易" };
        /// <summary>
        /// Eleven chart titles of the per-stock report. The eleventh chart gets a page of its own.
        /// </summary>
        static string[] picBookmarksS = new string[11] {
                                                "1、成功率测试", "2、总交易散布(按触发点计)", "3、每笔收益率分布",
                                                "4、月份平均每笔回报率（按触发点记）", "5、月度回报率", "6、最佳卖点统计", 
                                                "7、最佳买点统计", "8、收益率", "9、模拟权益线", "10、回归分析", "11、最大回撤" };
        /// <summary>
        /// Page numbers relative to nPageOffset, recorded as each section page is created.
        /// AddIndexNumber prints them in the contents, and AddBookMark adds the offset back to find
        /// the physical page.
        /// </summary>
        static int[] nPageNum = new int[5];
        static int[] nPicPageNum = new int[10];
        static int[] nPlatePageNum = new int[2];
        static int[] nPageNumS = new int[3];
        static int[] nPicPageNumS = new int[11];
        /// <summary>
        /// Each template is created by AddIndex at the right end of a contents line and stays empty
        /// until AddIndexNumber writes the page number into it. The templates must exist before
        /// that call, or it dereferences null.
        /// </summary>
        static PdfTemplate[] tpl = new PdfTemplate[5];
        static PdfTemplate[] tplS = new PdfTemplate[3];
        static PdfTemplate[] tplPic = new PdfTemplate[10];
        static PdfTemplate[] tplPicS = new PdfTemplate[11];
        static PdfTemplate[] tplPlate = new PdfTemplate[2];
        /// <summary>
        /// The base fonts are created only in Main. MainStock relies on them because it is reached
        /// from Main through CreateSingleStockPDF.
        /// </summary>
        static BaseFont bfSun;
        static BaseFont bfSunbd;
        static BaseFont bfSimHei;
        static BaseFont bfArial;
        static iTextSharp.text.Font fontTitle;
        static iTextSharp.text.Font fontTitlebd;
        static iTextSharp.text.Font fontTitle2;
        /// <summary>
        /// Stays 0 until CreateIndexPage sets it to 2, one for the cover and one for the contents
        /// page. Footers and recorded numbers then count from the first content page. For example,
        /// physical page 3 is shown and stored as 1.
        /// </summary>
        static int nPageOffset = 0;
        static string strInputPath;
        static string strOutputPath;
        /// <summary>
        /// Long date string set once in Main and printed on every cover page.
        /// </summary>
        static string strCurDate = "";
        static ParaInfo paraInfo;
        /// <summary>
        /// Filled by CreatePDFTable from columns 1 and 2 of SelectedStock.csv and read by
        /// CreateSingleStockPDF. It is never cleared, so duplicate rows produce duplicate report
        /// runs.
        /// </summary>
        static List<StockInfo> Stocks = new List<StockInfo>();
        /// <summary>
        /// Loaded once in Main. AddNewPage and AddNewPageStock take a copy per page, so their
        /// scaling and positioning do not touch this shared image.
        /// </summary>
        static iTextSharp.text.Image Logopng = null;
        /// <summary>
        /// True when both preferred font files were found. AddIndex and AddIndexStock use it to
        /// choose the System.Drawing font that measures the dot leaders, so the measurement roughly
        /// matches the font drawn in the PDF.
        /// </summary>
        static bool bmsyh = false;
        //日志
        static StreamWriter Log = null;
        /// <summary>
        /// Holds the six comma-separated fields of the first line of ParaForBK.ini, in file order.
        /// </summary>
        struct ParaInfo
        {
            public string strBTMode;
            public string strUserID;
            public string strStrategy;
            /// <summary>
            /// 0 means strFromOrNum is the start of the period and strTo its end. Any other value
            /// makes CreateCoverPage show strTo and parse strFromOrNum as a count with int.Parse.
            /// </summary>
            public int nFlagStartBy;
            public string strFromOrNum;
            public string strTo;
        }
        // 证券
        struct StockInfo
        {
            /// <summary>
            /// Used as the subfolder name under the input path and as the per-stock output file
            /// name.
            /// </summary>
            public string strID;
            public string strName;
        }
        #region 日志
        /// <summary>
        /// Opens a log named by today's date in the application base folder, in append mode, so
        /// runs on the same day share one file. If opening fails the message only goes to the
        /// console and Log stays null, which makes WriteLog do nothing.
        /// </summary>
        public static void OpenLogFile()
        {
            try
            {
                DateTime CurTime = DateTime.Now;
                string strTime = CurTime.ToString("yyyyMMdd");
                string filename = strTime + "_MakePDFLog.txt";
                string strPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                Log = new StreamWriter(Path.Combine(strPath, filename), true);
            }
            catch (Exception e)
            {
                string msg = e.Message.ToString();
                Console.Write(msg);
            }
        }
        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="strMessage">要写入log的内容</param>
        /// <param name="bError">true:错误信息 false:其它信息</param>
        public static void WriteLog(string strMessage, bool bError = true)
        {
            // Only the time of day is written because the file name already carries the date.
            DateTime CurTime = DateTime.Now;
            // With no log open, messages are dropped silently.
            if (Log != null)
            {
                if (bError) Log.WriteLine("Time: " + CurTime.ToString("HH:mm:ss") + "  Err: " + strMessage);
                else
                {
                    Log.WriteLine("Time: " + CurTime.ToString("HH:mm:ss") + "  Msg: " + strMessage);
                }

            }
        }

        /// <summary>
        /// Closes the writer, which flushes the buffered lines to disk. Nothing appears in the file
        /// until this runs or the buffer fills.
        /// </summary>
        public static void CloseLogFile()
        {
            if (Log != null)
            {
                Log.Close();
            }
        }
        #endregion
        /// <summary>
        /// Builds the main report in a fixed order: fonts and logo, cover, contents (which creates
        /// the templates and sets nPageOffset), content sections, per-stock reports, bookmarks,
        /// template numbers, then Close. Any exception inside the try logs the message and closes a
        /// started document.
        /// </summary>
        static void Main(string[] args)
        {
            // Kept outside the try so the catch can check whether pages were started.
            Document doc = null;
            OpenLogFile();
            // ReadArgs also loads ParaForBK.ini into paraInfo. On failure no PDF is created.
            if (!ReadArgs(args)) 
            {
                CloseLogFile();
                return;
            }
            WriteLog("整体报告导出开始", false);
            try
            {
                // A4 portrait with margins left 40, right 20, top 50, bottom 30. The absolute x
                // and y positions used below assume this page size.
                doc = new Document(iTextSharp.text.PageSize.A4, 40, 20, 50, 30);
                //准备输出目标
                string strFileName = "BackTest.pdf";
                // FileMode.Create overwrites an existing BackTest.pdf.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(Path.Combine(strOutputPath, strFileName), FileMode.Create));
                doc.Open();
                // Font files are looked up in the fonts folder under the SystemRoot environment
                // variable.
                string win = System.Environment.GetEnvironmentVariable("SystemRoot");
                string fontSun = win + "\\fonts\\msyh.ttf";
                string fontSunBd = win + "\\fonts\\msyhbd.ttf";
                string fontArial = win + "\\fonts\\arial.ttf";
                string fontSimHei = win + "\\fonts\\simhei.ttf";
                // Both the regular and the bold file must be present. Otherwise the same fallback
                // face serves as regular and bold, so bold titles render like regular text.
                if (File.Exists(fontSun) && File.Exists(fontSunBd))
                {
                    bfSun = BaseFont.CreateFont(fontSun, BaseFont.IDENTITY_H, false);
                    bfSunbd = BaseFont.CreateFont(fontSunBd, BaseFont.IDENTITY_H, false);
                    bmsyh = true;
                }
                else
                {
                    bfSun = BaseFont.CreateFont(fontSimHei, BaseFont.IDENTITY_H, false);
                    bfSunbd = BaseFont.CreateFont(fontSimHei, BaseFont.IDENTITY_H, false);
                }
                // These two files have no fallback. If either is missing, CreateFont throws and
                // the outer catch ends the whole export.
                bfArial = BaseFont.CreateFont(fontArial, BaseFont.IDENTITY_H, false);
                bfSimHei = BaseFont.CreateFont(fontSimHei, BaseFont.IDENTITY_H, false);

                fontTitle = new iTextSharp.text.Font(bfSun, 16);
                fontTitlebd = new iTextSharp.text.Font(bfSunbd, 16);
                fontTitle2 = new iTextSharp.text.Font(bfSun, 13);

                // Direct content takes the absolutely positioned text, lines and templates, while
                // doc.Add handles flowing paragraphs and images.
                PdfContentByte cb = writer.DirectContent;
                strCurDate = DateTime.Now.ToLongDateString();
                // Exact string comparison. Any other mode, including different spacing, gets the
                // second title set.
                if (paraInfo.strBTMode == "成功率")
                {
                    picBookmarksSIMPLE.CopyTo(picBookmarks, 0);
                }
                else
                {
                    picBookmarksREAL.CopyTo(picBookmarks, 0);
                }
                // The logo is optional. Without it, page headers are drawn with rules only.
                if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\logodzh.png"))
                {
                    Logopng = iTextSharp.text.Image.GetInstance(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\logodzh.png");
                }
                else
                {
                    WriteLog(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\logodzh.png文件不存在", true);
                }

                // The cover and contents must come first. CreateIndexPage creates the contents
                // templates and sets nPageOffset, and every page number recorded below depends on
                // that.
                CreateCoverPage(doc, writer,true);
                CreateIndexPage(doc, writer, pdfBookmarks, true);

                #region 统计数据
                // true, true starts a new page and draws the header and footer with the page
                // number.
                AddNewPage(doc, writer, true, true);
                doc.Add(new Paragraph(pdfBookmarks[0], fontTitle));
                AddSpaceLine(doc, 1);
                string strFilePath = Path.Combine(strInputPath, "ResultStaticData.csv");
                // Recorded on the section's first page before the table is drawn, so the contents
                // entry points there even when the table continues onto later pages.
                nPageNum[0] = writer.PageNumber - nPageOffset;
                int[] nSingleColumn = new int[]{};
                // An empty width array keeps equal column widths. The table is 500 wide at x 50,
                // top y 750, with 39 rows on the first page and 39 on each following page.
                AddCommonTable(doc, writer, Path.Combine(strInputPath, "ResultStaticData.csv"), nSingleColumn, 500, 50f, 750f, 750f, 39, 39);
                #endregion
                //图1表
                #region 图1表格
                AddNewPage(doc, writer, true, true);

                // Each chart page shows two charts. The title is at y 745 and the image hangs down
                // from y 725, and the second title is at y 400 with its image from y 380. AddJPG
                // scales images to 40 percent, so an image 800 high occupies 320 points and ends
                // at y 405, just above the second title.
                Phrase p1 = new Phrase(pdfBookmarks[1], fontTitle);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p1, 40, 765, 0);

                Phrase p2 = new Phrase("  " + picBookmarks[0], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p2, 40, 745, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt1.jpg"), 40, 725);
                Phrase p3 = new Phrase("  " + picBookmarks[1], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p3, 40, 400, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt3.jpg"), 40, 380);
                // The section entry and the first two chart entries all point to this page.
                nPageNum[1] = writer.PageNumber - nPageOffset;
                nPicPageNum[0] = writer.PageNumber - nPageOffset;
                nPicPageNum[1] = writer.PageNumber - nPageOffset;
                //图2   20150529 在一页显示所有的图表
                AddNewPage(doc, writer, true, true);
                Phrase p4 = new Phrase("  " + picBookmarks[2], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p4, 40, 745, 0);

                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt4.jpg"), 40, 725);
                Phrase p5 = new Phrase("  " + picBookmarks[3], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p5, 40, 400, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt2.jpg"), 40, 380);
                nPicPageNum[2] = writer.PageNumber - nPageOffset;
                nPicPageNum[3] = writer.PageNumber - nPageOffset;

                AddNewPage(doc, writer, true, true);
                Phrase p6 = new Phrase("  " + picBookmarks[4], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p6, 40, 745, 0);

                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt6.jpg"), 40, 725);
                Phrase p7 = new Phrase("  " + picBookmarks[5], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p7, 40, 400, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt5.jpg"), 40, 380);
                nPicPageNum[4] = writer.PageNumber - nPageOffset;
                nPicPageNum[5] = writer.PageNumber - nPageOffset;
                AddNewPage(doc, writer, true, true);
                Phrase p8 = new Phrase("  " + picBookmarks[6], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p8, 40, 745, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt7.jpg"), 40, 725);
                Phrase p9 = new Phrase("  " + picBookmarks[7], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p9, 40, 400, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt10.jpg"), 40, 380);
                nPicPageNum[6] = writer.PageNumber - nPageOffset;
                nPicPageNum[7] = writer.PageNumber - nPageOffset;
                AddNewPage(doc, writer, true, true);
                Phrase p10 = new Phrase("  " + picBookmarks[8], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p10, 40, 745, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt8.jpg"), 40, 725);
                Phrase p11 = new Phrase("  " + picBookmarks[9], fontTitle2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p11, 40, 400, 0);
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt9.jpg"), 40, 380);
                nPicPageNum[8] = writer.PageNumber - nPageOffset;
                nPicPageNum[9] = writer.PageNumber - nPageOffset;
                #endregion

                // 板块
                #region 板块 
                AddNewPage(doc, writer, true, true);
                // The section heading and first subtitle flow from the top margin. The chart is
                // placed absolutely just below them.
                doc.Add(new Paragraph(pdfBookmarks[2], fontTitle));
                doc.Add(new Paragraph("  " + plateBookmarks[0], fontTitle2));
                // Both plate subtitles share this page number, even though the plate table below
                // can continue onto following pages.
                nPageNum[2] = writer.PageNumber - nPageOffset;
                nPlatePageNum[0] = writer.PageNumber - nPageOffset;
                nPlatePageNum[1] = writer.PageNumber - nPageOffset;
                AddSpaceLine(doc, 1);
                // Placed with its top at y 735, below the flowed heading lines.
                AddJPG(doc, writer, Path.Combine(strInputPath, "cszt11.jpg"), 40, 735);
                #endregion

                #region 板块列表
                Phrase p15 = new Phrase("  " + plateBookmarks[1], fontTitle2);
                // The list title is written absolutely at y 480 because the table below starts at
                // y 460, under the plate chart.
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p15, 40, 480, 0);

                
                // Eight relative widths. plateAnalysis.csv must have exactly eight columns, or
                // SetWidths throws and AddCommonTable logs the error and draws nothing.
                int[] nWidths = new int[] { 11, 14, 10, 8, 8, 8, 11, 16 };
                // The first slice of 25 rows starts at y 460 under the chart. Each later page
                // holds 45 rows starting at y 770.
                AddCommonTable(doc, writer, Path.Combine(strInputPath, "plateAnalysis.csv"), nWidths, 520, 40, 460, 770, 25, 45);
                #endregion
                //参数列表
                #region 参数列表
                AddNewPage(doc, writer, true, true);
                doc.Add(new Paragraph(pdfBookmarks[3], fontTitle));
                AddSpaceLine(doc, 1);

                // A first-page count of 0 makes CreatePDFTable report one page and insert no
                // repeated headers, so the whole table is written in a single call.
                int nMergeRow = 1;
                // Base width 280. CreatePDFTable adds 220, making 500, when the 选股范围 value holds
                // more than four entries.
                int nTotalWidth = 280;
                PdfPTable tb2 = CreatePDFTable(Path.Combine(strInputPath, "ParaConfigure.csv"),0,0, ref nTotalWidth, ref nMergeRow);
                
                if (tb2 != null)
                {
                    tb2.TotalWidth = nTotalWidth;
                    // All rows are written at x 50, top y 750 on this one page.
                    tb2.WriteSelectedRows(0, -1, 50, 750, writer.DirectContent);
                }
                nPageNum[3] = writer.PageNumber - nPageOffset;
                #endregion

                #region 选股列表 
                // The new size and margins take effect at the next NewPage, so they must be set
                // before AddNewPageStock.
                doc.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                doc.SetMargins(50, 30, 40, 30);
                AddNewPageStock(doc, writer);
                Phrase p17 = new Phrase(pdfBookmarks[4], fontTitle);
                // Rotated -90 degrees at the right edge so it reads along the page, matching the
                // rotated header AddNewPageStock draws.
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p17, 775, 550, -90);
                nPageNum[4] = writer.PageNumber - nPageOffset;

                int[] nSingleColumn4 = new int[] { };
                // The rotated flag selects the 6-point font and landscape page breaks, with 31
                // rows per page. Reading this file also fills Stocks, which CreateSingleStockPDF
                // uses next.
                AddCommonTable(doc, writer, Path.Combine(strInputPath, "SelectedStock.csv"), nSingleColumn4, 720, 45, 550, 550, 31, 31, true);
                #endregion

                //创建pdf
                CreateSingleStockPDF();

                //添加书签
                PdfOutline root = cb.RootOutline;
                // One top-level bookmark per section. Chart bookmarks are nested under section 1
                // and plate bookmarks under section 2.
                for (int i = 0; i < nPageNum.Length; ++i)
                {
                    // The returned outline is kept so child bookmarks can be attached to it.
                    PdfOutline TempOutline = AddBookMark(writer, root, nPageNum[i], pdfBookmarks[i]);
                    if(i == 1)
                    {
                        for (int j = 0; j < nPicPageNum.Length;++j )
                        {
                            AddBookMark(writer, TempOutline, nPicPageNum[j], picBookmarks[j]);
                        }
                    }
                    else if(i == 2)
                    {
                        for (int k = 0; k < nPlatePageNum.Length;++k )
                        {
                            AddBookMark(writer, TempOutline, nPlatePageNum[k], plateBookmarks[k]);
                        }
                    }
                }
                //添加页数
                AddIndexNumber();

                // Close writes out the templates. Their page numbers must already be filled by
                // AddIndexNumber before this line.
                doc.Close();
                // Clears the local reference after the document is closed.
                writer = null;
                WriteLog("整体报告导出结束", false);
                CloseLogFile();
            }
            catch (Exception e)
            {
                string msg = e.Message.ToString();
                WriteLog(msg + " PDF导出异常终了", true);

                // A non-zero PageNumber means the document was opened and pages were started, so
                // closing it flushes what has been written so far.
                if (doc != null && doc.PageNumber != 0) doc.Close();
                CloseLogFile();
            }
        }
        /// <summary>
        /// Writes one stock's report into strPath's parent output folder, using the same layout as
        /// Main and the S-suffixed arrays and templates. It reuses the fonts, logo and nPageOffset
        /// set up by Main. Any exception is logged and the file is closed, so the caller moves on
        /// to the next stock.
        /// </summary>
        public static void MainStock(string strPath,string strID, string strName)
        {
            WriteLog("个股报告" + strID + "导出开始", false);
            //准备输出目标
            Document doc = new Document(iTextSharp.text.PageSize.A4, 40, 20, 50, 30);
            // Kept outside the try so the catch can close the file stream when the document cannot
            // be closed.
            FileStream fs = null;
            try
            {
            string strFileName = strID + ".pdf";
            // The stock ID names the file, so an existing report for the same ID is overwritten.
            fs = new FileStream(Path.Combine(strOutputPath, strFileName), FileMode.Create);
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            doc.Open();
            PdfContentByte cb = writer.DirectContent;

            // The false flag gives the per-stock cover, and the contents page is built by
            // AddIndexStock into tplS and tplPicS.
            CreateCoverPage(doc, writer, false,strName);
            CreateIndexPage(doc, writer, pdfBookmarksS, false);
            #region 统计数据
            AddNewPage(doc, writer, true, true);
            doc.Add(new Paragraph(pdfBookmarksS[0], fontTitle));
            AddSpaceLine(doc, 1);
            // nPageOffset is still 2 from the main report, and this report also has two front
            // pages, so the same offset applies.
            nPageNumS[0] = writer.PageNumber - nPageOffset;
            Path.Combine(strPath, "analysisReport.csv");
            int[] nSingleColumn = new int[] { };
            // Same placement as the main statistics table: width 500 at x 50, top y 750, with 39
            // rows per page.
            AddCommonTable(doc, writer, Path.Combine(strPath, "analysisReport.csv"), nSingleColumn, 500, 50f, 750f, 750f, 39, 39);
            #endregion
            //图1表
            #region 图1表格
            AddNewPage(doc, writer, true, true);

            Phrase p1 = new Phrase(pdfBookmarksS[1], fontTitle);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p1, 40, 765, 0);

            Phrase p2 = new Phrase("  " + picBookmarksS[0], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p2, 40, 745, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg1.jpg"), 40, 725);
            Phrase p3 = new Phrase("  " + picBookmarksS[1], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p3, 40, 400, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg3.jpg"), 40, 380);
            // Section 1 and chart entries 0 and 1 point to the same page.
            nPageNumS[1] = writer.PageNumber - nPageOffset;
            nPicPageNumS[0] = writer.PageNumber - nPageOffset;
            nPicPageNumS[1] = writer.PageNumber - nPageOffset;
            //图2   20150529 在一页显示所有的图表
            AddNewPage(doc, writer, true, true);
            Phrase p4 = new Phrase("  " + picBookmarksS[2], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p4, 40, 745, 0);

            AddJPG(doc, writer, Path.Combine(strPath, "csgg4.jpg"), 40, 725);
            Phrase p5 = new Phrase("  " + picBookmarksS[3], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p5, 40, 400, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg2.jpg"), 40, 380);
            nPicPageNumS[2] = writer.PageNumber - nPageOffset;
            nPicPageNumS[3] = writer.PageNumber - nPageOffset;

            AddNewPage(doc, writer, true, true);
            Phrase p6 = new Phrase("  " + picBookmarksS[4], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p6, 40, 745, 0);

            AddJPG(doc, writer, Path.Combine(strPath, "csgg6.jpg"), 40, 725);
            Phrase p7 = new Phrase("  " + picBookmarksS[5], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p7, 40, 400, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg5.jpg"), 40, 380);
            nPicPageNumS[4] = writer.PageNumber - nPageOffset;
            nPicPageNumS[5] = writer.PageNumber - nPageOffset;
            AddNewPage(doc, writer, true, true);
            Phrase p8 = new Phrase("  " + picBookmarksS[6], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p8, 40, 745, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg7.jpg"), 40, 725);
            Phrase p9 = new Phrase("  " + picBookmarksS[7], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p9, 40, 400, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg10.jpg"), 40, 380);
            nPicPageNumS[6] = writer.PageNumber - nPageOffset;
            nPicPageNumS[7] = writer.PageNumber - nPageOffset;
            AddNewPage(doc, writer, true, true);
            Phrase p10 = new Phrase("  " + picBookmarksS[8], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p10, 40, 745, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg8.jpg"), 40, 725);
            Phrase p11 = new Phrase("  " + picBookmarksS[9], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p11, 40, 400, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg9.jpg"), 40, 380);
            nPicPageNumS[8] = writer.PageNumber - nPageOffset;
            nPicPageNumS[9] = writer.PageNumber - nPageOffset;
            // The eleventh chart stands alone at the top of its own page.
            AddNewPage(doc, writer, true, true);
            Phrase p12 = new Phrase("  " + picBookmarksS[10], fontTitle2);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p12, 40, 745, 0);
            AddJPG(doc, writer, Path.Combine(strPath, "csgg11.jpg"), 40, 725);
            nPicPageNumS[10] = writer.PageNumber - nPageOffset;
            #endregion
            #region 交易
            // Switches to landscape before the trade list, like the stock list in the main report.
            doc.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
            doc.SetMargins(50, 30, 40, 30);
            AddNewPageStock(doc, writer);
            Phrase p13 = new Phrase(pdfBookmarksS[2], fontTitle);
            // Drawn at x 770, rotated to match the landscape header.
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p13, 770, 550, -90);
            nPageNumS[2] = writer.PageNumber - nPageOffset;

            int[] nSingleColumn4;
            int i;
            // Relative column widths for EveryTrade.csv: 13 columns in 成功率 mode and 14 otherwise,
            // with the same pattern by index. Index 0 gets 4, indexes 3, 4, 5 and 12 get 9,
            // indexes 2 and 6 get 5, index 7 gets 6, and the rest get 7. The 13 widths sum to 91.
            // The extra index 13 falls to the default 7, giving 98. The CSV's column count must
            // match, or SetWidths throws and nothing is drawn.
            if (paraInfo.strBTMode == "成功率")
            {
                //标题
                nSingleColumn4 = new int[13];
                for (i = 0; i < nSingleColumn4.Length;++i )
                {
                    if(i == 0)
                    {
                        nSingleColumn4[i] = 4;
                    }
                    else if(i == 3 || i == 4 || i == 5 || i == 12)
                    {
                        nSingleColumn4[i] = 9;
                    }
                    else if(i == 2 || i == 6)
                    {
                        nSingleColumn4[i] = 5;
                    }
                    else if(i == 7)
                    {
                        nSingleColumn4[i] = 6;
                    }
                    else
                    {
                        nSingleColumn4[i] = 7;
                    }
                }
            }
            else
            {
                nSingleColumn4 = new int[14];
                for(i = 0;i < nSingleColumn4.Length;++i)
                {
                    if (i == 0)
                    {
                        nSingleColumn4[i] = 4;
                    }
                    else if (i == 3 || i == 4 || i == 5 || i == 12)
                    {
                        nSingleColumn4[i] = 9;
                    }
                    else if (i == 2 || i == 6)
                    {
                        nSingleColumn4[i] = 5;
                    }
                    else if (i == 7)
                    {
                        nSingleColumn4[i] = 6;
                    }
                    else
                    {
                        nSingleColumn4[i] = 7;
                    }
                }
            }
            // Width 710 at x 50, top y 550, with 49 rows per landscape page and 6-point text.
            AddCommonTable(doc, writer, Path.Combine(strPath, "EveryTrade.csv"), nSingleColumn4, 710, 50f, 550f, 550f, 49, 49, true);
            #endregion

            //添加书签
            PdfOutline root = cb.RootOutline;
            // Only section 1 gets children, one per chart.
            for (i = 0; i < nPageNumS.Length; ++i)
            {
                PdfOutline TempOutline = AddBookMark(writer, root, nPageNumS[i], pdfBookmarksS[i]);
                if (i == 1)
                {
                    for (int j = 0; j < nPicPageNumS.Length; ++j)
                    {
                        AddBookMark(writer, TempOutline, nPicPageNumS[j], picBookmarksS[j]);
                    }
                }
            }
            //添加页数
            AddIndexNumberS();

            // AddIndexNumberS has already filled the templates, so closing writes the finished
            // contents page.
            doc.Close();
            writer = null;
            WriteLog("个股报告" + strID + "导出结束", false);
            }
            catch (Exception e)
            {
                WriteLog(e.Message + " 个股报告" + strID + "导出异常终了", true);
                try
                {
                    // Close is wrapped because it can throw on a half-written document, and any
                    // such error is ignored.
                    if (doc.IsOpen()) doc.Close();
                }
                catch
                {
                }
                // Releases the output file even when the document could not be closed.
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// Draws the cover page entirely with absolute positions on the current page. The content
        /// is the platform title, the mode, an optional stock name, a picture, then label and value
        /// columns for date, tester, strategies and period. It ends by drawing the page header on
        /// the cover itself without starting a new page.
        /// </summary>
        public static void CreateCoverPage(Document document, PdfWriter writer,bool bMainOrStock,string strStockName = "")
        {
            BaseColor baseBlk = new BaseColor(0, 0, 0);
            BaseColor baseGray = new BaseColor(100, 100, 100);
            iTextSharp.text.Font font1 = new iTextSharp.text.Font(bfSunbd, 35, 0, baseBlk);
            iTextSharp.text.Font font2 = new iTextSharp.text.Font(bfSimHei, 35, 0, baseGray);
            iTextSharp.text.Font font22 = new iTextSharp.text.Font(bfSimHei, 33, 0, baseGray);
            iTextSharp.text.Font font3 = new iTextSharp.text.Font(bfSun, 15);
            //字体加下划线的例子 20150519 
            iTextSharp.text.Font font4 = new iTextSharp.text.Font(bfSun, 15, iTextSharp.text.Font.UNDERLINE);
            // Vertical cursor that starts at y 670 and steps down 25 points per row.
            float fHigh0 = 670;
            float fSpace = 25;

            string strTemp;
            Phrase p1;
            Phrase p2;
            Phrase p22;
            Phrase p3;
            Phrase p4;
            Phrase p5;
            Phrase p6;
            Phrase p7;
            Phrase p8;
            Phrase p9;
            Phrase p19;
            string strTempStrategy = "";
            PdfContentByte cb = writer.DirectContent;

            p1 = new Phrase("DTS策略交易平台", font1);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, p1, 300, fHigh0, 0);
            fHigh0 -= 50;
            // The main cover shows the mode with a whole-report suffix. The stock cover adds a
            // second line with the stock name, so the picture moves 40 points lower. Both draw the
            // picture at 27 percent scale.
            if (bMainOrStock)
            {
                p2 = new Phrase(paraInfo.strBTMode + "模式 - 整体报告", font2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, p2, 300, fHigh0, 0);
                AddPNG(document, writer, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\zhongduan.png", 170, fHigh0 - 40, true, 27);
            }
            else
            {
                p2 = new Phrase(paraInfo.strBTMode + "模式", font2);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, p2, 300, fHigh0, 0);
                p22 = new Phrase(strStockName + "个股报告", font22);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, p22, 300, fHigh0 - 50, 0);
                AddPNG(document, writer, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\zhongduan.png", 170, fHigh0 - 80, true, 27);
            }
            // Labels are drawn in a column at x 200 starting from y 280, and values in a column at
            // x 316 starting again from y 280 so each value lines up with its label.
            fHigh0 = 280;
            p3 = new Phrase("测试时间：", font3);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p3, 200, fHigh0, 0);
            fHigh0 -= fSpace;
            p4 = new Phrase("测试人：", font3);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p4, 200, fHigh0, 0);
            fHigh0 -= fSpace;
            p5 = new Phrase("回测策略：", font3);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p5, 200, fHigh0, 0);
            fHigh0 -= fSpace;
            //具体值
            fHigh0 = 280;
            // Date value on the first row, y 280.
            p6 = new Phrase(strCurDate, font3);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p6, 316, fHigh0, 0);
            // The tester row, y 255, holds only an underline from x 316 to 418, with no text.
            fHigh0 -= fSpace;
            //增加下划线20150519
            cb.MoveTo(316, fHigh0);
            cb.LineTo(418, fHigh0);
            cb.Stroke();
            fHigh0 -= fSpace;
            // 策略相关            
            string[] arrStrategy = paraInfo.strStrategy.Split(';');
            // Each ';'-separated strategy item gets its own row while the cursor is above 100.
            // Items longer than 25 characters are cut to 23 plus "...;". Starting at y 230, items
            // land at 230, 205, 180, 155, 130 and 105. A seventh item is replaced by "..." at y 80
            // and the loop stops with the cursor at 55.
            for (int i = 0; i < arrStrategy.Length; i++)
            {
                if (fHigh0 > 100)
                {
                    strTempStrategy = arrStrategy[i];
                    if (strTempStrategy.Length > 25)
                    {
                        strTempStrategy = strTempStrategy.Substring(0, 23) + "...;";
                    }
                    else
                    {
                        strTempStrategy += ";";
                    }
                    p7 = new Phrase(strTempStrategy, font3);
                    ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p7, 316, fHigh0, 0);
                }
                else
                {
                    p7 = new Phrase("...", font3);
                    ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p7, 316, fHigh0, 0);
                    fHigh0 -= fSpace;
                    break;
                }

                fHigh0 -= fSpace;
            }

            // The period label goes on the row where the strategy loop left the cursor.
            p8 = new Phrase("回测周期：", font3);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p8, 200, fHigh0, 0);
            // Flag 0 shows the start value, then on the next row "至" plus the end value at x 301.
            // With a 15-point CJK glyph, the end value then lines up near the 316 column. Any
            // other flag shows strTo, then "前方N条" built from int.Parse of strFromOrNum, which
            // throws on a non-integer.
            if (paraInfo.nFlagStartBy == 0)
            {
                p9 = new Phrase(paraInfo.strFromOrNum, font3);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p9, 316, fHigh0, 0);
                fHigh0 -= fSpace;
                p19 = new Phrase("至" + paraInfo.strTo, font3);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p19, 301, fHigh0, 0);
            }
            else
            {
                p9 = new Phrase(paraInfo.strTo, font3);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p9, 316, fHigh0, 0);
                strTemp = string.Format("前方{0:d}条", int.Parse(paraInfo.strFromOrNum));
                fHigh0 -= fSpace;
                p19 = new Phrase(strTemp, font3);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p19, 316, fHigh0, 0);
            }

            // Header and footer rule on the cover without a new page. The footer number is skipped
            // because PageNumber is 1.
            AddNewPage( document, writer, true, false);
        }
        //添加目录
        public static void CreateIndexPage(Document document, PdfWriter writer, string[] BookMarks, bool bMainOrStock)
        {
            // Starts the contents on page 2, then draws a thick vertical gray bar and a thin rule
            // spanning the page under the heading.
            PdfContentByte cb = writer.DirectContent;
            //目次
            AddNewPage(document, writer, true, true);
            // 目录上方两条横线
            cb.MoveTo(47, 770);
            // Colour and line width are set after the path but before Stroke, and they apply to
            // that stroke.
            cb.LineTo(47, 738);
            //设置画笔颜色  
            BaseColor gray1 = new BaseColor(76, 76, 76);
            cb.SetColorStroke(gray1);
            //设置画笔有度  
            cb.SetLineWidth(3f);
            cb.Stroke();
            // Horizontal rule at y 730 from x 46 to 46 points before the right edge.
            cb.MoveTo(46, 730);
            cb.LineTo(writer.PageSize.Width - 46, 730);
            BaseColor gray2 = new BaseColor(135, 135, 135);
            cb.SetColorStroke(gray2);
            //设置画笔有度  
            cb.SetLineWidth(1f);
            cb.Stroke();
            iTextSharp.text.Font font1 = new iTextSharp.text.Font(bfSimHei, 28);
            Phrase p1 = new Phrase("目  录", font1);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p1, 57, 745, 0);

            // Shared cursor. Each entry is drawn 25 points lower, so the first entry lands at y
            // 695.
            float index_height = 720f;

            // The main contents nests chart and plate entries, while the per-stock contents nests
            // only chart entries.
            if (bMainOrStock)
            {
                AddIndex(writer, tpl, BookMarks, 50, ref index_height, 25f, 680); 
            }
            else
            {
                AddIndexStock(writer, tplS, BookMarks, 50, ref index_height, 25f, 680); 
            }
            // Set after both front pages exist. From here, footers and recorded page numbers count
            // the first content page as 1.
            nPageOffset = 2;
        }
        /// <summary>
        /// Expects exactly two arguments, the input folder then the output folder. Both folders
        /// must exist, and then the parameter file is loaded.
        /// </summary>
        public static bool ReadArgs(string[] args)
        {
            if (args.Length != 2) 
            {
                Console.WriteLine("参数个数不正确!");
                WriteLog("参数个数不正确!");
                return false;
            }

            strInputPath = args[0];
            strOutputPath = args[1];
            if (!Directory.Exists(strInputPath))
            {
                Console.WriteLine("输入文件夹不存在");
                WriteLog("输入文件夹不存在");
                return false;
            }
            if (!Directory.Exists(strOutputPath))
            {
                Console.WriteLine("输出文件夹不存在");
                WriteLog("输出文件夹不存在");
                return false;
            }
            
            if (!SetCoverPara()) return false;
            
            return true;
        }
        /// <summary>
        /// Reads only the first line of ParaForBK.ini as GB2312 and splits it on commas into
        /// exactly six fields. Field 1 may be empty; every other field must be non-empty or the
        /// method returns false. Field 3 is converted with int.Parse.
        /// </summary>
        public static bool SetCoverPara()
        {
            string strFilePath = Path.Combine(strInputPath, "ParaForBK.ini");
            string strLineData = "";
            if (File.Exists(strFilePath))
            {
                StreamReader streamFileCali = new StreamReader(strFilePath, Encoding.GetEncoding("GB2312"));
                strLineData = streamFileCali.ReadLine();

                if (strLineData != null)
                {
                    string[] strTemp = strLineData.Split(',');
                    // A comma inside any value would change the field count and fail this check.
                    if (strTemp.Length != 6)
                    {
                        Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                        WriteLog("配置文件ParaForBK.ini的参数不正确");
                        return false;
                    }
                    if (strTemp[0] != string.Empty )
                    {
                        paraInfo.strBTMode = strTemp[0];
                    }
                    else
                    {
                        Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                        WriteLog("配置文件ParaForBK.ini的参数不正确");
                        return false;
                    }
                    paraInfo.strUserID = strTemp[1];
                    if (strTemp[2] != string.Empty)
                    {
                        paraInfo.strStrategy = strTemp[2];
                    }
                    else
                    {
                        Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                        WriteLog("配置文件ParaForBK.ini的参数不正确");
                        return false;
                    }
                    if (strTemp[3] != string.Empty)
                    {
                        paraInfo.nFlagStartBy = int.Parse(strTemp[3]);
                    }
                    else
                    {
                        Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                        WriteLog("配置文件ParaForBK.ini的参数不正确");
                        return false;
                    }
                    if (strTemp[4] != string.Empty)
                    {
                        paraInfo.strFromOrNum = strTemp[4];
                    }
                    else
                    {
                        Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                        WriteLog("配置文件ParaForBK.ini的参数不正确");
                        return false;
                    }
                    if (strTemp[5] != string.Empty)
                    {
                        paraInfo.strTo = strTemp[5];
                    }
                    else
                    {
                        Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                        WriteLog("配置文件ParaForBK.ini的参数不正确");
                        return false;
                    }
                }
                else
                {
                    Console.WriteLine("配置文件ParaForBK.ini的参数不正确");
                    WriteLog("配置文件ParaForBK.ini的参数不正确");
                    return false;
                }

                // Reached only after all six fields were accepted.
                streamFileCali.Close();
                return true;
            }
            else
            {
                Console.WriteLine("配置文件不存在");
                WriteLog("配置文件不存在");
                return false;
            }
        }
        /// <summary>
        /// Runs MainStock once per entry in Stocks. A stock without a subfolder named by its ID
        /// under the input path is skipped with no log entry.
        /// </summary>
        public static void CreateSingleStockPDF()
        {
            foreach(var stock in Stocks)
            {
                string strFilePath = Path.Combine(strInputPath, stock.strID);
                //检查是否文件夹存在，否则continue
                if (Directory.Exists(strFilePath))
                {
                    //按个股生成
                    MainStock(strFilePath, stock.strID, stock.strName);
                }
            }
        }
        /// <summary>
        /// Builds the table with CreatePDFTable and writes it page by page. The nMergeRow out-value
        /// tells how many slices there are. The first slice is rows [0, nFstCount) at yPos. Middle
        /// slices of nSecCount rows each go on new pages at yPosSec, and the last slice takes the
        /// remainder. Example: 100 data rows plus the header with 39/39 become 103 rows after two
        /// inserted headers, written as rows 0–38, 39–77 and 78–102.
        /// </summary>
        public static void AddCommonTable(Document document,PdfWriter writer, string file, int[] width, int nTotalWidth, float xPos, float yPos, float yPosSec, int nFstCount, int nSecCount,bool bRotate = false)
        {
            int nMergeRow = 0;
            int nFirstRow = 0;
            PdfContentByte cb = writer.DirectContent;
            PdfPTable tb;
            if (bRotate)
            {
                tb = CreatePDFTable(file, nFstCount, nSecCount, ref nTotalWidth, ref nMergeRow, true);
            }
            else
            {
                tb = CreatePDFTable(file, nFstCount, nSecCount, ref nTotalWidth, ref nMergeRow, false);
            }
            
            if (tb != null)
            {
                tb.TotalWidth = nTotalWidth;
                // An empty array leaves equal widths. A length that does not match the column
                // count throws, and the table is then logged and skipped entirely.
                if (width.Length > 0)
                {
                    try
                    {
                        tb.SetWidths(width);
                    }
                    catch (Exception e)
                    {
                        WriteLog(file + " " + e.Message, true);
                        return;
                    }
                }
                // One slice means the table fits the first page, or no first-page limit was given.
                if (nMergeRow == 1)
                {
                    tb.WriteSelectedRows(0, -1, xPos, yPos, cb);
                }
                else
                {
                    for (int i = 1; i <= nMergeRow; ++i)
                    {
                        if (i == 1)
                        {
                            tb.WriteSelectedRows(0, nFstCount, xPos, yPos, cb);
                            nFirstRow = nFstCount;
                        }
                        else if (i == nMergeRow)
                        {
                            // Landscape tables continue on rotated-header pages and portrait
                            // tables on normal pages, so the header style stays consistent.
                            if (bRotate)
                            {
                                AddNewPageStock(document, writer);
                            }
                            else
                            {
                                AddNewPage(document, writer, true, true);
                            }
                            tb.WriteSelectedRows(nFirstRow, -1, xPos, yPosSec, cb);
                        }
                        else
                        {
                            if(bRotate)
                            {
                                AddNewPageStock(document, writer);
                            }
                            else
                            {
                                AddNewPage(document, writer, true, true);
                            }
                            // The slice starts with the header row that CreatePDFTable inserted at
                            // this boundary.
                            tb.WriteSelectedRows(nFirstRow, nFirstRow + nSecCount, xPos, yPosSec, cb);
                            nFirstRow += nSecCount;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the portrait page header and optional footer, starting a new page first when
        /// bAddPage is set. The header has the logo at 65 percent near the top-left and a thin and
        /// a thick rule from x 131 to 40 points short of the right edge. On A4 these rules sit at
        /// about y 800 and y 797. The footer is a rule at y 35 with the relative page number
        /// centred at y 15.
        /// </summary>
        public static void AddNewPage(Document doc, PdfWriter writer, bool bAddfooter,bool bAddPage)
        {
            iTextSharp.text.Image png = null;
            if(bAddPage)
            {
                doc.NewPage();
            }
            
            if (Logopng != null)
            {
                // A per-page copy, so scaling and positioning do not alter the shared Logopng.
                png = iTextSharp.text.Image.GetInstance(Logopng);
            }
            PdfContentByte cb = writer.DirectContent;
            PdfTemplate template;
            PdfTemplate template2;
            BaseColor baseGray = new BaseColor(9, 115, 164);
            float fWidth = writer.PageSize.Width;
            float fHeigth = writer.PageSize.Height;

            // The line is drawn at the template's own y 0 and the template is placed at fHeigth -
            // 42, which puts the rule there.
            template = cb.CreateTemplate(fWidth, 100);
            template.SetColorStroke(baseGray);
            template.SetLineWidth(0.2f);
            template.MoveTo(131, 0);
            if (png != null)
            {
                png.ScalePercent(65f);
                png.SetAbsolutePosition(40, fHeigth - 47);
                doc.Add(png);
            }
            template.LineTo(fWidth - 40, 0);
            template.Stroke();
            template.ClosePath();
            cb.AddTemplate(template, 0, fHeigth - 42);

            template2 = cb.CreateTemplate(fWidth, 100);
            template2.SetColorStroke(baseGray);
            template2.SetLineWidth(3f);
            template2.MoveTo(131, 0);
            template2.LineTo(fWidth - 40, 0);
            template2.Stroke();
            template2.ClosePath();
            cb.AddTemplate(template2, 0, fHeigth - 45);

            // 增加网页页尾20150617 横线上面增加页数
            if(bAddfooter)
            {
                PdfTemplate template3;
                template3 = cb.CreateTemplate(fWidth, 100);
                template3.SetColorStroke(baseGray);
                template3.SetLineWidth(0.3f);
                template3.MoveTo(40, 35);
                template3.LineTo(fWidth - 40, 35);
                template3.Stroke();
                
                // The first two physical pages, cover and contents, show no number. Later pages
                // show PageNumber - nPageOffset.
                if( writer.PageNumber > 2)
                {
                    template3.BeginText();
                    template3.SetFontAndSize(bfSun, 13);
                    template3.SetTextMatrix(fWidth / 2, 15);
                    template3.ShowText((writer.PageNumber - nPageOffset).ToString());
                    template3.EndText();
                }
                template3.ClosePath();
                cb.AddTemplate(template3, 0, 0);
            }
        }

        /// <summary>
        /// Header and footer for landscape pages, always starting a new page. Each template is
        /// placed with the matrix (0, -1, 1, 0), which maps a template point (x, y) to page point
        /// (y + e, f - x). A template line along x therefore runs down the page. The header rules
        /// run vertically near the right edge at fWidth - 43 and fWidth - 46, and the footer rule
        /// and number run along the left edge at x 35 and 15. Unlike AddNewPage, the number is
        /// always shown.
        /// </summary>
        public static void AddNewPageStock(Document doc, PdfWriter writer)
        {
            iTextSharp.text.Image png = null;
            doc.NewPage();
            
            if (Logopng != null)
            {
                png = iTextSharp.text.Image.GetInstance(Logopng);
            }
            PdfContentByte cb = writer.DirectContent;
            PdfTemplate template;
            PdfTemplate template2;
            BaseColor baseGray = new BaseColor(9, 115, 164);
            float fWidth = writer.PageSize.Width;
            float fHeigth = writer.PageSize.Height;

            template = cb.CreateTemplate(fWidth, 100);
            template.SetColorStroke(baseGray);
            template.SetLineWidth(0.2f);
            template.MoveTo(122, 0);
            // The run uses fHeigth because, once rotated, the line spans the page's height. On a
            // landscape A4 page it runs from about y 473 down to y 40.
            template.LineTo(fHeigth - 40, 0);
            template.Stroke();
            template.ClosePath();
            cb.AddTemplate(template, 0, -1, 1, 0, fWidth - 43, fHeigth);
            if (png != null)
            {
                png.ScalePercent(65f);
                png.SetAbsolutePosition(fWidth - 46, fHeigth - 120);
                // The logo copy is rotated to match the rotated header before it is added.
                png.RotationDegrees = -90;
                png.Rotate();
                doc.Add(png);
            }
            template2 = cb.CreateTemplate(fWidth, 100);
            template2.SetColorStroke(baseGray);
            template2.SetLineWidth(3f);
            template2.MoveTo(122, 0);
            template2.LineTo(fHeigth - 40, 0);
            template2.Stroke();
            template2.ClosePath();
            cb.AddTemplate(template2, 0, -1, 1, 0, fWidth - 46, fHeigth);

            // 增加网页页尾20150617 横线上面增加页数
            
            PdfTemplate template3;
            template3 = cb.CreateTemplate(fWidth, 100);
            template3.SetColorStroke(baseGray);
            template3.SetLineWidth(0.3f);
            template3.MoveTo(40, 35);
            template3.LineTo(fHeigth - 40, 35);
            template3.Stroke();

            template3.BeginText();
            template3.SetFontAndSize(bfSun, 13);
            // fHeigth / 2 on the template's x axis becomes the vertical middle of the page after
            // rotation.
            template3.SetTextMatrix(fHeigth / 2, 15);
            template3.ShowText((writer.PageNumber - nPageOffset).ToString());
            template3.EndText();
            template3.ClosePath();
            cb.AddTemplate(template3, 0, -1,1,0,0, fHeigth);
        }
        /// <summary>
        /// Writes the final relative page numbers into the contents templates: sections at 15
        /// points, and chart and plate entries at 14 points in gray. It needs all templates created
        /// by AddIndex and all page numbers recorded, so it runs after the last content page and
        /// before Close.
        /// </summary>
        public static void AddIndexNumber()
        {
            for (int i = 0; i < tpl.Length; i++)
            {
                tpl[i].BeginText();
                tpl[i].SetFontAndSize(bfArial, 15);
                tpl[i].ShowText((nPageNum[i]).ToString());
                tpl[i].EndText();
                tpl[i].ClosePath();
            }
            for( int i = 0; i < tplPic.Length; ++i)
            {
                tplPic[i].BeginText();
                tplPic[i].SetFontAndSize(bfArial, 14);
                tplPic[i].SetColorFill(new BaseColor(76, 76, 76));
                tplPic[i].ShowText((nPicPageNum[i]).ToString());
                tplPic[i].EndText();
                tplPic[i].ClosePath();
            }
            for (int i = 0; i < tplPlate.Length; ++i)
            {
                tplPlate[i].BeginText();
                tplPlate[i].SetFontAndSize(bfArial, 14);
                tplPlate[i].SetColorFill(new BaseColor(76, 76, 76));
                tplPlate[i].ShowText((nPlatePageNum[i]).ToString());
                tplPlate[i].EndText();
                tplPlate[i].ClosePath();
            }
        }
        public static void AddIndexNumberS()
        {
                // Same as AddIndexNumber but for the per-stock contents: three sections and eleven
                // chart entries.
                for (int i = 0; i < tplS.Length; i++)
                {
                    tplS[i].BeginText();
                    tplS[i].SetFontAndSize(bfArial, 15);
                    tplS[i].ShowText((nPageNumS[i]).ToString());
                    tplS[i].EndText();
                    tplS[i].ClosePath();
                }
                for (int i = 0; i < tplPicS.Length; ++i)
                {
                    tplPicS[i].BeginText();
                    tplPicS[i].SetFontAndSize(bfArial, 14);
                    tplPicS[i].SetColorFill(new BaseColor(76, 76, 76));
                    tplPicS[i].ShowText((nPicPageNumS[i]).ToString());
                    tplPicS[i].EndText();
                    tplPicS[i].ClosePath();
                }
        }
        //添加点线，添加模板
        public static void AddIndex(PdfWriter writer, PdfTemplate[] template, string[] index, float x, ref float y, float interval, int PointLength)
        {
            // Writes one contents line per title, padded with dot leaders, and places an empty
            // 100x100 template at x 544 on the same line to receive the page number later. The y
            // cursor is passed by ref, so recursive sub-lists continue below their parent and
            // later top-level entries continue below the sub-list. From 720 the layout runs:
            // section 1 at 695, section 2 at 670, ten chart lines at 645 to 420, section 3 at 395,
            // two plate lines at 370 and 345, section 4 at 320, section 5 at 295.
            string newStrIndex = "";
            Phrase p1;
            PdfContentByte cb = writer.DirectContent;
            BaseColor baseGray = new BaseColor(76, 76, 76);
            iTextSharp.text.Font font1 = new iTextSharp.text.Font(bfSun, 15);
            iTextSharp.text.Font font2 = new iTextSharp.text.Font(bfSun, 12, 0, baseGray);
            System.Drawing.Font font3;
            System.Drawing.Font font4;
            // The measuring font follows the font chosen for the PDF, so the leader length
            // approximates the drawn width.
            if(bmsyh)
            {
                font3 = new System.Drawing.Font("微软雅黑", 15);
                font4 = new System.Drawing.Font("微软雅黑", 12);
            }
            else
            {
                font3 = new System.Drawing.Font("宋体", 15);
                font4 = new System.Drawing.Font("宋体", 12);
            }
            for (int i = 0; i < index.Length; i++)
            {
                y = y - interval;
                // A reference comparison: only the pdfBookmarks array itself counts as the top
                // level, not another array with equal contents.
                if(index == pdfBookmarks)
                {
                    // Top lines start at x 50 with a 680 target width and sub-lines at x 70 with
                    // 650, so both end near the same place. Widths are measured in System.Drawing
                    // units, so this alignment is approximate.
                    newStrIndex = AddPointForIndex(index[i], PointLength, font3);
                    p1 = new Phrase(newStrIndex, font1);
                }
                else
                {
                    newStrIndex = AddPointForIndex(index[i], PointLength, font4);
                    p1 = new Phrase(newStrIndex, font2);
                }
                
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p1, x, y, 0);
                template[i] = writer.DirectContent.CreateTemplate(100, 100);
                // x 544 is fixed, so the number column assumes a portrait page.
                cb.AddTemplate(template[i], 544, y);
                //各自插入TemplatePic
                if (index == pdfBookmarks)
                {
                    // Chart titles nest after section 1 and plate titles after section 2, filling
                    // tplPic and tplPlate.
                    if(i == 1)
                    {
                        AddIndex(writer, tplPic, picBookmarks, 70, ref y, 25f, 650);
                    }
                    else if(i == 2)
                    {
                        AddIndex(writer, tplPlate, plateBookmarks, 70, ref y, 25f, 650);
                    }
                }
            }
        }
        public static void AddIndexStock(PdfWriter writer, PdfTemplate[] template, string[] index, float x, ref float y, float interval, int PointLength)
        {
            // Per-stock counterpart of AddIndex. It uses a different fallback measuring font and
            // nests only the eleven chart titles after section 1, into tplPicS.
            string newStrIndex = "";
            Phrase p1;
            PdfContentByte cb = writer.DirectContent;
            BaseColor baseGray = new BaseColor(76, 76, 76);
            iTextSharp.text.Font font1 = new iTextSharp.text.Font(bfSun, 15);
            iTextSharp.text.Font font2 = new iTextSharp.text.Font(bfSun, 12, 0, baseGray);
            System.Drawing.Font font3, font4;
            if(bmsyh)
            {
                font3 = new System.Drawing.Font("微软雅黑", 15);
                font4 = new System.Drawing.Font("微软雅黑", 12);
            }
            else
            {
                font3 = new System.Drawing.Font("新宋体", 15);
                font4 = new System.Drawing.Font("新宋体", 12);
            }
            for (int i = 0; i < index.Length; i++)
            {
                y = y - interval;
                if (index == pdfBookmarksS)
                {
                    newStrIndex = AddPointForIndex(index[i], PointLength, font3);
                    p1 = new Phrase(newStrIndex, font1);
                }
                else
                {
                    newStrIndex = AddPointForIndex(index[i], PointLength, font4);
                    p1 = new Phrase(newStrIndex, font2);
                }

                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, p1, x, y, 0);
                template[i] = writer.DirectContent.CreateTemplate(100, 100);
                cb.AddTemplate(template[i], 544, y);
                if (index == pdfBookmarksS)
                {
                    if (i == 1)
                    {
                        AddIndexStock(writer, tplPicS, picBookmarksS, 70, ref y, 25f, 650);
                    }
                }
            }
        }
        /// <summary>
        /// Appends one middle dot at a time and re-measures until the width is at least length. A
        /// string already that wide is returned unchanged. The bitmap only provides a Graphics
        /// object for MeasureString.
        /// </summary>
        public static string AddPointForIndex(string strIndex, int length, System.Drawing.Font font)
        {
            System.Drawing.Bitmap tempBitmap = new System.Drawing.Bitmap(100, 100);
            System.Drawing.Graphics tempGraphice = System.Drawing.Graphics.FromImage(tempBitmap);
            SizeF tempSF;
            tempSF = tempGraphice.MeasureString(strIndex, font);
            while (tempSF.Width < length)
            {
                strIndex += "·";
                tempSF = tempGraphice.MeasureString(strIndex, font);
            }
            return strIndex;
        }
        /// <summary>
        /// Each iteration adds one paragraph holding only a newline, moving the flowing text
        /// position down one line.
        /// </summary>
        public static void AddSpaceLine(Document doc,int nRow)
        {
            for(int i = 0; i < nRow; ++i)
            {
                doc.Add(new Paragraph("\n"));
            }
        }
        public static PdfOutline AddBookMark(PdfWriter writer, PdfOutline root, int nPage, string strBookMark)
        {
            // Converts the relative page number back to a physical page by adding nPageOffset,
            // with a destination that fits the whole page. The PdfOutline constructor attaches the
            // new entry under root.
            PdfAction action = PdfAction.GotoLocalPage(nPage + nPageOffset, new PdfDestination(PdfDestination.FIT), writer);
            PdfOutline outline = new PdfOutline(root, action, strBookMark);
            return outline;
        }
        /// <summary>
        /// Places an image at 40 percent with its top-left corner at (xPos, yPos).
        /// SetAbsolutePosition takes the bottom-left corner, so the scaled height, Height × 0.4, is
        /// subtracted. A missing file is logged and the slot stays blank.
        /// </summary>
        public static void AddJPG(Document doc, PdfWriter writer, string JpgPath,float xPos, float yPos)
        {
            iTextSharp.text.Image jpg = null;
            AddSpaceLine(doc, 1);
            if (File.Exists(JpgPath))
            {
                jpg = iTextSharp.text.Image.GetInstance(JpgPath);
                jpg.ScalePercent(40);
                jpg.SetAbsolutePosition(xPos, yPos - jpg.Height * 0.4f);
                doc.Add(jpg);
            }
            else
            {
                WriteLog(JpgPath + "文件不存在");
            }
        }
        /// <summary>
        /// Places the image so its top lands at y when scaled by nScale percent. For example, a
        /// height of 200 at 27 percent gives a bottom at y - 54. With nScale 0 the bottom sits at
        /// y.
        /// </summary>
        public static void AddPNG(Document doc, PdfWriter writer, string PngPath,float x, float y,bool bNeedScale, int nScale = 0)
        {
            iTextSharp.text.Image png = null;
            if (File.Exists(PngPath))
            {
                png = iTextSharp.text.Image.GetInstance(PngPath);
                png.SetAbsolutePosition(x, y - png.Height * nScale / 100);
                if (bNeedScale) png.ScalePercent(nScale);
                
                doc.Add(png);
            }
            else
            {
                WriteLog(PngPath + "文件不存在");
            }
        }
        /// <param name="iFstCount">第1页多少行</param>
        /// <param name="iSecCount">第2页以后多少行</param>
        /// <param name="nPage">分多少页表格</param>
        public static PdfPTable CreatePDFTable(string file, int iFstCount, int iSecCount, ref int nTotalWidth, ref int nPage,bool bRotate = false)
        {
            // Reads a GB2312 CSV into a PdfPTable. The first line becomes gray header cells, data
            // rows alternate gray and white, and a few file names get special alignment or
            // handling. When a first-page limit is given and exceeded, copies of the header row
            // are inserted at every page boundary and the slice count is returned through nPage.
            // Any exception, such as a missing file, an empty file or a short row, returns null.
            string tempFile = file;
            int nColumn = 0; 
            int iCount = 0;
            bool firstLine = true;
            PdfPTable tb = null;
            string line;
            //20150519 增加选股选段特殊情况。
            int nSpicalCase = -1;
            bool bFirstPage = true;
            string[] headerLine = null;
            iTextSharp.text.Font font;
            // 换行计数
            int nFirstRow = 0;
            string strTemp = "";
            string strBuf = "";
            bool bMergeLast = false;
            BaseColor GrayColorLine = new BaseColor(204, 204, 204);
            BaseColor BaseColorLine = new BaseColor(255, 255, 255);
            BaseColor SecColorLine = new BaseColor(225, 225, 225);
            try
            {
                StreamReader reader = new StreamReader(tempFile, Encoding.GetEncoding("GB2312"));
                if(bRotate)
                {
                    font = new iTextSharp.text.Font(bfSun, 6);
                }
                else
                {
                    font = new iTextSharp.text.Font(bfSun, 10);
                }
                // Each name is matched as a regular expression anywhere in the full path.
                if(bSpicalCSV(file,"plateAnalysis.csv"))
                {
                    nSpicalCase = 1;
                }
                if(bSpicalCSV(file,"ParaConfigure.csv"))
                {
                    nSpicalCase = 2;
                }
                if(bSpicalCSV(file,"SelectedStock.csv"))
                {
                    nSpicalCase = 3;
                }
                if(bSpicalCSV(file,"analysisReport.csv") || bSpicalCSV(file, "ResultStaticData.csv"))
                {
                    nSpicalCase = 4;
                }
                
                while ((line = reader.ReadLine()) != null)
                {
                    // 格式控制
                    string[] reader3 = line.Split(',');
                    if (firstLine == true)
                    {
                        firstLine = false;
                        // 第1列数
                        nColumn = reader3.Length;
                        if (nColumn > 0)
                        {
                            tb = new PdfPTable(nColumn);
                            tb.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            for (int j = 0; j < nColumn; ++j)
                            {
                                PdfPCell cellTitle = new PdfPCell(new Phrase(reader3[j], font));
                                cellTitle.BackgroundColor = GrayColorLine;
                                // Header centring applies only to the statistics tables.
                                if(nSpicalCase == 4)
                                {
                                    cellTitle.HorizontalAlignment = Element.ALIGN_CENTER;
                                }
                                tb.AddCell(cellTitle);

                            }
                            // 保存列标题列
                            headerLine = reader3;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (nSpicalCase == 3)
                    {
                        // Every selected-stock row also becomes a StockInfo in Stocks, even when
                        // the table is later discarded by an exception.
                        StockInfo tempStock = new StockInfo();
                        for (int i = 0; i < nColumn; ++i)
                        {
                            strBuf = reader3[i];
                            if (strBuf == "") strBuf = " ";
                            PdfPCell cellBuf = new PdfPCell(new Phrase(strBuf, font));
                            // iCount also counts the header line, so the first data row (iCount 1)
                            // is white and the second is gray.
                            if (iCount % 2 == 0)
                            {
                                cellBuf.BackgroundColor = SecColorLine;
                            }
                            else
                            {
                                cellBuf.BackgroundColor = BaseColorLine;
                            }
                            //20150520保存整体报告点击的股票
                            if(i == 1)
                            {
                                // Column 1 supplies the ID and column 2 the name. An empty field
                                // has already been turned into a single space.
                                tempStock.strID = strBuf;
                            }
                            else if(i == 2)
                            {
                                tempStock.strName = strBuf;
                            }
                            tb.AddCell(cellBuf);
                        }
                        Stocks.Add(tempStock);
                    }
                    else
                    {
                        // 当前行数据
                        for (int i = 0; i < nColumn; ++i)
                        {
                            strBuf = reader3[i];

                            // 1列替换成空格
                            if (strBuf == "") strBuf = " ";

                            // 板块控制
                            if (bMergeLast)
                            {
                                // The value that follows a 选股范围 cell is reformatted. Its
                                // ';'-separated items are appended with ';' and a line break after
                                // every fifth item, and appending stops once the text reaches 455
                                // characters. For example, "a;b;c;d;e;f" becomes "a;b;c;d;e;"
                                // followed by a line break and "f;".
                                string[] buffer2 = strBuf.Split(';');
                                int i2;
                                for (i2 = 0; strTemp.Length < 455 && i2 < buffer2.Length; ++i2)
                                {
                                    strTemp = strTemp + buffer2[i2] + ";";
                                    if ((i2 + 1) % 5 == 0 && i2 >= 4)
                                    {
                                        strTemp += "\n";
                                    }
                                }
                                strBuf = strTemp;
                                if (strTemp.Length > 455 && i2 != buffer2.Length - 1)
                                {
                                    strBuf += "...";
                                }
                                // 设置列宽
                                if (i2 > 4)
                                {
                                    nTotalWidth = nTotalWidth + 220;
                                    int[] nWidths = new int[] { 30, 70 };
                                    tb.SetWidths(nWidths);
                                }
                                // Cleared so only this one cell gets the merged formatting.
                                bMergeLast = false;
                            }
                            PdfPCell cellBuf = new PdfPCell(new Phrase(strBuf, font));
                            if (iCount % 2 == 0)
                            {
                                cellBuf.BackgroundColor = SecColorLine;
                            }
                            else
                            {
                                cellBuf.BackgroundColor = BaseColorLine;
                            }
                            if (nSpicalCase == 1)
                            {
                                // Plate columns 2 to 5 are centred.
                                if (i >= 2 && i <= 5)
                                {
                                    cellBuf.HorizontalAlignment = Element.ALIGN_CENTER;
                                }
                            }
                            else if (nSpicalCase == 2)
                            {
                                // Sets the flag so the next cell handled, normally the value
                                // column of the same row, is reformatted.
                                if (strBuf == "选股范围" && !bMergeLast)
                                {
                                    bMergeLast = true;
                                }
                            }
                            else if (nSpicalCase == 4)
                            {
                                // Statistics rows centre column 0, right-align columns 2 and up,
                                // and leave column 1 left-aligned.
                                if (i == 0)
                                {
                                    cellBuf.HorizontalAlignment = Element.ALIGN_CENTER;
                                }
                                else if (i >= 2)
                                {
                                    cellBuf.HorizontalAlignment = Element.ALIGN_RIGHT;
                                }
                            }
                            
                            tb.AddCell(cellBuf);
                        }
                    }
                    iCount = iCount + 1;
                }
                reader.Close();
                // Pagination runs only when a positive first-page count is exceeded. A count of 0,
                // as for ParaConfigure.csv, always gives one slice with no inserted headers.
                if (tb.Rows.Count > iFstCount && iFstCount > 0)
                {
                    nPage = 1;
                    // 添加标题行
                    int nTotalRow = tb.Rows.Count;
                    PdfPCell[] headerCells = new PdfPCell[nColumn];
                    for (int i = 0; i < nColumn; ++i)
                    {
                        strBuf = headerLine[i];
                        if (strBuf == "") strBuf = " ";
                        PdfPCell cellHeader = new PdfPCell(new Phrase(strBuf, font));
                        cellHeader.BackgroundColor = GrayColorLine;
                        headerCells[i] = cellHeader;
                    }
                    // The same row object is inserted at every boundary.
                    PdfPRow rowHeader = new PdfPRow(headerCells);
                    while (nTotalRow > 0)
                    {
                        if (bFirstPage)
                        {
                            bFirstPage = false;
                            // Example with 101 rows and 39/39: 101 - 39 = 62 leaves rows, so a
                            // header goes in at 39 and the count becomes 63. Next, 63 - 39 = 24,
                            // so a header goes in at 78 and the count becomes 25. Then 25 - 39 is
                            // not positive and the loop stops with nPage 3.
                            nTotalRow -= iFstCount;
                            if (nTotalRow <= 0) break;
                            tb.Rows.Insert(iFstCount, rowHeader);
                            nFirstRow = iFstCount;
                            nTotalRow++;
                        }
                        else
                        {
                            nTotalRow -= iSecCount;
                            if (nTotalRow <= 0) break;
                            tb.Rows.Insert(nFirstRow + iSecCount, rowHeader);
                            nFirstRow += iSecCount;
                            nTotalRow++;
                        }
                        // Incremented only after a header is inserted, so the slice count always
                        // equals the inserted headers plus one.
                        nPage = nPage + 1;
                    }
                }
                else
                {
                    nPage = 1;
                }
            }
            catch
            {
                return null;
            }
            return tb;
        }
        public static bool bSpicalCSV(string file, string SpicalCSV)
        {
            // The name is used as a pattern, so '.' matches any character. Success means the name
            // appears anywhere in the path.
            Regex regex = new Regex(SpicalCSV);  // 定义一个Regex对象实例
            Match m = regex.Match(file); // 在字符串中匹配
            if (m.Success)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static PdfPTable CreateStaticTable(string file, int nMaxRow)
        {
            // Builds a full-width table from a GB2312 CSV with fixed 20:50:30 column widths, so
            // the file must have exactly three columns or SetWidths throws and null is returned.
            // When rows exceed nMaxRow, one header copy is inserted at that index.
            string tempFile = file;
            int nColumn = 0;
            int iCount = 0;
            bool firstLine = true;
            PdfPTable tb = null;
            string line;
            string[] spll = null;
            string strTemp = "";
            BaseColor GrayColorLine = new BaseColor(204, 204, 204);
            BaseColor BaseColorLine = new BaseColor(255, 255, 255);
            BaseColor SecColorLine = new BaseColor(225, 225, 225);
            try
            {
                StreamReader reader = new StreamReader(tempFile, Encoding.GetEncoding("GB2312"));
                iTextSharp.text.Font font = new iTextSharp.text.Font(bfSun, 10);
                while ((line = reader.ReadLine()) != null)
                {
                    // 格式控制
                    string[] reader3 = line.Split(',');
                    if (firstLine == true)
                    {
                        firstLine = false;
                        nColumn = reader3.Length;
                        if (nColumn > 0)
                        {
                            tb = new PdfPTable(nColumn);
                            tb.WidthPercentage = 100f;
                            float[] prewidth = { 20f, 50f, 30f };
                            tb.SetWidths(prewidth);

                            tb.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            for (int j = 0; j < nColumn; ++j)
                            {
                                strTemp = reader3[j];
                                if (strTemp == "") strTemp = " ";
                                PdfPCell tempCell = new PdfPCell(new Phrase(strTemp, font));
                                tempCell.BackgroundColor = GrayColorLine;
                                tempCell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tb.AddCell(tempCell);

                            }
                            // 保存列标题列
                            spll = reader3;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nColumn; ++i)
                        {
                            strTemp = reader3[i];
                            if (strTemp == "") strTemp = " ";
                            PdfPCell tempCell = new PdfPCell(new Phrase(strTemp, font));
                            // Column 0 is centred and column 2 right-aligned. Column 1 keeps the
                            // default alignment.
                            if(i == 0) tempCell.HorizontalAlignment = Element.ALIGN_CENTER;
                            else if(i == 2) tempCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            if (iCount % 2 == 0)
                            {
                                tempCell.BackgroundColor = SecColorLine;
                            }
                            else
                            {
                                tempCell.BackgroundColor = BaseColorLine;
                            }
                            tb.AddCell(tempCell);
                        }

                    }
                    iCount = iCount + 1;
                }
                reader.Close();
                // 加一行标题
                if (tb.Rows.Count > nMaxRow && nMaxRow > 0)
                {
                    // Only one repeated header is inserted, at nMaxRow, however many rows follow.
                    PdfPCell[] headerCells = new PdfPCell[nColumn];
                    for (int i = 0; i < nColumn; ++i)
                    {
                        strTemp = spll[i];
                        if (strTemp == "") strTemp = " ";
                        PdfPCell headerCell = new PdfPCell(new Phrase(strTemp, font));
                        headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                        headerCell.BackgroundColor = GrayColorLine;

                        headerCells[i] = headerCell;
                    }
                    PdfPRow row = new PdfPRow(headerCells);
                    tb.Rows.Insert(nMaxRow, row);
                }
            }
            catch
            {
                return null;
            }
            return tb;
        }
        public static PdfPTable CreateStockListTable(string file)
        {
            // Builds a transposed table: the file is read twice, first to count lines, then to
            // fill data[line, field]. The PdfPTable gets one column per line, and cells are added
            // field by field, so each CSV column becomes a PDF row. For example, 3 lines of 4
            // fields give a table 3 columns wide and 4 rows high. A line shorter than the first
            // throws and the method returns null.
            string tempFile = file;
            int nColumn = 0; // 列数
            int nRow = 0; //行数
            int iCount = 0;

            PdfPTable tb = null;
            string line;
            string[] spll = null;
            string[,] data = null;
            try
            {
                StreamReader reader = new StreamReader(tempFile, Encoding.GetEncoding("GB2312"));
                iTextSharp.text.Font font = new iTextSharp.text.Font(bfSun, 8);
                line = reader.ReadLine();
                string[] reader3 = line.Split(',');
                nColumn = reader3.Length;
                // The first line counts as a row. nColumn comes only from this line, so extra
                // fields on later lines are ignored.
                if (nColumn > 0)
                {
                    nRow++;
                }
                while ((line = reader.ReadLine()) != null)
                {
                    nRow++;
                }

                data = new string[nRow, nColumn];

                reader.Close();

                StreamReader reader2 = new StreamReader(tempFile, Encoding.GetEncoding("GB2312"));
                while ((line = reader2.ReadLine()) != null)
                {
                    // 格式控制
                    spll = line.Split(',');
                    for (int j = 0; j < nColumn; ++j)
                    {
                        data[iCount, j] = spll[j];
                    }
                    iCount = iCount + 1;
                }
                reader2.Close();

                // The column count is the number of CSV lines, which is what makes the table
                // transposed.
                tb = new PdfPTable(nRow);

                for (int i = 0; i < nColumn; ++i)
                {
                    for (int j = 0; j < nRow; ++j)
                    {
                        // data is indexed line-first, so walking j inside i reads one CSV column
                        // across all lines into consecutive cells of one PDF row.
                        string s = data[j, i];//取得单元格中的值
                        Phrase TempPhrase = new Phrase(s, font);
                        PdfPCell TempCell = new PdfPCell(TempPhrase);
                        tb.AddCell(TempCell);
                    }
                }
            }
            catch
            {
                return null;
            }
            return tb;
        }
    }
}
