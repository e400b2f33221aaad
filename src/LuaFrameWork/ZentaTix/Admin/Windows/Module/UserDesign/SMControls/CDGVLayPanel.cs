/*
 * Hosts a CustomerDataGridView under a title band that is painted with the layout's name, font and
 * colour, and adds a toolbar above it. The constructor builds the font, widens the left and top
 * padding for the title, creates the grid, makes it the table's current grid and then calls
 * ReloadToolStrip. ReloadToolStrip clears or creates the toolbar through GetTableToolStrip. It
 * adds fixed File and View drop-downs unless they are hidden, then calls initCustomRightMenu,
 * which adds buttons and "功能" entries built from the table's actions grouped by GroupID. Resize
 * recomputes the right and bottom padding from percentages, and Dispose releases the grid and the
 * menu objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CDGVLayPanel : CustomPanel
    {
        #region class Fields

        private int  layID = int.MinValue;

        /// <summary>
        /// These are percentages of the panel's width and height that the Resize handler turns into
        /// right and bottom padding. The default of 0 removes any right or bottom padding on the
        /// first resize.
        /// </summary>
        public int paddingRightPec = 0;
        public int paddingBottomPec = 0;

        /// <summary>
        /// The panel creates this grid and disposes it in Dispose.
        /// </summary>
        private CustomerDataGridView cdgv ;

        public CustomerDataGridView Cdgv
        {
            get {
                return cdgv;
            }
            set {
                cdgv = value;
            }
        }

        /// <summary>
        /// 定制菜单
        /// </summary>
        public ToolStripDropDownButton tsddCustom = new ToolStripDropDownButton();

        #endregion

        #region 构造函数

        /// <summary>
        /// Title text, font and padding are set before the grid is docked, so the Fill grid sits
        /// inside the enlarged padding. ReloadToolStrip runs last because it needs cdgv to exist.
        /// </summary>
        public CDGVLayPanel(Lay layInfo,string tableID)
        {
            InitializeComponent();

            layID = layInfo.LayID;

            FontStyle fontStyle = FontStyle.Regular;

            // Only the bold and italic flags are carried over; any other text style becomes
            // Regular.
            if (layInfo.DrawTxtfont.Bold)
                fontStyle = fontStyle | FontStyle.Bold;
            if (layInfo.DrawTxtfont.Italic)
                fontStyle = fontStyle | FontStyle.Italic;

            Font fontIns = new Font(layInfo.DrawTxtfont.Type,layInfo.DrawTxtfont.Size,fontStyle);

            DrawTxtFont = fontIns;
            DrawTxtColor = layInfo.DrawTxtfont.Color;
            LayName = layInfo.LayName;


            int paddingLeft = this.Padding.Left;
            int paddingTop = this.Padding.Top;
            int paddingRight = this.Padding.Right;
            int paddingBottom = this.Padding.Bottom;

            // These values are added to the existing padding, not put in its place. For example,
            // Left 3 plus LeftBlank 10 gives 13, and the top grows by TitleHeight to leave room
            // for the painted title.
            paddingLeft += layInfo.Table.LeftBlank;
            paddingTop += layInfo.Table.TitleHeight;

            this.Padding = new Padding(paddingLeft, paddingTop, paddingRight, paddingBottom);

            cdgv = new CustomerDataGridView(layInfo.Table);
            cdgv.LayInformation = layInfo;
            // This sets a back-reference so code holding the Lay can reach this panel.
            cdgv.LayInformation.CDGVLayPanel = this;
            cdgv.BackgroundColor = layInfo.BgColor;
            cdgv.RowTemplate.DefaultCellStyle.BackColor = layInfo.BgColor;

            cdgv.Dock = DockStyle.Fill;


            // Any earlier live grid for this table is disposed before the table is pointed at the
            // new one, so the table refers to a single grid.
            if (layInfo.Table.DataGridViewControl != null && !layInfo.Table.DataGridViewControl.IsDisposed)
            {
                layInfo.Table.DataGridViewControl.Dispose();
                layInfo.Table.DataGridViewControl = null;
            }

            layInfo.Table.DataGridViewControl = cdgv;

            this.Controls.Add(cdgv);
            // With the grid at the front of the z-order it is docked last, so Fill takes the space
            // left after the other docked controls.
            cdgv.BringToFront();

            ReloadToolStrip(layInfo);
        }

        /// <summary>
        /// Called by the constructor and can be called again to rebuild the toolbar for a changed
        /// Lay. The grid's layout info and back-reference are reset first, because
        /// initCustomRightMenu reads the actions from cdgv.LayInformation.
        /// </summary>
        public void ReloadToolStrip(Lay layInfo)
        {
            cdgv.LayInformation = layInfo;
            cdgv.LayInformation.CDGVLayPanel = this;

            if (layInfo.ShowMenu)
            {
                // Guarantees an empty toolbar, either new or cleared, before any items are added,
                // so a rebuild does not duplicate entries.
                GetTableToolStrip();
                menu.Visible = true;
                // With HideDropDownMenu set, File, View and 功能 are left out, but
                // initCustomRightMenu still adds the icon buttons.
                if (!layInfo.HideDropDownMenu)
                {
                    #region 文件

                    ToolStripDropDownButton tsddToFile = new ToolStripDropDownButton();
                    tsddToFile.Text = "文件";
                    menu.Items.Add(tsddToFile);

                    ToolStripMenuItem toTxtFile = new ToolStripMenuItem();
                    toTxtFile.Text = "另存为txt文件";
                    tsddToFile.DropDownItems.Add(toTxtFile);

                    ToolStripMenuItem toCsvFile = new ToolStripMenuItem();
                    toCsvFile.Text = "另存为csv文件";
                    tsddToFile.DropDownItems.Add(toCsvFile);

                    ToolStripMenuItem toExcelFile = new ToolStripMenuItem();
                    toExcelFile.Text = "另存为Excel文件";
                    tsddToFile.DropDownItems.Add(toExcelFile);

                    ToolStripMenuItem printTable = new ToolStripMenuItem();
                    printTable.Text = "打印Table";
                    tsddToFile.DropDownItems.Add(printTable);

                    #endregion

                    #region 视图

                    ToolStripDropDownButton tsddToView = new ToolStripDropDownButton();
                    tsddToView.Text = "视图";
                    menu.Items.Add(tsddToView);

                    ToolStripMenuItem hideShowCol = new ToolStripMenuItem();
                    hideShowCol.Text = "隐藏/显示列";
                    tsddToView.DropDownItems.Add(hideShowCol);

                    ToolStripMenuItem sortCol = new ToolStripMenuItem();
                    sortCol.Text = "排序";
                    tsddToView.DropDownItems.Add(sortCol);

                    ToolStripMenuItem orderCol = new ToolStripMenuItem();
                    orderCol.Text = "位置属性";
                    tsddToView.DropDownItems.Add(orderCol);

                    // This creates a new item on every rebuild and stores it in the field that
                    // Dispose releases.
                    MenuItemFillOrRevert = new ToolStripMenuItem();
                    MenuItemFillOrRevert.Name = "MenuItemFillOrRevert";
                    MenuItemFillOrRevert.Text = "全屏显示";
                    tsddToView.DropDownItems.Add(MenuItemFillOrRevert);

                    #endregion

                    #region 功能

                    // tsddCustom is the same object across rebuilds; GetTableToolStrip empties its
                    // entries before it is added again.
                    tsddCustom.Text = "功能";
                    menu.Items.Add(tsddCustom);

                    #endregion
                }

                initCustomRightMenu();
            }
            else
            {
                // The toolbar is only hidden, not removed, so a later reload with ShowMenu set
                // reuses it.
                if (menu != null)
                {
                    menu.Visible = false;
                }
            }    
        }

        /// <summary>
        /// 防止切换表格时菜单 删除
        /// </summary>
        public void GetTableToolStrip()
        {
            // On the first call the toolbar is created and docked at the top. Later calls clear
            // its contents so ReloadToolStrip can refill it.
            if (menu == null)
            {
                menu = new ToolStrip();
                menu.GripStyle = ToolStripGripStyle.Hidden;
                this.Controls.Add(menu);
                menu.BringToFront();
                menu.Dock = System.Windows.Forms.DockStyle.Top;

                // The grid is brought back in front of the new toolbar so the toolbar keeps the
                // top strip and the grid fills the rest.
                cdgv.BringToFront();
            }
            else
            {
                // ToolStripMenuItem entries are cleared here; tsddCustom is kept across reloads,
                // so its old entries are cleared as well.
                tsddCustom.DropDownItems.Clear();
                foreach (ToolStripItem tsdd in menu.Items)
                {
                    if (tsdd is ToolStripMenuItem)
                    {
                        ((ToolStripMenuItem)tsdd).DropDownItems.Clear();
                    }
                }

                menu.Items.Clear();
            }
        }
    
        /// <summary>
        /// 初始化定制菜单
        /// </summary>
        private void initCustomRightMenu()
        {
            // Actions are grouped by RightMenuItem.GroupID. Actions with no menu item, or whose
            // text is null or only spaces, are skipped.
            Dictionary<int, List<CommonAction>> commonActionDict = new Dictionary<int, List<CommonAction>>();

            List<CommonAction> caList;

            if (cdgv.LayInformation != null && cdgv.LayInformation.Table != null && cdgv.LayInformation.Table.TableActionList != null
                    && cdgv.LayInformation.Table.TableActionList.Count > 0)
            {
                foreach (CommonAction ca in cdgv.LayInformation.Table.TableActionList)
                {
                    if (ca.RightMenuItem != null && ca.RightMenuItem.MenuItemText != null && ca.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        if (!commonActionDict.ContainsKey(ca.RightMenuItem.GroupID))
                        {
                            caList = new List<CommonAction>();
                            caList.Add(ca);
                            commonActionDict.Add(ca.RightMenuItem.GroupID, caList);
                        }
                        else
                        {
                            List<CommonAction> tmpList = commonActionDict[ca.RightMenuItem.GroupID];
                            tmpList.Add(ca);
                        }
                    }
                }
            }

            // With no qualifying actions the 功能 drop-down is hidden, even when it was added to the
            // toolbar.
            if (commonActionDict.Count > 0)
            {
                tsddCustom.Visible = true;
                // This counts the groups handled so far, so a separator can be added after every
                // group except the last.
                int groupCount = 0;
                foreach (int i in commonActionDict.Keys)
                {
                    groupCount++;
                    List<CommonAction> tmpList = commonActionDict[i];

                    // The list is sorted with CommonActionComparer before the OrderNO check below,
                    // which compares each action only with the one just before it.
                    tmpList.Sort(new CommonActionComparer());

                    int osrOld = -1;
                    foreach (CommonAction commnAction in tmpList)
                    {
                        // Within a group, only the first action of each run of equal OrderNO
                        // values creates items. For example, OrderNO values 1, 1, 2 produce items
                        // for the first and third actions. Because osrOld starts at -1, a first
                        // action with OrderNO -1 produces nothing.
                        if (osrOld != commnAction.RightMenuItem.OrderNO)
                        {
                            osrOld = commnAction.RightMenuItem.OrderNO;

                            // ShowInMenu controls only the toolbar button; the drop-down entry
                            // below depends on HideDropDownMenu instead.
                            if (commnAction.RightMenuItem.ShowInMenu)
                            {
                                #region 图标按钮

                                ToolStripButton tsiBut = new ToolStripButton();

                                // A new Guid gives each button a distinct Name, and Tag carries
                                // the action itself.
                                string but_name = Guid.NewGuid().ToString();
                                tsiBut.Name = but_name;
                                tsiBut.Text = commnAction.RightMenuItem.MenuItemText;
                                tsiBut.Tag = commnAction;
                                tsiBut.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                tsiBut.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                // A button whose action has a non-empty ActionFilter starts
                                // disabled; this method never enables it again.
                                if (commnAction.ActionFilter != null && commnAction.ActionFilter.Length > 0)
                                {
                                    tsiBut.Enabled = false;
                                }

                                // "IMAGE" gives an image-only button; any other value keeps image
                                // and text.
                                if (commnAction.RightMenuItem.DisplayStyle == "IMAGE")
                                {
                                    tsiBut.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                }

                                this.menu.Items.Add(tsiBut);

                                if (commnAction.RightMenuItem.Icon != null && commnAction.RightMenuItem.Icon.Length > 0)
                                {
                                    try
                                    {
                                        // Icons load from the Images folder under the
                                        // application's startup path. Image.FromFile throws when a
                                        // file is missing or unreadable, and the catch then falls
                                        // back to keys.ico.
                                        tsiBut.Image = Image.FromFile(Application.StartupPath + "\\Images\\" + commnAction.RightMenuItem.Icon);
                                    }
                                    catch
                                    {/*有的是测试用,有图标不存在不显示图片*/
                                        tsiBut.Image = Image.FromFile(Application.StartupPath + "\\Images\\" + "keys.ico");
                                    }
                                }
                                else if (commnAction.RightMenuItem.DisplayStyle == "IMAGE")
                                {
                                    // An image-only button with no icon named still gets keys.ico,
                                    // so it does not appear blank.
                                    tsiBut.Image = Image.FromFile(Application.StartupPath + "\\Images\\" + "keys.ico");
                                }

                                #endregion
                            }

                            // Drop-down entries are added to tsddCustom even when it was not put
                            // on the toolbar because HideDropDownMenu is set.
                            if (!cdgv.LayInformation.HideDropDownMenu)
                            {
                                #region 二级菜单

                                ToolStripMenuItem tsmiTmp = new ToolStripMenuItem();
                                tsmiTmp.Text = commnAction.RightMenuItem.MenuItemText;
                                tsmiTmp.Tag = commnAction;

                                tsddCustom.DropDownItems.Add(tsmiTmp);

                                #endregion
                            }
                        }
                    }

                    // Example: with 3 groups, separators follow groups 1 and 2 but not group 3.
                    if (groupCount != commonActionDict.Count)
                    {
                        ToolStripSeparator tss = new ToolStripSeparator();
                        tsddCustom.DropDownItems.Add(tss);
                    }
                }
            }
            else
            {
                tsddCustom.Visible = false;
            }
        }
        #endregion

        #region Paint

        private string layName = string.Empty;

        public string LayName
        {
            get { return layName; }
            set { layName = value; }
        }

        private Font drawTxtFont = null;

        public Font DrawTxtFont
        {
            get { return drawTxtFont; }
            set { drawTxtFont = value; }
        }

        private System.Drawing.Color drawTxtColor = Color.Empty;

        public System.Drawing.Color DrawTxtColor
        {
            get { return drawTxtColor; }
            set { drawTxtColor = value; }
        }

        /// <summary>
        /// Draws LayName in the title band that the top padding reserves, left-aligned at
        /// Padding.Left. It falls back to the panel's own Font when no font was set.
        /// </summary>
        private void CDGVLayPanel_Paint(object sender, PaintEventArgs e)
        {
            string ins = this.LayName != null ? this.LayName : string.Empty;
            Font font = this.DrawTxtFont != null ? this.DrawTxtFont : this.Font;

            // Centres the text vertically in the band using integer division. For example,
            // Padding.Top 30 and font height 16 give (30 − 16) / 2 = 7. A font taller than the
            // band gives a negative value, and nothing is drawn.
            int startY = (this.Padding.Top - font.Height) / 2;

            //防止当绘制的字的高度足够高时,不一定能够完整显示
            if (startY >= 0)
            {
                // The brush is disposed in finally so it is released even if DrawString throws.
                SolidBrush sb = new SolidBrush(this.DrawTxtColor);
                try
                {
                    e.Graphics.DrawString(ins, font, sb, new Point(this.Padding.Left, startY));
                }
                finally
                {
                    if (sb != null)
                    {
                        sb.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Resize

        private void CDGVLayPanel_Resize(object sender, EventArgs e)
        {
            // Left and top padding are kept, while right and bottom are recomputed as whole-number
            // percentages. For example, width 500 at 10 gives 50, and width 99 at 10 gives 9
            // because the division truncates.
            this.Padding = new Padding(this.Padding.Left, this.Padding.Top, (this.Width * paddingRightPec) / 100, (this.Height * paddingBottomPec) / 100);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Besides the designer components, this releases the grid and the toolbar objects the
        /// panel created. Each field is set to null after disposal, so a repeated call skips it.
        /// base.Dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                if (cdgv != null)
                {
                    cdgv.Dispose();
                    cdgv = null;
                }
                if (MenuItemFillOrRevert != null)
                {
                    MenuItemFillOrRevert.Dispose();
                    MenuItemFillOrRevert = null;
                }
                if (tsddCustom != null)
                {
                    // Entries are removed from the drop-down before it is disposed.
                    tsddCustom.DropDownItems.Clear();
                    tsddCustom.Dispose();
                    tsddCustom = null;
                }
                if (menu != null)
                {
                    menu.Items.Clear();
                    menu.Dispose();
                    menu = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.ToolStripMenuItem MenuItemFillOrRevert;
        private System.Windows.Forms.ToolStrip menu;

        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Hooks the Resize and Paint handlers inside a suspended layout block.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CDGVLayPanel
            // 
            this.Resize += new System.EventHandler(this.CDGVLayPanel_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CDGVLayPanel_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
