/*
 * Describes a series of buy and sell mark signals: per-instance column names for each mark's
 * description, type and display flag, a colour per mark shape, a display mode and an arrow layout
 * flag for paired marks. Cached mark positions are grouped under string keys as lists of
 * list-position and Y-value pairs. The constructor writes the default shape colours, so a new
 * series already has a colour for each of the nine shapes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// 买卖点信号源,在庄家资金流指标信号和趋势买卖点 指标信号的时候 使用
    /// 信号源位置应在绘制图形之后显示，防止线条将信号源覆盖，需要在绘制图形之后执行matchLabel方法
    /// </summary>
    public class MarkSeries : BaseSeries
    {
        public MarkSeries()
        {
            // Field initializers run before this body, so dicMarkColor already exists when the
            // defaults are written.
            InitMarkColor();
        }

        #region
        private string displayName = string.Empty;
        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        /// <summary>
        /// Each column name gets its CommonMethod.GetGuid() suffix when the series is created, so
        /// separately built mark series start with different names whenever that call returns
        /// distinct values.
        /// </summary>
        private string markDescField = "MarkDescField-" + CommonMethod.GetGuid();
        public string MarkDescField
        {
            get { return this.markDescField; }
            set { this.markDescField = value; }
        }

        private string markTypeField = "MarkTypeField-" + CommonMethod.GetGuid();
        public string MarkTypeField
        {
            get { return this.markTypeField; }
            set { this.markTypeField = value; }
        }

        private string markDisplayField = "MarkDisplayField-" + CommonMethod.GetGuid();
        public string MarkDisplayField
        {
            get { return this.markDisplayField; }
            set { this.markDisplayField = value; }
        }

        private Dictionary<MarkType, Color> dicMarkColor = new Dictionary<MarkType, Color>();
        public Dictionary<MarkType, Color> DicMarkColor
        {
            get { return this.dicMarkColor; }
            set { this.dicMarkColor = value; }
        }

        private MarkStatus markStatus;
        /// <summary>
        /// 信号源显示模式
        /// </summary>
        public MarkStatus MarkStatus
        {
            get { return markStatus; }
            set { markStatus = value; }
        }

        /// <summary>
        /// Only 0 and 1 are described; the setter accepts any int.
        /// </summary>
        private int doublePointType;
        /// <summary>
        /// 双箭头显示
        /// 0：下箭头在上，上箭头在下
        /// 1：上箭头在上，下箭头在下
        /// </summary>
        public int DoublePointType
        {
            get { return this.doublePointType; }
            set { this.doublePointType = value; }
        }
        #endregion
        /// <summary>
        /// 用来存储双箭头的位置数据
        /// </summary>
        public class DoubleMarkValue
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="index">列表所在的位置</param>
            /// <param name="value">信号源在Y轴上的值</param>
            public DoubleMarkValue(int index, double value)
            {
                this.index = index;
                this.value = value;
            }
            private int index;
            /// <summary>
            /// 列表所在的位置
            /// </summary>
            public int Index
            {
                get { return this.index; }
                set { this.index = value; }
            }
            private double value;
            /// <summary>
            /// 信号源在Y轴上的值
            /// </summary>
            public double Value
            {
                get { return this.value; }
                set { this.value = value; }
            }
        }

        /// <summary>
        /// Starts empty and nothing in this class fills it; each list is found by its string key.
        /// </summary>
        private Dictionary<string, List<DoubleMarkValue>> markIndexValue = new Dictionary<string, List<DoubleMarkValue>>();
        /// <summary>
        /// 缓存数据（原始数据有错，需要在这里处理）
        /// key标识（0-default like aux.text,1-aux.text2,2-aux.text3）
        /// </summary>
        public Dictionary<string, List<DoubleMarkValue>> MarkIndexValue
        {
            get { return this.markIndexValue; }
            set { this.markIndexValue = value; }
        }

        /// <summary>
        /// 信号源的颜色
        /// </summary>
        public void InitMarkColor()
        {
            // The indexer adds or replaces, so calling InitMarkColor again, or after DicMarkColor
            // has been swapped for another dictionary, resets these nine shapes without throwing
            // and leaves any other keys as they are.
            dicMarkColor[MarkType.UpArrow] = Color.Red;
            dicMarkColor[MarkType.UpArrowWithOutTail] = Color.Red;
            dicMarkColor[MarkType.DownArrow] = Color.Lime;
            dicMarkColor[MarkType.DownArrowWithOutTail] = Color.Lime;
            dicMarkColor[MarkType.LeftArrow] = Color.White;
            dicMarkColor[MarkType.RightArrow] = Color.White;
            dicMarkColor[MarkType.Cycle] = Color.White;
            dicMarkColor[MarkType.UpLine] = Color.Red;
            // DownLine uses Green while both down arrows use Lime.
            dicMarkColor[MarkType.DownLine] = Color.Green;
        }
    }
}
