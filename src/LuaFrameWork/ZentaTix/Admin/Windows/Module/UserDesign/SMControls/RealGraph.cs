using System;
using System.Collections.Generic;
using StrategyMonitor.Server;
using System.Reflection;
using log4net;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// 消息列表按时间字段排序类
    /// </summary>
    public class MsgListCompare : IComparer<SSMessageContainer>
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string timeKeyField = string.Empty;

        public MsgListCompare(string timeKeyField)
        {
            this.timeKeyField = timeKeyField;
        }

        #region IComparer<SSMessageContainer> 成员

        public int Compare(SSMessageContainer x, SSMessageContainer y)
        {
            try
            {
                // A missing timeKeyField entry or a value that does not convert throws; the
                // exception is logged and the pair counts as equal.
                double xValue = Convert.ToDouble(x.FieldInfoDic[timeKeyField].FieldValue);
                double yValue = Convert.ToDouble(y.FieldInfoDic[timeKeyField].FieldValue);
                if (xValue > yValue)
                {
                    return 1;
                }
                if (xValue == yValue)
                {
                    return 0;
                }
                return -1;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return 0;
            }
        }

        #endregion
    }

    /// <summary>
    /// 面板的右键按钮菜单排序类
    /// </summary>
    public class CommonActionComparer : IComparer<CommonAction>
    {
        #region IComparer<CommonAction> 成员

        public int Compare(CommonAction x, CommonAction y)
        {
            // Ordering comes from each action's RightMenuItem.OrderNO, ascending.
            return x.RightMenuItem.OrderNO.CompareTo(y.RightMenuItem.OrderNO);
        }

        #endregion
    }

    /// <summary>
    /// 控件动作排序类
    /// </summary>
    public class ControlActionComparer : IComparer<ControlAction>
    {
        #region IComparer<ControlAction> 成员

        public int Compare(ControlAction x, ControlAction y)
        {
            // Ordering comes from each action's own OrderNO, ascending.
            return x.OrderNO.CompareTo(y.OrderNO);
        }

        #endregion
    }

    /// <summary>
    /// 数字字符串排序类
    /// </summary>
    public class NumberListCompare : IComparer<string>
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region IComparer<string> 成员

        public int Compare(string x, string y)
        {
            try
            {
                // Numeric comparison sorts "9" before "10", which plain string comparison would
                // reverse.
                double xValue = Convert.ToDouble(x);
                double yValue = Convert.ToDouble(y);
                if (xValue > yValue)
                {
                    return 1;
                }
                if (xValue == yValue)
                {
                    return 0;
                }
                return -1;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // If either text is not a number, e.g. "abc" against "9", the culture-aware string
                // comparison decides instead.
                return x.CompareTo(y);
            }
        }

        #endregion
    }

    /// <summary>
    /// 定制页按序号倒序排序类
    /// </summary>
    public class TabPagesCompare : IComparer<CustomTabPage>
    {
        #region IComparer<CustomTabPage> 成员

        public int Compare(CustomTabPage x, CustomTabPage y)
        {
            // The arguments are swapped to sort descending: indexes 1 and 3 order as 3, then 1.
            return y.Index.CompareTo(x.Index);
        }

        #endregion
    }
}
