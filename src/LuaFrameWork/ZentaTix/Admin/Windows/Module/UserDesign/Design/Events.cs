using System;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 委托类型：判断是否被用户改变
    /// </summary>
    public delegate void IsUIChangedEventHandler();
}
namespace ZentaTix.Admin.Windows.Module.UserDesign.Events
{
    /// <summary>
    /// 集合类型发生改变
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e">CollectionChangedEventArgs</param>
    public delegate void CollectionChangedEventHandler(object sender, CollectionChangedEventArgs e);

    /// <summary>
    /// 容器改变时触发（MainContainer，Page,TabPage）
    /// </summary>
    /// <param name="sender">执行事件触发主体</param>
    /// <param name="e"></param>
    public delegate void InvalidateControlEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 布局事件
    /// </summary>
    /// <param name="sender">触发布局事件的控件</param>
    /// <param name="e">布局事件参数</param>
    public delegate void LayEventHandler(object sender, LayEventArgs e);

    /// <summary>
    /// 事件委托 发生控件数据项变化时
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ListValueChangedEventHandler(object s, ListValueChangedEventArgs e);
}
