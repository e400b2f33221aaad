/*
 * Holds one serializable item of a custom layout: the name of a property, its value of any type,
 * and a string naming how the property is handled. The attributes place all three in the property
 * grid's Appearance category under Chinese display names. Param starts as null, and the two
 * strings start empty.
 */
using System;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 自定义个性化布局的设置项的字符串域节点
    /// </summary>
    [Serializable]
    public class LayoutSettingField
    {
        private String field = string.Empty;

        /// <summary>
        /// 属性名
        /// </summary>
        [Category("Appearance"), Browsable(true),
            DisplayName("属性名"),
       Description("")]
        public String Field
        {
            get { return field; }
            set { field = value; }
        }

        /// <summary>
        /// Typed as object, so it can hold a value of any type, and it is null until set.
        /// </summary>
        private object param;

        /// <summary>
        /// 属性值 
        /// </summary>
        [Category("Appearance"), Browsable(true),
          DisplayName("属性值"),
      Description("")]
        public object Param
        {
            get { return param; }
            set { param = value; }
        }


        /// <summary>
        /// 属性的处理
        /// </summary>
        private string function = string.Empty;
        [Category("Appearance"), Browsable(true),
          DisplayName("属性的处理"),
       Description("")]
        public string Function
        {
            get { return function; }
            set { function = value; }
        }
    }
}
