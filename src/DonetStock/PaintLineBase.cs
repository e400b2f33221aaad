/*
 * Base for lines the user draws on a chart panel. A line is stored as anchor points keyed by an
 * X-axis value and a Y data value, not by pixels; the segment subclass converts them to pixels on
 * every hit-test and paint. Subclasses create anchors in Init, hit-test in JudgeSelect, snapshot
 * the anchors in BeginMove, update them in Move and paint in Draw, with LineParam giving the
 * pixel-space slope and intercept. DrawToImage chooses the colours and, while the line is the
 * chart's selected paint line, also paints the pre-drag snapshot beneath the current position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// 绘图类
    /// </summary>
    public abstract class PaintLineBase
    {
        protected PaintLineBase()
        {
        }

        #region Fields
        /// <summary>
        /// 所有线条共享的实例
        /// </summary>
        private ChartGraph cgInstance;
        public ChartGraph CgInstance
        {
            get { return this.cgInstance; }
            set { this.cgInstance = value; }
        }

        /// <summary>
        /// 画线所使用的颜色
        /// </summary>
        private Color lineColor = Color.White;
        public Color LineColor
        {
            get { return this.lineColor; }
            set { this.lineColor = value; }
        }

        /// <summary>
        /// 被选线条时线条的颜色
        /// </summary>
        private Color selectedColor = Color.Red;
        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set { this.selectedColor = value; }
        }

        /// <summary>
        /// 当前线条画图颜色（根据是否选中返回颜色）
        /// </summary>
        public Color CurColor
        {
            // Selection switches the colour without touching LineColor, so deselecting restores
            // the original.
            get
            {
                if (Selected)
                {
                    return selectedColor;
                }
                else
                { //没被选中的颜色状况
                    return lineColor;    
                }   
            }
        }

        private int lineWidth = 1;
        /// <summary>
        /// 线条的宽度
        /// </summary>
        public int LineWidth
        {
            get { return this.lineWidth; }
            set { this.lineWidth = value; }
        }

        /// <summary>
        /// 所画线条的特性
        /// </summary>
        private float[] lineStyle;
        /// <summary>
        /// In the segment's Draw a null pattern leaves the pen solid; otherwise it becomes the
        /// pen's DashPattern.
        /// </summary>
        public float[] LineStyle
        {
            get { return this.lineStyle; }
            set { this.lineStyle = value; }
        }

        private PaintLineType lineType;
        /// <summary>
        /// 线条的类型
        /// </summary>
        public PaintLineType LineType
        {
            get { return this.lineType; }
            set { this.lineType = value; }
        }


        /// <summary>
        /// 所画线条的点坐标值
        /// </summary>
        private List<PointValue> pointList = new List<PointValue>();
        /// <summary>
        /// PointValue is a struct, so PointList[i] yields a copy: setting Value or Key on it in
        /// place does not compile, and subclasses replace whole elements as Move does.
        /// </summary>
        public List<PointValue> PointList
        {
            get { return this.pointList; }
            set { this.pointList = value; }
        }

        #region 线条的偏移量
        /// <summary>
        /// 移动点的坐标
        /// </summary>
        private Point beginMovePoint = new Point();
        public Point BeginMovePoint
        {
            get { return this.beginMovePoint; }
            set { this.beginMovePoint = value; }
        }

        /// <summary>
        /// 移动线条前的坐标
        /// </summary>
        private List<PointValue> beginMoveValue = new List<PointValue>();
        /// <summary>
        /// Filled in BeginMove with struct copies of the anchors, so later replacements in
        /// PointList leave it unchanged; Move measures every whole-line drag from it.
        /// </summary>
        public List<PointValue> BeginMoveValue
        {
            get { return this.beginMoveValue; }
            set { this.beginMoveValue = value; }
        }
        #endregion

        /// <summary>
        /// 线条的移动类型
        /// 整体移动
        /// 点1
        /// 点2
        /// </summary>
        private int moveType;
        /// <summary>
        /// BeginMove sets it and Move's switch reads it, so both must agree on what each number
        /// means.
        /// </summary>
        public int MoveType
        {
            get { return this.moveType; }
            set { this.moveType = value; }
        }

        /// <summary>
        /// 当前线条状态
        /// </summary>
        private bool selected;
        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        /// <summary>
        /// -1 until assigned; the segment subclass looks this key up in DicChartPanel, so it must
        /// hold a key present there before Init, Move or Draw.
        /// </summary>
        private int ownedPanelID = -1;
        /// <summary>
        /// 当前线条所属面板ID
        /// </summary>
        public int OwnedPanelID
        {
            get { return this.ownedPanelID; }
            set { this.ownedPanelID = value; }
        }

        /// <summary>
        /// 线条的ZOrder值（确保所画线条处于顶层的序号）
        /// （书写顺序靠前的画线序号小,靠后的画线序号大）
        /// </summary>
        private int zOrder;
        public int ZOrder
        {
            get { return this.zOrder; }
            set { this.zOrder = value; }
        }


        #region Paint Comparer
        public class PaintLineZOrderCompare : IComparer<PaintLineBase>//based on the ZOrder field 
        {
            #region IComparer<PaintLineBase> Members

            /// <summary>
            /// Ascending ZOrder, so sorting with this comparer puts lower values first; a null x
            /// throws NullReferenceException.
            /// </summary>
            public int Compare(PaintLineBase x, PaintLineBase y)
            {               
                return x.ZOrder.CompareTo(y.ZOrder);
            }

            #endregion
        }
        #endregion

        #endregion

        #region 绘图的基本操作
        /// <summary>
        /// 判断是否选择(区域值判断)
        /// </summary>
        /// <returns>True or False</returns>
        public abstract bool JudgeSelect();            

        /// <summary>
        /// 开始移动操作
        /// </summary>
        public abstract void BeginMove();

        /// <summary>
        /// 移动操作
        /// </summary>
        public abstract void Move();

        /// <summary>
        /// 获取线条Y=ax+b参数列表(Y轴)
        /// </summary>
        /// <returns>如果成功则返回一个 （ax+b 表达式）的对象数组（a,b），否则返回 null</returns>
        public abstract double[] LineParam();

        /// <summary>
        /// 初始化Draw2P线条
        /// </summary>
        /// <param name="mp">添加线条的参数</param>
        /// <returns>True or False</returns>
        public abstract bool Init(Point mp);
        
        /// <summary>
        /// 在Image上画线条
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pList"></param>
        /// <param name="curColor"></param>
        public abstract void Draw(Graphics g, List<PointValue> pList, Color curColor);
        #endregion    
    
        #region struct PointValue(所画线条的节点值)
        /// <summary>
        /// Index is a position within the line, Key is a data row's X-axis value as text, Value is
        /// the Y value in data units; the segment turns Key back into a row with GetRecordByTime.
        /// </summary>
        public struct PointValue
        {
            public PointValue(int index, string key, double value)
            {
                this.index = index;
                this.key = key;
                this.value = value;
            }

            private int index;
            public int Index
            {
                get { return this.index; }
                set { this.index = value; }
            }

            private string key;
            public string Key
            {
                get { return this.key; }
                set { this.key = value; }
            }

            private double value;
            public double Value
            {
                get { return this.value; }
                set { this.value = value; }
            }
        }
        #endregion

        #region 信号源图例名称设置
        /// <summary>
        /// 图例名称
        /// </summary>
        private string plName_zh = string.Empty;
        public string PlName_zh
        {
            get { return this.plName_zh; }
            set { this.plName_zh = value; }
        }
        #endregion

        /// <summary>
        /// 绘制时调用的方法
        /// </summary>
        /// <param name="g"></param>
        public void DrawToImage(Graphics g)
        {
            // The snapshot goes first, in plain LineColor, so the current position drawn next
            // lands on top of it; the check against selectedPaintLine limits this ghost to the
            // line being worked on.
            if (CgInstance.selectedPaintLine != null && CgInstance.selectedPaintLine == this)
            {
                Draw(g, BeginMoveValue, LineColor);
            }
            Draw(g, PointList, CurColor);
        }

        private string bsName = string.Empty;
        /// <summary>
        /// 所属图形数据源 Series
        /// </summary>
        public string BsName
        {
            get { return this.bsName; }
            set { this.bsName = value; }
        }
    }
}
