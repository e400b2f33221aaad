/*
 * Carries the action and node of a tree-grid node event to handlers. Action and Node are fixed
 * when the object is built. IsCancelled and EditType are internal read-write values that code in
 * this assembly can set and read on the same instance.
 */
using System;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    /// <summary>
    /// <see cref="ZentaTix.Windows.Controls.DataGridTree">DataGridTreeView</see> 节点编辑后，引发的事件
    /// </summary>
    public class DataGridTreeNodeEventArgs : EventArgs
    {
        /// <summary>
        /// Starts at Unknow, but the constructor, the only place in this class that assigns it,
        /// always overwrites it.
        /// </summary>
        private DataGridTreeNodeAction m_action = DataGridTreeNodeAction.Unknow;
        /// <summary>
        /// 发生的动作
        /// </summary>
        public DataGridTreeNodeAction Action
        {
            get { return m_action; }
        }

        private DataGridTreeNode m_node;
        /// <summary>
        /// 发生的操作的节点
        /// </summary>
        public DataGridTreeNode Node
        {
            get { return m_node; }
        }

        /// <summary>
        /// False until set. Because it is internal, code outside this assembly can neither read nor
        /// set it.
        /// </summary>
        private bool m_isCancelled = false;
        /// <summary>
        /// 操作是否被终止
        /// </summary>
        internal bool IsCancelled
        {
            get { return m_isCancelled; }
            set { m_isCancelled = value; }
        }

        /// <summary>
        /// Null until code in this assembly assigns it. There is no default type.
        /// </summary>
        private Type m_editType;
        /// <summary>
        /// 编辑节点时的类型
        /// </summary>
        internal Type EditType
        {
            get { return m_editType; }
            set { m_editType = value; }
        }


        /// <summary>
        /// 创建 DataGridTreeNodeEventArgs 的实例
        /// </summary>
        /// <param name="action">当前动作</param>
        /// <param name="node">发现操作的节点</param>
        public DataGridTreeNodeEventArgs(DataGridTreeNodeAction action, DataGridTreeNode node)
        {
            m_action = action;
            m_node = node;
        }
    }
}
