using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace DesignView.Commands
{
    /// <summary>
    /// Adds a row or column and splitterbar to current container.
    /// </summary>
    public class AddSplitterCommand : IBaseCommand
    {
        /// <summary>
        /// Command for splitting one panel in two, with a splitter bar between the parts. If the
        /// parent already stacks children in the same direction, a sibling panel is added next to
        /// CurrentPanel. Otherwise CurrentPanel becomes a frame that holds two new child panels.
        /// Fields filled during a run are read again by Undo and Redo.
        /// </summary>
        private CustomPanel parentPanel;        //current panel's parent

        private CustomPanel newPanel;           // current panel will split into two panels,newPanel is the left or top one. 

        private CustomPanel newPanel2;          //right or bottom one

        private CustomSplitter splitterBar;     //splitter bar

        private Size currentPanelSize;          //current panel's width and height

        private string currentPanelName;        //current panel's name

        private string currentPanelRowHeight;   //current panel's row height before a sibling split

        private string currentPanelColWidth;    //current panel's column width before a sibling split

        public CustomPanel CurrentPanel;     //current panel

        public DockStyle AddControlStyle;    //if style is "DockStyle.Left" or "DockStyle.Top", new panel will be added to left or top of the "CurrentActivePanel"  //DockStyle.Left or DockStyle.Top
        public Point Point;                  //left-top point of the new add control

        public WorkSpaceManager WorkSpaceManager;
        List<string> tempNameList = new List<string>();

        #region IBaseAction 成员

        public void Execute()
        {
            //Get the parent of the current panel, and then add a panel to current panel
            if (parentPanel == null)
            {
                // This is resolved only once, so a Redo reuses the parent seen by the first
                // Execute even if CurrentPanel was moved afterwards.
                parentPanel = (CustomPanel)CurrentPanel.Parent;
            }
            add();
        }

        /// <summary>
        /// Create control and set size/rowstyle/rowindex/panelindex information
        /// </summary>
        private void add()
        {
            //User have ever selected a new panel, the size of the panel is changed before the analyze and call this method.
            //With the new size, will create two new panel according to the info. Then the two panels' size will be just the same as 
            //the regist info. This is wrong.
            //so we should regist the panel's old size in order to use it when Undo.
            currentPanelSize = CurrentPanel.Size;
            // Undo restores this name when CurrentPanel has become a frame and its own id was
            // handed to a child.
            currentPanelName = CurrentPanel.Name;

            //initialize a new splitter wnd
            SplitterWnd wnd = new SplitterWnd();

           
            // A parent with SubDockStyle Top stacks its children as rows. A row split can then add
            // a sibling row, but a column split has to nest a frame inside CurrentPanel.
            if (parentPanel.SubDockStyle == DockStyle.Top)  //parentPanel is split to row splitter
            {
                if (AddControlStyle == DockStyle.Top || AddControlStyle == DockStyle.Bottom) //CustomPanel is splitted to top and bottom row.
                {
                    wnd.WndID = getSuitableID();
                    wnd.ColIndex = CurrentPanel.SplitterInfo.ColIndex;
                    wnd.ColWidth = CurrentPanel.SplitterInfo.ColWidth;
                    currentPanelRowHeight = CurrentPanel.SplitterInfo.RowHeight;
                    currentPanelColWidth = CurrentPanel.SplitterInfo.ColWidth;
                    // The row share is a percent of the parent height, rounded up. For example,
                    // Point.Y 101 in a parent 400 high gives ceil(25.25) = 26.
                    double tempResult = Math.Ceiling(Point.Y * 100.0 / parentPanel.Height);
                    int rowHeight = (int)tempResult;
                    int rowIndex = CurrentPanel.SplitterInfo.RowIndex;

                    if (AddControlStyle == DockStyle.Top) //top panel
                    {
                        // The new top row takes the share above Point. CurrentPanel keeps whatever
                        // share is left. For example, 60% minus 26 leaves 34%.
                        wnd.RowHeight = Tools.ChangeIntToPercent(rowHeight);
                        //edit the rowheight of the currentPanel's splitterInfo
                        CurrentPanel.SplitterInfo.RowHeight = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(CurrentPanel.SplitterInfo.RowHeight) - rowHeight);
                        CurrentPanel.Height = CurrentPanel.Height - Point.Y;    //edit the currentPanel height
                    }
                    else //bottom panel
                    {
                        // The new bottom row takes what is left of CurrentPanel's share, and
                        // CurrentPanel keeps the part above Point.
                        wnd.RowHeight = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(CurrentPanel.SplitterInfo.RowHeight) - rowHeight);
                        //edit the rowheight of the currentPanel's splitterInfo
                        CurrentPanel.SplitterInfo.RowHeight = Tools.ChangeIntToPercent(rowHeight);
                        CurrentPanel.Height = Point.Y;    //edit the currentPanel height
                        // The new row sits below CurrentPanel, so it takes the next row index.
                        ++rowIndex;
                    }
                    wnd.RowIndex = rowIndex;

                    //store the index of current panel to later use
                    int currentPanelIndex = parentPanel.Controls.IndexOf(CurrentPanel);

                    //initialize a new splitter bar
                    splitterBar = new CustomSplitter();
                    // Docked controls are laid out in reverse z-order. Both the bar and the new
                    // panel dock Top so they stack in line with the existing rows.
                    splitterBar.Dock = DockStyle.Top;
                    parentPanel.Controls.Add(splitterBar);


                    newPanel = WorkSpaceManager.CustomPanelFactory.CreateCustomPanel(wnd, parentPanel);               //A new panel is created by the panelInfo
                    newPanel.Dock = DockStyle.Top;                  //Set the dock style of the panel
                    parentPanel.Controls.Add(newPanel);             //Add the new created panel to the ActiveArea  


                    if (AddControlStyle == DockStyle.Top)
                    {
                        // The new top panel takes over the parent's linked control, and the parent
                        // then links to the new bar.
                        newPanel.IntegrateControl = parentPanel.IntegrateControl;
                        parentPanel.IntegrateControl = splitterBar;
                    }
                    else
                    {
                        newPanel.IntegrateControl = splitterBar;
                        // Both are moved to CurrentPanel's old z-index so they dock after it,
                        // below it on screen. The panel goes in last, so it ends up in front of
                        // the bar.
                        parentPanel.Controls.SetChildIndex(splitterBar, currentPanelIndex);
                        parentPanel.Controls.SetChildIndex(newPanel, currentPanelIndex);
                        // Only one child can fill the remaining space. If CurrentPanel was the
                        // filling one, the new bottom panel takes over the fill.
                        if (CurrentPanel.Dock == DockStyle.Fill)
                        {
                            CurrentPanel.Dock = DockStyle.Top;
                            newPanel.Dock = DockStyle.Fill;
                        }
                    }

                    WorkSpaceManager.SetPanelEvent(newPanel);
                    // The registry is keyed by panel name, so the new panel can be looked up and
                    // later removed by Undo.
                    WorkSpaceManager.FormSubInfo.SubPanelDic[newPanel.Name] = newPanel;
                }
                else
                    addSub();
            }
            else
            {
                // A row split inside a column parent cannot be a sibling, so CurrentPanel is
                // nested as a frame instead.
                if (AddControlStyle == DockStyle.Top || AddControlStyle == DockStyle.Bottom)
                {
                    addSub();
                }
                else
                {
                    wnd.WndID = getSuitableID();

                    wnd.RowIndex = CurrentPanel.SplitterInfo.RowIndex;
                    wnd.RowHeight = CurrentPanel.SplitterInfo.RowHeight;
                    currentPanelRowHeight = CurrentPanel.SplitterInfo.RowHeight;
                    currentPanelColWidth = CurrentPanel.SplitterInfo.ColWidth;
                    // As in the row case, this share is taken from the parent's width. For
                    // example, Point.X 150 in a parent 400 wide gives ceil(37.5) =
                    // 38.
                    double tempResult = Math.Ceiling(Point.X * 100.0 / parentPanel.Width);
                    int colWidth = (int)tempResult;
                    int colIndex = CurrentPanel.SplitterInfo.ColIndex;
                    if (AddControlStyle == DockStyle.Left) //left panel
                    {
                        wnd.ColWidth = Tools.ChangeIntToPercent(colWidth);
                        CurrentPanel.SplitterInfo.ColWidth = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(CurrentPanel.SplitterInfo.ColWidth) - colWidth);
                        CurrentPanel.Width = CurrentPanel.Width - Point.X;
                    }
                    else //right panel
                    {
                        wnd.ColWidth = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(CurrentPanel.SplitterInfo.ColWidth) - colWidth);
                        CurrentPanel.SplitterInfo.ColWidth = Tools.ChangeIntToPercent(colWidth);
                        CurrentPanel.Width = Point.X;
                        // The new column sits to the right of CurrentPanel, so it takes the next
                        // column index.
                        ++colIndex;
                    }
                    wnd.ColIndex = colIndex;

                    //store the index of current panel to later use
                    int currentPanelIndex = parentPanel.Controls.IndexOf(CurrentPanel);

                    //initialize a new splitter bar
                    splitterBar = new CustomSplitter();
                    splitterBar.Dock = DockStyle.Left;
                    parentPanel.Controls.Add(splitterBar);
                    // On Redo the panel created by the first run is reused, so the same instance
                    // and name come back.
                    if (newPanel == null)
                    {
                        newPanel = WorkSpaceManager.CustomPanelFactory.CreateCustomPanel(wnd, parentPanel);               //A new panel is created by the panelInfo
                    }
                    newPanel.Dock = DockStyle.Left;                  //Set the dock style of the panel
                    parentPanel.Controls.Add(newPanel);             //Add the new created panel to the ActiveArea  
                    if (AddControlStyle == DockStyle.Left)
                    {
                        newPanel.IntegrateControl = parentPanel.IntegrateControl;
                        parentPanel.IntegrateControl = splitterBar;
                    }
                    else
                    {
                        newPanel.IntegrateControl = splitterBar;
                        // This is the same z-order move as in the row case, which places the bar
                        // and panel to the right of CurrentPanel.
                        parentPanel.Controls.SetChildIndex(splitterBar, currentPanelIndex);
                        parentPanel.Controls.SetChildIndex(newPanel, currentPanelIndex);
                        if (CurrentPanel.Dock == DockStyle.Fill)
                        {
                            CurrentPanel.Dock = DockStyle.Left;
                            newPanel.Dock = DockStyle.Fill;
                        }
                    }
                    WorkSpaceManager.SetPanelEvent(newPanel);
                    WorkSpaceManager.FormSubInfo.SubPanelDic[newPanel.Name] = newPanel;
                }

            }
        }

        /// <summary>
        /// Turns CurrentPanel into a one-by-two frame. CurrentPanel gets a fresh id, and its old id
        /// passes to the child that keeps the original place. That is the bottom child for a Top
        /// split and the right child for a Left split, so anything keyed by the old name now points
        /// at that child.
        /// </summary>
        private void addSub()
        {
            SplitterWndFrames wndFrames = new SplitterWndFrames();
            SplitterWnd wnd1 = new SplitterWnd();
            SplitterWnd wnd2 = new SplitterWnd();

            wnd1.WndID = getSuitableID();
            // The second call cannot return the first id, because getSuitableID records each id it
            // hands out in tempNameList.
            wnd2.WndID = getSuitableID();

            string oldName = CurrentPanel.Name;
            //Removed the current panel in the root dictionary
            if (WorkSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(oldName))
                WorkSpaceManager.FormSubInfo.SubPanelDic.Remove(oldName);

            if (AddControlStyle == DockStyle.Top || AddControlStyle == DockStyle.Bottom)
            {
                wndFrames.ColCount = 1;
                wndFrames.RowCount = 2;

                wnd1.ColIndex = 0;
                wnd1.RowIndex = 0;

                wnd2.ColIndex = 0;
                wnd2.RowIndex = 1;
                // Here the percent is of CurrentPanel itself, and the two children share 100
                // between them. For example, 26 gives 26% and 74%.
                double tempResult = Math.Ceiling(Point.Y * 100.0 / CurrentPanel.Height);
                int rowHeight = (int)tempResult;
                wnd1.ColWidth = "100%";
                wnd2.ColWidth = "100%";
                wnd1.RowHeight = Tools.ChangeIntToPercent(rowHeight);
                wnd2.RowHeight = Tools.ChangeIntToPercent(100 - rowHeight);

                if (AddControlStyle == DockStyle.Top)
                {
                    // A new top child is added, so the bottom child (wnd2) inherits the old name.
                    CurrentPanel.Name = wnd2.WndID;
                    CurrentPanel.SplitterInfo.WndID = wnd2.WndID;
                    wnd2.WndID = oldName;
                }
                else
                {
                    CurrentPanel.Name = wnd1.WndID;
                    CurrentPanel.SplitterInfo.WndID = wnd1.WndID;
                    wnd1.WndID = oldName;
                }
            }
            else
            {
                wndFrames.ColCount = 2;
                wndFrames.RowCount = 1;

                wnd1.ColIndex = 0;
                wnd1.RowIndex = 0;

                wnd2.ColIndex = 1;
                wnd2.RowIndex = 0;

                double tempResult = Math.Ceiling(Point.X * 100.0 / CurrentPanel.Width);
                int colWidth = (int)tempResult;
                wnd1.RowHeight = "100%";
                wnd2.RowHeight = "100%";
                wnd1.ColWidth = Tools.ChangeIntToPercent(colWidth);
                wnd2.ColWidth = Tools.ChangeIntToPercent(100 - colWidth);

                if (AddControlStyle == DockStyle.Left)
                {
                    CurrentPanel.Name = wnd2.WndID;
                    CurrentPanel.SplitterInfo.WndID = wnd2.WndID;
                    wnd2.WndID = oldName;
                }
                else
                {
                    CurrentPanel.Name = wnd1.WndID;
                    // This branch and the ones below allow SplitterInfo to be null. The Top and
                    // Bottom branches above do not check for it.
                    if (CurrentPanel.SplitterInfo != null)
                        CurrentPanel.SplitterInfo.WndID = wnd1.WndID;
                    wnd1.WndID = oldName;
                }
            }

            wndFrames.SplitterWndList.Add(wnd1);
            wndFrames.SplitterWndList.Add(wnd2);

            if (CurrentPanel.SplitterInfo != null)
                CurrentPanel.SplitterInfo.SplitterWndFrames = wndFrames;

            //Added the CurrentPanel to the root dictionary
            WorkSpaceManager.FormSubInfo.SubPanelDic[CurrentPanel.Name] = CurrentPanel;

            // This builds the child panels and splitter inside CurrentPanel. It reads newPanel and
            // newPanel2, which are null on the first run, so fresh panels get created.
            InitFrameWind(wndFrames, CurrentPanel);

            foreach (Control ctrl in CurrentPanel.Controls)
            {
                if (ctrl is CustomPanel)
                {
                    // The child carrying wnd1's id becomes newPanel, and the other becomes
                    // newPanel2. Undo uses a non-null newPanel2 to tell that this nesting path was
                    // taken.
                    if (ctrl.Name == wnd1.WndID)
                        newPanel = ctrl as CustomPanel;
                    else
                        newPanel2 = ctrl as CustomPanel;
                    WorkSpaceManager.SetPanelEvent(ctrl as CustomPanel);
                }
            }
        }

        public void Undo()
        {
            bool fillStyle = false;

            // The fill is remembered before removal, so CurrentPanel can take the fill back in the
            // sibling case.
            if (newPanel.Dock == DockStyle.Fill)
                fillStyle = true;

            newPanel.Parent.Controls.Remove(newPanel);
            WorkSpaceManager.FormSubInfo.SubPanelDic.Remove(newPanel.Name);

            if (splitterBar != null)
                splitterBar.Parent.Controls.Remove(splitterBar);

            if (newPanel2 == null)
            {
                CurrentPanel.Size = currentPanelSize;
                CurrentPanel.SplitterInfo.RowHeight = currentPanelRowHeight;
                CurrentPanel.SplitterInfo.ColWidth = currentPanelColWidth;
                if (fillStyle)
                    CurrentPanel.Dock = DockStyle.Fill;
            }
            else
            {
                WorkSpaceManager.FormSubInfo.SubPanelDic.Remove(CurrentPanel.Name);
                WorkSpaceManager.FormSubInfo.SubPanelDic.Remove(newPanel2.Name);

                // This drops both children and the bar from the frame. The old name is restored
                // and re-registered afterwards.
                CurrentPanel.Controls.Clear();
                CurrentPanel.Name = currentPanelName;
                WorkSpaceManager.FormSubInfo.SubPanelDic[CurrentPanel.Name] = CurrentPanel;

                CurrentPanel.SplitterInfo.WndID = currentPanelName;
                CurrentPanel.SplitterInfo.ParentSplitterWndFrames = null;
                CurrentPanel.SplitterInfo.SplitterWndFrames = null;
            }
            // Clearing this lets a later Redo receive ids again without skipping the ones reserved
            // by this run.
            tempNameList.Clear();
        }

        public void Redo()
        {
            Execute();
        }
        /// <summary>
        /// Returns the lowest free id of the form sub00, sub01, and so on. It skips names found in
        /// the XML document, keys in the panel registry, and ids already handed out by this
        /// command. From sub99 on, the "D2" format just grows to three digits, such as sub100.
        /// </summary>
        private string getSuitableID()
        {
            int id = 0;
            string prefix = "sub";
            Dictionary<string, CustomPanel> dicTemp = WorkSpaceManager.FormSubInfo.SubPanelDic;
            List<string> subIdList = Tools.GetXmlSublist(XmlHandler.GetInstance4XML().XmlDoc.InnerXml);
            foreach (KeyValuePair<string, CustomPanel> item in dicTemp)
            {
                int temp = 0;
                for (int i = 0; i < subIdList.Count; i++)
                {
                    if (subIdList[i] == item.Key.ToString())
                    {
                        temp = 1;
                        break;
                    }
                }
                if (temp == 0)
                {
                    subIdList.Add(item.Key.ToString());
                }
            }
            // Sorting does not change the result. Ids are tested by Contains in rising order.
            subIdList.Sort();

            while (subIdList.Contains(prefix + id.ToString("D2")) || tempNameList.Contains(prefix + id.ToString("D2")))
                id++;
            tempNameList.Add(prefix + id.ToString("D2"));
            return prefix + id.ToString("D2");
        }

        /// <summary>
        /// Initial the frame window(maybe is the window with subwindow) 
        /// </summary>
        /// <param name="splitterWndFrames">Represent the frame window</param>
        public void InitFrameWind(SplitterWndFrames splitterWndFrames, CustomPanel parentPanel)
        {
            // More than one row means the children stack vertically. Otherwise they are laid out
            // as columns.
            if (splitterWndFrames.RowCount > 1)
                parentPanel.SubDockStyle = DockStyle.Top;
            else if (splitterWndFrames.ColCount >= 1)
                parentPanel.SubDockStyle = DockStyle.Left;

            // Index 0 and 1 are assumed to exist, so a frame with fewer than two windows would
            // throw here.
            InitSubWind(splitterWndFrames.SplitterWndList[0], parentPanel, newPanel);
            InitSubWind(splitterWndFrames.SplitterWndList[1], parentPanel, newPanel2);
            // Each InitSubWind adds a bar before its panel, so the first bar added has nothing
            // before it and is dropped.
            removeUnwantedSplitter(parentPanel);
            setLastPanelFill(parentPanel);
        }

        private void setLastPanelFill(CustomPanel parentPanel)
        {
            // After the BringToFront calls, index 0 holds the last panel added, and that panel
            // fills the remaining space.
            if (parentPanel.Controls.Count > 0 && parentPanel.Controls[0] is CustomPanel)
            {
                parentPanel.Controls[0].Dock = DockStyle.Fill;
            }
        }

        private void removeUnwantedSplitter(CustomPanel parentPanel)
        {
            // This assumes the parent has at least one child. An empty collection would throw on
            // index -1.
            Control ctrl = parentPanel.Controls[parentPanel.Controls.Count - 1];
            if (ctrl is CustomSplitter)
            {
                parentPanel.Controls.Remove(ctrl);
                ctrl.Dispose();
            }
        }

        /// <summary>
        /// Initial the subwindow.
        /// </summary>
        /// <param name="sWnd">The splitter windows wanted to initial</param>
        /// <param name="parentPanel">The window's parent window.</param>
        private void InitSubWind(SplitterWnd sWnd, CustomPanel parentPanel, CustomPanel panel)
        {
            //By default the panel is child of the parent panel
            if (panel == null)
                panel = WorkSpaceManager.CustomPanelFactory.CreateCustomPanel(sWnd, parentPanel);

            //Compare the panel is exist or not,if exist, update it.
            if (WorkSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(panel.Name))
                WorkSpaceManager.FormSubInfo.SubPanelDic[panel.Name] = panel;
            else//add the panel to root collection
                WorkSpaceManager.FormSubInfo.SubPanelDic.Add(panel.Name, panel);        //Added the panel

            // A single bar field is shared across calls, so the same bar is re-added and moved.
            // Its LocationChanged handler is attached only when the bar is first created.
            if (splitterBar == null)
            {
                splitterBar = new CustomSplitter();
                splitterBar.LocationChanged += new EventHandler(splitterBar_LocationChanged);
            }
            splitterBar.IntegrateControl = panel;
            panel.IntegrateControl = splitterBar;

            parentPanel.Controls.Add(splitterBar);
            // Bringing the bar and then the panel to front gives each later panel docking priority
            // after the earlier ones.
            splitterBar.BringToFront();

            if (parentPanel.SubDockStyle == DockStyle.Top)
            {
                if (splitterBar != null)
                    splitterBar.Dock = DockStyle.Top;
                panel.Dock = DockStyle.Top;
                panel.SubDockStyle = DockStyle.Top;
            }
            else if (parentPanel.SubDockStyle == DockStyle.Left)
            {
                if (splitterBar != null)
                    splitterBar.Dock = DockStyle.Left;
                panel.Dock = DockStyle.Left;
                panel.SubDockStyle = DockStyle.Left;
            }

            parentPanel.Controls.Add(panel);
            if (!parentPanel.SubPanels.ContainsKey(panel.Name))
                parentPanel.SubPanels.Add(panel.Name, panel);
            panel.BringToFront();

            // A nested frame description is built recursively inside this panel.
            if (sWnd.SplitterWndFrames != null)
                InitFrameWind(sWnd.SplitterWndFrames, panel);
        }

        void splitterBar_LocationChanged(object sender, EventArgs e)
        {
            WorkSpaceManager.OnSplitterBarLocationChanged(sender, e);
        }
        #endregion



    }
}
