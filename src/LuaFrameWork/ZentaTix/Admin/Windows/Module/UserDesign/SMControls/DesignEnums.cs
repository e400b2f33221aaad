namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public enum TipType
    {
  
        RC = 0x00,
        /// <summary>
        /// Cell.Value != null,当TreeGrid初始化时，Cell.Value可能为null！
        /// </summary>
        Value = 0x01,
        /// <summary>
        /// 只有在初始化时生效
        /// </summary>
        Row=0x02,
        /// <summary>
        /// 只有在初始化时生效
        /// </summary>
        Column = 0x03
    }

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);


    public enum Alignment
    {
        left = 0x00,
        center = 0x01,
        right = 0x02
    }

    public enum GraphFieldType
    {
        /// <summary>
        /// Values are implicit, 0 to 4 in declaration order, so inserting a member renumbers every
        /// later one.
        /// </summary>
        First, Last, High, Low, Sum
    }


    /// <summary>
    /// 合计行显示方式
    /// </summary>
    public enum InsertRowType
    {
        /// <summary>
        /// 顶端
        /// </summary>
        Top, 
        /// <summary>
        /// 正常
        /// </summary>
        Normal, 
        /// <summary>
        /// 底部
        /// </summary>
        Bottom
    }

    public enum HeadStyle
    {
        /// <summary>
        /// Top is zero, so a default HeadStyle places the head at the top.
        /// </summary>
        Top = 0x00,
        Bottom = 0x01
    }
}
