/*
 * Carries what HtmlGeneratorImpl.Generate needs: the template to read, the page path to write, and
 * the wizard's step data.
 */
using System.Collections.Generic;

namespace DataAccess.HtmlHelper
{
    /// <summary>
    /// 策略实例页面的内容：模板、输出路径和向导各步的数据
    /// </summary>
    public class HtmlBean
    {
        /// <summary>
        /// Generate reads its named sections from this template file.
        /// </summary>
        public string TemplatePath { get; set; }
        /// <summary>
        /// Generate treats null lists below as empty and writes null strings as empty text.
        /// </summary>
        public string OutPath { get; set; }

        //Step1
        public string StrategyName { get; set; }
        public string StrategyCode { get; set; }
        public string StrategyVersionCode { get; set; }
        public string StrategyGeneral { get; set; }

        //Step2
        public List<string> IssueName { get; set; }

        //Step3
        public List<ParamBean> ParamBeans { get; set; }

        //Step4
        public List<CalendarBean> CalendarBeans { get; set; }

        //Step5
        public string ImagePath { get; set; }
        public string StrategyMonitorDescription { get; set; }
    }
}
