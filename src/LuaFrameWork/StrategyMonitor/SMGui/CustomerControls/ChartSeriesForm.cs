/*
 * Paints a narrow black window that lists, from top to bottom, the current time key, then each
 * displayed layer's name with its cycle, one RightY value, and the field values for the bar under
 * the mouse. Callers fill DicSymbol and set TimeKey, RightY, CurrentPanel and CurrentInterval, and
 * the Paint handler reads all of them. getCycleName turns an event ID into a cycle label for the
 * layer titles. Each text block gets whole 20-pixel lines, wrapping at the form width, and a
 * running height stacks the blocks. Closing only hides the form unless IsCloseChartSeriesForm is
 * true, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using System.Reflection;
using LuaFrameWork;

namespace StrategyMonitor.SMGui.CustomerControls
{
	public class ChartSeriesForm : LuaFrameWork.BaseParentForm
	{
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 行数字heghit
        /// </summary>
        private const int LINE_HEIGHT = 20;

        /// <summary>
        /// 标签集
        /// </summary>
        private Dictionary<string, Symbol> dicSymbol = new Dictionary<string, Symbol>();

        /// <summary>
        /// 标签对应文本帮助类
        /// </summary>
        private StringFormat sf = new StringFormat();

        /// <summary>
        /// 是否关闭窗口
        /// </summary>
        private volatile bool isCloseChartSeriesForm = false;

        /// <summary>
        /// 当前panel
        /// </summary>
        private int currentPanel;

        /// <summary>
        /// key
        /// </summary>
        private string timeKey;

        /// <summary>
        /// rightY值
        /// </summary>
        private double rightY;

        /// <summary>
        /// 当前周期
        /// </summary>
        private int currentInterval;

        private System.ComponentModel.IContainer components = null;

        public ChartSeriesForm()
        {
            // Double buffering draws each frame off-screen first. This keeps the full repaint that
            // Resize triggers on every size change from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

			// Runs after the paint styles are set. It wires the Load, Paint, FormClosing and
			// Resize handlers and sets the black background.
			InitializeComponent();

		}

        /// <summary>
        /// 当前panel
        /// </summary>
		public int CurrentPanel
		{
			get { return currentPanel; }
            set { currentPanel = value; }
		}

        /// <summary>
        /// key
        /// </summary>
		public string TimeKey
		{
			get { return timeKey; }
            set { timeKey = value; }
		}

        /// <summary>
        /// rightY值
        /// </summary>
		public double RightY
		{
			get { return rightY; }
            set { rightY = value; }
		}

        /// <summary>
        /// 当前周期
        /// </summary>
		public int CurrentInterval
		{
			get { return currentInterval; }
            set { currentInterval = value; }
		}

        /// <summary>
        /// 绘画
        /// </summary>
        private void ChartSeriesForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SizeF size;
            Rectangle rectF;
            rectF = new Rectangle();

            int lineCount = 0;
            int height = 0;

            //窗口上方显示时间戳
            size = g.MeasureString(timeKey, this.Font);
            // The cast applies to size.Width before the integer division. So a 400-pixel string in
            // a 188-pixel-wide form gives 400 / 188 + 1 = 3 lines, a 60-pixel-high rectangle, and
            // text narrower than the form still gets one line.
            lineCount = (int)size.Width / this.Width + 1;
            rectF = new Rectangle(0, height, this.Width, LINE_HEIGHT * lineCount);
            g.DrawString(timeKey, this.Font, new SolidBrush(Color.FromArgb(255, 0, 0)), rectF, sf);
            // Every block moves the running height down by its own rectangle, so the next block
            // starts directly below it.
            height += (LINE_HEIGHT * lineCount);

            // RightY is drawn once, under the first layer shown in this form, not under each
            // layer.
            bool isRightY = true;
            foreach (var symbol in dicSymbol.Values)
            {
                foreach (var lay in symbol.DicLay.Values)
                {
                    // Layers not flagged for this form add nothing: no title, no RightY, no
                    // caption change and no value lines.
                    if (lay.Graph.DisplayInSeriesForm)
                    {
                        // A layer with an empty name gets no title line, but its RightY and value
                        // lines are still drawn.
                        if (lay.LayName != "")
                        {
                            //lay标签的名字绘制
                            string layName = string.Empty;
                            // getCycleName scans every symbol and layer and may run up to three
                            // times per layer. A null or empty result leaves the bare name;
                            // otherwise a layer "MA" with cycle "5Min" is titled "MA (5Min)".
                            if (this.getCycleName(symbol.EventID) != null && this.getCycleName(symbol.EventID) != "")
                            {
                                layName = lay.LayName + " (" + this.getCycleName(symbol.EventID) + ")";
                            }
                            else
                            {
                                layName = lay.LayName;
                            }

                            size = g.MeasureString(layName, this.Font);
                            lineCount = (int)size.Width / this.Width + 1;
                            rectF = new Rectangle(0, height, this.Width, LINE_HEIGHT * lineCount);
                            g.DrawString(layName, this.Font, System.Drawing.Brushes.White, rectF, sf);
                            height += (LINE_HEIGHT * lineCount);
                        }
                        //是否显示rightY值，默认显示
                        if (isRightY)
                        {
                            size = g.MeasureString("RightY：" + rightY.ToString("#0.00"), this.Font);
                            lineCount = (int)size.Width / this.Width + 1;
                            rectF = new Rectangle(0, height, this.Width, LINE_HEIGHT * lineCount);
                            g.DrawString("RightY：" + rightY.ToString("#0.00"), this.Font, System.Drawing.Brushes.Blue, rectF, sf);
                            height += (LINE_HEIGHT * lineCount);
                            isRightY = false;
                        }
                        // 区域显示指标名称
                        if (lay.CurrentPanel == currentPanel)
                        {
                            // The window caption follows the layer on the current panel; if
                            // several layers match, the last one painted wins.
                            this.Text = lay.LayName;
                        }
                        //面板上的值
                        Dictionary<String, StrategyMonitor.Server.SSMessageContainer.FieldInfo> fieldInfoDic = null;
                        // Real values appear only when the symbol has a message for the date under
                        // the mouse and the time key is not the "──" placeholder. Otherwise each
                        // condition name is listed with a "──" value.
                        if (symbol.DicMsgShow.ContainsKey(symbol.MouseOverDate) && timeKey != "──") // 而且不能为空
                        {
                            fieldInfoDic = symbol.DicMsgShow[symbol.MouseOverDate].FieldInfoDic;
                            foreach (var fieldInfo in fieldInfoDic.Values)
                            {
                                if (fieldInfo.FieldName != symbol.TimeKeyField) //时间字段不显示
                                {
                                    // An empty value is drawn as "──" so the line keeps its label.
                                    if (fieldInfoDic[fieldInfo.FieldName].FieldValue.ToString() == "")
                                    {
                                        size = g.MeasureString(fieldInfoDic[fieldInfo.FieldName].FieldName.ToString() + "：──", this.Font);
                                        lineCount = (int)size.Width / this.Width + 1;
                                        rectF = new Rectangle(0, height, this.Width, LINE_HEIGHT * lineCount);
                                        g.DrawString(fieldInfoDic[fieldInfo.FieldName].FieldName.ToString() + "：──" , this.Font, System.Drawing.Brushes.Lime, rectF, sf);
                                    }
                                    else
                                    {
                                        size = g.MeasureString(fieldInfoDic[fieldInfo.FieldName].FieldName.ToString() + "：" + fieldInfoDic[fieldInfo.FieldName].FieldValue.ToString(), this.Font);
                                        lineCount = (int)size.Width / this.Width + 1;
                                        rectF = new Rectangle(0, height, this.Width, LINE_HEIGHT * lineCount);
                                        g.DrawString(fieldInfoDic[fieldInfo.FieldName].FieldName.ToString() + "：" + fieldInfoDic[fieldInfo.FieldName].FieldValue.ToString(), this.Font, System.Drawing.Brushes.Lime, rectF, sf);
                                    }
                                    // Height advances once per drawn field, after whichever branch
                                    // measured it.
                                    height += (LINE_HEIGHT * lineCount);
                                }
                            }
                        }
                        else
                        {
                            // Placeholder lines use the layer's conditions rather than message
                            // fields, so the panel keeps the same labels before any bar is
                            // hovered.
                            foreach (Condition condition in lay.Condition)
                            {
                                if (condition.Name != symbol.TimeKeyField)  //时间字段不显示
                                {
                                    size = g.MeasureString(condition.Name + "：──", this.Font);
                                    lineCount = (int)size.Width / this.Width + 1;
                                    rectF = new Rectangle(0, height, this.Width, LINE_HEIGHT * lineCount);
                                    g.DrawString(condition.Name + "：──", this.Font, System.Drawing.Brushes.Lime, rectF, sf);
                                    height += (LINE_HEIGHT * lineCount);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据eventID获取该标签的周期 m 周期是根据左下角的
        ///  M P2 D W M3 Min
        /// </summary>
        private String getCycleName(String eventID)
        {
            // Returns the label for the first layer, in dictionary order, whose own EventID
            // matches. Failing that, it uses the first interval-map entry with that EventID.
            // Returns null when nothing matches.
            foreach (var symbol in dicSymbol.Values)
            {
                foreach (var lay in symbol.DicLay.Values)
                {
                    if (lay.EventID == eventID)
                    {
                        // With CurrentInterval 1 the stored string is returned unchanged.
                        // Otherwise its digits are dropped and the form's multiplier goes in
                        // front, so "5Min" with CurrentInterval 3 becomes "3Min".
                        if (currentInterval == 1)
                        {
                            return lay.CurrentInterval;
                        }
                        else
                        {
                            string suffix = String.Empty;
                            // A null interval returns nothing here, and the search goes on to
                            // later layers.
                            if (lay.CurrentInterval != null)
                            {
                                foreach (Char eachInterval in lay.CurrentInterval)
                                {
                                    if (!Char.IsDigit(eachInterval))
                                    {
                                        suffix += eachInterval;
                                    }
                                }
                                return currentInterval + suffix;
                            }
                           
                        }
                    }
                    else
                    {
                        // A layer whose own EventID differs is still checked through its
                        // interval-to-event map, using the same multiplier rule.
                        if (lay.Interval_Event_Map != null)
                        {
                            foreach (IntervalElement intervalElement in lay.Interval_Event_Map)
                            {
                                if (intervalElement.EventID == eventID)
                                {
                                    if (currentInterval == 1)
                                    {
                                        return intervalElement.Interval;
                                    }
                                    else
                                    {
                                        string suffix = String.Empty;
                                        if (intervalElement.Interval != null)
                                        {
                                            foreach (Char eachInterval in intervalElement.Interval)
                                            {
                                                if (!Char.IsDigit(eachInterval))
                                                {
                                                    suffix += eachInterval;
                                                }
                                            }
                                            return currentInterval + suffix;
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Paint treats null as "no cycle" and draws the layer name alone.
            return null;
        }

        #region Get and Set

        public Dictionary<string, Symbol> DicSymbol
        {
            get { return dicSymbol; }
            set { dicSymbol = value; }
        }

        /// <summary>
        /// Read only by FormClosing. It must be true before Close for the form to really close
        /// rather than hide.
        /// </summary>
        public bool IsCloseChartSeriesForm
        {
            get { return isCloseChartSeriesForm; }
            set { isCloseChartSeriesForm = value; }
        }

        #endregion

        private void ChartSeriesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            // While the flag is false, any close request is cancelled and the form is hidden,
            // keeping DicSymbol and the other settings for the next Show.
            if (!isCloseChartSeriesForm)
            {
                this.Hide();
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void ChartSeriesForm_Resize(object sender, EventArgs e)
        {
            // Wrapping depends on the form width, so every resize forces a full repaint.
            this.Invalidate();
        }

        private void ChartSeriesForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        #region Designer

        /// <summary>
        /// The StringFormat is released inside try, so the components and the base form are still
        /// disposed in finally if that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (sf != null)
                {
                    sf.Dispose();
                }
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The black background and lime foreground set here are the colors the Paint handler's
        /// brushes are chosen against.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartSeriesForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(188, 682);
            this.DoubleBuffered = true;
            this.Font = new Font("宋体", 11F);
            this.ForeColor = Color.Lime;
            this.Margin = new Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartSeriesForm";
            this.ShowIcon = false;
            this.Text = "ChartSeriesForm";
            this.Load += new EventHandler(this.ChartSeriesForm_Load);
            this.Paint += new PaintEventHandler(this.ChartSeriesForm_Paint);
            this.FormClosing += new FormClosingEventHandler(this.ChartSeriesForm_FormClosing);
            this.Resize += new EventHandler(this.ChartSeriesForm_Resize);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
