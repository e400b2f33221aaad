/*
 * Reads built-in formula definitions from an embedded XML resource into a dictionary keyed by
 * name. Also supplies static per-row helpers for moving averages (MA, SMA, EMA) and windowed
 * lowest/highest values over DataTable columns. The averaging helpers are recursive: each reads
 * the previous row's result from the `field` column. Callers must therefore fill rows in ascending
 * order, storing each result in `field` before computing the next row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace DonetStock
{
    /// <summary>
    /// 计算公式处理
    /// </summary>
    public class FormulaHandler
    {
        /// <summary>
        /// Because this lock is static, ReadIndicator calls on all instances run one at a time,
        /// even though each instance fills its own dictionary.
        /// </summary>
        private static Object thisLock = new Object();

        /// <summary>
        /// 计算公式参数列表
        /// </summary>
        public class ParamMap
        {
            /// <summary>
            /// 计算公式名称
            /// </summary>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// 计算公式说明
            /// </summary>
            public string Desc
            {
                get { return desc; }
                set { desc = value; }
            }

            /// <summary>
            /// 计算公式表达式
            /// </summary>
            public string Expression
            {
                get { return expression; }
                set { expression = value; }
            }

            /// <summary>
            /// The fields default to empty strings, so an indicator missing a child element gets an
            /// empty value rather than null.
            /// </summary>
            private string name = string.Empty;
            private string desc = string.Empty;
            private string expression = string.Empty;
        }
        /// <summary>
        /// 默认计算公式列表
        /// </summary>
        public Dictionary<string, ParamMap> DefaultIndDic
        {
            set { defaultIndDic = value; }
            get { return defaultIndDic; }
        }

        /// <summary>
        /// ReadIndicator replaces this dictionary with a new one on every call.
        /// </summary>
        private Dictionary<string, ParamMap> defaultIndDic = new Dictionary<string, ParamMap>();

        /// <summary>
        /// 内置支持的函数
        /// </summary>
        public static string[] Functions = new string[] { "EMA", "SMA", "MA" };

        /// <summary>
        /// 构造
        /// </summary>
        public FormulaHandler() { }

        /// <summary>
        /// 读取内置计算公式
        /// </summary>
        public void ReadIndicator()
        {
            lock (thisLock)
            {
                string nameSpace = GetType().Namespace;
                // The resource name is the class namespace plus ".formula.xml".
                // GetManifestResourceStream returns null when no resource has that name, which
                // leaves the dictionary empty.
                Stream stream = GetType().Assembly.GetManifestResourceStream(nameSpace + ".formula.xml");
                // The dictionary is replaced before loading, so a reload drops every earlier
                // entry.
                defaultIndDic = new Dictionary<string, ParamMap>();
                if (stream != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(stream);
                    XmlNode root = doc.DocumentElement;
                    // Only direct children of the root element named "indicator" are read. Other
                    // elements are ignored.
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "indicator")
                        {
                            ParamMap p = new ParamMap();
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                // Unknown child elements are ignored. If a child element repeats,
                                // the last one wins.
                                switch (childNode.Name)
                                {
                                    case "name":
                                        p.Name = childNode.InnerText;
                                        break;
                                    case "desc":
                                        p.Desc = childNode.InnerText;
                                        break;
                                    case "expression":
                                        p.Expression = childNode.InnerText;
                                        break;
                                }
                            }
                            // Entries are keyed by Name, so a later indicator with the same name
                            // overwrites an earlier one.
                            defaultIndDic[p.Name] = p;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计算MA,K数据线最好可以计算出来,MA(X,N),MA(X,N,W)为加权移动平均,W为权重
        /// </summary>
        /// <param name="r">数据表的索引行</param>
        /// <param name="period">MA的计算参数</param>
        /// <param name="field">之前的计算结果</param>
        /// <param name="target">原始数据</param>
        /// <param name="dataSource">数据</param>
        /// <returns></returns>
        public static double CalcuteMovingAvg(int r, int period, string field, string target, DataTable dataSource)
        {
            // If either column is missing, the result is 0 and nothing is read.
            if (!dataSource.Columns.Contains(field) || !dataSource.Columns.Contains(target))
            {
                return 0;
            }
            else
            {
                double sum = 0;
                int firstIndex = r - (period - 1);
                if (firstIndex < 0)
                {
                    firstIndex = 0;
                }
                int n = period;
                // Warm-up: while fewer than period rows exist, rows 0..r are summed directly and
                // divided by r+1. With period 5 and r = 2, rows 2, 1 and 0 are averaged with n =
                // 3.
                if (r <= period - 1)
                {
                    for (int i = r; i >= firstIndex; i--)
                    {
                        sum += Convert.ToDouble(dataSource.Rows[i][target]);
                    }
                    n = r + 1;
                }
                else
                {
                    // Past warm-up, the previous row's average times period rebuilds the previous
                    // window's sum. Row r-period is then dropped and row r added. With period 3
                    // and r = 3, field[2]*3 is the sum of rows 0..2; removing row 0 and adding row
                    // 3 leaves rows 1..3, divided by 3.
                    if (r > period - 1)
                    {
                        sum = Convert.ToDouble(dataSource.Rows[r - 1][field]) * period;
                        sum -= Convert.ToDouble(dataSource.Rows[r - period][target]);
                        sum += Convert.ToDouble(dataSource.Rows[r][target]);
                    }
                }
                return sum / n;
            }
        }
        /// <summary>
        /// 计算SMA,SMA=(N-M)/N*SMA+M/N*DAT,其中N为周期M为权重
        /// </summary>
        /// <param name="r">数据表的索引行</param>
        /// <param name="period">N周期参数</param>
        /// <param name="weight">M权重参数</param>
        /// <param name="field">之前的计算结果</param>
        /// <param name="target">原始数据</param>
        /// <param name="dataSource">数据</param>
        /// <returns>计算结果</returns>
        public static double CalculateSimpleMovingAvg(int r, int period, int weight, string field, string target, DataTable dataSource)
        {
            if (!dataSource.Columns.Contains(field) || !dataSource.Columns.Contains(target))
            {
                return 0;
            }
            // During warm-up the divisor shrinks to r+1, matching the MA helper.
            int n = period;
            if (r <= period - 1)
            {
                n = r + 1;
            }
            // Row 0 has no previous result, so 0 stands in for it.
            double lastValue = 0.0;
            if (r > 0)
            {
                lastValue = Convert.ToDouble(dataSource.Rows[r - 1][field]);
            }
            double curValue = Convert.ToDouble(dataSource.Rows[r][target]);
            // The result is (weight*current + (n-weight)*previous)/n. With weight 1, row 0 gives
            // the current value itself. Row 1 with period ≥ 2 gives the mean of the current value
            // and the previous SMA.
            return (curValue * weight + (n - weight) * lastValue) / n;
        }
        /// <summary>
        /// 指数加权移动平均
        /// </summary>
        /// <param name="r">数据表的索引行</param>
        /// <param name="period">N周期参数</param>
        /// <param name="field">之前的计算结果</param>
        /// <param name="target">原始数据</param>
        /// <param name="dataSource">数据</param>
        /// <returns>计算结果</returns>
        public static double CalculateExponentialMovingAvg(int r, int period, string field, string target, DataTable dataSource)
        {
            if (!dataSource.Columns.Contains(field) || !dataSource.Columns.Contains(target))
            {
                return 0;
            }
            DataRow row = dataSource.Rows[r];//当前数据行
            double ema = 0;//返回值
            double emaLast = 0;//上一周期数据
            // The previous EMA comes from `field` on row r-1. Row 0 uses 0.
            if (r > 0)
            {
                emaLast = Convert.ToDouble(dataSource.Rows[r - 1][field]);//读取上一周期数据
            }
            int n = period;//N周期参数
            // The divisor shrinks during warm-up. At r = 0, n is 1 and the formula gives (close*2
            // + 0)/2 = close, so the series starts at the first close.
            if (r <= period - 1)
            {
                n = r + 1;
            }
            double close = Convert.ToDouble(dataSource.Rows[r][target]);//Close数据
            //计算EMA
            //EMA=2/（N+1） × [Close-EMA（previous day） ]+EMA（previous day）；
            //EMA=EMA（previous day）+2/（1+N）× [Close-EMA（previous day） ]=(收盘价*2+EMA*(N-1))/(N+1)
            ema = (close * 2 + emaLast * (n - 1)) / (n + 1);
            return ema;
        }

        /// <summary>
        /// 计算最低值
        /// </summary>
        /// <param name="r">数据表的索引行</param>
        /// <param name="period">N周期参数</param>
        /// <param name="target">原始数据</param>
        /// <param name="dataSource">数据</param>
        /// <returns>计算结果</returns>
        public static double CalculateLLV(int r, int period, string target, DataTable dataSource)
        {
            // The window holds up to period rows ending at r, clamped at row 0. With r = 1 and
            // period 5, only rows 1 and 0 are read. Unlike the averaging helpers, there is no
            // column check.
            int firstIndex = r - period + 1;//计算周期的起始索引
            if (firstIndex < 0)
            {
                firstIndex = 0;
            }
            List<double> ls = new List<double>();
            for (int i = r; i >= firstIndex; i--)
            {
                ls.Add(Convert.ToDouble(dataSource.Rows[i][target]));
            }
            // The values are collected newest first and passed to CommonMethod.GetLowValue.
            return CommonMethod.GetLowValue(ls);
        }

        /// <summary>
        /// 计算最大值
        /// </summary>
        /// <param name="r">数据表的索引行</param>
        /// <param name="period">N周期参数</param>
        /// <param name="target">原始数据</param>
        /// <param name="dataSource">数据</param>
        /// <returns>计算结果</returns>
        public static double CalculateHHV(int r, int period, string target, DataTable dataSource)
        {
            // Same window as CalculateLLV: up to period rows ending at r, clamped at row 0.
            int firstIndex = r - period + 1;//计算周期的起始索引
            if (firstIndex < 0)
            {
                firstIndex = 0;
            }
            List<double> ls = new List<double>();
            for (int i = r; i >= firstIndex; i--)
            {
                ls.Add(Convert.ToDouble(dataSource.Rows[i][target]));
            }
            // The values are collected newest first and passed to CommonMethod.GetHighValue.
            return CommonMethod.GetHighValue(ls);
        }
    }
}
