/*
 * Lets the user pick a WinForms control type from a checked list, shows a new instance of that
 * type in a PropertyGrid, and turns the property picked in the grid into a
 * SetProperty(scope,"Name","value") statement in the rich text box. Load fills the list and
 * attaches the text box's context menu, then Shown checks the first entry, and the list handlers
 * build the control through CreateControl4PropertyGrid into m_Control, which the grid handler
 * later reads. The statement either goes to the clipboard, or is stored in ScopeText and announced
 * through GenerateScopeEvent before the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace ZentaTix.Admin.Windows.Module.UserDesign
{
    /// <summary>
    /// 生成属性的语句
    /// </summary>
    public class PropertyBuilderForm : Form
    {
        /// <summary>
        /// Written to only by the catch branch of CreateControl4PropertyGrid.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 自定义事件
        /// <summary>
        /// 属性语句生成后确认要插入到剧本中事件
        /// </summary>
        public event EventHandler GenerateScopeEvent;
        #endregion

        #region MemberVariable

        /// <summary>
        /// Filled only when the insert button is clicked, just before GenerateScopeEvent is raised.
        /// </summary>
        private string scopeText = string.Empty;
        private MenuItem menuCopy;
        private MenuItem menuSeleclAll;
        private ContextMenu popUp;
        /// <summary>
        /// The control most recently built from the list; the grid shows it and the statement
        /// builder reads its current values, so it must be set before any grid selection is
        /// handled.
        /// </summary>
        private Control m_Control;

        private IContainer components;
        private SplitContainer splitContainer1;
        private ListView LV_ControlType;
        private ColumnHeader controlType;
        private SplitContainer splitContainer2;
        private PropertyGrid propertyGrid1;
        private RichTextBox RTB_PropertyString;
        private SplitContainer splitContainer3;
        private Button Btn_Copy;
        private Button btn_insert;

        #endregion

        #region CreateUserDesign

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertyBuilderForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Property

        /// <summary>
        /// 生成的属性语句
        /// </summary>
        public string ScopeText
        {
            get { return scopeText; }
            set { scopeText = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// 初始化控件类型列表控件，添加所有的控件类型列表
        /// </summary>
        private void InitialControlTypeList()
        {
            //添加控件类型到ListView
            ListViewItem buttonItem = new ListViewItem("Button");
            // Order matters: the Shown handler picks index 0, so Button is the default; every name
            // except the last two is resolved as a System.Windows.Forms type by reflection.
            this.LV_ControlType.Items.Add(buttonItem);

            ListViewItem labelitem = new ListViewItem("Label");
            this.LV_ControlType.Items.Add(labelitem);

            ListViewItem textboxItem = new ListViewItem("TextBox");
            this.LV_ControlType.Items.Add(textboxItem);

            ListViewItem radioitem = new ListViewItem("RadioButton");
            this.LV_ControlType.Items.Add(radioitem);

            ListViewItem paneitem = new ListViewItem("Panel");
            this.LV_ControlType.Items.Add(paneitem);

            ListViewItem groupItem = new ListViewItem("GroupBox");
            this.LV_ControlType.Items.Add(groupItem);

            ListViewItem combItem = new ListViewItem("ComboBox");
            this.LV_ControlType.Items.Add(combItem);

            ListViewItem datetimeItem = new ListViewItem("DateTimePicker");
            this.LV_ControlType.Items.Add(datetimeItem);

            ListViewItem numericItem = new ListViewItem("NumericUpDown");
            this.LV_ControlType.Items.Add(numericItem);

            ListViewItem rtextItem = new ListViewItem("RichTextBox");
            this.LV_ControlType.Items.Add(rtextItem);

            // This text and "Image" below have no matching System.Windows.Forms type and are
            // mapped by literal comparison in the catch of CreateControl4PropertyGrid, so renaming
            // one means changing both places.
            ListViewItem webBrowserItem = new ListViewItem("HTML显示控件");
            this.LV_ControlType.Items.Add(webBrowserItem);

            ListViewItem ImageItem = new ListViewItem("Image");
            this.LV_ControlType.Items.Add(ImageItem);
        }

        /// <summary>
        /// 为富文本框初始化上下文菜单
        /// </summary>
        private void InitialConextMenu4RichTextBox()
        {
            popUp = new ContextMenu();
            menuCopy = new MenuItem();
            menuSeleclAll = new MenuItem();

            // Index sets the menu order: select-all first, copy second.
            this.menuSeleclAll.Index = 0;
            this.menuSeleclAll.Text = "全选 ";
            this.menuSeleclAll.Click += new EventHandler(this.menuSeleclAll_Click);

            this.menuCopy.Index = 1;
            this.menuCopy.Text = "复制 ";
            this.menuCopy.Click += new EventHandler(this.menuCopy_Click);

            popUp.MenuItems.Add(menuSeleclAll);
            popUp.MenuItems.Add(menuCopy);
            // The menu acts on the whole statement box, which holds a single generated line.
            this.RTB_PropertyString.ContextMenu = popUp; 

        }
        //全选处理
        private void menuSeleclAll_Click(object sender, EventArgs e)
        {
            this.RTB_PropertyString.SelectAll();
        }
        //复制处理
        private void menuCopy_Click(object sender, EventArgs e)
        {
            this.RTB_PropertyString.Copy();
        }
        /// <summary>
        /// 控件类型选择触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LV_ControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selected item is handled, so with several selected the last one processed
            // decides m_Control.
            for (int i = 0; i < this.LV_ControlType.Items.Count; i++)
            {
                if (this.LV_ControlType.Items[i].Selected)
                {
                    string text = this.LV_ControlType.Items[i].Text;
                    this.LV_ControlType.Items[i].Selected = true;
                    // When this changes the check state it raises ItemCheck, which unchecks the
                    // other entries, clears the statement and builds the control as well.
                    this.LV_ControlType.Items[i].Checked = true;
                    CreateControl4PropertyGrid(text);
                }
            }
           

        }
        /// <summary>
        /// PropertyBuilderForm窗体Load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyBuilderForm_Load(object sender, EventArgs e)
        {
            // Clears the placeholder text the designer assigns to the box.
            RTB_PropertyString.Text = "";

            // Must run before Shown, which indexes Items[0]; Load always precedes Shown.
            InitialControlTypeList();

            InitialConextMenu4RichTextBox();
        }
        /// <summary>
        /// 列表内容选得检查改变后的处理，选中当前的检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LV_ControlType_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, and only a new check is handled, so
            // unchecking an entry leaves the grid on its last control; the unchecks made below
            // re-enter this handler with Unchecked and are ignored.
            if (e.NewValue == CheckState.Checked)
            {
                foreach (ListViewItem item in LV_ControlType.CheckedItems)
                {
                    if (e.Index != item.Index)
                    {
                        item.Checked = false;
                    }
                }

                // The old statement belonged to the previous control type.
                RTB_PropertyString.Text = "";

                LV_ControlType.Items[e.Index].Selected = true;
                CreateControl4PropertyGrid(LV_ControlType.Items[e.Index].Text);
            }
        }
        /// <summary>
        /// 根据每个控件的文本创建一个属性列表
        /// </summary>
        /// <param name="controlTypeText">类型文本</param>
        private void CreateControl4PropertyGrid(string controlTypeText)
        {
            // The type name is built by prefixing the namespace, e.g. "Button" becomes
            // System.Windows.Forms.Button; with throwOnError true and case ignored, an unknown
            // name throws into the catch instead of yielding null.
            Assembly asm = typeof(System.Windows.Forms.Form).Assembly;

            try
            {
                //根据指定的控件名称创建一个具体的实例，比如Button，这里是用反射
                Type type = asm.GetType("System.Windows.Forms." + controlTypeText, true, true);
                // Needs a public parameterless constructor, and the type must derive from Control
                // or the cast throws; both cases land in the catch.
                this.m_Control = (Control)Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                //为HTML控件添加WebBrowser
                if (controlTypeText == "HTML显示控件")
                {
                    this.m_Control = new WebBrowser();
                }
                else if (controlTypeText == "Image")
                {
                    this.m_Control = new PictureBox();
                }
                else
                {
                    // For any other failure m_Control keeps its previous value (null at first), so
                    // the grid below shows the earlier control again.
                    MessageBox.Show(e.Message);
                    log.Error(e);
                }
            }          

            //设置PropertyGrid的SelectObect的属性等于控件的类型实例=>就显示它的属性列表和事件列表
            this.propertyGrid1.SelectedObject = this.m_Control;
        }
        /// <summary>
        /// 具体某个属性列表中的某个属性选中的变化处理的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            //属性的描述的为NULL的话就直接返回
            if (e.NewSelection.PropertyDescriptor == null)
            {
                // Rows such as category headers have no descriptor; the statement box keeps its
                // current text.
                return;
            }

            // Selecting Text, for example, starts the statement as SetProperty(scope,"Text"," and
            // each branch below appends the value and closing quote.
            string text = "SetProperty(scope,\"" + e.NewSelection.PropertyDescriptor.Name + "\",\"";
            //根据属性名获取当前控件实例具体的属性信息
            PropertyInfo property = null;
            // Lookup is by the descriptor's name on m_Control's runtime type; when no public
            // property matches, the box keeps its old text.
            if ((property = GetPropertyInfo(m_Control, e.NewSelection.PropertyDescriptor.Name)) == null)
            {
                return;
            }

            //属性的当前值
            object currentValue = property.GetValue(this.m_Control, null);

            // Several types get a fixed sample value instead of the current one: every bool
            // becomes "True" even if the property is false.
            if (property.PropertyType == typeof(bool))
            {
                text += "True\")";
            }
            else if (property.PropertyType == typeof(Color))
            {
                text += "RGB(0,0,0)\")";
            }
            else if (property.PropertyType == typeof(Font))
            {
                FontConverter fontConverter = new FontConverter();

                // Uses the control's Font, not the selected property's value, so any Font-typed
                // property yields the control's font string.
                string fontText = fontConverter.ConvertToString(this.m_Control.Font);
                text = text + fontText + "\")";
            }
            else if (property.PropertyType == typeof(System.Drawing.Size))
            {
                // Any Size-typed property uses the control's own Width and Height, e.g. 75 wide
                // and 23 high gives "75,23".
                string sizeText = this.m_Control.Width.ToString() + "," + this.m_Control.Height.ToString();
                text = text + sizeText + "\")";
            }
            else if (property.PropertyType == typeof(Point))
            {
                // Likewise any Point property uses Left and Top, not the selected value.
                string pointText = this.m_Control.Left.ToString() + "," + this.m_Control.Top.ToString();
                text = text + pointText + "\")";
            }
            else if (property.PropertyType == typeof(decimal))
            {
                text += "10.0\")";
            }
            else if (property.PropertyType == typeof(DateTime))
            {
                text += "2012-03-01 13:00:00\")";
            }
            else if (property.PropertyType == typeof(DockStyle))
            {
                text += "Fill\")";
            }
            else if (property.PropertyType == typeof(double))
            {
                text += "10.0\")";
            }
            else if (property.PropertyType == typeof(int))
            {
                text += "10\")";
            }
            else if (property.PropertyType == typeof(string))
            {
                text += "text1\")";
            }
            else if (property.PropertyType == typeof(ComboBox.ObjectCollection))
            {
                text += "item1;item2;\")";
            }
            else if (currentValue != null)  //经过前面各种情况处理后，对于当前值不为NULL的情况
            {
                // Types without a branch use the current value's ToString, so an enum property
                // other than DockStyle yields its member name.
                text = text + currentValue.ToString() + "\")";
            }
            else
            {
                // A null value gives an empty third argument: SetProperty(scope,"Name","").
                text += "\")";
            }

            //赋值用户选择的脚本语句到剧本语言富文本框中
            RTB_PropertyString.Text = text;
        }
        /// <summary>
        /// 根据控件得到控件的属性信息
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="name">控件属性名</param>
        /// <returns></returns>
        private PropertyInfo GetPropertyInfo(Control control,string name)
        {           
            // Case-sensitive lookup of a public instance property.
            return control.GetType().GetProperty(name);
        }
        
        /// <summary>
        /// 复制刚才生成的属性和值语句
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Copy_Click(object sender, EventArgs e)
        {
            // Empty text is not copied, but the form closes either way; the button's DialogResult
            // is Cancel, so the caller sees Cancel.
            if (!string.IsNullOrEmpty(this.RTB_PropertyString.Text))
            {
                System.Windows.Forms.Clipboard.SetText(this.RTB_PropertyString.Text);
            }
            this.Close();
        }
        /// <summary>
        /// 插入属性语句到剧本中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_insert_Click(object sender, EventArgs e)
        {
            // Set before raising the event so subscribers can read the statement from the sender;
            // the event args passed are null.
            this.ScopeText = this.RTB_PropertyString.Text;

            if (GenerateScopeEvent != null)
            {
                GenerateScopeEvent(this, null);
            }
            // The button already carries OK, and it is also the AcceptButton, so Enter inserts
            // too.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 按键按下事件，处理ESC 退出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyBuilderForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape even while a child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        /// <summary>
        /// 窗口显示后，默认选中UI控件
        /// </summary>
        private void PropertyBuilderForm_Shown(object sender, EventArgs e)
        {
            //默认显示Button控件的属性列表
            LV_ControlType.Items[0].Selected = true;
            LV_ControlType.Items[0].Checked = true;
        }

        
        #endregion

        #region Designer

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three nested splitters: the type list on the left, the property grid top right,
        /// and the buttons over the statement box bottom right, and wires every handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.LV_ControlType = new ListView();
            this.controlType = new ColumnHeader();
            this.splitContainer2 = new SplitContainer();
            this.propertyGrid1 = new PropertyGrid();
            this.splitContainer3 = new SplitContainer();
            this.btn_insert = new Button();
            this.Btn_Copy = new Button();
            this.RTB_PropertyString = new RichTextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.LV_ControlType);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(635, 527);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 0;
            // 
            // LV_ControlType
            // 
            this.LV_ControlType.CheckBoxes = true;
            this.LV_ControlType.Columns.AddRange(new ColumnHeader[] { this.controlType });
            this.LV_ControlType.Dock = DockStyle.Fill;
            this.LV_ControlType.Location = new Point(0, 0);
            this.LV_ControlType.Name = "LV_ControlType";
            this.LV_ControlType.Size = new System.Drawing.Size(183, 527);
            this.LV_ControlType.TabIndex = 0;
            this.LV_ControlType.UseCompatibleStateImageBehavior = false;
            this.LV_ControlType.View = View.Details;
            this.LV_ControlType.SelectedIndexChanged += new EventHandler(this.LV_ControlType_SelectedIndexChanged);
            this.LV_ControlType.ItemCheck += new ItemCheckEventHandler(this.LV_ControlType_ItemCheck);
            // 
            // controlType
            // 
            this.controlType.Text = "控件类型";
            this.controlType.Width = 180;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.propertyGrid1);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(448, 527);
            this.splitContainer2.SplitterDistance = 299;
            this.splitContainer2.TabIndex = 0;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.Location = new Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(448, 299);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(this.propertyGrid1_SelectedGridItemChanged);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.btn_insert);
            this.splitContainer3.Panel1.Controls.Add(this.Btn_Copy);
            this.splitContainer3.Panel2.Controls.Add(this.RTB_PropertyString);
            this.splitContainer3.Size = new System.Drawing.Size(448, 224);
            this.splitContainer3.SplitterDistance = 32;
            this.splitContainer3.TabIndex = 1;
            // 
            // btn_insert
            // 
            this.btn_insert.DialogResult = DialogResult.OK;
            this.btn_insert.ForeColor = Color.Blue;
            this.btn_insert.Location = new Point(340, 3);
            this.btn_insert.Name = "btn_insert";
            this.btn_insert.Size = new System.Drawing.Size(96, 23);
            this.btn_insert.TabIndex = 1;
            this.btn_insert.Text = "插入属性和值";
            this.btn_insert.UseVisualStyleBackColor = true;
            this.btn_insert.Click += new EventHandler(this.btn_insert_Click);
            // 
            // Btn_Copy
            // 
            this.Btn_Copy.DialogResult = DialogResult.Cancel;
            this.Btn_Copy.Location = new Point(5, 4);
            this.Btn_Copy.Name = "Btn_Copy";
            this.Btn_Copy.Size = new System.Drawing.Size(96, 23);
            this.Btn_Copy.TabIndex = 0;
            this.Btn_Copy.Text = "复制到剪贴板";
            this.Btn_Copy.UseVisualStyleBackColor = true;
            this.Btn_Copy.Click += new EventHandler(this.Btn_Copy_Click);
            // 
            // RTB_PropertyString
            // 
            this.RTB_PropertyString.Dock = DockStyle.Fill;
            this.RTB_PropertyString.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.RTB_PropertyString.Location = new Point(0, 0);
            this.RTB_PropertyString.Name = "RTB_PropertyString";
            this.RTB_PropertyString.Size = new System.Drawing.Size(448, 188);
            this.RTB_PropertyString.TabIndex = 0;
            this.RTB_PropertyString.Text = "aaa";
            // 
            // PropertyBuilderForm
            // 
            this.AcceptButton = this.btn_insert;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Btn_Copy;
            this.ClientSize = new System.Drawing.Size(635, 527);
            this.Controls.Add(this.splitContainer1);
            this.KeyPreview = true;
            this.Name = "PropertyBuilderForm";
            this.Text = "Property Builder";
            this.Load += new EventHandler(this.PropertyBuilderForm_Load);
            this.Shown += new EventHandler(this.PropertyBuilderForm_Shown);
            this.KeyDown += new KeyEventHandler(this.PropertyBuilderForm_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
