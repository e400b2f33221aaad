using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;

namespace LuaFrameWork.SMGui.CustomerControls
{
    partial class DTSTreeControl
    {
        #region 属性

        private IContainer components;
        public ContextMenuStrip rightMenu = new ContextMenuStrip();

        //布局信息
        private Lay layInformation;

        //panel与RefreshGraph触发事件的关系
        private List<RefreshOtherGraph> RefreshGraphEvents = new List<RefreshOtherGraph>();

        private List<RefreshOtherTable> RefreshOtherTableEvents = new List<RefreshOtherTable>();

        private List<string> visiableEventDialogList = new List<string>();
        //窗体的GUID
        private string guid = string.Empty;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DTSTreeControl()
        {
            InitializeComponent();
            BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.None;
        }

        public List<string> VisiableEventDialogList
        {
            get { return visiableEventDialogList; }
            set { visiableEventDialogList = value; }
        }

        /// <summary>
        /// GUID
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// 布局信息
        /// </summary>
        public Lay LayInformation
        {
            get { return layInformation; }
            set { layInformation = value; }
        }

        /// <summary>
        /// 刷新其他图表
        /// </summary>
        public event RefreshOtherGraph RefreshGraph;

        /// <summary>
        /// 刷新其他表格
        /// </summary>
        public event RefreshOtherTable RefreshTable;
        #endregion

        #region Dispose
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                //panel事件取消登记
                for (int i = 0; i < RefreshGraphEvents.Count; i++)
                {
                    RefreshGraph -= RefreshGraphEvents[i];
                }

                for (int i = 0; i < RefreshOtherTableEvents.Count; i++)
                {
                    RefreshTable -= RefreshOtherTableEvents[i];
                }

                images.Clear();
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary>
        /// 初始化布局
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
