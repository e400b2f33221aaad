/*
 * Shows a report in a modal dialog. The constructor reads a ReportConfig to decide whether the
 * embedded browser and the submit button are shown and how they are laid out. ShowHTML renders the
 * field values of an SSMessageContainer as HTML tables, following the config's field groups and
 * report tables. The submit button sends the configured in-event, either through DTSTools or
 * through the workspace's Lua dispatcher depending on the server run mode, and then closes the
 * dialog. Every handler uses the guid passed at construction to look up its dialog workspace and
 * system data handler through BaseForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using System.Net;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class AccountQueryModal : LuaFrameWork.BaseParentForm
    {
        /// <summary>
        /// One logger per class, named after the declaring type; it records only the form's load
        /// and close.
        /// </summary>
        private readonly ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Drives the layout in the constructor, the HTML built by ShowHTML and the in-event sent
        /// on submit.
        /// </summary>
        private ReportConfig reportConfig;
        /// <summary>
        /// Starts false and becomes true only after btnSubmit_Click has dispatched an in-event;
        /// exposed through ChangeFlag.
        /// </summary>
        private bool changeFlag;
        public ReportConfig ReportConfig
        {
            get { return reportConfig; }
            set { reportConfig = value; }
        }
        public bool ChangeFlag
        {
            get { return changeFlag; }
            set { changeFlag = value; }
        }

        /// <summary>
        /// Key passed to BaseForm.GetDialogWorkSpace and BaseForm.GetSystemDataHandler in the Shown
        /// and Click handlers.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// InitializeComponent must run before the visibility checks below, because they read and
        /// change the designer-created wbAccount and btnSubmit.
        /// </summary>
        public AccountQueryModal(ReportConfig reportConfig, string guid)
        {
            this.reportConfig = reportConfig;
            this.guid = guid;
            InitializeComponent();
            changeFlag = false;
            // The browser is hidden when the config has no ResultBrowser or marks it invisible.
            if (reportConfig.ResultBrowser == null || !reportConfig.ResultBrowser.Visible)
            {
                this.wbAccount.Visible = false;
            }
            // Without a visible OkButton the button is hidden, and a still-visible browser docks
            // to fill the space the button would have used.
            if (reportConfig.OkButton == null || !reportConfig.OkButton.Visible)
            {
                this.btnSubmit.Visible = false;
                if (this.wbAccount.Visible)
                {
                    this.wbAccount.Dock = DockStyle.Fill;
                }
            }
            // The config font is applied only to a visible button; AutoSize lets the button grow
            // to fit the enlarged text from GetFontFromXml.
            if (btnSubmit.Visible && reportConfig.ReportFont != null)
            {
                btnSubmit.AutoSize = true;
                btnSubmit.ForeColor = reportConfig.ReportFont.Color;
                btnSubmit.Font = GetFontFromXml(reportConfig.ReportFont);
            }
            // Shown is raised after the dialog first appears, so the workspace form is disabled
            // only once the dialog is on screen.
            Shown += new EventHandler(AccountQueryModal_Shown);
        }
        private void AccountQueryModal_Shown(object sender, EventArgs e)
        {
            // Only a workspace form that is a MainForm is disabled; any other form type is left
            // enabled.
            if (BaseForm.GetDialogWorkSpace(guid).FormInstance is MainForm)
            {
                BaseForm.GetDialogWorkSpace(guid).FormInstance.Enabled = false;
            }
        }
        /// <summary>
        /// Whatever happens in the try block, the dialog closes at the end, so an error while
        /// sending the event still dismisses it.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The event is sent only when the OK button has an InEvent and a system data
                // handler exists for this guid; otherwise the click just closes the dialog.
                if (reportConfig.OkButton.InEvent != null && BaseForm.GetSystemDataHandler(guid) != null)
                {
                    ReportControl okBtn = reportConfig.OkButton;
                    // The portfolio, strategy and version ids in the config are translated by the
                    // system data handler before use; only the DTS branch uses them.
                    string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(okBtn.InEvent.PortfolioID);
                    string objID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(okBtn.InEvent.StrategyID);
                    string instID = BaseForm.GetSystemDataHandler(guid).GetVersionID(okBtn.InEvent.VersionID);
                    Dictionary<string, string> paraDict = new Dictionary<string, string>();
                    // In DTSServerRunSS mode the event goes through DTSTools with the translated
                    // ids; in any other mode only the event id and the empty parameter dictionary
                    // go to the workspace's Lua dispatcher.
                    if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                        DTSTools.DealInEvent(portfolioID, objID, instID, okBtn.InEvent.EventID, paraDict);
                    else
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(okBtn.InEvent.EventID, paraDict);
                    // Set only after a dispatch call returns without throwing; an exception leaves
                    // the flag false.
                    changeFlag = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the class and method name instead of being rethrown, so
                // the Close below still runs.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "btnSubmit_Click", ex);
            }
            this.Close();
        }

        /// <summary>
        /// Builds a System.Drawing.Font from a CustomFont: the Bold and Italic flags combine into
        /// the style, and neither flag gives Regular.
        /// </summary>
        public Font GetFontFromXml(CustomFont customFont)
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (customFont.Bold && customFont.Italic)
            {
                fontStyle = FontStyle.Bold | FontStyle.Italic;
            }
            else if (customFont.Bold)
            {
                fontStyle = FontStyle.Bold;
            }
            else if (customFont.Italic)
            {
                fontStyle = FontStyle.Italic;
            }
            // The size is scaled by 1.4, so a configured size of 10 becomes a 14-point font.
            Font font = new Font(customFont.Type, customFont.Size * 1.4f, fontStyle);
            return font;
        }

        /// <summary>
        /// Builds the whole HTML page in one StringBuilder and assigns it to the browser only at
        /// the end, so any exception midway leaves the browser's previous content in place and is
        /// only logged.
        /// </summary>
        public void ShowHTML(SSMessageContainer ssMsgContainer)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                // An empty or null field dictionary writes nothing, and the browser keeps whatever
                // it showed before.
                if (ssMsgContainer.FieldInfoDic != null && ssMsgContainer.FieldInfoDic.Count > 0)
                {
                    // The page declares the gb2312 character set.
                    stringBuilder.Append("<html><head><meta http-equiv='content-Type'content='text/html;charset=gb2312'>");
                    stringBuilder.Append("<title></title>");
                    stringBuilder.Append("</head><body>");
                    // A non-blank ReportTitle becomes a centred 800-pixel banner with thick top
                    // and bottom rules.
                    if (reportConfig.ReportTitle.Trim() != "")
                    {
                        stringBuilder.Append("<table width='800' border='0' cellpadding='0' cellspacing='0'>");
                        stringBuilder.Append("<tr><td align='center' height='40' valign='middle' style='border-top:2px solid black;border-bottom:2px solid black;'>");
                        // Each space becomes two non-breaking spaces, so runs of spaces keep their
                        // width instead of collapsing in HTML; this replacement is applied to
                        // every title and value below.
                        stringBuilder.Append("<font style='font-size:14px;font-weight:bold;font-family:宋体;'>" + reportConfig.ReportTitle.Replace(" ", "&nbsp;&nbsp;") + "</font></td></tr></table>");
                    }
                    string lineStyle;
                    // Each field group becomes its own table of two-column rows, with the title on
                    // the left and the value on the right, spaced 20 pixels from the table above.
                    foreach (ReportFieldGroup fieldGroup in reportConfig.FieldGroup)
                    {
                        lineStyle = string.Empty;
                        // Non-table groups draw lines only where configured; table-style groups in
                        // the else branch get a full grid.
                        if (!fieldGroup.TableStyle)
                        {
                            // ShowHeadLine values 1 to 8 select a CSS border style for the line
                            // above the group, using HeadLineWidth as its width, for example 3
                            // with "2px" gives "border-top:2px solid black"; any other value draws
                            // no line.
                            switch (fieldGroup.ShowHeadLine)
                            {
                                case 1: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " dotted black"; break;
                                case 2: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " dashed black"; break;
                                case 3: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " solid black"; break;
                                case 4: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " double black"; break;
                                case 5: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " groove black"; break;
                                case 6: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " ridge black"; break;
                                case 7: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " inset black"; break;
                                case 8: lineStyle = "border-top:" + fieldGroup.HeadLineWidth + " outset black"; break;
                            }
                            // Without a head line, the table carries only the font size and top
                            // margin.
                            if (lineStyle != "")
                                stringBuilder.Append("<table border='0' cellpadding='0' cellspacing='0' style='" + lineStyle + ";font-size:" + fieldGroup.FontSize + "px;margin-top:20px;'>");
                            else stringBuilder.Append("<table border='0' cellpadding='0' cellspacing='0' style='font-size:" + fieldGroup.FontSize + "px;margin-top:20px;'>");

                            // A blank GroupTitle produces no caption.
                            if (fieldGroup.GroupTitle.Trim() != "")
                            {
                                stringBuilder.Append("<Caption style='font-family:宋体;font-weight:bold;line-height:" + fieldGroup.TitleHeight + "px;font-size:" + fieldGroup.TitleSize + "px;'>" + fieldGroup.GroupTitle.Replace(" ", "&nbsp;&nbsp;") + "</Caption>");
                            }
                            for (int i = 0; i < fieldGroup.FieldMap.Count; i++)
                            {
                                stringBuilder.Append("<tr>");
                                lineStyle = string.Empty;
                                // Each field's Seperator uses the same 1 to 8 mapping as the head
                                // line, but draws a bottom border under both cells of that row.
                                switch (fieldGroup.FieldMap[i].Seperator)
                                {
                                    case 1: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " dotted black"; break;
                                    case 2: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " dashed black"; break;
                                    case 3: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " solid black"; break;
                                    case 4: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " double black"; break;
                                    case 5: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " groove black"; break;
                                    case 6: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " ridge black"; break;
                                    case 7: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " inset black"; break;
                                    case 8: lineStyle = "border-bottom:" + fieldGroup.FieldMap[i].LineWidth + " outset black"; break;
                                }
                                if (lineStyle != "")
                                {
                                    // Field titles are inserted as written, while values are
                                    // HTML-encoded before the space replacement.
                                    stringBuilder.Append("<td style='" + lineStyle + ";font-family:宋体;' height='" + fieldGroup.RowHeight + "' width='" + fieldGroup.ColumnWidth + "' align='" + fieldGroup.HeadAlign + "'>" + fieldGroup.FieldMap[i].Title.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                    // The value is looked up by the field's Name; a name missing
                                    // from FieldInfoDic throws, which aborts the whole page and
                                    // goes to the catch below.
                                    stringBuilder.Append("<td style='" + lineStyle + ";font-family:宋体;' height='" + fieldGroup.RowHeight + "' width='" + fieldGroup.ColumnWidth + "' align='" + fieldGroup.ValueAlign + "'>" + WebUtility.HtmlEncode(ssMsgContainer.FieldInfoDic[fieldGroup.FieldMap[i].Name].FieldValue.ToString()).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                }
                                else
                                {
                                    stringBuilder.Append("<td  style='font-family:Arail;' height='" + fieldGroup.RowHeight + "' width='" + fieldGroup.ColumnWidth + "' align='" + fieldGroup.HeadAlign + "'>" + fieldGroup.FieldMap[i].Title.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                    stringBuilder.Append("<td  style='font-family:Arail;' height='" + fieldGroup.RowHeight + "' width='" + fieldGroup.ColumnWidth + "' align='" + fieldGroup.ValueAlign + "'>" + WebUtility.HtmlEncode(ssMsgContainer.FieldInfoDic[fieldGroup.FieldMap[i].Name].FieldValue.ToString()).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                }
                                stringBuilder.Append("</tr>");
                            }
                            stringBuilder.Append("</table>");
                        }
                        else
                        {
                            // The grid is built from the table's top and left borders plus each
                            // cell's right and bottom borders.
                            stringBuilder.Append("<table border='0' cellpadding='0' cellspacing='0' style='border-top:1px solid black;border-left:1px solid black;font-size:" + fieldGroup.FontSize + "px;margin-top:20px;'>");

                            if (fieldGroup.GroupTitle.Trim() != "")
                            {
                                stringBuilder.Append("<Caption style='font-family:宋体;font-weight:bold;line-height:" + fieldGroup.TitleHeight + "px;font-size:" + fieldGroup.TitleSize + "px;'>" + fieldGroup.GroupTitle.Replace(" ", "&nbsp;&nbsp;") + "</Caption>");
                            }
                            for (int i = 0; i < fieldGroup.FieldMap.Count; i++)
                            {
                                stringBuilder.Append("<tr>");
                                stringBuilder.Append("<td style='border-right:1px solid black;border-bottom:1px solid black;font-family:宋体;' height='" + fieldGroup.RowHeight + "' width='" + fieldGroup.ColumnWidth + "' align='" + fieldGroup.HeadAlign + "'>" + fieldGroup.FieldMap[i].Title.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                stringBuilder.Append("<td style='border-right:1px solid black;border-bottom:1px solid black;font-family:Arial;' height='" + fieldGroup.RowHeight + "' width='" + fieldGroup.ColumnWidth + "' align='" + fieldGroup.ValueAlign + "'>" + WebUtility.HtmlEncode(ssMsgContainer.FieldInfoDic[fieldGroup.FieldMap[i].Name].FieldValue.ToString()).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                stringBuilder.Append("</tr>");
                            }
                            stringBuilder.Append("</table>");
                        }
                    }
                    // Each report table takes its rows from one field value and can end with a row
                    // of column sums.
                    foreach (ReportTableField reportTable in reportConfig.ReportTableField)
                    {
                        stringBuilder.Append("<table border='0' cellpadding='0' cellspacing='0' style='font-size:" + reportTable.FontSize + "px;margin-top:20px;border-top:2px solid black;' width='" + reportTable.Width + "'>");
                        stringBuilder.Append("<Caption style='font-family:宋体;font-weight:bold;line-height:" + reportTable.TitleHeight + "px;font-size:" + reportTable.TitleSize + ";'>" + reportTable.Title.Replace(" ", "&nbsp;&nbsp;") + "</Caption>");
                        stringBuilder.Append("<tr>");
                        List<int> sumColumn = new List<int>();
                        // Statistic lists 1-based column numbers separated by semicolons, so "2;4"
                        // sums the second and fourth columns; blank entries are skipped, and a
                        // non-number makes Convert.ToInt32 throw into the catch.
                        string[] statisticArr = reportTable.Statistic.Split(new char[] { ';' });
                        foreach (string statisFlag in statisticArr)
                        {
                            if (statisFlag.Trim().Length > 0)
                                sumColumn.Add(Convert.ToInt32(statisFlag.Trim()));
                        }
                        // SumValue lives on the config objects, so it is reset here; otherwise
                        // repeated ShowHTML calls would add to the previous totals.
                        foreach (ReportTableField.TableField tableField in reportTable.Columns)
                        {
                            stringBuilder.Append("<td style='font-family:宋体;' height='" + reportTable.RowHeight + "' align='" + reportTable.Align + "'>" + tableField.Column.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                            tableField.SumValue = 0;
                        }
                        stringBuilder.Append("</tr>");

                        // Rows are separated by semicolons and cells by commas, for example
                        // "a,1.5;b,2".
                        string tmpValue = ssMsgContainer.FieldInfoDic[reportTable.Name].FieldValue.ToString();
                        // A value of "0" renders data and total rows only when the table has at
                        // most one column.
                        if (tmpValue != "0" || reportTable.Columns.Count <= 1)
                        {
                            string[] tmpArr = tmpValue.Split(new char[] { ';' });
                            for (int i = 0; i < tmpArr.Length; i++)
                            {
                                if (tmpArr[i].Trim() != "")
                                {
                                    // Blank rows are skipped. The cell count comes from the row
                                    // itself, not from the number of columns, and an empty cell is
                                    // drawn as a non-breaking space.
                                    string[] rowArr = tmpArr[i].Split(new char[] { ',' });

                                    stringBuilder.Append("<tr>");

                                    for (int j = 0; j < rowArr.Length; j++)
                                    {
                                        if (rowArr[j].Trim() != "")
                                            stringBuilder.Append("<td height='" + reportTable.RowHeight + "' style='border-top:1px dashed black;font-family:Arail;' align='" + reportTable.Align + "'>" + WebUtility.HtmlEncode(rowArr[j]).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                        else stringBuilder.Append("<td height='" + reportTable.RowHeight + "' style='border-top:1px dashed black;font-family:Arail;' align='" + reportTable.Align + "'>&nbsp;</td>");
                                        // j is zero-based and sumColumn is one-based, hence j + 1;
                                        // with Statistic "2", "a,1.5;b,2" adds 1.5 and 2, giving a
                                        // total of 3.5.
                                        if (sumColumn.Contains(j + 1))
                                        {
                                            double tmp = 0d;

                                            // A cell that does not parse leaves tmp at 0, so it
                                            // adds nothing to the sum.
                                            double.TryParse(rowArr[j], out tmp);
                                            reportTable.Columns[j].SumValue += tmp;
                                        }
                                    }
                                    stringBuilder.Append("</tr>");
                                }
                            }

                            // The totals row appears only when at least one column is listed in
                            // Statistic.
                            if (sumColumn.Count > 0)
                            {
                                stringBuilder.Append("<tr>");
                                for (int i = 0; i < reportTable.Columns.Count; i++)
                                {
                                    // The first column always holds the fixed label, even if
                                    // column 1 is listed for summing.
                                    if (i == 0)
                                    {
                                        stringBuilder.Append("<td height='30' style='border-top:1px dashed black;font-family:宋体;' align='" + reportTable.Align + "'>合计：</td>");
                                    }
                                    else
                                    {
                                        if (sumColumn.Contains(i + 1))
                                        {
                                            stringBuilder.Append("<td style='border-top:1px dashed black;font-family:Arial;' align='" + reportTable.Align + "'>" + reportTable.Columns[i].SumValue.ToString() + "</td>");
                                        }
                                        else
                                        {
                                            stringBuilder.Append("<td style='border-top:1px dashed black;'>&nbsp;</td>");
                                        }
                                    }
                                }
                                stringBuilder.Append("</tr>");
                            }
                            stringBuilder.Append("</table>");
                        }
                    }
                    // The tail text is appended as raw HTML without encoding or space replacement,
                    // so it may contain its own markup.
                    if (reportConfig.ReportTail != null && reportConfig.ReportTail.Trim() != "")
                    {
                        stringBuilder.Append("<table width='800' border='0' cellpadding='0' cellspacing='0' style='border-top:2px solid black;margin-top:20px;'><tr><td style='line-height:30px;'>");
                        stringBuilder.Append(reportConfig.ReportTail);
                        stringBuilder.Append("</td></tr></table>");
                    }
                    stringBuilder.Append("</body></html>");
                    // Assigning DocumentText replaces the whole page in the browser in one step.
                    this.wbAccount.DocumentText = stringBuilder.ToString();
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "ShowHTML", ex);
            }
        }

        /// <summary>
        /// The load and close handlers only write log entries.
        /// </summary>
        private void AccountQueryModal_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }
        private void AccountQueryModal_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }
}
