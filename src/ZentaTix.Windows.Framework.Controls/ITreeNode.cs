using System.Collections.Generic;

namespace ZentaTix.Windows.Framework.Controls
{
    /// <summary>
    /// A node that <see cref="TreeViewPicker"/> shows: its text is ToString().
    /// </summary>
    public interface ITreeNode
    {
        /// <summary>
        /// The child nodes.
        /// </summary>
        List<ITreeNode> Children { get; }
    }
}
