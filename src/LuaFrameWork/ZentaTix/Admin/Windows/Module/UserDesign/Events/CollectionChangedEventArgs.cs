/*
 * Event data that carries the object whose collection changed, together with the command object
 * tied to that change. Both are set in the constructor and can be replaced later through their
 * properties.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Events
{   /// <summary>
    /// 指针动态绘图集合变化事件传递的参数
    /// </summary>
    [Serializable]
    public class CollectionChangedEventArgs : EventArgs
    {
        private object instance;

        private IBaseCommand baseCommand;
        /// <summary>
        /// Stores both arguments as given, without any null checks.
        /// </summary>
        public CollectionChangedEventArgs(object instance, IBaseCommand baseCommand)
        {
            this.instance = instance;
            this.baseCommand = baseCommand;
        }
        #region 
        public object Instance
        {
            get { return instance; }
            set { instance = value; }
        }
        public IBaseCommand BaseCommand
        {
            get { return baseCommand; }
            set { baseCommand = value; }
        }
        #endregion
    }
}
