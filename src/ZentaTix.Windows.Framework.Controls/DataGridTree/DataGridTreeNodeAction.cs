namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// Action done on a <see cref="DataGridTreeNode"/>.
    /// </summary>
    public enum DataGridTreeNodeAction
    {
        Unknow
    }
}
