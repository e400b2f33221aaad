/*
 * Defines the argument types passed with designer events: a selected object, a Sub, a CustomEvent,
 * a saved flag, and an editor caret position. Each class is marked Serializable and fills its
 * fields from its constructor. The first four also expose setters, so a handler can change the
 * payload it receives. LineColumnEventArgs is read-only after construction, and which constructor
 * is used decides whether it carries a position or only a show/hide choice.
 */
using System;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace DesignView.Events
{
    /// <summary>
    /// 注册对象事件
    /// </summary>
    [Serializable]
    public class SelectControlEventArgs : EventArgs
    {
        /// <summary>
        /// Holds whatever object the constructor received, which may be null; SelectObject reads
        /// and replaces it directly.
        /// </summary>
        private object selectObject = null;

        /// <summary>
        /// 当前操作对象
        /// </summary>
        public object SelectObject
        {
            get
            {
                return selectObject;
            }
            set
            {
                selectObject = value;
            }
        }
        public SelectControlEventArgs(object selectObject)
        {
            this.selectObject = selectObject;
        }
    }

    /// <summary>
    /// 创建并注册"Sub"事件对象
    /// </summary>
    [Serializable]
    public class SubEventArges : EventArgs
    {
        /// <summary>
        /// Set from the constructor argument; the Sub property gives handlers read and write access
        /// to it.
        /// </summary>
        private Sub sub = null;
        public Sub Sub
        {
            get
            {
                return sub;
            }
            set
            {
                sub = value;
            }
        }

        public SubEventArges(Sub sub)
        {
            this.sub = sub;
        }
    }

    /// <summary>
    /// Wraps a CustomEvent the same way SubEventArges wraps a Sub, exposing it through a settable
    /// property.
    /// </summary>
    [Serializable]
    public class CustomEventArges : EventArgs
    {
        private CustomEvent customEvent = null;
        public CustomEvent CustomEvent
        {
            get
            {
                return customEvent;
            }
            set
            {
                customEvent = value;
            }
        }

        public CustomEventArges(CustomEvent customEvent)
        {
            this.customEvent = customEvent;
        }
    }

    /// <summary>
    /// 切换焦点重置对象保存状态
    /// </summary>
    [Serializable]
    public class SaveEventArgs : EventArgs
    {
        private bool isSaved;
        public bool IsSaved
        {
            get
            {
                return isSaved;
            }
            set
            {
                isSaved = value;
            }
        }
        /// <summary>
        /// With no argument the state defaults to saved (true), so raising the event this way
        /// reports a saved object.
        /// </summary>
        public SaveEventArgs()
        {
            isSaved = true;
        }
        /// <summary>
        /// Lets the sender report either state explicitly, for example false when the object has
        /// unsaved changes.
        /// </summary>
        public SaveEventArgs(bool isSaved)
        {
            this.isSaved = isSaved;
        }
    }

    /// <summary>
    /// 注册更新当前编辑位置行列数事件
    /// </summary>
    [Serializable]
    public class LineColumnEventArgs : EventArgs
    {
        /// <summary>
        /// 行数
        /// </summary>
        private int currentLineCount;
        /// <summary>
        /// 字符数
        /// </summary>
        private int currentColumnCount;
        /// <summary>
        /// 是否显示
        /// </summary>
        private bool blShowNumber;
        /// <summary>
        /// 行数
        /// </summary>
        public int CurrentLineCount
        {
            get
            {
                return currentLineCount;
            }
        }
        /// <summary>
        /// 字符数
        /// </summary>
        public int CurrentColunmCount
        {
            get
            {
                return currentColumnCount;
            }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShowNumber
        {
            get
            {
                return blShowNumber;
            }
        }

        public LineColumnEventArgs(int lineNumber, int columnNumber)
        {
            currentLineCount = lineNumber;
            currentColumnCount = columnNumber;
            blShowNumber = true;
        }
        public LineColumnEventArgs(bool blShowNumber)
        {
            this.blShowNumber = blShowNumber;
        }

    }
}
