namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 设计时画在宿主控件上的对象（区块、Tab 页）：集合编辑后通过它重画。
    /// </summary>
    public interface ICustomControl
    {
        void Invalidate();
    }
}
