/*
 * Plain holder for the settings every chart series carries, such as its owning chart, selection,
 * stacking order, name and number scaling; it has no logic, so all behaviour lives in the chart
 * code that reads these values.
 */
namespace DonetStock
{
    public class BaseSeries
    {
        #region cgInstance
        private ChartGraph cgInstance;

        public ChartGraph CgInstance
        {
            get { return this.cgInstance; }
            set { this.cgInstance = value; }
        }
        #endregion

        #region selected
        private bool selected;
        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }
        #endregion

        #region zOrder
        private int zOrder;
        public int ZOrder
        {
            get { return this.zOrder; }
            set { this.zOrder = value; }
        }
        #endregion

        #region series type
        private SeriesType seriesType;
        public SeriesType SeriesType
        {
            get { return this.seriesType; }
            set { this.seriesType = value; }
        }
        #endregion

        #region name
        /// <summary>
        /// The DPO indicator passes a line series' Name as the DataSource column key when computing
        /// and storing values, so renaming a series changes which column it uses.
        /// </summary>
        private string name = string.Empty;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        #endregion

        #region offset
        private double offSet;
        /// <summary>
        /// 在垂直方向值上的偏移量
        /// </summary>
        public double OffSet
        {
            get { return this.offSet;}
            set { this.offSet = value; }
        }
        #endregion

        #region 缩放比例
        /// <summary>
        /// Starts at 1 instead of the double default of 0.
        /// </summary>
        private double zoom = 1;
        /// <summary>
        /// 缩放比例
        /// </summary>
        public double Zoom
        {
            get { return this.zoom; }
            set { this.zoom = value; }
        }
        #endregion

        #region 最小单位刻度
        /// <summary>
        /// The defaults fit together: a tick of 0.01 is the smallest step that the default of two
        /// decimal digits can show.
        /// </summary>
        private double tick = 0.01;
        /// <summary>
        /// 最小单位刻度
        /// </summary>
        public double Tick
        {
            get { return this.tick; }
            set { this.tick = value; }
        }
        #endregion

        #region 格式化数字位数
        private int digit = 2;
        /// <summary>
        /// 格式化数字位数
        /// </summary>
        public int Digit
        {
            get { return this.digit; }
            set { this.digit = value; }
        }
        #endregion
    }
}
