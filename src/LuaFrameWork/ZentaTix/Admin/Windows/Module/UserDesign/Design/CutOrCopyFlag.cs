/*
 * Marks whether the board's clipboard control was copied or cut.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>设计板剪贴板上的控件是复制来的还是剪切来的（DesignControl.CutOrCopy）。</summary>
    public enum CutOrCopyFlag
    {
        None = 0,
        Copy = 1,
        Cut = 2,
    }
}
