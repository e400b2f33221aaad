using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// This is the full contract a chart control implements. Most setters take a panelID that must
    /// be a key in DicChartPanel, and series names must already have been added before any Set*
    /// call refers to them.
    /// </summary>
    public interface IChartGraph
    {
        /// <summary>
        /// 允许调整垂直高度大小，默认为 true；
        /// 值为 false，将不允许调整。
        /// </summary>
        bool CanResizeV
        {
            get;
            set;
        }
        /// <summary>
        /// 允许调整水平间距大小，默认为 true；
        /// 值为 false，将不允许调整。
        /// </summary>
        bool CanResizeH
        {
            get;
            set;
        }

        /// <summary>
        /// 横坐标字段名，只读属性，读取在 DataSource 赋值时设置的字段
        /// </summary>
        string XScaleField
        {
            // This is read-only because it comes from the column chosen when DataSource is
            // assigned; use SetCalenderScaleField to change it.
            get;
        }

        /// <summary>
        /// 横坐标显示名，可以进行更改并同时更改横坐标的题目显示
        /// </summary>
        string XScaleDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// 图表的数据源
        /// </summary>
        DataTable DataSource
        {
            get;
            set;
        }

        /// <summary>
        /// 指示是否显示十字线
        /// </summary>
        bool ShowCrossHair
        {
            get;
            set;
        }

        //绘图区左右各留出的空间的大小（1.0F对应一个交易日的宽度单位）
        float AxisSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 绘图区左侧保留的固定大小的空白大小，默认：40，说明40个象素不参与数据显示
        /// </summary>
        int LeftPixSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 绘图区右侧保留的固定大小的空白大小，默认：40
        /// </summary>
        int RightPixSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 副图区占指定的百分比，但由于最大值最小值线所以存储的是近似百分比
        /// </summary>
        int ChipPercent
        {
            get;
            set;
        }

        /// <summary>
        /// 表示第一个可见记录，由于可见，表示在绘图区可以全部显示
        /// </summary>
        int FirstVisibleRecord
        {
            get;
            set;
        }

        /// <summary>
        /// 表示最后一个可见记录
        /// </summary>
        int LastVisibleRecord
        {
            get;
            set;
        }

        /// <summary>
        /// 记录移动鼠标直线经过的记录
        /// </summary>
        int CrossOverIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 指示是否允许拖动数据系列，默认 true
        /// </summary>
        bool CanDragSeries
        {
            get;
            set;
        }

        /// <summary>
        /// 面板集合
        /// </summary>
        Dictionary<int, ChartPanel> DicChartPanel
        {
            get;
            set;
        }

        /// <summary>
        /// 是否使用滚动加速，默认 true
        /// </summary>
        bool UseScrollAddSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// 是否锁定图表，值为 true 时将不允许缩小，放大，移动图表
        /// </summary>
        bool LockGraph
        {
            get;
            set;
        }

        /// <summary>
        /// 动态分割线
        /// </summary>
        List<DynamicDiv> DynamicDivList
        {
            get;
            set;
        }

        /// <summary>
        /// 是否显示图素的右击菜单
        /// </summary>
        bool CanShowSeriesMenu
        {
            get;
            set;
        }

        /// <summary>
        /// 十字线的样式
        /// </summary>
        CrossStyle CrossMoveStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 缩放类型
        /// </summary>
        int ZoomType
        {
            get;
            set;
        }

        /// <summary>
        /// 向左滚动
        /// </summary>
        /// <param name="step">滚动参数</param>
        void ScrollLeft(int step);

        /// <summary>
        /// 向右滚动
        /// </summary>
        /// <param name="step">滚动参数</param>
        void ScrollRight(int step);

        /// <summary>
        /// 放大图表
        /// </summary>
        void ZoomIn();

        /// <summary>
        /// 缩小图表
        /// </summary>
        void ZoomOut();

        /// <summary>
        /// 设置横坐标刻度
        /// </summary>
        /// <param name="field">字段名称</param>
        void SetCalenderScaleField(string field);

        /// <summary>
        /// 设置左右坐标
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="field">字段名</param>
        void SetYScaleField(int panelID, string[] field);

        /// <summary>
        /// 通过指定的时间点获取记录位置
        /// </summary>
        /// <param name="timeKey">时间点</param>
        /// <returns>记录位置</returns>
        int GetRecordByTime(string timeKey);

        /// <summary>
        /// This is the DateTime overload of the string time-key lookup above.
        /// </summary>
        int GetRecordByTime(DateTime dt);

        /// <summary>
        /// 设置横坐标格式
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="format">日期格式化字符串</param>
        /// <param name="interval">刻度间隔</param>
        void SetCalenderFormat(int panelID, string format, float interval);

        /// <summary>
        /// 设置绘图区标题
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="title">标题名</param>
        void SetTitle(int panelID, string title);

        /// <summary>
        /// 横坐标显示间隔
        /// </summary>
        void SetGridInterval(int panelID, int interval);

        /// <summary>
        /// 设置十字线颜色
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="crossHairColor">十字线颜色</param>
        /// <param name="width">十字线宽度</param>
        void SetCrossHair(int panelID, Color crossHairColor, int width);

        /// <summary>
        /// 设置横坐标备注、刻度
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="backColor">背景颜色</param>
        /// <param name="fontColor">字颜色</param>
        /// <param name="tipFont">字体</param>
        void SetCalenderScaleTip(int panelID, Color backColor, Color fontColor, Font tipFont);


        /// <summary>
        /// 设置左边备注和刻度
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="backColor">背景颜色</param>
        /// <param name="fontColor">字颜色</param>
        /// <param name="tipFont">字体</param>
        void SetLeftYTip(int panelID, Color backColor, Color fontColor, Font tipFont);

        /// <summary>
        /// 设置右边备注和刻度
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="backColor">背景颜色</param>
        /// <param name="fontColor">字颜色</param>
        /// <param name="tipFont">字体</param>
        void SetRightYTip(int panelID, Color backColor, Color fontColor, Font tipFont);

        /// <summary>
        /// 设置绘图区颜色
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="bgBeginColor">渐变色起始点</param>
        /// <param name="bgEndColor">渐变色结束点</param>
        void SetBackColor(int panelID, Color bgBeginColor, Color bgEndColor);

        /// <summary>
        /// 设置边框
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="borderColor">边框颜色</param>
        /// <param name="dashStyle">虚线样式</param>
        /// <param name="width">边框宽度</param>
        void SetBorder(int panelID, Color borderColor,
            System.Drawing.Drawing2D.DashStyle dashStyle, int width);

        /// <summary>
        /// 设置副图区绘图区标题
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="titleColor">标题颜色</param>
        /// <param name="titleFont">标题字体</param>
        /// <param name="maxLine">显示系列的最大个数</param>
        void SetTitle(int panelID, Color titleColor, Font titleFont, int maxLine);

        /// <summary>
        /// 设置绘图区网格
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="gridColor">网格颜色</param>
        /// <param name="dashStyle">虚线样式</param>
        /// <param name="showGrid">是否显示网格</param>
        /// <param name="width">网格宽度</param>
        void SetGrid(int panelID, Color gridColor,
            System.Drawing.Drawing2D.DashStyle dashStyle, bool showGrid, int width);

        /// <summary>
        /// 设置绘图区内边距
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="top">顶距离</param>
        /// <param name="bottom">底距离</param>
        void SetShapeMargin(int panelID, int top, int bottom);

        /// <summary>
        /// 设置横坐标刻度属性
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="horizontalScale">横坐标刻度属性</param>
        void SetCalenderScale(int panelID, HorizontalScale horizontalScale);

        /// <summary>
        /// 设置左右y坐标间距
        /// </summary>
        /// <param name="leftSpace">左间距</param>
        /// <param name="rightSpace">右间距</param>
        void SetYScaleSpace(int leftSpace, int rightSpace);

        /// <summary>
        /// 设置左y坐标刻度
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="scaleColor"></param>
        /// <param name="fontColor"></param>
        /// <param name="scaleFont"></param>
        /// <param name="tick"></param>
        /// <param name="digit">小数位数</param>
        /// <param name="decimalStyle">数据风格</param>
        void SetLeftYScale(int panelID, Color scaleColor, Color fontColor, Font scaleFont,
            double tick, int digit, DecimalStyle decimalStyle);

        /// <summary>
        /// 设置右y坐标刻度
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="scaleColor"></param>
        /// <param name="fontColor"></param>
        /// <param name="scaleFont"></param>
        /// <param name="tick"></param>
        /// <param name="digit"></param>
        /// <param name="decimalStyle"></param>
        void SetRightYScale(int panelID, Color scaleColor, Color fontColor, Font scaleFont,
            double tick, int digit, DecimalStyle decimalStyle);

        /// <summary>
        /// 添加面板
        /// </summary>
        /// <returns>添加之后面板的id</returns>
        int AddChartPanel();

        /// <summary>
        /// verticalPercent sets the new panel's share of the height, as in
        /// ChartPanel.VerticalPercent. The return value is the new panel's id.
        /// </summary>
        int AddChartPanel(int verticalPercent);

        /// <summary>
        /// 获取面板内的某个系列在某个位置的值
        /// </summary>
        /// <param name="field">系列</param>
        /// <param name="index">位置</param>
        /// <returns>某个系列在某个位置的值</returns>
        object GetValue(string field, int index);

        /// <summary>
        /// 获取面板内的某个系列在某个位置的值
        /// </summary>
        /// <param name="field">系列</param>
        /// <param name="dateTime">时间</param>
        /// <returns>某个系列在某个位置的值</returns>
        object GetValue(string field, DateTime dateTime);

        /// <summary>
        /// 设置面板的某个系列在某个点的值
        /// </summary>
        /// <param name="field">系列</param>
        /// <param name="value">值</param>
        /// <param name="dateTime">时间</param>
        ///  <returns>某个系列在某个位置的值</returns>
        int SetValue(string field, object value, DateTime dateTime);


        /// <summary>
        /// 设置面板的某个系列在某个点的值
        /// </summary>
        /// <param name="field">系列</param>
        /// <param name="value">值</param>
        /// <param name="index">某个位置</param>
        void SetValue(string field, object value, int index);

        /// <summary>
        /// setInd appears to control whether indicators are recalculated after the value changes.
        /// </summary>
        void SetValue(string field, object value, int index, bool setInd);

        /// <summary>
        /// 设置面板的某个系列在某个点的值，该值不重新排序
        /// </summary>
        /// <param name="field">系列</param>
        /// <param name="value">值</param>
        /// <param name="dateTime">时间</param>
        /// <returns>某个系列在某个位置的值</returns>
        int SetValueNoSort(string field, object value, DateTime dateTime);

        /// <summary>
        /// 设置面板的某个系列在某个点的值
        /// </summary>
        /// <param name="field">系列</param>
        /// <param name="value">值</param>
        /// <param name="dateTime">时间</param>
        ///  <returns>某个系列在某个位置的值</returns>
        int SetValue(string field, object value, DateTime dateTime, bool setInd);

        /// <summary>
        /// 获取鼠标点所在的面板id
        /// </summary>
        /// <returns>鼠标点所在的面板id</returns>
        int GetCurrentPanel();

        /// <summary>
        /// 鼠标移动时面板id
        /// </summary>
        /// <returns></returns>
        int GetMouseOverPanel();

        /// <summary>
        /// 获取横坐标位置
        /// </summary>
        /// <param name="pos">横向位置</param>
        /// <returns></returns>
        float GetX(int pos);

        /// <summary>
        /// 获取指定面板上某指系列的某个值所在的 Y坐标位置
        /// </summary>
        /// <param name="panelID">面板 ID</param>
        /// <param name="chartValue">值</param>
        /// <param name="bs">系列</param>
        /// <returns>对应的Y坐标</returns>
        float GetY(int panelID, double chartValue, BaseSeries bs);

        /// <summary>
        /// 获取指定面板上可见记录的最大值
        /// </summary>
        /// <returns></returns>
        int GetMaxVisibleRecord();

        /// <summary>
        /// 获取十字线的位置坐标
        /// </summary>
        /// <returns>十字线的位置坐标</returns>
        Point GetCrossHairPoint();

        /// <summary>
        /// 获取鼠标移动到的 K 线的 index
        /// </summary>
        /// <returns>K 线的 index</returns>
        int GetMouseOverIndex();

        /// <summary>
        /// 通过坐标点获取第一种蜡烛线对象的 K 线的 index
        /// </summary>
        /// <param name="mp">坐标点</param>
        /// <returns>K 线的 index</returns>
        int GetIndexByPoint(Point mp);

        /// <summary>
        /// 获取移动十字线时，第一个蜡烛线与十字线相交的 Y 值
        /// </summary>
        /// <returns>第一个蜡烛线与十字线相交的 Y 值</returns>
        double GetCrossOverValue();

        /// <summary>
        /// 获取鼠标移动到的第一个蜡烛线的值
        /// </summary>
        /// <returns></returns>
        double GetMouseOverValue();

        /// <summary>
        /// 通过坐标点获取图表的数值
        /// </summary>
        /// <param name="mp">坐标点</param>
        /// <returns>数值</returns>
        double GetValueByPoint(Point mp);

        /// <summary>
        /// 获取图表上不显示主标线的蜡烛线或者添加蜡烛线之间的距离
        /// </summary>
        /// <returns>蜡烛线与蜡烛线之间的距离</returns>
        float GetNoChipTransverseWidth();

        /// <summary>
        /// 获取蜡烛线与蜡烛线之间的距离
        /// </summary>
        /// <returns>蜡烛线与蜡烛线之间的距离</returns>
        float GetTransverseWidth();

        /// <summary>
        /// 获取显示主标线的蜡烛线或者添加蜡烛线之间的距离
        /// </summary>
        /// <returns>蜡烛线与蜡烛线之间的距离</returns>
        float GetChipTransverseWidth();

        /// <summary>
        /// 获取指定面板绘图区起始点的 Y 坐标值
        /// </summary>
        /// <param name="panelID">面板ID</param>
        /// <returns>绘图区起始点的 Y 坐标</returns>
        int GetWorkSpaceY(int panelID);

        /// <summary>
        /// 创建画线对象
        /// </summary>
        /// <param name="type">画线类型</param>
        /// <returns>画线对象</returns>
        PaintLineBase CreatePaintLine(PaintLineType type);

        /// <summary>
        /// 增加 Chips 系列对象
        /// </summary>
        /// <param name="leftField">左边字段</param>
        /// <param name="rightField">右边字段</param>
        /// <param name="panelID">面板id</param>
        /// <returns>Chips 系列对象</returns>
        Chips AddChips(string leftField, string rightField, int panelID);

        /// <summary>
        /// 设置 Chips 系列对象
        /// </summary>
        /// <param name="title">title</param>
        /// <param name="yScaleColor">y刻度颜色</param>
        /// <param name="leftColor">左边颜色</param>
        /// <param name="rightColor">右边颜色</param>
        /// <param name="panelID">面板id</param>
        void SetChips(string title, Color yScaleColor, Color leftColor, Color rightColor, int panelID);
        
        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="panelID">面板id</param>
        void ClearChips(int panelID);
        
        /// <summary>
        /// 设置 Chips 系列数据
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="field">字段</param>
        /// <param name="yValue">y值</param>
        /// <param name="xValue">x值（时间索引）</param>
        void SetChipsValue(int panelID, string field, object yValue, object xValue);

        /// <summary>
        ///  获取坐标X价格数据
        ///  </summary>
        ///  <param name="panelID">面板id</param>
        ///  <param name="xValue">x值（时间索引）</param>
        ///  <param name="field">字段</param>
        ///  <returns> 坐标X价格数据 </returns>
        float GetChipX(int panelID, double xValue, string field);

        /// <summary>
        ///  获取坐标X价格数据
        ///  </summary>
        ///  <param name="panelID">面板id</param>
        ///  <param name="xPos">x位置</param>
        ///  <returns> 坐标X价格数据 </returns>
        double GetChipXValue(int panelID, float xPos);

        /// <summary>
        /// 增加蜡烛线系统对象
        /// </summary>
        /// <param name="candleName">蜡烛线名称</param>
        /// <param name="openfield">开盘字段</param>
        /// <param name="highfield">最高值字段</param>
        /// <param name="lowfield">最低值字段</param>
        /// <param name="closefield">收盘字段</param>
        /// <param name="panelID">面板id</param>
        /// <param name="displayTitleField">第一个蜡烛线（true/false）True：是第一个蜡烛线，False：不是第一个蜡烛线</param>
        /// <returns></returns>
        CandleSeries AddCandle(string candleName,
            string openfield, string highfield, string lowfield, string closefield,
            int panelID, bool displayTitleField);

        /// <summary>
        /// 设置蜡烛线对象
        /// </summary>
        /// <param name="candleName">蜡烛线名称</param>
        /// <param name="upColor">涨颜色</param>
        /// <param name="downColor">跌颜色</param>
        /// <param name="middleUpColor">质押颜色</param>
        /// <param name="middleDownColor">质压颜色</param>
        /// <param name="tick">刻度</param>
        /// <param name="digit">小数位数</param>
        /// <param name="candleType">蜡烛线类型</param>
        /// <param name="crossFlag">是否显示蜡烛线中间的工字线</param>
        void SetCandle(string candleName, Color upColor, Color downColor, Color middleUpColor,
            Color middleDownColor, double tick, int digit, CandleType candleType, bool crossFlag);

        /// <summary>
        /// 设置蜡烛线标题
        /// </summary>
        /// <param name="candleName">蜡烛线名称</param>
        /// <param name="openTitle">开盘标题</param>
        /// <param name="highTitle">最高值标题</param>
        /// <param name="lowTitle">最低值标题</param>
        /// <param name="closeTitle">收盘标题</param>
        /// <param name="openTitleColor">开盘标题颜色</param>
        /// <param name="highTitleColor">最高值标题颜色</param>
        /// <param name="lowTitleColor">最低值标题颜色</param>
        /// <param name="closeTitleColor">收盘标题颜色</param>
        /// <param name="displayTitle">是否显示标题</param>
        void SetCandleTitle(string candleName, string openTitle, string highTitle, string lowTitle, string closeTitle,
            Color openTitleColor, Color highTitleColor, Color lowTitleColor, Color closeTitleColor, bool displayTitle);
        
        /// <summary>
        /// 设置面板消息
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="infoBombColor">消息炸弹颜色</param>
        /// <param name="tipBgColor">消息背景颜色</param>
        /// <param name="tipTextColor">消息文本颜色</param>
        void SetTipEvent(int panelID, Color infoBombColor, Color tipBgColor, Color tipTextColor);
        
        /// <summary>
        /// 设置鼠标点击过的消息炸弹所代表的消息
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="tipName">消息</param>
        /// <param name="tipContent">消息内容</param>
        /// <param name="dateTime">消息炸弹显示的时间点</param>
        void SetTipEvent(int panelID, string tipName, string tipContent, DateTime dateTime); 

        /// <summary>
        /// 设置标记对象
        /// </summary>
        /// <param name="panelID">面板id</param>
        /// <param name="name">标记名称</param>
        /// <param name="displayName">显示风格名称</param>
        /// <param name="tick">刻度</param>
        /// <param name="digit">刻度小数点</param>
        /// <returns>标记对象</returns>
        MarkSeries AddMark(int panelID, string name, string displayName, double tick, int digit);

        /// <summary>
        /// The three extra field names are data columns holding each record's description, mark
        /// type and display value, so marks can be driven by the data source instead of
        /// SetMarkValue.
        /// </summary>
        MarkSeries AddMark(int panelID, string name, string displayName, double tick, int digit, string markDescField,
            string markTypeField, string markDisplayField);

        /// <summary>
        /// 设置蜡烛线是否在指定的最高点显示最高值文本，最低点显示最低值文本
        /// </summary>
        /// <param name="candleName">蜡烛线名称</param>
        /// <param name="displayMaxAndMinText">true；在指定的最高点显示最高值文本，最低点显示最低值文本</param>
        void SetCandle(string candleName, bool displayMaxAndMinText);

        /// <summary>
        /// 在指定的蜡烛线指定的日期处放置标记，该标记为在蜡烛线最高最低点处放置标记，与SetMarkValue不一样，
        /// </summary>
        /// <param name="candleName">MarkSeries名称，在使用CandleSeries.AddItem增加新的Item时，该参数值传入null</param>
        /// <param name="value">标记指定的数值</param>
        /// <param name="time">放置标记的日期</param>
        void SetCandleMark(string candleName, double value, DateTime time);

        #region MarkSeries

        /// <summary>
        /// 设置标记风格
        /// </summary>
        /// <param name="name">标记名称</param>
        /// <param name="markType">标记类型</param>
        /// <param name="markColor">标记颜色</param>
        void SetMark(string name, MarkType markType, Color markColor);

        /// <summary>
        /// 设置标记值
        /// </summary>
        /// <param name="name">标记名称，当使用MarkSeries.AddItem添加标记时，该参数值传入null</param>
        /// <param name="value">标记指向的固定值</param>
        /// <param name="markType">标记类型</param>
        /// <param name="desc">描述文本</param>
        /// <param name="index">指定的记录处</param>
        void SetMarkValue(string name, double value, MarkType markType, string desc, int index);

        #endregion

        #region BarSeries

        /// <summary>
        /// 设置柱状图风格
        /// </summary>
        /// <param name="name">柱状图名称</param>
        /// <param name="displayName">柱状图显示的标题</param>
        /// <param name="upColor">涨颜色</param>
        /// <param name="downColor">跌颜色</param>
        /// <param name="width">柱宽度</param>
        /// <param name="tick">刻度</param>
        /// <param name="digit">刻度小数位</param>
        /// <param name="barType"></param>
        void SetBar(string name, string displayName, Color upColor, Color downColor, int width,
            double tick, int digit, BarType barType);

        /// <summary>
        /// 设置三色柱状图
        /// </summary>
        /// <param name="name">柱状图名称</param>
        /// <param name="opentarget">区分绿标区域目标字段</param>
        /// <param name="closetarget">区分红标区域目标字段</param>
        void SetBarTarget(string name, string opentarget, string closetarget);

        #endregion

        #region LineSeries

        /// <summary>
        /// 设置曲线别名
        /// </summary>
        /// <param name="name">曲线名称</param>
        /// <param name="displayName">曲线别名</param>
        void SetLineDisplayName(string name, string displayName);

        /// <summary>
        /// 设置曲线风格
        /// </summary>
        /// <param name="name">曲线名称</param>
        /// <param name="displayName">曲线在绘图区的标题</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="width">线条宽度</param>
        /// <param name="tick">刻度</param>
        /// <param name="digit">小数位</param>
        /// <param name="dashStyle">虚线风格</param>
        void SetLine(string name, string displayName, Color lineColor, int width,
            double tick, int digit, System.Drawing.Drawing2D.DashStyle dashStyle);

        /// <summary>
        /// 设置曲线风格
        /// </summary>
        /// <param name="name">曲线名称</param>
        /// <param name="displayName">曲线在绘图区的标题</param>
        /// <param name="lineColor">线条颜色</param>
        /// <param name="width">线条宽度</param>
        /// <param name="tick">刻度</param>
        /// <param name="digit">小数位</param>
        /// <param name="dashStyle">虚线风格</param>
        /// <param name="startPos">起始位</param>
        void SetLine(string name, string displayName, Color lineColor, int width,
            double tick, int digit, System.Drawing.Drawing2D.DashStyle dashStyle, int startPos);

        #endregion

        #region 添加系列
        /// <summary>
        /// 增加柱状图系列
        /// </summary>
        /// <param name="name">柱状图名称</param>
        /// <param name="panelID">面板id</param>
        /// <returns>柱状图系列</returns>
        BarSeries AddBar(string name, int panelID);

        /// <summary>
        /// 增加曲线
        /// </summary>
        /// <param name="name">曲线名称</param>
        /// <param name="panelID">面板id</param>
        /// <returns>曲线系列</returns>
        LineSeries AddLine(string name, int panelID);

        /// <summary>
        /// 增加指标对象
        /// </summary>
        /// <param name="indType">指标类型</param>
        /// <returns>指标对象</returns>
        BaseIndicator AddIndicator(IndicatorType indType);
        #endregion

        /// <summary>
        /// The bool result reports whether the series was found and removed; passing a series this
        /// chart does not hold should return false rather than throw.
        /// </summary>
        bool DeleteSeries(BaseSeries obj);
    }
}
