/*
 * Rebuilds the solution bar in pnlSolution whenever the environment changes and handles clicks on
 * it. Each rebuild lays out a trading-mode button, a research-mode button when the login allows
 * it, a splitter, one button per visible solution and, for administrators, an add-module picture.
 * Anything that does not fit goes into solutionControl.MenuShownSolutions, and a drop-down arrow
 * shows that list as a context menu. Bar buttons and menu items call
 * solutionControl.SolutionAction, update SelectedSolution and repaint through SetSelectedSolution,
 * which finds buttons by a Name equal to the RoleSolutionID. BringSolutionToFront switches between
 * pnlMainHome and pnlStrategy using their IsTopLevelShown flags, and the remaining handlers
 * maximize, minimize, close and drag the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.CustomControls.ControlEx;
using StrategyStudio.Dialogs;
using log4net;
using static StrategyStudio.CustomControls.EnvironmentAccount;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using PanelEX = StrategyStudio.CustomControls.ControlEx.PanelEX;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : DotNetMagicForm
    {
        #region Event Handler
        /// <summary>
        /// 环境切换事件。
        /// </summary>
        private void foundationControl_SelectedEnvironmentChanged(object sender, SolutionEventArgs e)
        {
            // Paired with EndUpdateControl in the finally block at the end of the method, so
            // drawing of the form stays held while the whole bar is rebuilt.
            CommonFunction.BeginUpdateControl(this);
            pnlSolution.SuspendLayout();
            // The old buttons are disposed before Clear, because Clear alone removes controls
            // without disposing them; disposing one removes it, so a copy is walked.
            Control[] oldControls = new Control[pnlSolution.Controls.Count];
            pnlSolution.Controls.CopyTo(oldControls, 0);
            foreach (Control c in oldControls) c.Dispose();
            pnlSolution.Controls.Clear();

            // The overflow list starts empty on each rebuild. Every item that cannot be placed on
            // the panel is appended in the order it is reached, and picDropDown_Click later turns
            // this list into menu items.
            this.solutionControl.MenuShownSolutions.Clear();
            // Later clicks read this id: btnSolution_Click and tsmi_Click open nothing when it is
            // empty, and picAdd_Click looks up the environment with it.
            this.solutionControl.SelectedEnvironmentSystemID = e.DTSSystemID;
            this.solutionControl.SelectedEnvironmentSolutions = e.Solutions;

            // Passing false resumes layout without an immediate layout pass, since every control
            // below gets an explicit Location from GetControlLoationEx.
            pnlSolution.ResumeLayout(false);

            //更新解决方案列表
            bool isMenuItem = false;

            try
            {
                // Each width test below adds gaps to the X of this position and compares the sum
                // with the panel width. With Width 600 and X 590, 590 + 5 + 10 = 605 exceeds 600,
                // so the item is listed in the menu instead.
                Point location = CommonFunction.GetLastChildControlLocation(pnlSolution, DockStyle.Right);

                #region 交易模式

                // Takes the first entry whose trimmed display name is the trading-mode text. The
                // solution loop further down skips that name, so it is not shown twice.
                var ssi = e.Solutions.Find(x => x.DisplayName.Trim() == ("交易模式"));
                // This first test checks only for a minimal 10 pixels after a 5-pixel gap, before
                // any button is built. When even that fails, the entry gets the fixed id
                // "btnTransaction" and is listed in the menu.
                if (location.X + 5 + 10 > this.pnlSolution.Width)
                {
                    isMenuItem = true;
                    ssi.SolutionID = ssi.RoleSolutionID = "btnTransaction";
                    ssi.DisplayName = "交易模式";
                    ssi.CanDisplay = ssi.CanOpen = "1";
                    this.solutionControl.MenuShownSolutions.Add(ssi);
                }
                else
                {
                    ButtonEx btn = new ButtonEx();
                    btn.AutoSize = true;
                    btn.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    btn.ForeColor = Color.FromArgb(72, 72, 72);
                    // SetSelectedSolution matches buttons by Name, so Name must equal the
                    // RoleSolutionID that later clicks pass to it.
                    btn.Name = ssi.RoleSolutionID;
                    btn.Text = "交易模式";
                    btn.BackColor = Color.Transparent;
                    btn.FlatStyle = FlatStyle.Popup;
                    btn.BackgroundImage = Properties.Resources.ButtonNormal;
                    btn.BackgroundImageLayout = ImageLayout.Stretch;
                    btn.Tag = ssi;
                    // The second test uses the button's own width, with a 5-pixel gap on each
                    // side. A button that does not fit is disposed, because only its SolutionInfo
                    // goes to the menu.
                    if (location.X + 5 + btn.Width + 5 > this.pnlSolution.Width)
                    {
                        isMenuItem = true;
                        this.solutionControl.MenuShownSolutions.Add(ssi);
                        btn.Dispose();
                    }
                    else
                    {
                        // The trading button also counts as selected when no solution has a
                        // RoleSolutionID yet, so it is highlighted in a freshly loaded
                        // environment.
                        if (string.IsNullOrEmpty(this.solutionControl.SelectedSolution.RoleSolutionID)
                            || ssi.RoleSolutionID == this.solutionControl.SelectedSolution.RoleSolutionID)
                        {
                            btn.BackgroundImage = Properties.Resources.ButtonSelected;
                            btn.ForeColor = Color.FromArgb(230, 230, 230);
                        }
                        else
                        {
                            btn.BackgroundImage = Properties.Resources.ButtonNormal;
                            btn.ForeColor = Color.FromArgb(72, 72, 72);
                        }
                        // Trading, research and solution buttons share the btnStrategyStudio hover
                        // handlers; only their click handlers differ.
                        btn.Click += new EventHandler(btnTransaction_Click);
                        btn.MouseEnter += new EventHandler(btnStrategyStudio_MouseEnter);
                        btn.MouseLeave += new EventHandler(btnStrategyStudio_MouseLeave);
                        // Every bar item uses the same margin arguments, and the width tests above
                        // are written around these 5-pixel gaps.
                        btn.Location = CommonFunction.GetControlLoationEx(pnlSolution, btn, 5, 5, 0, 5, 5);
                        pnlSolution.Controls.Add(btn);
                    }
                }

                #endregion

                #region 投研模式

                // The condition reduces to this: any login other than DZH, or a DZH login for
                // which IsMinPermission returns false. Otherwise research mode appears neither on
                // the bar nor in the menu.
                if (GlobalVariables.LogInType != LogType.DZH || (GlobalVariables.LogInType == LogType.DZH && !CommonFunction.IsMinPermission()))
                {
                    location = CommonFunction.GetLastChildControlLocation(pnlSolution, DockStyle.Right);
                    if (location.X + 5 + 10 > this.pnlSolution.Width)
                    {
                        isMenuItem = true;
                        // Research mode has no entry in e.Solutions, so a SolutionInfo with the
                        // fixed id "btnStrategyStudio" is built for it. tsmi_Click recognises this
                        // id and routes it to btnStrategyStudio_Click.
                        SolutionInfo strategyStudio = new SolutionInfo();
                        strategyStudio.SolutionID = strategyStudio.RoleSolutionID = "btnStrategyStudio";
                        strategyStudio.DisplayName = "投研模式";
                        strategyStudio.CanDisplay = strategyStudio.CanOpen = "1";
                        this.solutionControl.MenuShownSolutions.Add(strategyStudio);
                    }
                    else
                    {
                        ButtonEx btnStrategyStudio = new ButtonEx();
                        btnStrategyStudio.AutoSize = true;
                        btnStrategyStudio.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        btnStrategyStudio.ForeColor = Color.FromArgb(72, 72, 72);
                        // Name and the Tag's RoleSolutionID are both "btnStrategyStudio", which
                        // lets SetSelectedSolution highlight this button.
                        btnStrategyStudio.Name = "btnStrategyStudio";
                        btnStrategyStudio.Text = "投研模式";
                        btnStrategyStudio.BackColor = Color.Transparent;
                        btnStrategyStudio.FlatStyle = FlatStyle.Popup;
                        btnStrategyStudio.BackgroundImage = Properties.Resources.ButtonNormal;
                        btnStrategyStudio.BackgroundImageLayout = ImageLayout.Stretch;
                        SolutionInfo transaction = new SolutionInfo();
                        transaction.SolutionID = transaction.RoleSolutionID = "btnStrategyStudio";
                        transaction.DisplayName = "投研模式";
                        transaction.CanDisplay = transaction.CanOpen = "1";
                        btnStrategyStudio.Tag = transaction;
                        if (location.X + 5 + btnStrategyStudio.Width + 5 > this.pnlSolution.Width)
                        {
                            isMenuItem = true;
                            this.solutionControl.MenuShownSolutions.Add(transaction);
                            btnStrategyStudio.Dispose();
                        }
                        else
                        {
                            // Unlike the trading button, this one is not highlighted when the
                            // selected RoleSolutionID is empty.
                            if (transaction.RoleSolutionID == this.solutionControl.SelectedSolution.RoleSolutionID)
                            {
                                btnStrategyStudio.BackgroundImage = Properties.Resources.ButtonSelected;
                                btnStrategyStudio.ForeColor = Color.FromArgb(230, 230, 230);
                            }
                            else
                            {
                                btnStrategyStudio.BackgroundImage = Properties.Resources.ButtonNormal;
                                btnStrategyStudio.ForeColor = Color.FromArgb(72, 72, 72);
                            }
                            btnStrategyStudio.Click += new EventHandler(btnStrategyStudio_Click);
                            btnStrategyStudio.MouseEnter += new EventHandler(btnStrategyStudio_MouseEnter);
                            btnStrategyStudio.MouseLeave += new EventHandler(btnStrategyStudio_MouseLeave);
                            btnStrategyStudio.Location = CommonFunction.GetControlLoationEx(pnlSolution, btnStrategyStudio, 5, 5, 0, 5, 5);
                            pnlSolution.Controls.Add(btnStrategyStudio);
                        }
                    }
                }
                #endregion

                #region 分割线

                // 如果没有解决方案就不显示，直接跳过。
                if (e.Solutions.Count > 0)
                {
                    // Recomputed because the sections above may have added a button.
                    location = CommonFunction.GetLastChildControlLocation(pnlSolution, DockStyle.Right);

                    PictureBox picSplit = new PictureBox();
                    picSplit.BackColor = Color.Transparent;
                    picSplit.BackgroundImage = Properties.Resources.SolutionSpliter;
                    picSplit.BackgroundImageLayout = ImageLayout.Zoom;
                    picSplit.Name = "picSpliter";
                    picSplit.Size = new Size(2, 24);
                    picSplit.Location = CommonFunction.GetControlLoationEx(pnlSolution, picSplit, 5, 5, 0, 5, 5);
                    // 布规则中，只有一个位置点与子元素的左或上边线重叠，其他子元素直接依次连接，就会放置在父窗体左或上边线，
                    // 当未填满位置点的时候会造成偏移，所以加载完position点的元素后开始布置自适应的元素。
                    bool discardSplit = false;
                    // Ensures Controls[0] exists; on an empty panel the splitter is added without
                    // the offset check.
                    if (pnlSolution.Controls.Count > 0)
                    {
                        Point picLocation = picSplit.Location;
                        //由previewcontrol布局引起的偏移量，如果没处理则舍弃   
                        if (picLocation.X < pnlSolution.Controls[0].Location.X)
                        {
                            // A splitter placed left of the first control means
                            // GetControlLoationEx found no room on the current row. The splitter
                            // is dropped, and isMenuItem sends every following solution to the
                            // menu.
                            picSplit.Dispose();
                            isMenuItem = true;
                            discardSplit = true;
                        }
                    }
                    if (!discardSplit)
                    {
                        pnlSolution.Controls.Add(picSplit);
                    }
                }
                #endregion

                #region 解决方案列表数据

                // Entries with Visible false are skipped entirely and appear neither as buttons
                // nor in the menu.
                foreach (SolutionInfo info in e.Solutions)
                {
                    if (info.Visible)
                    {
                        if (info.DisplayName.Trim() == ("交易模式"))
                        {
                            log.Info("交易模式solution已存在!");
                            continue;
                        }
                        // After the first overflow, order is kept: a later, narrower solution is
                        // not squeezed in after a wider one that already went to the menu.
                        if (isMenuItem)
                        {
                            this.solutionControl.MenuShownSolutions.Add(info);
                            continue;
                        }

                        location = CommonFunction.GetLastChildControlLocation(pnlSolution, DockStyle.Right);
                        if (location.X + 5 + 10 > this.pnlSolution.Width)
                        {
                            isMenuItem = true;
                            this.solutionControl.MenuShownSolutions.Add(info);
                            continue;
                        }
                        ButtonEx btnSolution = new ButtonEx();
                        btnSolution.AutoSize = true;
                        btnSolution.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        btnSolution.Name = info.RoleSolutionID;
                        btnSolution.Text = info.DisplayName;
                        btnSolution.BackColor = Color.Transparent;
                        btnSolution.FlatStyle = FlatStyle.Popup;
                        // Disabled solutions still get a button, drawn with the disabled image. A
                        // disabled control raises no Click, so btnSolution_Click is not reached
                        // for it.
                        btnSolution.Enabled = info.Enable;
                        btnSolution.Tag = info;
                        if (btnSolution.Enabled)
                        {
                            if (info.RoleSolutionID == this.solutionControl.SelectedSolution.RoleSolutionID)
                            {
                                btnSolution.BackgroundImage = Properties.Resources.ButtonSelected;
                                btnSolution.ForeColor = Color.FromArgb(230, 230, 230);
                            }
                            else
                            {
                                btnSolution.BackgroundImage = Properties.Resources.ButtonNormal;
                                btnSolution.ForeColor = Color.FromArgb(72, 72, 72);
                            }
                        }
                        else
                        {
                            btnSolution.BackgroundImage = Properties.Resources.ButtonDisable;
                            btnSolution.ForeColor = Color.FromArgb(200, 200, 200);
                        }
                        btnSolution.BackgroundImageLayout = ImageLayout.Stretch;
                        // Solution buttons reserve 10 pixels more than the trading and research
                        // buttons. With X 400, button Width 150 and panel Width 560, 400 + 5 + 150
                        // + 5 + 10 = 570 exceeds 560, so the solution is listed in the menu.
                        if (location.X + 5 + btnSolution.Width + 5 + 10 > this.pnlSolution.Width)
                        {
                            isMenuItem = true;
                            this.solutionControl.MenuShownSolutions.Add(info);
                            btnSolution.Dispose();
                        }
                        else
                        {
                            btnSolution.Location = CommonFunction.GetControlLoationEx(pnlSolution, btnSolution, 5, 5, 0, 5, 5);
                            btnSolution.MouseEnter += new EventHandler(btnStrategyStudio_MouseEnter);
                            btnSolution.MouseLeave += new EventHandler(btnStrategyStudio_MouseLeave);
                            btnSolution.Click += new EventHandler(btnSolution_Click);
                            pnlSolution.Controls.Add(btnSolution);
                        }
                    }
                }
                #endregion

                #region 新增模块

                // The add-module item exists only for administrators. Each overflow path below
                // lists it in the menu with id "picAdd" and returns; the finally block still runs
                // and adds the drop-down arrow.
                if (e.IsAdmin)
                {
                    if (isMenuItem)
                    {
                        SolutionInfo addModel = new SolutionInfo();
                        addModel.SolutionID = addModel.RoleSolutionID = "picAdd";
                        addModel.DisplayName = "新增模块";
                        addModel.CanDisplay = addModel.CanOpen = "1";
                        this.solutionControl.MenuShownSolutions.Add(addModel);
                        return;
                    }
                    location = CommonFunction.GetLastChildControlLocation(pnlSolution, DockStyle.Right);
                    // Reserves room for the splitter (2 wide) and the add picture (78 wide) with
                    // their gaps: 5 + 2 + 5 + 78 + 5 = 95 pixels beyond the last position.
                    if (location.X + 5 + 2 + 5 + 78 + 5 > this.pnlSolution.Width)
                    {
                        isMenuItem = true;
                        SolutionInfo addModel = new SolutionInfo();
                        addModel.SolutionID = addModel.RoleSolutionID = "picAdd";
                        addModel.DisplayName = "新增模块";
                        addModel.CanDisplay = addModel.CanOpen = "1";
                        this.solutionControl.MenuShownSolutions.Add(addModel);
                        return;
                    }

                    // A second splitter separates the solution buttons from the add picture. It is
                    // checked for the same wrap offset as the first splitter.
                    PictureBox picSplit = new PictureBox();
                    picSplit.BackColor = Color.Transparent;
                    picSplit.BackgroundImage = Properties.Resources.SolutionSpliter;
                    picSplit.BackgroundImageLayout = ImageLayout.Zoom;
                    picSplit.Name = "picSpliter";
                    picSplit.Size = new Size(2, 24);
                    picSplit.Location = CommonFunction.GetControlLoationEx(pnlSolution, picSplit, 5, 5, 0, 5, 5);
                    if (pnlSolution.Controls.Count > 0)
                    {
                        Point picLocation = picSplit.Location;
                        //由previewcontrol布局引起的偏移量，如果没处理则舍弃   
                        if (picLocation.X < pnlSolution.Controls[0].Location.X)
                        {
                            // Same wrap check as the first splitter, but here the add item goes to
                            // the menu together with the splitter being dropped.
                            picSplit.Dispose();
                            isMenuItem = true;
                            SolutionInfo addModel = new SolutionInfo();
                            addModel.SolutionID = addModel.RoleSolutionID = "picAdd";
                            addModel.DisplayName = "新增模块";
                            addModel.CanDisplay = addModel.CanOpen = "1";
                            this.solutionControl.MenuShownSolutions.Add(addModel);
                            return;
                        }
                    }
                    pnlSolution.Controls.Add(picSplit);

                    PictureBox picAdd = new PictureBox();
                    picAdd.BackColor = Color.Transparent;
                    picAdd.BackgroundImage = Properties.Resources.AddSolution;
                    picAdd.BackgroundImageLayout = ImageLayout.Zoom;
                    picAdd.Name = "picAdd";
                    picAdd.Size = new Size(78, 24);
                    picAdd.TabIndex = 6;
                    picAdd.TabStop = false;
                    picAdd.Click += new EventHandler(picAdd_Click);
                    picAdd.MouseLeave += new EventHandler(picAdd_MouseLeave);
                    picAdd.MouseEnter += new EventHandler(picAdd_MouseEnter);
                    picAdd.BringToFront();
                    picAdd.Location = CommonFunction.GetControlLoationEx(pnlSolution, picAdd, 5, 5, 0, 5, 5);
                    Point location2 = picAdd.Location;

                    //由previewcontrol布局引起的偏移量，如果没处理则舍弃   
                    if (location2.X < picSplit.Location.X)
                    {
                        pnlSolution.Controls.Remove(picSplit);
                        picSplit.Dispose();
                        picAdd.Dispose();
                        isMenuItem = true;
                        SolutionInfo addModel = new SolutionInfo();
                        addModel.SolutionID = addModel.RoleSolutionID = "picAdd";
                        addModel.DisplayName = "新增模块";
                        addModel.CanDisplay = addModel.CanOpen = "1";
                        this.solutionControl.MenuShownSolutions.Add(addModel);
                        return;
                    }
                    else
                    {
                        pnlSolution.Controls.Add(picAdd);
                    }
                }
                #endregion
            }
            finally
            {
                // Runs after the early returns in the admin section too, so the arrow appears
                // whenever anything has overflowed.
                if (isMenuItem)
                {
                    PictureBox picDropDown = new PictureBox();
                    picDropDown.BackColor = Color.Transparent;
                    picDropDown.BackgroundImage = Properties.Resources.Expend;
                    picDropDown.BackgroundImageLayout = ImageLayout.Zoom;
                    picDropDown.Name = "picAdd";
                    picDropDown.Size = new Size(9, 9);
                    picDropDown.Click += new EventHandler(picDropDown_Click);
                    // Placed last, after every other bar item, using the same margins.
                    picDropDown.Location = CommonFunction.GetControlLoationEx(pnlSolution, picDropDown, 5, 5, 0, 5, 5);
                    pnlSolution.Controls.Add(picDropDown);
                }

                CommonFunction.EndUpdateControl(this);
                // Forces an immediate repaint of the panel once drawing of the form is released.
                pnlSolution.Update();
            }
        }

        /// <summary>
        /// 交易模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            // Runs before the Tag check, so even a click without a SolutionInfo brings the home
            // panel to the front.
            BringSolutionToFront(true);

            Control c = sender as Control;
            if (c == null || c.Tag == null)
            {
                return;
            }

            SolutionInfo ssi = (SolutionInfo)c.Tag;
            //判定是否为默认赋值的解决方串。
            bool defaultSolution = ssi.IsNull;
            if (ssi.IsNull)
            {
                // An empty entry is replaced by the first solution that solutionControl reports as
                // available. That solution is marked as displayable and openable.
                ssi = solutionControl.GetFirstAvilibaleSolution();
                ssi.CanOpen = "1";
                ssi.CanDisplay = "1";
            }

            // Still empty means no solution is available at all. The selection is cleared,
            // SetSelectedSolution repaints with an empty id, and the home page is loaded.
            if (ssi.IsNull)
            {
                ssi.RoleSolutionID = string.Empty;
                this.solutionControl.SelectedSolution = ssi;
                SetSelectedSolution(string.Empty);
                this.solutionControl.GetHomePage();
                log.Info("无交易模式解决方案。");
                return;
            }
            //已登录进入System System为空,也就是一系列为空表示默认没有任何启动程序。
            if (!string.IsNullOrEmpty(solutionControl.SelectedEnvironmentSystemID))
            {
                // A solution is opened only when an environment is selected; otherwise the home
                // page is loaded.
                this.solutionControl.SolutionAction(ssi.RoleSolutionID, ssi.SolutionID);
            }
            else
            {
                this.solutionControl.GetHomePage();
                log.Info("无交易模式解决方案。");
            }

            //如果是默认安装方案。
            if (defaultSolution)
            {
                // For an entry that was empty, the selection is reset to SolutionInfo.Empty rather
                // than to the substituted solution. As a result, the opened solution's button is
                // not highlighted.
                this.solutionControl.SelectedSolution = SolutionInfo.Empty;
                SetSelectedSolution(string.Empty);
                return;
            }

            // The selection is recorded and repainted only when it actually changes.
            if (ssi.RoleSolutionID != this.solutionControl.SelectedSolution.RoleSolutionID)
            {
                this.solutionControl.SelectedSolution = ssi;
                SetSelectedSolution(ssi.RoleSolutionID);
            }
        }


        /// <summary>
        /// 鼠标离开事件，改变背景图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picAdd_MouseLeave(object sender, EventArgs e)
        {
            // Hover swaps between AddSolution and AddSolution_Enter. These handlers are attached
            // only to the add picture.
            PictureBox pic = sender as PictureBox;
            pic.BackgroundImage = Properties.Resources.AddSolution;
        }

        /// <summary>
        /// 鼠标进入事件，改变背景图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picAdd_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            pic.BackgroundImage = Properties.Resources.AddSolution_Enter;
        }

        /// <summary>
        /// 以菜单的形式显示解决方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picDropDown_Click(object sender, EventArgs e)
        {
            // With an empty overflow list, the click shows nothing.
            if (solutionControl.MenuShownSolutions.Count > 0)
            {
                // A new menu is built on every click from the current MenuShownSolutions. Changes
                // tsmi_Click makes to an item, such as disabling it, therefore last only for this
                // menu.
                ContextMenuStrip cms = new ContextMenuStrip();
                cms.Renderer = new MenuRender();
                cms.ShowImageMargin = false;
                // Leave disposes the menu, so each click's menu is released once focus moves away.
                cms.Leave += new EventHandler(cms_Leave);
                foreach (SolutionInfo info in solutionControl.MenuShownSolutions)
                {
                    ToolStripMenuItem tsmiSolution = new ToolStripMenuItem(info.DisplayName);
                    tsmiSolution.Tag = info;
                    tsmiSolution.Click += new EventHandler(tsmi_Click);
                    cms.Items.Add(tsmiSolution);
                }
                PictureBox picDropDown = sender as PictureBox;
                // Shown just below the arrow, at its left edge and 5 pixels under its bottom,
                // converted to screen coordinates with the form's PointToScreen.
                cms.Show(PointToScreen(new Point(picDropDown.Left, picDropDown.Bottom + 5)));
            }
        }

        /// <summary>
        /// 菜单失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cms_Leave(object sender, EventArgs e)
        {
            ContextMenuStrip msc = sender as ContextMenuStrip;
            if (msc != null)
            {
                // Releases the menu built by picDropDown_Click; the next click builds a fresh one.
                msc.Dispose();
                msc = null;
            }
        }

        /// <summary>
        /// 菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null || item.Tag == null)
            {
                return;
            }
            SolutionInfo info = (SolutionInfo)item.Tag;
            // As with the bar buttons, the home panel comes to the front before the item is
            // dispatched.
            BringSolutionToFront(true);
            // Two fixed ids pick special actions: "picAdd" opens the add-module dialog and
            // "btnStrategyStudio" runs the research-mode click. Any other item is opened as a
            // solution.
            if (info.RoleSolutionID == "picAdd")
            {
                picAdd_Click(sender, e);
                return;
            }
            if (info.RoleSolutionID == "btnStrategyStudio")
            {
                btnStrategyStudio_Click(sender, e);
                // After the research-mode click, the item shows the other mode: "交易模式" while
                // pnlStrategy is on top, "投研模式" otherwise. The renamed entry is written back to
                // solutionControl so the next menu build shows the new text.
                item.Text = pnlStrategy.IsTopLevelShown ? "交易模式" : "投研模式";
                info.DisplayName = item.Text;
                this.solutionControl.UpdateMenuShownSolutons(info.SolutionID, info);
                return;
            }
            // With no environment selected or an empty entry, nothing is opened and the item stays
            // enabled.
            if (string.IsNullOrEmpty(this.solutionControl.SelectedEnvironmentSystemID) || info.IsNull)
            {
                return;
            }

            // Disabled so this item cannot open the same solution again from the open menu.
            item.Enabled = false;
            this.solutionControl.SolutionAction(info.RoleSolutionID, info.SolutionID);

            if (info.RoleSolutionID != this.solutionControl.SelectedSolution.RoleSolutionID)
            {
                this.solutionControl.SelectedSolution = info;
                SetSelectedSolution(info.RoleSolutionID);
            }
        }

        /// <summary>
        /// 弹出配置窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picAdd_Click(object sender, EventArgs e)
        {
            // Looks up the environment by the selected system id; an empty result ends the click
            // without a message.
            DTSEnvironmentInfo env = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(solutionControl.SelectedEnvironmentSystemID);
            if (env.IsNull) return;

            // An expired environment shows a message naming its host instead of opening the
            // dialog.
            if (!env.IsAvailable)
            {
                MessageBox.Show("环境【" + env.DTSHostName + "】已过期!", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Only one maintenance dialog is kept. An open one is activated and raised rather than
            // creating a second.
            if (m_MaintenanceDialog != null && !m_MaintenanceDialog.IsDisposed)
            {
                m_MaintenanceDialog.Activate();
                m_MaintenanceDialog.BringToFront();
            }
            else
            {
                string webURl = env.GDTSWebURL;
                // The service object comes from WebServices.Instance indexed by the environment's
                // service URL; the dialog also gets the environment's web URL.
                MaintenanceDialog dlg = new MaintenanceDialog(StrategyStudio.Common.WebServices.Instance[env.WebServicesURL], webURl);
                dlg.StartPosition = FormStartPosition.CenterParent;
                // FormClosed is attached before Show, so the field is cleared and the
                // solution-changed event is raised however the dialog closes.
                dlg.FormClosed += MaintenanceDialog_FormClosed;
                dlg.DtsSystemID = env.DTSSystemID;
                dlg.Show();
                // Stored after Show; MaintenanceDialog_FormClosed sets it back to null.
                m_MaintenanceDialog = dlg;
            }
        }

        /// <summary>
        /// 模块配置窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaintenanceDialog_FormClosed(object sender, EventArgs e)
        {
            // Cleared first, so the next add click creates a new dialog even when the sender is
            // not a MaintenanceDialog.
            m_MaintenanceDialog = null;
            MaintenanceDialog dlg = sender as MaintenanceDialog;

            if (dlg != null)
            {
                // Raises the solution-changed event with the system id the dialog was opened for.
                GlobalEventManager.OnSolutionChanged(new EnvironmentEventArgs(dlg.DtsSystemID));
            }
        }

        /// <summary>
        /// 设置菜单的可用性。
        /// </summary>
        /// <param name="enable"></param>
        private void EnabledMenuStrip(bool enable)
        {
            foreach (ToolStripItem item in this.menuStrip.Items)
            {
                // Only the selected item is hidden and shown again before its Enabled change;
                // every other item just gets Enabled set.
                if (item.Selected)
                {
                    item.Visible = false;
                    item.Visible = true;
                }
                item.Enabled = enable;
            }

        }

        /// <summary>
        /// 将设置的解决方案放置到最顶层。
        /// </summary>
        /// <param name="isTop"></param>
        private void BringSolutionToFront(bool isTop)
        {
            // Passing true shows pnlMainHome and false shows pnlStrategy. Each branch acts only
            // when the other panel's IsTopLevelShown is set, so asking for the panel already in
            // front does nothing.
            if (isTop)
            {
                if (this.pnlStrategy.IsTopLevelShown)
                {
                    this.pnlStrategy.IsTopLevelShown = false;
                    this.pnlStrategy.Visible = false;
                    // With the home panel in front, the menu strip is disabled and navigation is
                    // enabled. The strategy branch does the opposite and gives the arrows and
                    // refresh their disabled images.
                    EnabledMenuStrip(false);
                    this.pnlMainNavigate.Enabled = true;
                    this.pnlMainHome.Visible = true;
                    this.pnlMainHome.BringToFront();
                    this.pnlMainHome.IsTopLevelShown = true;
                    this.picNext.BackgroundImage = Properties.Resources.LeftArrowNormal;
                    this.picPrevious.BackgroundImage = Properties.Resources.RightArrowNormal;
                    this.picRefresh.BackgroundImage = Properties.Resources.RefreshNormal;
                }
            }
            else if (this.pnlMainHome.IsTopLevelShown)
            {
                // Only this branch holds drawing of the form during the switch.
                CommonFunction.BeginUpdateControl(this);
                this.pnlMainHome.IsTopLevelShown = false;
                this.pnlMainHome.Visible = false;
                EnabledMenuStrip(true);
                this.pnlMainNavigate.Enabled = false;
                this.pnlStrategy.Visible = true;
                this.pnlStrategy.BringToFront();
                this.pnlStrategy.IsTopLevelShown = true;

                this.picNext.BackgroundImage = Properties.Resources.LeftArrowDisable;
                this.picPrevious.BackgroundImage = Properties.Resources.RightArrowDisable;
                this.picRefresh.BackgroundImage = Properties.Resources.RefreshDisable;
                CommonFunction.EndUpdateControl(this);
            }
        }

        /// <summary>
        /// 展现解决方案窗体。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSolution_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c == null || c.Tag == null)
            {
                return;
            }
            var info = (SolutionInfo)c.Tag;
            //判定是否为默认赋值的解决方串。
            if (string.IsNullOrEmpty(solutionControl.SelectedEnvironmentSystemID) || info.IsNull)
            {
                return;
            }
            // Unlike the trading click, the panel switches only after the environment and entry
            // checks pass. A click with no environment leaves the current panel in front.
            BringSolutionToFront(true);

            this.solutionControl.SolutionAction(info.RoleSolutionID, info.SolutionID);

            if (info.RoleSolutionID != this.solutionControl.SelectedSolution.RoleSolutionID)
            {
                this.solutionControl.SelectedSolution = info;
                SetSelectedSolution(info.RoleSolutionID);
            }
        }

        /// <summary>
        /// 设置选中的解决方案
        /// </summary>
        /// <param name="solutionID"></param>
        private void SetSelectedSolution(string solutionID)
        {
            // Only ButtonEx children are repainted; splitters and pictures are skipped.
            foreach (Control ctl in this.pnlSolution.Controls)
            {
                if ((object)ctl is ButtonEx)
                {
                    ButtonEx btn = (object)ctl as ButtonEx;
                    // Matches on Name, which the bar sets to the RoleSolutionID. An empty id
                    // highlights only a button whose Name is empty.
                    if (btn.Name == solutionID)
                    {
                        btn.BackgroundImage = Properties.Resources.ButtonSelected;
                        btn.ForeColor = Color.FromArgb(230, 230, 230);
                    }
                    else
                    {
                        // A non-matching button gets the normal or the disabled look depending on
                        // Enabled, so disabled buttons keep their greyed look.
                        if (btn.Enabled)
                        {
                            btn.BackgroundImage = Properties.Resources.ButtonNormal;
                            btn.ForeColor = Color.FromArgb(72, 72, 72);
                        }
                        else
                        {
                            btn.BackgroundImage = Properties.Resources.ButtonDisable;
                            btn.ForeColor = Color.FromArgb(200, 200, 200);
                        }
                    }
                }
            }
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            // Toggles between maximized and normal through SetFormWindowState.
            if (WindowState != FormWindowState.Maximized)
            {
                SetFormWindowState(FormWindowState.Maximized);
            }
            else
            {
                SetFormWindowState(FormWindowState.Normal);
            }
        }

        private void pnlNnClient_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click toggles between maximized and normal; in any other state it does
            // nothing.
            if (WindowState == FormWindowState.Maximized)
            {
                SetFormWindowState(FormWindowState.Normal);
            }
            else if (WindowState == FormWindowState.Normal)
            {
                SetFormWindowState(FormWindowState.Maximized);
            }
        }

        private void pnlNnClient_MouseMove(object sender, MouseEventArgs e)
        {
            // canDragForm is set only by a single left press on a maximized form. The restore
            // waits for the first move, and MouseUp clears the flag, so a click without movement
            // leaves the form maximized.
            if (WindowState == FormWindowState.Maximized && canDragForm) 
            { 
                // Cleared before restoring, so later move events do not restore the form again.
                canDragForm = false;
                ReStoreForm();
                ReleaseCapture();
                // Starts the window drag once the form is already at its normal size.
                CommonFunction.SendMessage(this.Handle, 0x112, 0xF012, 0);
            }
        }

        private void pnlNnClient_MouseUp(object sender, MouseEventArgs e)
        {
            canDragForm = false;
        }

        /// <summary>
        /// Brings a maximized form back to its normal size, centred horizontally under the cursor
        /// and at the top of the work area, so a drag that began while maximized continues with the
        /// restored window.
        /// </summary>
        private void ReStoreForm()
        {
            //1.让最大化的窗体恢复到还原大小
            //获取窗体之前的Placement
            WindowPlacement wp = new WindowPlacement();
            wp.length = Marshal.SizeOf(wp);
            wp.flags = 7; /* WPF_RESTORETOMAXIMIZED | WPF_ASYNCWINDOWPLACEMENT | WPF_SETMINPOSITION */
            CommonFunction.GetWindowPlacement(this.Handle, ref wp);

            // The size comes from the normal-position rectangle that GetWindowPlacement fills in.
            int height = wp.rcNormalPosition_bottom - wp.rcNormalPosition_top;
            int width = wp.rcNormalPosition_right - wp.rcNormalPosition_left;
            wp.rcNormalPosition_top = 0;
            int halfWidth = width / 2;
            // Centres the window on the cursor; the top was already set to 0.
            int left = Control.MousePosition.X - halfWidth;

            //防止窗体超出屏幕可视范围。
            Rectangle rect = Screen.FromControl(this).WorkingArea;
            // Example: width 800 on a work area spanning 0 to 1920. Cursor X 100 gives left -300,
            // which is raised to 0. Cursor X 1900 gives left 1500, and 1500 + 800 = 2300 > 1920,
            // so left becomes 1120.
            if (left < rect.X)
            {
                left = rect.X;
            }
            if (left + width > rect.Right)
            {
                left = rect.Right - width;
            }

            wp.rcNormalPosition_left = left;

            //更新Placement
            SuspendLayout();
            CommonFunction.SetWindowPlacement(this.Handle, ref wp);
            // Applies the same bounds to the form's own layout after the native placement is set.
            SetBoundsCore(wp.rcNormalPosition_left, wp.rcNormalPosition_top, width, height, BoundsSpecified.All);

            //重置最大化按钮
            Padding = new Padding(SystemInformation.Border3DSize.Width);
            WindowState = FormWindowState.Normal;

            btnMax_MouseLeave(btnMax, System.EventArgs.Empty);

            ResumeLayout();
            Update();
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            // Minimizes the form through SetFormWindowState.
            SetFormWindowState(FormWindowState.Minimized);
        }

        private void pnlNnClient_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single left press starts a drag; double-clicks are handled by
            // pnlNnClient_MouseDoubleClick.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    // On a maximized form only the flag is set; the restore and the drag happen in
                    // pnlNnClient_MouseMove.
                    canDragForm = true;
                }
                else
                {
                    // On a non-maximized form the drag starts at once. SendMessage returns only
                    // after the message is handled, and RefreshSplitter runs after that.
                    ReleaseCapture();
                    CommonFunction.SendMessage(this.Handle, 0x112, 0xF012, 0);
                    this.solutionControl.RefreshSplitter();
                }
            }
        }

    }
}
