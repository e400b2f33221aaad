/*
 * Event data describing a value change: the name of the property, with its value before and after
 * the change. It has no constructor that takes arguments, so callers fill in each property after
 * creating an instance.
 */
using System;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Events
{
    /// <summary>
    /// 指针动态绘图中类容器值变化
    /// </summary>
    [Serializable]
    public class ListValueChangedEventArgs : EventArgs
    {
        private object oldValue;
        private object newValue;
        private string propertyName;
        #region 属性
        /// <summary>
        /// 修改之前值
        /// </summary>
        public object OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }
        /// <summary>
        /// 修改之后值
        /// </summary>
        public object NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string PropertyName
        {
            set { propertyName = value; }
            get { return propertyName; }
        }
        #endregion
    }
}
