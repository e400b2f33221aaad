/*
 * Lets the user pick parameters for one indicator type and adds that indicator to the chart's
 * current panel. The constructor turns the indicator name into an IndicatorType, relabels or hides
 * the input rows for that type, sets its default values, and fills the text boxes. It then looks
 * for the layer on the chart's current panel to set the window title and the explanatory text.
 * While shown, the form disables the dialog workspace form found by guid, and re-enables it on
 * closing. Submit reads the inputs, builds a name key, registers a new IndicatorInfo on the chart
 * unless that key already exists, and closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.CustomerControls {
    public partial class IndicatorForm : BaseParentForm {
        /// <summary>
        /// Key passed to BaseForm.GetDialogWorkSpace by the Shown and FormClosing handlers to find
        /// the form whose Enabled flag is toggled.
        /// </summary>
        private string guid = String.Empty;
        private IndicatorType indicatorType;
        /// <summary>
        /// The default fields are set per type in the constructor's switch; a field a case leaves
        /// unset stays 0, and Default then writes "0" into its box.
        /// </summary>
        private int defaultLong;
        private int defaultShort;
        private int defaultM;
        /// <summary>
        /// No case in the constructor assigns defaultD, so txtD always starts at "0" and its
        /// fallback on submit is 0.
        /// </summary>
        private int defaultD;
        /// <summary>
        /// Source of the symbols, layers, current panel and IndicatorDic that the constructor and
        /// btnSubmit_Click both read.
        /// </summary>
        private CustomStockChart stockChart;

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException if indicator is not a
        /// member name of IndicatorType, so the form is never built for an unknown name.
        /// </summary>
        public IndicatorForm(string guid, string indicator, CustomStockChart stockChart) {
            this.guid = guid;
            this.indicatorType = (IndicatorType)Enum.Parse(typeof(IndicatorType), indicator);
            this.stockChart = stockChart;
            // Must run before the switch below, because the switch writes to labels and text boxes
            // that InitializeComponent creates.
            InitializeComponent();
            this.Shown += new EventHandler(IndicatorForm_Shown);
            this.FormClosing += new FormClosingEventHandler(IndicatorForm_FormClosing);

            // Set by every type that hides the third input row, so the layout can be moved up by
            // one row after the switch.
            bool isFormSmall = false;
            // A type with no case here keeps the designer labels and all-zero defaults, and
            // isFormSmall stays false.
            switch (indicatorType) {
                case IndicatorType.MACD:
                    lblLong.Text = "Long";
                    lblShort.Text = "Short";
                    lblM.Text = "M";
                    defaultLong = 26;
                    defaultShort = 12;
                    defaultM = 9;
                    break;
                case IndicatorType.KDJ:
                    lblLong.Text = "KPeriods";
                    lblShort.Text = "KSlowing";
                    lblM.Text = "DPeriods";
                    defaultLong = 9;
                    defaultShort = 3;
                    defaultM = 3;
                    break;
                case IndicatorType.WR:
                    lblLong.Text = "Periods1";
                    lblShort.Text = "Periods2";
                    // WR, BOLL, ROC and TRIX use two inputs, so only the M row is hidden; txtM
                    // still holds defaultM (0) and that value is submitted.
                    lblM.Visible = false;
                    txtM.Visible = false;
                    defaultLong = 10;
                    defaultShort = 6;
                    isFormSmall = true;
                    break;
                // ATR and MA are the only types that show the color button; its yellow CenterColor
                // is later copied into IndicatorInfo.IndicatorColor on submit.
                case IndicatorType.ATR:
                    defaultLong = 14;
                    lblLong.Text = "Periods";
                    lblShort.Visible = false;
                    txtShort.Visible = false;
                    lblM.Visible = false;
                    txtM.Visible = false;
                    isFormSmall = true;
                    this.ccbM.Visible = true;
                    this.ccbM.CenterColor = Color.Yellow;
                    break;
                case IndicatorType.BOLL:
                    lblLong.Text = "Periods";
                    lblShort.Text = "SD";
                    lblM.Visible = false;
                    txtM.Visible = false;
                    defaultLong = 14;
                    defaultShort = 2;
                    isFormSmall = true;
                    break;
                case IndicatorType.CCI:
                    lblLong.Text = "Periods";
                    lblShort.Visible = false;
                    txtShort.Visible = false;
                    lblM.Visible = false;
                    txtM.Visible = false;
                    defaultLong = 14;
                    isFormSmall = true;
                    break;
                case IndicatorType.DMI:
                    defaultLong = 14;
                    lblShort.Visible = false;
                    txtShort.Visible = false;
                    lblM.Visible = false;
                    txtM.Visible = false;
                    lblLong.Text = "Periods";
                    isFormSmall = true;
                    break;
                case IndicatorType.RSI:
                    lblLong.Text = "RSI1";
                    lblShort.Text = "RSI2";
                    lblM.Text = "RSI3";
                    defaultLong = 6;
                    defaultShort = 12;
                    defaultM = 24;
                    break;
                case IndicatorType.MA:
                    lblLong.Text = "Periods";
                    lblShort.Visible = false;
                    txtShort.Visible = false;
                    lblM.Visible = false;
                    txtM.Visible = false;
                    defaultLong = 5;
                    this.ccbM.Visible = true;
                    this.ccbM.CenterColor = Color.Yellow;
                    isFormSmall = true;
                    break;
                case IndicatorType.ROC:
                    lblLong.Text = "Periods";
                    lblShort.Text = "MA";
                    lblM.Visible = false;
                    txtM.Visible = false;
                    defaultLong = 12;
                    defaultShort = 6;
                    isFormSmall = true;
                    break;
                case IndicatorType.TRIX:
                    lblLong.Text = "Periods";
                    lblShort.Text = "MA";
                    lblM.Visible = false;
                    txtM.Visible = false;
                    defaultLong = 12;
                    defaultShort = 20;
                    isFormSmall = true;
                    break;
                case IndicatorType.MI:
                    defaultLong = 8;
                    lblShort.Visible = false;
                    txtShort.Visible = false;
                    lblM.Visible = false;
                    txtM.Visible = false;
                    lblLong.Text = "Periods";
                    isFormSmall = true;
                    break;

            }

            // Moves the description box and the three buttons up 30 pixels and shrinks the form to
            // match; a button at Y=200 ends at Y=170. One-input types hide the Short row too, yet
            // the shift is still only 30.
            if (isFormSmall) {
                txtDesc.Location = new Point(txtDesc.Location.X, txtDesc.Location.Y - 30);
                btnDefault.Location = new Point(btnDefault.Location.X, btnDefault.Location.Y - 30);
                btnSubmit.Location = new Point(btnSubmit.Location.X, btnSubmit.Location.Y - 30);
                btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - 30);
                this.Size = new Size(this.Width, this.Height - 30);
            }

            // Called directly with null EventArgs to load the defaults into the text boxes; it has
            // to follow the switch, or every box would show 0.
            btnDefault_Click(btnDefault, null);

            // The break below leaves only the inner loop, so if several symbols have a layer on
            // the current panel, the last one found sets the title and description.
            foreach (Symbol symbol in stockChart.DicSymbol.Values) {
                foreach (Lay lay in symbol.DicLay.Values) {
                    if (lay.CurrentPanel == stockChart.axStockChartX.CurrentPanel) {
                        // The title joins the indicator name, the symbol's IssueCode and the
                        // layer's CurrentInterval.
                        this.Text = indicator + " 指标参数(" + symbol.IssueCode + lay.CurrentInterval + ")";

                        StringBuilder str = new StringBuilder();
                        // MI has no case here, so its description stays empty.
                        switch (indicatorType) {
                            case IndicatorType.MACD:
                                str.Append("算法：\r\n");
                                str.Append("DIFF线　收盘价短期、长期指数平滑移动平均线间的差\r\n");
                                str.Append("DEA线　 DIFF线的M日指数平滑移动平均线\r\n");
                                str.Append("MACD线　DIFF线与DEA线的差，彩色柱状线\r\n");
                                str.Append("参数：SHORT(短期)、LONG(长期)、M 天数，一般为12、26、9\r\n");
                                str.Append("用法：\r\n");
                                str.Append("1.DIFF、DEA均为正，DIFF向上突破DEA，买入信号。\r\n");
                                str.Append("2.DIFF、DEA均为负，DIFF向下跌破DEA，卖出信号。\r\n");
                                str.Append("3.DEA线与K线发生背离，行情反转信号。\r\n");
                                str.Append("4.分析MACD柱状线，由红变绿(正变负)，卖出信号；由绿变红，买入信号。\r\n");
                                break;
                            case IndicatorType.KDJ:
                                str.Append("算法：对每一交易日求RSV(未成熟随机值)\r\n");
                                str.Append("RSV=(收盘价－最近N日最低价)/(最近N日最高价－\r\n");
                                str.Append("最近N日最低价)×100\r\n");
                                str.Append("K线：RSV的M1日移动平均   D线：K值的M2日移动平均\r\n");
                                str.Append("参数：N、M1、M2 天数，一般取9、3、3\r\n");
                                str.Append("用法：\r\n");
                                str.Append("1.D>70，超买；D<30，超卖。\r\n");
                                str.Append("2.线K向上突破线D，买进信号；线K向下跌破线D，卖出信号。\r\n");
                                str.Append("3.线K与线D的交叉发生在70以上，30以下，才有效。\r\n");
                                str.Append("4.KD指标不适于发行量小，交易不活跃的股票；\r\n");
                                str.Append("5.KD指标对大盘和热门大盘股有极高准确性。\r\n");
                                break;
                            case IndicatorType.DMI:
                                str.Append("(标准算法)\r\n");
                                str.Append("用法：市场行情趋向明显时，指标效果理想。\r\n");
                                str.Append("PDI(上升方向线)    MDI(下降方向线)  ADX(趋向平均值)\r\n");
                                str.Append("1.PDI线从下向上突破MDI线，显示有新多头进场，为买进信号；\r\n");
                                str.Append("2.PDI线从上向下跌破MDI线，显示有新空头进场，为卖出信号；\r\n");
                                str.Append("3.ADX值持续高于前一日时，市场行情将维持原趋势；\r\n");
                                str.Append("4.ADX值递减，降到20以下，且横向行进时，市场气氛为盘整；\r\n");
                                str.Append("5.ADX值从上升倾向转为下降时，表明行情即将反转。\r\n");
                                str.Append("参数：N　统计天数； M  间隔天数，一般为14、6\r\n");
                                str.Append("ADXR线为当日ADX值与M日前的ADX值的均值\r\n");
                                break;
                            case IndicatorType.WR:
                                str.Append("算法：\r\n");
                                str.Append("N日内最低价与当日收盘价的差，除以N日内最高价与最低价的差，结果放大100倍\r\n");
                                str.Append("参数：N　统计天数　一般取14天\r\n");
                                str.Append("用法：\r\n");
                                str.Append("1.低于20，超买，即将见顶，应及时卖出\r\n");
                                str.Append("2.高于80，超卖，即将见底，应伺机买进\r\n");
                                str.Append("3.与RSI、MTM指标配合使用，效果更好\r\n");
                                break;
                            case IndicatorType.ATR:
                                str.Append("算法：\r\n");
                                str.Append("今日振幅、今日最高与昨收差价、今日最低与昨收差价中的最大值，为真实波幅，求真实波幅的N日移动平均\r\n");
                                str.Append("参数：N　天数，一般取14\r\n");
                                break;
                            case IndicatorType.BOLL:
                                str.Append("BOLL带绘制支撑线(LOWER)、阻力线(UPER)、中线(MID)。\r\n");
                                str.Append("MID：收盘价的N日移动平均\r\n");
                                str.Append("UPER：中线加偏移值    LOWER：中线减偏移值\r\n");
                                str.Append("参数：N　设定统计天数 ，一般为26\r\n");
                                str.Append("P　设定BOLL带宽度，一般为2\r\n");
                                str.Append("用法：\r\n");
                                str.Append("1.股价向上穿越支撑线，买入信号\r\n");
                                str.Append("2.股价向上穿越阻力线，卖出信号\r\n");
                                break;
                            case IndicatorType.CCI:
                                str.Append("算法：\r\n");
                                str.Append("中价与中价的N日移动平均的差除以N日内中价的平均绝对偏差\r\n");
                                str.Append("参数：N　设定计算移动平均的天数，一般为14\r\n");
                                str.Append("用法：\r\n");
                                str.Append("当CCI小于-100时为买入信号，CCI大于100时为卖出信号。\r\n");
                                break;
                            case IndicatorType.RSI:
                                str.Append("算法：先求\r\n");
                                str.Append("相对强弱值＝N日内收盘价上涨幅度总和／下跌幅度总和\r\n");
                                str.Append("RSI线：100-100/(1+相对强弱值)\r\n");
                                str.Append("参数：N1、N2、N3　统计天数，一般取6、12、24\r\n");
                                str.Append("用法：RSI在50以上准确性较高\r\n");
                                str.Append("1.6日RSI向上突破85，超买；向下跌破15，超卖\r\n");
                                str.Append("2.盘整时，RSI一底比一底高，多头势强，后市可能续涨；反之，是卖出信号\r\n");
                                str.Append("3.股价尚在盘整阶段，而RSI已整理完成，股价将随之突破\r\n");
                                str.Append("4.6日RSI向上突破12日RSI，买进信号；反之，卖出信号。\r\n");
                                break;
                            case IndicatorType.MA:
                                str.Append("主图叠加指标\r\n");
                                str.Append("绘制收盘价的N日移动平均线\r\n");
                                str.Append("用法：葛氏八法则\r\n");
                                str.Append("1.短期均线向上穿越长期均线，买入信号\r\n");
                                str.Append("2.短期均线向下跌破长期均线，卖出信号\r\n");
                                break;
                            case IndicatorType.ROC:
                                // The ROC and TRIX lines are appended without "\r\n", so their
                                // text runs together on one line.
                                str.Append("算法：");
                                str.Append("收盘价减N日前的收盘价，再除以N日前的收盘价，放大100倍，得ROC线；求ROC的M日移动平均，得ROCMA线");
                                str.Append("参数：N ，间隔天数；M，计算移动平均的天数。一般取12、6。");
                                str.Append("用法：");
                                str.Append("1.ROC向下跌破零，卖出信号；ROC向上突破零，买入信号");
                                str.Append("2.股价创新高，ROC未配合上升，显示上涨动力减弱");
                                str.Append("3.股价创新低，ROC未配合下降，显示下跌动力减弱");
                                str.Append("4.股价与ROC从低位同时上升，短期反弹有望");
                                str.Append("5.股价与ROC从高位同时下降，警惕回落");
                                break;
                            case IndicatorType.TRIX:
                                str.Append("算法：");
                                str.Append("先计算收盘价的三重N日指数平滑移动平均，记为TR");
                                str.Append("TRIX线　(TR－昨日TR)／昨日TR×100");
                                str.Append("TRMA线　TRIX线的M日移动平均");
                                str.Append("参数：N、M　 天数，一般为12、9");
                                break;
                        }
                        // txtDesc is read-only with a white back color set in the designer, so
                        // this text is display-only.
                        txtDesc.Text = str.ToString();
                        break;
                    }
                }
            }
        }

        #region Event Method
        /// <summary>
        /// Runs on every close, whether from Submit, Cancel or the window's close box, undoing the
        /// disable done in IndicatorForm_Shown.
        /// </summary>
        private void IndicatorForm_FormClosing(object sender, FormClosingEventArgs e) {
            BaseForm.GetDialogWorkSpace(this.guid).FormInstance.Enabled = true;
        }

        /// <summary>
        /// Puts the cursor in the first input and disables the form from the dialog workspace, so
        /// the user finishes with this dialog first.
        /// </summary>
        private void IndicatorForm_Shown(object sender, EventArgs e) {
            this.txtLong.Focus();
            BaseForm.GetDialogWorkSpace(this.guid).FormInstance.Enabled = false;
        }

        /// <summary>
        /// Resets all four boxes, including hidden ones, so the values btnSubmit_Click reads from
        /// hidden rows are always these defaults unless the user has already typed in them.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e) {
            this.txtLong.Text = defaultLong.ToString();
            this.txtShort.Text = defaultShort.ToString();
            this.txtM.Text = defaultM.ToString();
            this.txtD.Text = defaultD.ToString();

        }

        /// <summary>
        /// Each input goes through DTSTools.ConvertToInt with its matching default as the second
        /// argument. Only the first layer matching the current panel gets an indicator, because the
        /// method returns after handling it.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e) {
            int intLong = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(this.txtLong.Text, this.defaultLong);
            int intShort = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(this.txtShort.Text, this.defaultShort);
            int intM = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(this.txtM.Text, this.defaultM);
            int intD = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToInt(this.txtD.Text, this.defaultD);
            foreach (Symbol symbol in this.stockChart.DicSymbol.Values) {
                foreach (Lay lay in symbol.DicLay.Values) {
                    if (stockChart.axStockChartX.CurrentPanel == lay.CurrentPanel) {
                        string strName = string.Empty;
                        // With more than one symbol on the chart, the name is prefixed with the
                        // IssueCode and "-", so the same settings on different symbols give
                        // different keys.
                        if (this.stockChart.DicSymbol.Count > 1)
                            strName += symbol.IssueCode + "-";

                        // The name carries as many numbers as the type has inputs: MA with 5 gives
                        // "MA(5)", BOLL gives "BOLL(14,2)". DMI falls to the default branch
                        // despite having one visible input, so its defaults give "DMI(14,0,0)".
                        // intD never appears in the name.
                        switch (indicatorType) {
                            case IndicatorType.ATR:
                            case IndicatorType.CCI:
                            case IndicatorType.MA:
                            case IndicatorType.MI:
                                strName += this.indicatorType.ToString() + "(" + intLong.ToString() + ")";
                                break;
                            case IndicatorType.WR:
                            case IndicatorType.BOLL:
                            case IndicatorType.ROC:
                            case IndicatorType.TRIX:
                                strName += this.indicatorType.ToString() + "(" + intLong.ToString() + "," + intShort.ToString() + ")";
                                break;
                            default:
                                strName += this.indicatorType.ToString() + "(" + intLong.ToString() + "," + intShort.ToString() + "," + intM.ToString() + ")";
                                break;
                        }
                        // If a matching key already exists, nothing is added or redrawn, but the
                        // form still closes below, so submitting the same settings twice has no
                        // effect.
                        if (!this.stockChart.IndicatorDic.ContainsKey(strName)) {
                            IndicatorInfo info = new IndicatorInfo();
                            info.Name = strName;
                            info.IssueCode = symbol.IssueCode;
                            info.LongValue = intLong;
                            info.ShortValue = intShort;
                            info.MValue = intM;
                            info.DValue = intD;
                            info.IndicatorType = this.indicatorType;
                            info.Lay = lay;
                            // IndicatorColor is set only for the two types that show the color
                            // button; other types leave it at whatever IndicatorInfo starts with.
                            if (this.indicatorType == IndicatorType.MA
                               || this.indicatorType == IndicatorType.ATR)
                                info.IndicatorColor = this.ccbM.CenterColor;
                            // The info is stored in IndicatorDic before AddNewIndicator and
                            // DrawIndicatorTitle run, so both calls can already find it under
                            // strName.
                            this.stockChart.IndicatorDic[strName] = info;
                            this.stockChart.AddNewIndicator(info);
                            this.stockChart.DrawIndicatorTitle();
                        }
                        // Returning here stops the search, so later symbols with a layer on the
                        // same panel get no indicator.
                        Close();
                        return;
                    }
                }
            }

            // Reached only when no layer is on the chart's current panel; the form closes without
            // adding anything.
            Close();

        }

        /// <summary>
        /// Closes without reading the inputs; the FormClosing handler still re-enables the
        /// workspace form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            Close();

        }
        #endregion
    }
}
