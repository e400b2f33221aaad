/*
 * Holds the display settings for chart tips: a colour for the info-burst box, background and text
 * colours for the bubble tip, and a table of tip data grouped by date. It only stores these values
 * through get/set properties and does no drawing itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DonetStock
{
    public class ChartTip
    {
        #region 构造函数
        public ChartTip()
        {
        }
        #endregion

        #region 字段

        Color infoBombColor = Color.White;      //消息爆炸框的颜色

        /// <summary>
        /// The default background is a pale yellow built from RGB 255, 255, 153.
        /// </summary>
        Color tipBgColor = Color.FromArgb(255, 255, 153);   //气泡提示框的背景色

        Color tipTextColor = Color.Black;                   //气泡提示框文字的颜色

        /// <summary>
        /// Each date maps to a list of object arrays. The setter can swap in another dictionary,
        /// including null.
        /// </summary>
        Dictionary<DateTime, List<object[]>> tipDic = new Dictionary<DateTime, List<object[]>>();  //为<使用日期，数据列表>

        #endregion

        #region 属性

        /// <summary>
        /// 消息爆炸框的颜色
        /// </summary>
        public Color InfoBombColor
        {
            get { return infoBombColor; }
            set { infoBombColor = value; }
        }

        /// <summary>
        /// 气泡提示框的背景色
        /// </summary>
        public Color TipBgColor
        {
            get { return tipBgColor; }
            set { tipBgColor = value; }
        }

        /// <summary>
        /// 气泡提示框文字的颜色
        /// </summary>
        public Color TipTextColor
        {
            get { return tipTextColor; }
            set { tipTextColor = value; }
        }

        /// <summary>
        /// 提示列表(<使用日期，数据列表>)
        /// </summary>
        public Dictionary<DateTime, List<object[]>> TipDic
        {
            get { return tipDic; }
            set { tipDic = value; }
        }


        #endregion
    }
}
