/*
 * Comparers for sorting messages, actions, tab pages, panels, popup forms, strings and column
 * headers. Most sort in ascending order of an index or order number; TabPagesCompare and
 * CustomPanelDescCompare swap their arguments to sort descending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using GlacialComponents.Controls.ListView;
using LuaFrameWork.SMGui;
using StrategyMonitor.Server;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class MsgListCompare : IComparer<SSMessageContainer>
    {
        private string timeKeyField = string.Empty;
        /// <summary>
        /// The key names the message field whose value is converted to double and compared.
        /// </summary>
        public MsgListCompare(string timeKeyField)
        {
            this.timeKeyField = timeKeyField;
        }
        public int Compare(SSMessageContainer x, SSMessageContainer y)
        {
            try
            {
                // Messages are compared by this field read as a double: values 3.5 and 10 give -1.
                double i = Convert.ToDouble(x.FieldInfoDic[this.timeKeyField].FieldValue);
                double j = Convert.ToDouble(y.FieldInfoDic[this.timeKeyField].FieldValue);
                if (i > j)
                {
                    return 1;
                }
                else if (i == j)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                // Any failure, such as a missing key or a value that is not a number, makes the
                // two messages compare as equal.
                return 0;
            }
        } 
    }

    public class CommonActionComparer : IComparer<CommonAction>
    {
        public int Compare(CommonAction x, CommonAction y)
        {
            // Actions are ordered by the OrderNO of their RightMenuItem.
            return x.RightMenuItem.OrderNO.CompareTo(y.RightMenuItem.OrderNO);
        }
    }

    public class ControlActionComparer : IComparer<ControlAction>
    {
        public int Compare(ControlAction x, ControlAction y)
        {
            return x.OrderNO.CompareTo(y.OrderNO);
        }
    }

    public class NumberListCompare : IComparer<string>
    {
        public int Compare(string x, string y)
        {

            try
            {
                // Numbers are compared first, so "9" sorts before "10", which a plain string
                // comparison would reverse.
                double i = Convert.ToDouble(x);
                double j = Convert.ToDouble(y);
                if (i > j)
                {
                    return 1;
                }
                else if (i == j)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                // If either string does not convert, they are compared as text instead; "abc"
                // against "9" falls back here.
                return x.CompareTo(y);
            }
        }
    }
    /// <summary>
    /// 比较标签页中控件的sortindex不同
    /// </summary>
    public class TabPagesCompare : IComparer<CustomTabPage>
    {
        public int Compare(CustomTabPage x, CustomTabPage y)
        {
           // The arguments are swapped, so pages sort by Index in descending order.
           return  y.Index.CompareTo(x.Index);
        }
    }

    public class TabPageListComparer : IComparer<System.Windows.Forms.TabPage>
    {
        public int Compare(System.Windows.Forms.TabPage x, System.Windows.Forms.TabPage y) {
            return x.TabIndex.CompareTo(y.TabIndex);
        }
    }

    public class CustomPanelDescCompare : IComparer<CustomPanel>
    {
        public int Compare(CustomPanel x, CustomPanel y)
        {
            // Swapped as in TabPagesCompare: a higher PanelIndex comes first.
            return y.PanelIndex.CompareTo(x.PanelIndex);
        }
    }
    public class PopupFormCompare : IComparer<SMForm>
    {
        public int Compare(SMForm x, SMForm y)
        {
            // Each form's Tag is read as a CustomPanel, and forms sort by that panel's PanelIndex
            // in ascending order.
            CustomPanel panelX=x.Tag as CustomPanel;
            CustomPanel panelY = y.Tag as CustomPanel;
            return panelX.PanelIndex.CompareTo(panelY.PanelIndex);
        }
    }

    public class HeadNameSortIndexCompare : IComparer<HeadName>
    {
        public int Compare(HeadName x, HeadName y)
        {
            return x.SortIndex.CompareTo(y.SortIndex);
        }
    }

}
