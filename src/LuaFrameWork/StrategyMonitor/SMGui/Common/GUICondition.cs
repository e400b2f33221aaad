/*
 * Plain serializable holder for one condition shown in the GUI: its name, how it is displayed, its
 * label, the object and scope it applies to, a property name, combo choices, default values,
 * position and visibility. It has no logic; every field has a matching get/set property.
 */
using System;
using System.Collections.Generic;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class GUICondition
    {
        /// <summary>
        /// 条件的名称
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 条件要显示的方式(0直接lable,1阳历日期选择Combox,2CombBox,3单个检查框,4自定义,空表示没有)
        /// </summary>
        private string displayType = string.Empty;

        /// <summary>
        /// 要显示的提示信息
        /// </summary>
        private CommonProperty label;

        /// <summary>
        /// 当前条件要执行的对象（library）
        /// </summary>
        private string applyObject = string.Empty;

        /// <summary>
        /// 条件的属性
        /// </summary>
        private string property = string.Empty;

        /// <summary>
        /// 当前条件要设置的范围
        /// （print(打印),strategy(策略),portfolio（交易方案），account（资金账单））
        /// </summary>
        private string applyObjectScope = string.Empty;

        /// <summary>
        /// comBox 要显示的选项列表
        /// </summary>
        private List<string> comboxChoice;

        /// <summary>
        /// 条件的默认值,或者下拉条的默认值
        /// </summary>
        private List<int> value;


        #region 公共成员

        /// <summary>
        /// 要显示的提示信息
        /// </summary>
        public CommonProperty Label
        {
            // label has no initializer, and neither do comboxChoice or value, so Label,
            // ComboxChoice and Value start null until a caller assigns them.
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// 条件的名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 条件要显示的方式(0直接lable,1阳历日期选择Combox,2CombBox,3单个检查框,4自定义,空表示没有)
        /// </summary>
        public string DisplayType
        {
            // Kept as a string code: the field comment lists "0" to "4", and empty means none.
            // Nothing here checks the value.
            get { return displayType; }
            set { displayType = value; }
        }

        /// <summary>
        /// comBox 要显示的选项列表
        /// </summary>
        public List<string> ComboxChoice
        {
            get { return comboxChoice; }
            set { comboxChoice = value; }
        }

        /// <summary>
        /// TrackBar的值和条件的默认值
        /// </summary>
        public List<int> Value
        {
            get { return value; }
            // this.value names the field; plain value inside a setter is the incoming argument.
            set { this.value = value; }
        }

        /// <summary>
        /// 当前条件要执行的对象（library）
        /// </summary>
        public string ApplyObject
        {
            get { return applyObject; }
            set { applyObject = value; }
        }

        /// <summary>
        /// 条件的属性
        /// </summary>
        public string Property
        {
            get { return property; }
            set { property = value; }
        }

        /// <summary>
        /// 当前条件要设置的范围
        /// （print(打印),strategy(策略),portfolio（交易方案），account（资金账单））
        /// </summary>
        public string ApplyObjectScope
        {
            // A free string: the expected scope words are those in the field comment, and no check
            // enforces them.
            get { return applyObjectScope; }
            set { applyObjectScope = value; }
        }

        #endregion

        #region 条件的位置
	    private Position position;
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }
        #endregion

        #region 条件控件是否可见，否则只起起占位符的作用
        /// <summary>
        /// 条件控件是否可见，否则只起起占位符的作用 
        /// </summary>
        private bool visible;
        /// <summary>
        /// visible has no initializer, so a new condition is hidden (false) until set; hidden
        /// conditions act only as placeholders.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

	    #endregion

    }
}
