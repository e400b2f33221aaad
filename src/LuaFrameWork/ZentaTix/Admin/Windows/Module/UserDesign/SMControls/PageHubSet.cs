/*
 * Holds small data types for the design controls: event arguments carrying an XML object, a
 * tree-node record and tab sizing constants. TabPageEventArgs stores the object passed to its
 * constructor and exposes it read-only. NodeInfo pairs a field name and value with a tree level
 * and a message container. That container's field dictionary is created empty when a NodeInfo is
 * built. These types keep no shared state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Drawing.Imaging;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using System.Reflection;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using System.Web;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using StrategyStudio.UserDesign.Language;
namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class TabPageEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor; a null argument is stored as is.
        /// </summary>
        private global::UserDesign.SMGui.Common.IXmlObject xmlObject;

        public TabPageEventArgs(global::UserDesign.SMGui.Common.IXmlObject xmlObject)
        {
            this.xmlObject = xmlObject;
        }

        public global::UserDesign.SMGui.Common.IXmlObject XmlObject
        {
            get
            {
                return xmlObject;
            }
        }
    }
    /// <summary>
    /// 节点信息
    /// </summary>
    public class NodeInfo
    {
        /// <summary>
        /// Field and value start as empty strings rather than null, so reading them before
        /// assignment never yields null.
        /// </summary>
        private string field = string.Empty;
        private string value = string.Empty;
        /// <summary>
        /// Level stays at -1 until a caller assigns it.
        /// </summary>
        private int level = -1;
        /// <summary>
        /// Every NodeInfo gets its own container instance, so two nodes never share one by default.
        /// </summary>
        private global::StrategyMonitor.Server.SSMessageContainer msg = new global::StrategyMonitor.Server.SSMessageContainer();
        /// <summary>
        /// 构造函数
        /// </summary>
        public NodeInfo()
        {
            // Without this line, FieldInfoDic on a new node would not be an empty dictionary ready
            // for use.
            this.msg.FieldInfoDic = new Dictionary<string, global::StrategyMonitor.Server.SSMessageContainer.FieldInfo>();
        }
        /// <summary>
        /// 字段
        /// </summary>
        public string Field
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
            }
        }
        /// <summary>
        /// 字段值
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        /// <summary>
        /// 树节点级别
        /// </summary>
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }
        /// <summary>
        /// 消息容器
        /// </summary>
        public global::StrategyMonitor.Server.SSMessageContainer Msg
        {
            get
            {
                return msg;
            }
            // Replacing the container discards the dictionary made in the constructor. The new
            // container's FieldInfoDic is whatever the caller set, and null is accepted.
            set
            {
                msg = value;
            }
        }

    }
    public class Consts
    {
        public const int TAB_GRADIENT = 10;
        public const int TAB_WIDTH_ADD = 20;
        public const int TAB_HEIGHT_ADD = 8;
    }

}
