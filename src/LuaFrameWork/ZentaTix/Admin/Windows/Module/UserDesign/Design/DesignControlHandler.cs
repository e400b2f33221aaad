/*
 * Declares delegate signatures for designer change notifications about one design control, a
 * control collection, a composite property-change command, page properties, page size and tab
 * text.
 */
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 委托：设计第一个控件的属性是否发生改变
    /// </summary>
    /// <param name="dc"></param>
    public delegate void DPropertyChangedEventHandler(DesignControl dc);

    public delegate void DesignControlHandler(DesignControlCollection dc);
    
    /// <summary>
    /// Hands listeners a BaseCompositeCommand rather than a control or value, unlike its
    /// neighbours.
    /// </summary>
    public delegate void DesignControlPropertyChanged(BaseCompositeCommand command);

    /// <summary>
    /// 页面属性发生改变
    /// </summary>
    public delegate void PagePropertyChangedEventHandler(PageProperty Page);

    /// <summary>
    /// 页面尺寸发生改变
    /// </summary>
    public delegate void PagerSizeChangeHandler(Size size);

    /// <summary>
    /// 页面标签文本发生改变
    /// </summary>
    public delegate void PagerTabTextChangeHandler(string tabtext);
    
}
