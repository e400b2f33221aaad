/*
 * Defines the state and abstract contract shared by chart indicators: each keeps the ChartGraph it
 * draws on, its positional parameters and a map from source roles to data columns, and implements
 * compute, refresh, membership and teardown methods. In the DPO subclass, SetParam needs
 * CgInstance assigned first, Set calls Get for one row and writes the results into the chart's
 * data table, and Remove undoes what SetParam added.
 */
using System.Collections.Generic;

namespace DonetStock
{
    public abstract class BaseIndicator
    {
        #region CgInstance
        private ChartGraph cgInstance;
        public ChartGraph CgInstance
        {
            get { return cgInstance; }
            set { cgInstance = value; }
        }
        #endregion

        #region type
        private IndicatorType indType;
        public IndicatorType IndType
        {
            get { return this.indType; }
            set { this.indType = value; }
        }
        #endregion

        #region indicator name
        private string indName = string.Empty;
        public string IndName
        {
            get { return this.indName; }
            set { this.indName = value; }
        }

        private string indZhName = string.Empty;

        public string IndZhName
        {
            get { return indZhName; }
            set { indZhName = value; }
        }
        #endregion

        #region series names
        /// <summary>
        /// Protected so a subclass constructor can fill in its default series names, as the DPO
        /// indicator does with DPO and MDPO.
        /// </summary>
        protected string[] fields;
        public string[] Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }
        #endregion

        #region params
        /// <summary>
        /// Entries are read by position, not by name: the DPO indicator reads IndParams[0] to [2],
        /// so the order a subclass adds them in is the order SetParam must supply periods.
        /// </summary>
        private List<IndicatorParam> indParams = new List<IndicatorParam>();
        public List<IndicatorParam> IndParams
        {
            get { return this.indParams; }
            set { this.indParams = value; }
        }
        #endregion

        #region source
        /// <summary>
        /// Maps a source role such as Close to the DataSource column holding it; the DPO indicator
        /// starts the value empty, fills it in SetParam, and its Set treats every value here as a
        /// column name.
        /// </summary>
        private Dictionary<string, string> sourceDic = new Dictionary<string, string>();
        /// <summary>
        /// F_ParamJudgeFlagToColType
        /// </summary>
        public Dictionary<string, string> SourceDic
        {
            get { return this.sourceDic; }
            set { this.sourceDic = value; }
        }
        #endregion

        #region method
        /// <summary>
        /// 计算一行参数
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public abstract double[] Get(int r);

        public abstract void Remove();

        public abstract bool Set(int r, string target);

        public abstract bool Contains(object obj);

        public abstract List<BaseSeries> GetSeriesList();

        public abstract void SetParam(string[] fields, string[] source, double[] periods, int panelID);
        #endregion
    }
}
