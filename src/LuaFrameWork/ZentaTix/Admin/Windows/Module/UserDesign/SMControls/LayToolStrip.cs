/*
 * Builds the tool strip for one layout object and keeps it in step with that object's settings.
 * The constructor fills the strip only when the layout's GraphOrTable is "0". It then adds fixed
 * File and View dropdowns, a custom dropdown, and one button per distinct configured table action,
 * grouped by GroupID. Each button is stored under its ActionName in allToolStripDic so the
 * property-change handlers can find it again. InitEvents must be called after construction to
 * subscribe those handlers, and Dispose removes the same subscriptions before the base disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class LayToolStrip : ToolStrip
    {
        //Gui Information
        private Lay layInformation;
        private Table tableInformation;

        /// <summary>
        /// The three dropdowns are created with the control but only added to Items in the table
        /// branch of initFromXml; otherwise they stay detached.
        /// </summary>
        private ToolStripDropDownButton tsddFile = new ToolStripDropDownButton();
        private ToolStripDropDownButton tsddView = new ToolStripDropDownButton();
        public ToolStripDropDownButton tsddCustom = new ToolStripDropDownButton();
        ///与layInformation.Table.TableActionList对应
        private Dictionary<string, ToolStripButton> allToolStripDic = new Dictionary<string, ToolStripButton>();

        //初始化类日志
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created in InitializeComponent and disposed first in Dispose; nothing is added to it in
        /// this code.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposal first unhooks the handlers that InitEvents attached to the layout and its
        /// actions, then drops the local references. Only after that does it let the base ToolStrip
        /// dispose its items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            ///先主动释放控件的引用
            if (disposing && !IsDisposed)
            {
                // The IsDisposed check skips this block on a repeated Dispose call;
                // allToolStripDic is additionally null-checked because it is cleared and nulled
                // here.
                if (layInformation != null)
                {
                    // Removing a newly constructed delegate works because delegates with the same
                    // target and method compare equal, so this detaches the one added in
                    // InitEvents.
                    layInformation.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(LayInformation_PropertyChanged);
                    if (layInformation.Table != null && layInformation.Table.TableActionList != null)
                    {
                        foreach (CommonAction one in layInformation.Table.TableActionList)
                        {
                            if (one.RightMenuItem != null)
                            {
                                one.RightMenuItem.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(RightMenuItem_PropertyChanged);
                            }
                        }
                    }
                }
                // After these are nulled, RightMenuItem_PropertyChanged still guards tsddCustom
                // for null before touching its dropdown items.
                tsddFile = null;
                tsddView = null;
                tsddCustom = null;
                if(allToolStripDic != null)
                {
                    allToolStripDic.Clear();
                    allToolStripDic = null;
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// layInfo must be non-null; the strip is fully built here, but events are not subscribed
        /// until InitEvents is called.
        /// </summary>
        public LayToolStrip(Lay layInfo) : base()
        {
            InitializeComponent();

            this.layInformation = layInfo;
            initFromXml();
        }

        #region Property
        public Lay LayInformation
        {
            get { return layInformation; }
            set { layInformation = value; }
        }

        public Table TableInformation
        {
            get { return tableInformation; }
            set { tableInformation = value; }
        }

        #endregion

        /// <summary>
        /// Only a GraphOrTable value of exactly "0" builds content; any other value, including
        /// null, leaves the strip with no items and with the grip hidden.
        /// </summary>
        private void initFromXml()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;

            //如果是Table
            if (this.layInformation.GraphOrTable == "0")
            {
                // The File and View entries get no click handlers in this code; only their text,
                // and one item's Name, are set.
                tsddFile.Text = "文件";
                this.Items.Add(tsddFile);
                ToolStripMenuItem tsmiSaveAsTxt = new ToolStripMenuItem();
                tsmiSaveAsTxt.Text = "另存为txt文件";
                tsddFile.DropDownItems.Add(tsmiSaveAsTxt);

                ToolStripMenuItem tsmiSaveAsCsv = new ToolStripMenuItem();
                tsmiSaveAsCsv.Text = "另存为csv文件";
                tsddFile.DropDownItems.Add(tsmiSaveAsCsv);

                ToolStripMenuItem tsmiSaveAsExcel = new ToolStripMenuItem();
                tsmiSaveAsExcel.Text = "另存为Excel文件";
                tsddFile.DropDownItems.Add(tsmiSaveAsExcel);

                ToolStripMenuItem tsmiPrintTable = new ToolStripMenuItem();
                tsmiPrintTable.Text = "打印Table";
                tsddFile.DropDownItems.Add(tsmiPrintTable);

                tsddView.Text = "视图";
                this.Items.Add(tsddView);
                ToolStripMenuItem tsmiColumnVisible = new ToolStripMenuItem();
                tsmiColumnVisible.Text = "隐藏/显示列";
                tsddView.DropDownItems.Add(tsmiColumnVisible);
                ToolStripMenuItem tsmiColumnSort = new ToolStripMenuItem();
                tsmiColumnSort.Text = "排序";
                tsddView.DropDownItems.Add(tsmiColumnSort);
                ToolStripMenuItem tsmiColumnPosition = new ToolStripMenuItem();
                tsmiColumnPosition.Text = "位置属性";
                tsddView.DropDownItems.Add(tsmiColumnPosition);

                ToolStripMenuItem tsmiFillOrRevert = new ToolStripMenuItem();
                tsmiFillOrRevert.Name = "MenuItemFillOrRevert";
                tsmiFillOrRevert.Text = "全屏显示";
                tsddView.DropDownItems.Add(tsmiFillOrRevert);

                tsddCustom.Text = "功能";
                this.Items.Add(tsddCustom);
                // Custom items are built after tsddCustom is added, so the action buttons are
                // appended to Items after the three dropdowns.
                initCustomRightMenu();

                // ShowMenu controls the whole strip, while HideDropDownMenu below controls only
                // the three dropdowns, so action buttons stay visible when the dropdowns are
                // hidden.
                if (layInformation.ShowMenu)
                {
                    this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                }

                // This runs after initCustomRightMenu and so can turn tsddCustom back on even when
                // that method hid it for having no actions.
                if (!layInformation.HideDropDownMenu)
                {
                    this.tsddFile.Visible = true;
                    this.tsddView.Visible = true;
                    this.tsddCustom.Visible = true;
                }
                else
                {
                    this.tsddFile.Visible = false;
                    this.tsddView.Visible = false;
                    this.tsddCustom.Visible = false;
                }
            }
        }

        /// <summary>
        /// Collects actions with non-blank menu text into lists keyed by GroupID, then, group by
        /// group, sorts each list, creates toolbar buttons and matching dropdown entries, and puts
        /// separators between groups.
        /// </summary>
        private void initCustomRightMenu()
        {
            Dictionary<int, List<CommonAction>> dic = new Dictionary<int, List<CommonAction>>();
            if (layInformation.Table.TableActionList != null && layInformation.Table.TableActionList.Count > 0)
            {
                foreach (CommonAction one in layInformation.Table.TableActionList)
                {
                    // Actions with no RightMenuItem or blank text get no button and no
                    // allToolStripDic entry, so the change handlers later skip them even if their
                    // text becomes non-blank.
                    if (one.RightMenuItem != null && one.RightMenuItem.MenuItemText != null && one.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        if (!dic.ContainsKey(one.RightMenuItem.GroupID))
                        {
                            List<CommonAction> listTemp = new List<CommonAction>();
                            listTemp.Add(one);
                            dic.Add(one.RightMenuItem.GroupID, listTemp);
                        }
                        else
                        {
                            List<CommonAction> listTemp = dic[one.RightMenuItem.GroupID];
                            listTemp.Add(one);
                        }
                    }
                }
            }
            // When no action qualifies, the custom dropdown is hidden here and no buttons are
            // added.
            if (dic.Count > 0)
            {
                // countIndex counts processed groups so a separator goes after every group except
                // the last; with three groups, two separators are added.
                int countIndex = 0;
                foreach (int key in dic.Keys)
                {
                    countIndex++;
                    List<CommonAction> list = dic[key];
                    //排序
                    list.Sort(new CommonActionComparer());
                    // Only the first action of a run of equal OrderNO values in the sorted list
                    // gets a button; OrderNO values 1, 1, 2 produce two buttons. Starting at -1
                    // means a first action whose OrderNO is -1 is skipped too.
                    int leftRightTemp = -1;
                    foreach (CommonAction one in list)
                    {
                        if (leftRightTemp != one.RightMenuItem.OrderNO)
                        {
                            leftRightTemp = one.RightMenuItem.OrderNO;
                            ToolStripButton tsButton = new ToolStripButton();
                            // A new GUID gives each button a distinct Name whatever the action's
                            // text.
                            string uniqueName = Guid.NewGuid().ToString();
                            tsButton.Name = uniqueName;
                            tsButton.Text = one.RightMenuItem.MenuItemText;
                            tsButton.Tag = one;
                            tsButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                            tsButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                            // A non-empty ActionFilter makes the button start disabled; nothing in
                            // this class enables it again.
                            if (one.ActionFilter != null && one.ActionFilter.Length > 0)
                            {
                                tsButton.Enabled = false;
                            }
                            if (one.RightMenuItem.DisplayStyle == "IMAGE")
                            {
                                tsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            }
                            this.Items.Add(tsButton);
                            // The indexer overwrites, so if two buttons share an ActionName only
                            // the later one is reachable by the handlers; a null ActionName throws
                            // here.
                            allToolStripDic[one.ActionName] = tsButton;

                            // Icons are loaded from the Images folder under the application
                            // start-up path. With an icon set, DisplayStyle stays as chosen above.
                            // With no icon and style "IMAGE", the default keys.ico is used. With
                            // no icon and another style, the button shows ImageAndText with no
                            // image.
                            if (one.RightMenuItem.Icon != null && one.RightMenuItem.Icon.Length > 0)
                            {
                                try
                                {
                                    tsButton.Image = Image.FromFile(Application.StartupPath + @"\Images\" + one.RightMenuItem.Icon);
                                }
                                catch (Exception e)
                                {
                                    log.Debug(e.Message);
                                    // If the fallback file also fails to load, its exception is
                                    // not caught and escapes the constructor.
                                    tsButton.Image = Image.FromFile(Application.StartupPath + @"\Images\" + "keys.ico");
                                }
                            }
                            else if (one.RightMenuItem.DisplayStyle == "IMAGE")
                            {
                                tsButton.Image = Image.FromFile(Application.StartupPath + @"\Images\" + "keys.ico");
                            }

                            if (one.RightMenuItem.ShowInMenu)
                            {
                                tsButton.Visible = true;
                            }
                            else
                            {
                                tsButton.Visible = false;
                            }

                            // Dropdown entries exist only if HideDropDownMenu was false at
                            // construction; turning it off later only changes visibility and does
                            // not create them.
                            if (!layInformation.HideDropDownMenu)
                            {
                                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                                menuItem.Text = one.RightMenuItem.MenuItemText;
                                menuItem.Tag = one;
                                tsddCustom.DropDownItems.Add(menuItem);
                            }
                        }
                    }

                    if (countIndex != dic.Count)
                    {
                        ToolStripSeparator separate = new ToolStripSeparator();
                        tsddCustom.DropDownItems.Add(separate);
                    }
                }
            }
            else
            {
                tsddCustom.Visible = false;
            }
        }

        /// <summary>
        /// Must be called once after construction; each call adds another subscription, so calling
        /// it twice makes every change be handled twice.
        /// </summary>
        public void InitEvents()
        {
            this.LayInformation.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LayInformation_PropertyChanged);
            if (LayInformation.Table.TableActionList != null && LayInformation.Table.TableActionList.Count > 0)
            {
                foreach (CommonAction one in LayInformation.Table.TableActionList)
                {
                    if (one.RightMenuItem != null)
                    {
                        one.RightMenuItem.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RightMenuItem_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to ShowMenu and HideDropDownMenu; other property names are ignored.
        /// </summary>
        void LayInformation_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ShowMenu":
                    this.Visible =layInformation.ShowMenu; break;
                case "HideDropDownMenu":
                    // For a non-table layout these dropdowns were never added to the strip, so
                    // setting Visible has no visible effect.
                    this.tsddFile.Visible = !LayInformation.HideDropDownMenu;
                    this.tsddView.Visible = !LayInformation.HideDropDownMenu;
                    this.tsddCustom.Visible = !layInformation.HideDropDownMenu;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The sender is not used; for the changed property name, every qualifying action is
        /// rescanned and its controls refreshed, so a change on one item refreshes all of them.
        /// </summary>
        void RightMenuItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "MenuItemText":
                    // Text goes both to the button found by ActionName and to every custom
                    // dropdown entry whose Tag is an action with the same name.
                    if (layInformation.Table.TableActionList != null && layInformation.Table.TableActionList.Count > 0)
                    {
                        foreach (CommonAction one in layInformation.Table.TableActionList)
                        {
                            if (one.RightMenuItem != null && one.RightMenuItem.MenuItemText != null && one.RightMenuItem.MenuItemText.Trim().Length > 0)
                            {
                                //工具栏
                                if (allToolStripDic.ContainsKey(one.ActionName))
                                {
                                    allToolStripDic[one.ActionName].Text = one.RightMenuItem.MenuItemText;
                                }
                                //右键菜单
                                if (tsddCustom != null && tsddCustom.DropDownItems != null && tsddCustom.DropDownItems.Count > 0)
                                {
                                    // Separators have a null Tag and are skipped by the check
                                    // below.
                                    foreach (ToolStripItem item in tsddCustom.DropDownItems)
                                    {
                                        if (item != null && item.Tag != null && item.Tag is CommonAction)
                                        {
                                            CommonAction tempAction = item.Tag as CommonAction;
                                            if (tempAction.ActionName == one.ActionName)
                                            {
                                                item.Text = one.RightMenuItem.MenuItemText;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "ShowInMenu":
                    if (layInformation.Table.TableActionList != null && layInformation.Table.TableActionList.Count > 0)
                    {
                        foreach (CommonAction one in layInformation.Table.TableActionList)
                        {
                            if (one.RightMenuItem != null && one.RightMenuItem.MenuItemText != null && one.RightMenuItem.MenuItemText.Trim().Length > 0)
                            {
                                //工具栏 下拉菜单不需要这个属性 没有Visible
                                if (allToolStripDic.ContainsKey(one.ActionName))
                                {
                                    // Only toolbar buttons follow ShowInMenu; dropdown entries
                                    // keep their visibility.
                                    allToolStripDic[one.ActionName].Visible = one.RightMenuItem.ShowInMenu;
                                }
                            }
                        }
                    }
                    break;
                case "Icon":
                    if (layInformation.Table.TableActionList != null && layInformation.Table.TableActionList.Count > 0)
                    {
                        foreach (CommonAction one in layInformation.Table.TableActionList)
                        {
                            if (one.RightMenuItem != null && one.RightMenuItem.MenuItemText != null && one.RightMenuItem.MenuItemText.Trim().Length > 0)
                            {
                                //工具栏
                                if (allToolStripDic.ContainsKey(one.ActionName))
                                {
                                    // Unlike construction, only names ending in .ico, in any
                                    // letter case, are loaded; any other value, including empty or
                                    // null, clears the image below.
                                    if (one.RightMenuItem.Icon != null && one.RightMenuItem.Icon.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                                    {
                                        try
                                        {
                                            allToolStripDic[one.ActionName].Image = Image.FromFile(Application.StartupPath + @"\Images\" + one.RightMenuItem.Icon);
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Debug(ex.Message);
                                            allToolStripDic[one.ActionName].Image = Image.FromFile(Application.StartupPath + @"\Images\" + "keys.ico");
                                        }
                                    }
                                    else
                                    {
                                        // The DisplayStyle is left as it was, so an Image-only
                                        // button can end up showing nothing.
                                        allToolStripDic[one.ActionName].Image = null;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "DisplayStyle":
                    if (layInformation.Table.TableActionList != null && layInformation.Table.TableActionList.Count > 0)
                    {
                        foreach (CommonAction one in layInformation.Table.TableActionList)
                        {
                            if (one.RightMenuItem != null && one.RightMenuItem.MenuItemText != null && one.RightMenuItem.MenuItemText.Trim().Length > 0)
                            {
                                //工具栏
                                if (allToolStripDic.ContainsKey(one.ActionName))
                                {
                                    // DisplayStyle is compared case-insensitively here, but the
                                    // initial build matches only the exact "IMAGE". A null
                                    // DisplayStyle is treated as not "IMAGE".
                                    if (one.RightMenuItem.DisplayStyle != null && one.RightMenuItem.DisplayStyle.ToUpper() == "IMAGE")
                                    {
                                        allToolStripDic[one.ActionName].DisplayStyle = ToolStripItemDisplayStyle.Image;
                                    }
                                    else if (one.RightMenuItem.Icon != null && one.RightMenuItem.Icon.Trim().Length > 0)
                                    {
                                        // A style other than "IMAGE" shows text with the image
                                        // when an icon name is set. Otherwise it shows text only,
                                        // whereas construction used ImageAndText in that case.
                                        allToolStripDic[one.ActionName].DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                    }
                                    else
                                    {
                                        // Reached for a null or blank Icon, so the button shows
                                        // only its text even if an image is still assigned.
                                        allToolStripDic[one.ActionName].DisplayStyle = ToolStripItemDisplayStyle.Text;
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
