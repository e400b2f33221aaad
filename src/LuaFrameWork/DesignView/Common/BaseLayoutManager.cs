/*
 * Builds and rebuilds nested WinForms split layouts: each described window becomes a CustomPanel,
 * docked Top or Left inside its parent and paired with a CustomSplitter, and nested frame
 * descriptions recurse into the new panel. Layouts can come from XML nodes (InitFrameWind with an
 * XmlNode) or from SplitterWndFrames objects (InitFrameWind with frames, and ReloadSplitter).
 * Every build path records panels in the parent's SubPanels and in formSubInfo.SubPanelDic.
 * ReloadSplitter clears the container and reuses registered panels and their splitters where they
 * are not disposed. customPanelFactory, and for the build paths formSubInfo, must be assigned
 * before building.
 */
namespace DesignView.Common
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Xml;


    using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
    using UserDesign.SMGui.Common;
    using DesignView.Factories;
    using System.Drawing;
    using DesignView.CustomControls;

    public class BaseLayoutManager
    {
        #region 字段
        /// <summary>
        /// Scratch field shared by every InitSubWind and ReInitSubWind call, recursive ones
        /// included; each call finishes with it before recursing, so afterwards NewPanel holds the
        /// last panel built, not the top-level one.
        /// </summary>
        protected CustomPanel newPanel;
        protected CustomPanelFactory customPanelFactory;
        protected WorkSpacePanel mainPanel;
        /// <summary>
        /// Holds the SubPanelDic registry written by every build path; ReloadSplitter replaces it
        /// from XmlHandler, while the InitFrameWind overloads expect it to be set already.
        /// </summary>
        protected FormSubInfo formSubInfo;
        /// <summary>
        /// Read only when a splitter is created in InitSubWind(SplitterWnd, ...), so it must be set
        /// before InitFrameWind(SplitterWndFrames, ...) for SplitterBarLocationChanged to be
        /// raised; the XML and reload paths never hook the event.
        /// </summary>
        bool setSplitterEvent = false;
        #endregion

        #region 属性
        public CustomPanel NewPanel
        {
            get { return newPanel; }
            set { newPanel = value; }
        }
        public CustomPanelFactory CustomPanelFactory
        {
            set { customPanelFactory = value; }
            get { return customPanelFactory; }
        }
        public WorkSpacePanel MainPanel
        {
            get { return mainPanel; }
            set { mainPanel = value; }
        }
        public FormSubInfo FormSubInfo
        {
            get { return formSubInfo; }
            set { formSubInfo = value; }
        }
        public bool SetSplitterEvent
        {
            get { return setSplitterEvent; }
            set { setSplitterEvent = value; }
        }
        #endregion
        /// <summary>
        /// XML entry point; parentNode is a frames node whose attributes give the grid size and
        /// whose children are the windows to place in parentPanel.
        /// </summary>
        public void InitFrameWind(XmlNode parentNode, CustomPanel parentPanel, bool initSubPanel)//循环改造，增加一个bool值，用来控制是否初始化子panel
        {
            if (parentNode != null && parentNode.HasChildNodes)
            {
                //判断splitterBar的索引方向
                int rowCount = 0;
                int colCount = 0;
                // A value that fails to parse leaves 0, so with both counts at 0 neither branch
                // runs and SubDockStyle keeps its earlier value.
                int.TryParse(parentNode.Attributes["rowCount"].Value, out rowCount);
                int.TryParse(parentNode.Attributes["colCount"].Value, out colCount);
                // Rows win over columns: rowCount=2, colCount=3 stacks children Top; rowCount=1,
                // colCount=3 lines them up Left.
                if (rowCount > 1)
                {
                    parentPanel.SubDockStyle = DockStyle.Top;
                }
                else if (colCount >= 1)
                {
                    parentPanel.SubDockStyle = DockStyle.Left;
                }

                //初始化子panel
                foreach (XmlNode node in parentNode.ChildNodes)
                {
                    InitSubWind(node, parentPanel, initSubPanel);//循环改造，增加一个bool值，用来控制是否初始化子panel
                }
            }
        }
        
        /// <summary>
        /// 登陆后用这个方法可以操作
        /// </summary>
        /// <param name="splitterWndFrames"></param>
        /// <param name="parentPanel"></param>
        public void InitFrameWind(SplitterWndFrames splitterWndFrames, CustomPanel parentPanel)
        {
            // Same direction rule as the XML overload, taken from the object model.
            if (splitterWndFrames.RowCount > 1)
            {
                parentPanel.SubDockStyle = DockStyle.Top;
            }
            else if (splitterWndFrames.ColCount >= 1)
            {
                parentPanel.SubDockStyle = DockStyle.Left;
            }
            foreach (SplitterWnd sw in splitterWndFrames.SplitterWndList)
            {
                InitSubWind(sw, parentPanel);
            }

            // InitSubWind adds a splitter and then its panel and brings each to front, so for
            // windows A then B the collection ends as [B, splB, A, splA]; WinForms docks from the
            // back, leaving splA as a stray leading bar, and that is the control removed here.
            removeUnwantedSplitter(parentPanel);

            // Must run after the loop, because Controls[0] is only the last window's panel once
            // every pair has been brought to front.
            setLastPanelFill(parentPanel);
        }

        private void setLastPanelFill(CustomPanel parentPanel)
        {
            //为了实现让最后一个panel zhanman整个界面，这里把容器最后一个panel填充为fill
            if (parentPanel.Controls.Count > 0 && parentPanel.Controls[0] is CustomPanel)
            {
                // Fill makes the frontmost, last-added panel take whatever space the docked
                // siblings leave, so the layout has no empty strip.
                parentPanel.Controls[0].Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// 删除最后一个可能不属于这个panel的splitter
        /// </summary>
        /// <param name="parentPanel"></param>
        private void removeUnwantedSplitter(CustomPanel parentPanel)
        {
            // The back-most control is the first splitter added; requires at least one child
            // control.
            Control splitter = parentPanel.Controls[parentPanel.Controls.Count - 1];
            if (splitter is CustomSplitter)
            {
                parentPanel.Controls.Remove(splitter);
                splitter.Dispose();
            }
        }

        /// <summary>
        /// Pairwise pass over CustomPanel children: whenever an earlier one has a smaller RowIndex
        /// (Top) or ColIndex (Left) than a later one, the two swap, moving larger indices toward
        /// position 0, the front.
        /// </summary>
        private void setPanelIndexByXml(CustomPanel parentPanel)
        {
            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                if (parentPanel.Controls[i] is CustomPanel)
                {
                    for (int j = i + 1; j < parentPanel.Controls.Count; j++)
                    {
                        if (parentPanel.Controls[j] is CustomPanel)
                        {
                            if (parentPanel.SubDockStyle == DockStyle.Top)
                            {
                                if ((parentPanel.Controls[i] as CustomPanel).SplitterInfo.RowIndex < (parentPanel.Controls[j] as CustomPanel).SplitterInfo.RowIndex)
                                {
                                    changeControlIndex(parentPanel, i, j);
                                }
                            }
                            else
                            {
                                if ((parentPanel.Controls[i] as CustomPanel).SplitterInfo.ColIndex < (parentPanel.Controls[j] as CustomPanel).SplitterInfo.ColIndex)
                                {
                                    changeControlIndex(parentPanel, i, j);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the z-order positions of two panels and trades their Dock and IntegrateControl, so
        /// the Fill and splitter settings stay with the slots; with i=0, j=3, [P,X,Y,Q] becomes
        /// [X,Y,Q,P] after the first SetChildIndex and [Q,X,Y,P] after the second, leaving the
        /// middle controls in place.
        /// </summary>
        private void changeControlIndex(CustomPanel parentPanel, int i, int j)
        {
            CustomPanel cpi = parentPanel.Controls[i] as CustomPanel;
            CustomPanel cpj = parentPanel.Controls[j] as CustomPanel;
            int ix = parentPanel.Controls.GetChildIndex(cpi);
            Control ic = cpi.IntegrateControl;
            DockStyle id = cpi.Dock;
            parentPanel.Controls.SetChildIndex(cpi, parentPanel.Controls.GetChildIndex(cpj));
            cpi.Dock = cpj.Dock;
            cpi.IntegrateControl = cpj.IntegrateControl;
            parentPanel.Controls.SetChildIndex(cpj, ix);
            cpj.Dock = id;
            cpj.IntegrateControl = ic;
        }

        /// <summary>
        /// Object-model counterpart of the XML InitSubWind: always creates a fresh panel and always
        /// puts a splitter before it, leaving the caller to remove the leading one.
        /// </summary>
        private void InitSubWind(SplitterWnd sWnd, CustomPanel parentPanel)
        {
            newPanel = customPanelFactory.CreateCustomPanel(sWnd, parentPanel);

            // A panel created with a name already present replaces the earlier entry instead of
            // throwing on a duplicate key.
            if (formSubInfo.SubPanelDic.ContainsKey(newPanel.Name))
            {
                formSubInfo.SubPanelDic[newPanel.Name] = newPanel;
            }
            else
            {
                formSubInfo.SubPanelDic.Add(newPanel.Name, newPanel);
            }

            CustomSplitter splitterBar = null;
            splitterBar = new CustomSplitter();
            // The two-way IntegrateControl link is what ReInitSubWind later follows to find and
            // reuse this splitter.
            splitterBar.IntegrateControl = newPanel;
            newPanel.IntegrateControl = splitterBar;
            parentPanel.Controls.Add(splitterBar);
            if (SetSplitterEvent)
            {
                splitterBar.LocationChanged += new EventHandler(splitterBar_LocationChanged);
            }

            // The splitter is brought to front before its panel, which puts every bar ahead of the
            // panel it pairs with in docking order.
            splitterBar.BringToFront();
            if (parentPanel.SubDockStyle == DockStyle.Top)
            {
                if (splitterBar != null)
                {
                    splitterBar.Dock = DockStyle.Top;
                }
                newPanel.Dock = DockStyle.Top;
                newPanel.SubDockStyle = DockStyle.Top;
            }
            else if (parentPanel.SubDockStyle == DockStyle.Left)
            {
                if (splitterBar != null)
                {
                    splitterBar.Dock = DockStyle.Left;
                }
                newPanel.Dock = DockStyle.Left;
                newPanel.SubDockStyle = DockStyle.Left;
            }

            parentPanel.Controls.Add(newPanel);
            // A duplicate name keeps the first panel in SubPanels, although the new panel is still
            // added to Controls.
            if (!parentPanel.SubPanels.ContainsKey(newPanel.Name))
            {
                parentPanel.SubPanels.Add(newPanel.Name, newPanel);
            }
            newPanel.BringToFront();

            // Recurses with newPanel as the container; the field is reassigned inside, which is
            // harmless because this call has finished with it.
            if (sWnd.SplitterWndFrames != null)
            {
                InitFrameWind(sWnd.SplitterWndFrames, newPanel);
            }
        }

        /// <summary>
        /// Relays the LocationChanged of splitters hooked while SetSplitterEvent was true, with the
        /// splitter as sender.
        /// </summary>
        public event EventHandler SplitterBarLocationChanged;
        private void splitterBar_LocationChanged(object sender, EventArgs e)
        {
            OnSplitterBarLocationChanged(sender, e);
        }

        public void OnSplitterBarLocationChanged(object sender, EventArgs e)
        {
            if (SplitterBarLocationChanged != null)
            {
                SplitterBarLocationChanged(sender, e);
            }
        }

        /// <summary>
        /// 初始化子面板
        /// </summary>
        /// <returns></returns>
        private void InitSubWind(XmlNode xmlNode, CustomPanel parentPanel, bool initSubPanel)//循环改造，增加一个bool值，用来控制是否初始化子panel
        {
            // Nodes with any other name place nothing, but their children are still visited below
            // using the current newPanel field.
            if (xmlNode.Name == "splitterWnd")
            {
                // A panel already registered under wndID is kept and only repositioned and resized
                // instead of being created again.
                if (parentPanel.SubPanels.ContainsKey(xmlNode.Attributes["wndID"].Value))
                {
                    newPanel = parentPanel.SubPanels[xmlNode.Attributes["wndID"].Value];//加载好的panel
                    newPanel.SplitterInfo.RowIndex = int.Parse(xmlNode.Attributes["rowIndex"].Value);
                    newPanel.SplitterInfo.ColIndex = int.Parse(xmlNode.Attributes["colIndex"].Value);
                    Size ori = parentPanel.Size;
                    // Size is a percentage of the parent: if ChangePercentToInt gives 50 for a
                    // 600-pixel-high parent, rowHeight is 600 * 50 / 100 = 300; multiplying first
                    // keeps precision until the single integer division.
                    int rowHeight = ori.Height * Tools.ChangePercentToInt(xmlNode.Attributes["rowHeight"].Value) / 100;
                    int colWidth = parentPanel.Size.Width * Tools.ChangePercentToInt(xmlNode.Attributes["colWidth"].Value) / 100;
                    newPanel.Size = new Size(colWidth, rowHeight);//会引起界面的变化
                    newPanel.Visible = true;
                }
                else
                {
                    newPanel = customPanelFactory.CreateCustomPanel(xmlNode, parentPanel);
                    if (formSubInfo.SubPanelDic.ContainsKey(newPanel.Name))
                    {
                        formSubInfo.SubPanelDic[newPanel.Name] = newPanel;
                    }
                    else
                    {
                        formSubInfo.SubPanelDic.Add(newPanel.Name, newPanel);
                    }
                }


                // This path gives the first window no splitter and fills the last one itself, so
                // it needs neither removeUnwantedSplitter nor setLastPanelFill.
                CustomSplitter splitterBar = null;
                if (!object.ReferenceEquals(xmlNode.ParentNode.FirstChild, xmlNode))//处理首个SplitterBar因为BringToFront出现的显示与操作关系
                {
                    splitterBar = new CustomSplitter();
                    splitterBar.IntegrateControl = newPanel;
                    newPanel.IntegrateControl = splitterBar;
                    parentPanel.Controls.Add(splitterBar);
                    splitterBar.BringToFront();
                }

                if (parentPanel.SubDockStyle == DockStyle.Top)
                {
                    if (splitterBar != null)
                    {
                        splitterBar.Dock = DockStyle.Top;
                    }
                    newPanel.Dock = DockStyle.Top;
                    if (object.ReferenceEquals(xmlNode.ParentNode.LastChild, xmlNode))//如果是最后一个panel，那么设置panel的Dock为Fill
                    {
                        newPanel.Dock = DockStyle.Fill;
                    }
                    newPanel.SubDockStyle = DockStyle.Top;
                }
                else if (parentPanel.SubDockStyle == DockStyle.Left)
                {
                    if (splitterBar != null)
                    {
                        splitterBar.Dock = DockStyle.Left;
                    }
                    newPanel.Dock = DockStyle.Left;
                    if (object.ReferenceEquals(xmlNode.ParentNode.LastChild, xmlNode))//如果是最后一个panel，那么设置panel的Dock为Fill
                    {
                        newPanel.Dock = DockStyle.Fill;
                    }
                    newPanel.SubDockStyle = DockStyle.Left;
                }
                parentPanel.Controls.Add(newPanel);
                // Registered under SplitterInfo.WndID, the key the reuse check above looks up
                // through the wndID attribute.
                if (!parentPanel.SubPanels.ContainsKey(newPanel.SplitterInfo.WndID))
                {
                    parentPanel.SubPanels.Add(newPanel.SplitterInfo.WndID, newPanel);
                }
                newPanel.BringToFront();
            }
            if (xmlNode.HasChildNodes)
            {

                //循环改造开始
                if (initSubPanel)//确保只循环一次
                {
                    // FirstChild is taken to be the nested frames node; passing true makes every
                    // deeper level expand as well, while a false call never descends.
                    InitFrameWind(xmlNode.FirstChild, newPanel, true);
                }
                //循环改造结束


            }
        }

        /// <summary>
        /// Rebuilds a workspace or form layout from the XmlHandler singleton, reusing the panels
        /// registered in its FormSubInfo.
        /// </summary>
        public void ReloadSplitter(string workSpaceOrFormID, CustomPanel parentPanel)
        {
            //初始化控件
            formSubInfo = XmlHandler.GetInstance4XML().AllFormSubInfo[workSpaceOrFormID];
            SplitterWndFrames wndFrames = null;
            if (XmlHandler.GetInstance4XML().WorkSpaceOrFormDic.ContainsKey(workSpaceOrFormID))
            {
                wndFrames = XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[workSpaceOrFormID][workSpaceOrFormID].SplitterWndFrames;
            }
            // Layout is suspended so the clear and rebuild cost one layout pass, which
            // PerformLayout then runs explicitly.
            parentPanel.SuspendLayout();
            // Controls.Clear removes children without disposing them, which is why ReInitSubWind
            // can put the same panels and splitters back.
            parentPanel.Controls.Clear();
            ReInitFrameWind(wndFrames, parentPanel);
            parentPanel.ResumeLayout(false);
            parentPanel.PerformLayout();

        }

        /// <summary>
        /// Same steps as InitFrameWind(SplitterWndFrames, ...), but each window goes through
        /// ReInitSubWind so existing controls are reused.
        /// </summary>
        private void ReInitFrameWind(SplitterWndFrames splitterWndFrames, CustomPanel parentPanel)
        {
            //判断splitterBar的索引方向
            if (splitterWndFrames.RowCount > 1)
            {
                parentPanel.SubDockStyle = DockStyle.Top;
            }
            else if (splitterWndFrames.ColCount >= 1)
            {
                parentPanel.SubDockStyle = DockStyle.Left;
            }

            //先启动到后面ReInitSubWind，边界控件外的设置修改，最后再统一调整边界控件，排列边界控件
            foreach (SplitterWnd sw in splitterWndFrames.SplitterWndList)
            {
                ReInitSubWind(sw, parentPanel);
            }

            removeUnwantedSplitter(parentPanel);

            setLastPanelFill(parentPanel);
        }

        private void ReInitSubWind(SplitterWnd sWnd, CustomPanel parentPanel)
        {
            // Reuse needs both a registry entry and an undisposed panel; the factory's ReLoadPanel
            // then reapplies the window data to it.
            if (formSubInfo.SubPanelDic.ContainsKey(sWnd.WndID) && !formSubInfo.SubPanelDic[sWnd.WndID].IsDisposed)
            {
                newPanel = formSubInfo.SubPanelDic[sWnd.WndID];
                customPanelFactory.ReLoadPanel(newPanel, sWnd, parentPanel);
            }
            else
            {
                // A disposed entry is dropped first so the Add below cannot hit a duplicate key,
                // provided the new panel's Name equals WndID.
                if (formSubInfo.SubPanelDic.ContainsKey(sWnd.WndID))
                {
                    formSubInfo.SubPanelDic.Remove(sWnd.WndID);
                }
                newPanel = customPanelFactory.CreateCustomPanel(sWnd, parentPanel);
                formSubInfo.SubPanelDic.Add(newPanel.Name, newPanel);
            }

            CustomSplitter splitterBar = null;

            // The splitter linked to a reused panel is reused too; otherwise a new pair is linked
            // both ways as in InitSubWind.
            if (newPanel.IntegrateControl != null && newPanel.IntegrateControl is CustomSplitter && !newPanel.IntegrateControl.IsDisposed)
            {
                splitterBar = (CustomSplitter)newPanel.IntegrateControl;
            }
            else
            {
                splitterBar = new CustomSplitter();
                splitterBar.IntegrateControl = newPanel;
                newPanel.IntegrateControl = splitterBar;
            }

            parentPanel.Controls.Add(splitterBar);
            splitterBar.BringToFront();
            if (parentPanel.SubDockStyle == DockStyle.Top)
            {
                if (splitterBar != null)
                {
                    splitterBar.Dock = DockStyle.Top;
                }
                newPanel.Dock = DockStyle.Top;
                newPanel.SubDockStyle = DockStyle.Top;
            }
            else if (parentPanel.SubDockStyle == DockStyle.Left)
            {
                if (splitterBar != null)
                {
                    splitterBar.Dock = DockStyle.Left;
                }
                newPanel.Dock = DockStyle.Left;
                newPanel.SubDockStyle = DockStyle.Left;
            }

            parentPanel.Controls.Add(newPanel);
            if (!parentPanel.SubPanels.ContainsKey(newPanel.Name))
            {
                parentPanel.SubPanels.Add(newPanel.Name, newPanel);
            }
            newPanel.BringToFront();

            if (sWnd.SplitterWndFrames != null)
            {
                // The reused panel still holds its old children, so they are cleared before the
                // nested frames are rebuilt into it.
                newPanel.Controls.Clear();
                ReInitFrameWind(sWnd.SplitterWndFrames, newPanel);
            }
        }
    }
}
