namespace LuaFrameWork.SMGui.CustomerControls
{
	partial class ExportForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel CdgvLayPanel
		{
			get
			{
				return this.cdgvLayPanel;
			}
			set
			{
				this.cdgvLayPanel = value;
			}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
			this.lbHideColumn = new System.Windows.Forms.ListBox();
			this.lbShowColumn = new System.Windows.Forms.ListBox();
			this.lblHideColumn = new System.Windows.Forms.Label();
			this.lblShowColumn = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnAllToShow = new System.Windows.Forms.Button();
			this.btnAllToHide = new System.Windows.Forms.Button();
			this.btnToHide = new System.Windows.Forms.Button();
			this.btnToShow = new System.Windows.Forms.Button();
			this.controlPanel1 = new System.Windows.Forms.Panel();
			this.btnCancel1 = new System.Windows.Forms.Button();
			this.btnComplete1 = new System.Windows.Forms.Button();
			this.btnNext1 = new System.Windows.Forms.Button();
			this.btnPre1 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.clbSortColumns = new System.Windows.Forms.CheckedListBox();
			this.btnDown2 = new System.Windows.Forms.Button();
			this.btnUp2 = new System.Windows.Forms.Button();
			this.btnAllToSort = new System.Windows.Forms.Button();
			this.btnAllToNotSort = new System.Windows.Forms.Button();
			this.btnToNotSort = new System.Windows.Forms.Button();
			this.btnToSort = new System.Windows.Forms.Button();
			this.controlPanel2 = new System.Windows.Forms.Panel();
			this.btnCancel2 = new System.Windows.Forms.Button();
			this.btnComplete2 = new System.Windows.Forms.Button();
			this.btnNext2 = new System.Windows.Forms.Button();
			this.btnPre2 = new System.Windows.Forms.Button();
			this.lblNotSortColumns = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbNotSortColumns = new System.Windows.Forms.ListBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtOtherChar = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
			this.rbOther = new System.Windows.Forms.RadioButton();
			this.rbComma = new System.Windows.Forms.RadioButton();
			this.rbSpace = new System.Windows.Forms.RadioButton();
			this.rbSemicolon = new System.Windows.Forms.RadioButton();
			this.rbTab = new System.Windows.Forms.RadioButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnCancel3 = new System.Windows.Forms.Button();
			this.btnComplete3 = new System.Windows.Forms.Button();
			this.btnNext3 = new System.Windows.Forms.Button();
			this.btnPre3 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.controlPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.controlPanel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbHideColumn
			// 
			this.lbHideColumn.AccessibleDescription = null;
			this.lbHideColumn.AccessibleName = null;
			resources.ApplyResources(this.lbHideColumn, "lbHideColumn");
			this.lbHideColumn.BackgroundImage = null;
			this.lbHideColumn.Font = null;
			this.lbHideColumn.FormattingEnabled = true;
			this.lbHideColumn.Name = "lbHideColumn";
			// 
			// lbShowColumn
			// 
			this.lbShowColumn.AccessibleDescription = null;
			this.lbShowColumn.AccessibleName = null;
			resources.ApplyResources(this.lbShowColumn, "lbShowColumn");
			this.lbShowColumn.BackgroundImage = null;
			this.lbShowColumn.Font = null;
			this.lbShowColumn.FormattingEnabled = true;
			this.lbShowColumn.Name = "lbShowColumn";
			// 
			// lblHideColumn
			// 
			this.lblHideColumn.AccessibleDescription = null;
			this.lblHideColumn.AccessibleName = null;
			resources.ApplyResources(this.lblHideColumn, "lblHideColumn");
			this.lblHideColumn.Font = null;
			this.lblHideColumn.Name = "lblHideColumn";
			// 
			// lblShowColumn
			// 
			this.lblShowColumn.AccessibleDescription = null;
			this.lblShowColumn.AccessibleName = null;
			resources.ApplyResources(this.lblShowColumn, "lblShowColumn");
			this.lblShowColumn.Font = null;
			this.lblShowColumn.Name = "lblShowColumn";
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.btnDown);
			this.panel1.Controls.Add(this.btnUp);
			this.panel1.Controls.Add(this.btnAllToShow);
			this.panel1.Controls.Add(this.btnAllToHide);
			this.panel1.Controls.Add(this.btnToHide);
			this.panel1.Controls.Add(this.btnToShow);
			this.panel1.Controls.Add(this.controlPanel1);
			this.panel1.Controls.Add(this.lblHideColumn);
			this.panel1.Controls.Add(this.lbShowColumn);
			this.panel1.Controls.Add(this.lblShowColumn);
			this.panel1.Controls.Add(this.lbHideColumn);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// btnDown
			// 
			this.btnDown.AccessibleDescription = null;
			this.btnDown.AccessibleName = null;
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.BackgroundImage = null;
			this.btnDown.Font = null;
			this.btnDown.Name = "btnDown";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.AccessibleDescription = null;
			this.btnUp.AccessibleName = null;
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.BackgroundImage = null;
			this.btnUp.Font = null;
			this.btnUp.Name = "btnUp";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnAllToShow
			// 
			this.btnAllToShow.AccessibleDescription = null;
			this.btnAllToShow.AccessibleName = null;
			resources.ApplyResources(this.btnAllToShow, "btnAllToShow");
			this.btnAllToShow.BackgroundImage = null;
			this.btnAllToShow.Font = null;
			this.btnAllToShow.Name = "btnAllToShow";
			this.btnAllToShow.UseVisualStyleBackColor = true;
			this.btnAllToShow.Click += new System.EventHandler(this.btnAllToShow_Click);
			// 
			// btnAllToHide
			// 
			this.btnAllToHide.AccessibleDescription = null;
			this.btnAllToHide.AccessibleName = null;
			resources.ApplyResources(this.btnAllToHide, "btnAllToHide");
			this.btnAllToHide.BackgroundImage = null;
			this.btnAllToHide.Font = null;
			this.btnAllToHide.Name = "btnAllToHide";
			this.btnAllToHide.UseVisualStyleBackColor = true;
			this.btnAllToHide.Click += new System.EventHandler(this.btnAllToHide_Click);
			// 
			// btnToHide
			// 
			this.btnToHide.AccessibleDescription = null;
			this.btnToHide.AccessibleName = null;
			resources.ApplyResources(this.btnToHide, "btnToHide");
			this.btnToHide.BackgroundImage = null;
			this.btnToHide.Font = null;
			this.btnToHide.Name = "btnToHide";
			this.btnToHide.UseVisualStyleBackColor = true;
			this.btnToHide.Click += new System.EventHandler(this.btnToHide_Click);
			// 
			// btnToShow
			// 
			this.btnToShow.AccessibleDescription = null;
			this.btnToShow.AccessibleName = null;
			resources.ApplyResources(this.btnToShow, "btnToShow");
			this.btnToShow.BackgroundImage = null;
			this.btnToShow.Font = null;
			this.btnToShow.Name = "btnToShow";
			this.btnToShow.UseVisualStyleBackColor = true;
			this.btnToShow.Click += new System.EventHandler(this.btnToShow_Click);
			// 
			// controlPanel1
			// 
			this.controlPanel1.AccessibleDescription = null;
			this.controlPanel1.AccessibleName = null;
			resources.ApplyResources(this.controlPanel1, "controlPanel1");
			this.controlPanel1.BackgroundImage = null;
			this.controlPanel1.Controls.Add(this.btnCancel1);
			this.controlPanel1.Controls.Add(this.btnComplete1);
			this.controlPanel1.Controls.Add(this.btnNext1);
			this.controlPanel1.Controls.Add(this.btnPre1);
			this.controlPanel1.Font = null;
			this.controlPanel1.Name = "controlPanel1";
			// 
			// btnCancel1
			// 
			this.btnCancel1.AccessibleDescription = null;
			this.btnCancel1.AccessibleName = null;
			resources.ApplyResources(this.btnCancel1, "btnCancel1");
			this.btnCancel1.BackgroundImage = null;
			this.btnCancel1.Font = null;
			this.btnCancel1.Name = "btnCancel1";
			this.btnCancel1.UseVisualStyleBackColor = true;
			this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
			// 
			// btnComplete1
			// 
			this.btnComplete1.AccessibleDescription = null;
			this.btnComplete1.AccessibleName = null;
			resources.ApplyResources(this.btnComplete1, "btnComplete1");
			this.btnComplete1.BackgroundImage = null;
			this.btnComplete1.Font = null;
			this.btnComplete1.Name = "btnComplete1";
			this.btnComplete1.UseVisualStyleBackColor = true;
			// 
			// btnNext1
			// 
			this.btnNext1.AccessibleDescription = null;
			this.btnNext1.AccessibleName = null;
			resources.ApplyResources(this.btnNext1, "btnNext1");
			this.btnNext1.BackgroundImage = null;
			this.btnNext1.Font = null;
			this.btnNext1.Name = "btnNext1";
			this.btnNext1.UseVisualStyleBackColor = true;
			this.btnNext1.Click += new System.EventHandler(this.btnNext1_Click);
			// 
			// btnPre1
			// 
			this.btnPre1.AccessibleDescription = null;
			this.btnPre1.AccessibleName = null;
			resources.ApplyResources(this.btnPre1, "btnPre1");
			this.btnPre1.BackgroundImage = null;
			this.btnPre1.Font = null;
			this.btnPre1.Name = "btnPre1";
			this.btnPre1.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.clbSortColumns);
			this.panel2.Controls.Add(this.btnDown2);
			this.panel2.Controls.Add(this.btnUp2);
			this.panel2.Controls.Add(this.btnAllToSort);
			this.panel2.Controls.Add(this.btnAllToNotSort);
			this.panel2.Controls.Add(this.btnToNotSort);
			this.panel2.Controls.Add(this.btnToSort);
			this.panel2.Controls.Add(this.controlPanel2);
			this.panel2.Controls.Add(this.lblNotSortColumns);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.lbNotSortColumns);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			// 
			// clbSortColumns
			// 
			this.clbSortColumns.AccessibleDescription = null;
			this.clbSortColumns.AccessibleName = null;
			resources.ApplyResources(this.clbSortColumns, "clbSortColumns");
			this.clbSortColumns.BackgroundImage = null;
			this.clbSortColumns.Font = null;
			this.clbSortColumns.FormattingEnabled = true;
			this.clbSortColumns.Name = "clbSortColumns";
			// 
			// btnDown2
			// 
			this.btnDown2.AccessibleDescription = null;
			this.btnDown2.AccessibleName = null;
			resources.ApplyResources(this.btnDown2, "btnDown2");
			this.btnDown2.BackgroundImage = null;
			this.btnDown2.Font = null;
			this.btnDown2.Name = "btnDown2";
			this.btnDown2.UseVisualStyleBackColor = true;
			this.btnDown2.Click += new System.EventHandler(this.btnDown2_Click);
			// 
			// btnUp2
			// 
			this.btnUp2.AccessibleDescription = null;
			this.btnUp2.AccessibleName = null;
			resources.ApplyResources(this.btnUp2, "btnUp2");
			this.btnUp2.BackgroundImage = null;
			this.btnUp2.Font = null;
			this.btnUp2.Name = "btnUp2";
			this.btnUp2.UseVisualStyleBackColor = true;
			this.btnUp2.Click += new System.EventHandler(this.btnUp2_Click);
			// 
			// btnAllToSort
			// 
			this.btnAllToSort.AccessibleDescription = null;
			this.btnAllToSort.AccessibleName = null;
			resources.ApplyResources(this.btnAllToSort, "btnAllToSort");
			this.btnAllToSort.BackgroundImage = null;
			this.btnAllToSort.Font = null;
			this.btnAllToSort.Name = "btnAllToSort";
			this.btnAllToSort.UseVisualStyleBackColor = true;
			this.btnAllToSort.Click += new System.EventHandler(this.btnAllToSort_Click);
			// 
			// btnAllToNotSort
			// 
			this.btnAllToNotSort.AccessibleDescription = null;
			this.btnAllToNotSort.AccessibleName = null;
			resources.ApplyResources(this.btnAllToNotSort, "btnAllToNotSort");
			this.btnAllToNotSort.BackgroundImage = null;
			this.btnAllToNotSort.Font = null;
			this.btnAllToNotSort.Name = "btnAllToNotSort";
			this.btnAllToNotSort.UseVisualStyleBackColor = true;
			this.btnAllToNotSort.Click += new System.EventHandler(this.btnAllToNotSort_Click);
			// 
			// btnToNotSort
			// 
			this.btnToNotSort.AccessibleDescription = null;
			this.btnToNotSort.AccessibleName = null;
			resources.ApplyResources(this.btnToNotSort, "btnToNotSort");
			this.btnToNotSort.BackgroundImage = null;
			this.btnToNotSort.Font = null;
			this.btnToNotSort.Name = "btnToNotSort";
			this.btnToNotSort.UseVisualStyleBackColor = true;
			this.btnToNotSort.Click += new System.EventHandler(this.btnToNotSort_Click);
			// 
			// btnToSort
			// 
			this.btnToSort.AccessibleDescription = null;
			this.btnToSort.AccessibleName = null;
			resources.ApplyResources(this.btnToSort, "btnToSort");
			this.btnToSort.BackgroundImage = null;
			this.btnToSort.Font = null;
			this.btnToSort.Name = "btnToSort";
			this.btnToSort.UseVisualStyleBackColor = true;
			this.btnToSort.Click += new System.EventHandler(this.btnToSort_Click);
			// 
			// controlPanel2
			// 
			this.controlPanel2.AccessibleDescription = null;
			this.controlPanel2.AccessibleName = null;
			resources.ApplyResources(this.controlPanel2, "controlPanel2");
			this.controlPanel2.BackgroundImage = null;
			this.controlPanel2.Controls.Add(this.btnCancel2);
			this.controlPanel2.Controls.Add(this.btnComplete2);
			this.controlPanel2.Controls.Add(this.btnNext2);
			this.controlPanel2.Controls.Add(this.btnPre2);
			this.controlPanel2.Font = null;
			this.controlPanel2.Name = "controlPanel2";
			// 
			// btnCancel2
			// 
			this.btnCancel2.AccessibleDescription = null;
			this.btnCancel2.AccessibleName = null;
			resources.ApplyResources(this.btnCancel2, "btnCancel2");
			this.btnCancel2.BackgroundImage = null;
			this.btnCancel2.Font = null;
			this.btnCancel2.Name = "btnCancel2";
			this.btnCancel2.UseVisualStyleBackColor = true;
			this.btnCancel2.Click += new System.EventHandler(this.btnCancel2_Click);
			// 
			// btnComplete2
			// 
			this.btnComplete2.AccessibleDescription = null;
			this.btnComplete2.AccessibleName = null;
			resources.ApplyResources(this.btnComplete2, "btnComplete2");
			this.btnComplete2.BackgroundImage = null;
			this.btnComplete2.Font = null;
			this.btnComplete2.Name = "btnComplete2";
			this.btnComplete2.UseVisualStyleBackColor = true;
			// 
			// btnNext2
			// 
			this.btnNext2.AccessibleDescription = null;
			this.btnNext2.AccessibleName = null;
			resources.ApplyResources(this.btnNext2, "btnNext2");
			this.btnNext2.BackgroundImage = null;
			this.btnNext2.Font = null;
			this.btnNext2.Name = "btnNext2";
			this.btnNext2.UseVisualStyleBackColor = true;
			this.btnNext2.Click += new System.EventHandler(this.btnNext2_Click);
			// 
			// btnPre2
			// 
			this.btnPre2.AccessibleDescription = null;
			this.btnPre2.AccessibleName = null;
			resources.ApplyResources(this.btnPre2, "btnPre2");
			this.btnPre2.BackgroundImage = null;
			this.btnPre2.Font = null;
			this.btnPre2.Name = "btnPre2";
			this.btnPre2.UseVisualStyleBackColor = true;
			this.btnPre2.Click += new System.EventHandler(this.btnPre2_Click);
			// 
			// lblNotSortColumns
			// 
			this.lblNotSortColumns.AccessibleDescription = null;
			this.lblNotSortColumns.AccessibleName = null;
			resources.ApplyResources(this.lblNotSortColumns, "lblNotSortColumns");
			this.lblNotSortColumns.Font = null;
			this.lblNotSortColumns.Name = "lblNotSortColumns";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// lbNotSortColumns
			// 
			this.lbNotSortColumns.AccessibleDescription = null;
			this.lbNotSortColumns.AccessibleName = null;
			resources.ApplyResources(this.lbNotSortColumns, "lbNotSortColumns");
			this.lbNotSortColumns.BackgroundImage = null;
			this.lbNotSortColumns.Font = null;
			this.lbNotSortColumns.FormattingEnabled = true;
			this.lbNotSortColumns.Name = "lbNotSortColumns";
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = null;
			this.panel3.AccessibleName = null;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackgroundImage = null;
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Font = null;
			this.panel3.Name = "panel3";
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.txtOtherChar);
			this.groupBox1.Controls.Add(this.rbOther);
			this.groupBox1.Controls.Add(this.rbComma);
			this.groupBox1.Controls.Add(this.rbSpace);
			this.groupBox1.Controls.Add(this.rbSemicolon);
			this.groupBox1.Controls.Add(this.rbTab);
			this.groupBox1.Font = null;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// txtOtherChar
			// 
			this.txtOtherChar.AccessibleDescription = null;
			this.txtOtherChar.AccessibleName = null;
			resources.ApplyResources(this.txtOtherChar, "txtOtherChar");
			this.txtOtherChar.BackgroundImage = null;
			this.txtOtherChar.Font = null;
			this.txtOtherChar.Name = "txtOtherChar";
			// 
			// rbOther
			// 
			this.rbOther.AccessibleDescription = null;
			this.rbOther.AccessibleName = null;
			resources.ApplyResources(this.rbOther, "rbOther");
			this.rbOther.BackgroundImage = null;
			this.rbOther.Font = null;
			this.rbOther.Name = "rbOther";
			this.rbOther.TabStop = true;
			this.rbOther.UseVisualStyleBackColor = true;
			// 
			// rbComma
			// 
			this.rbComma.AccessibleDescription = null;
			this.rbComma.AccessibleName = null;
			resources.ApplyResources(this.rbComma, "rbComma");
			this.rbComma.BackgroundImage = null;
			this.rbComma.Checked = true;
			this.rbComma.Font = null;
			this.rbComma.Name = "rbComma";
			this.rbComma.TabStop = true;
			this.rbComma.UseVisualStyleBackColor = true;
			// 
			// rbSpace
			// 
			this.rbSpace.AccessibleDescription = null;
			this.rbSpace.AccessibleName = null;
			resources.ApplyResources(this.rbSpace, "rbSpace");
			this.rbSpace.BackgroundImage = null;
			this.rbSpace.Font = null;
			this.rbSpace.Name = "rbSpace";
			this.rbSpace.TabStop = true;
			this.rbSpace.UseVisualStyleBackColor = true;
			// 
			// rbSemicolon
			// 
			this.rbSemicolon.AccessibleDescription = null;
			this.rbSemicolon.AccessibleName = null;
			resources.ApplyResources(this.rbSemicolon, "rbSemicolon");
			this.rbSemicolon.BackgroundImage = null;
			this.rbSemicolon.Font = null;
			this.rbSemicolon.Name = "rbSemicolon";
			this.rbSemicolon.TabStop = true;
			this.rbSemicolon.UseVisualStyleBackColor = true;
			// 
			// rbTab
			// 
			this.rbTab.AccessibleDescription = null;
			this.rbTab.AccessibleName = null;
			resources.ApplyResources(this.rbTab, "rbTab");
			this.rbTab.BackgroundImage = null;
			this.rbTab.Font = null;
			this.rbTab.Name = "rbTab";
			this.rbTab.TabStop = true;
			this.rbTab.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.AccessibleDescription = null;
			this.panel4.AccessibleName = null;
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.BackgroundImage = null;
			this.panel4.Controls.Add(this.btnCancel3);
			this.panel4.Controls.Add(this.btnComplete3);
			this.panel4.Controls.Add(this.btnNext3);
			this.panel4.Controls.Add(this.btnPre3);
			this.panel4.Font = null;
			this.panel4.Name = "panel4";
			// 
			// btnCancel3
			// 
			this.btnCancel3.AccessibleDescription = null;
			this.btnCancel3.AccessibleName = null;
			resources.ApplyResources(this.btnCancel3, "btnCancel3");
			this.btnCancel3.BackgroundImage = null;
			this.btnCancel3.Font = null;
			this.btnCancel3.Name = "btnCancel3";
			this.btnCancel3.UseVisualStyleBackColor = true;
			this.btnCancel3.Click += new System.EventHandler(this.btnCancel3_Click);
			// 
			// btnComplete3
			// 
			this.btnComplete3.AccessibleDescription = null;
			this.btnComplete3.AccessibleName = null;
			resources.ApplyResources(this.btnComplete3, "btnComplete3");
			this.btnComplete3.BackgroundImage = null;
			this.btnComplete3.Font = null;
			this.btnComplete3.Name = "btnComplete3";
			this.btnComplete3.UseVisualStyleBackColor = true;
			this.btnComplete3.Click += new System.EventHandler(this.btnComplete3_Click);
			// 
			// btnNext3
			// 
			this.btnNext3.AccessibleDescription = null;
			this.btnNext3.AccessibleName = null;
			resources.ApplyResources(this.btnNext3, "btnNext3");
			this.btnNext3.BackgroundImage = null;
			this.btnNext3.Font = null;
			this.btnNext3.Name = "btnNext3";
			this.btnNext3.UseVisualStyleBackColor = true;
			// 
			// btnPre3
			// 
			this.btnPre3.AccessibleDescription = null;
			this.btnPre3.AccessibleName = null;
			resources.ApplyResources(this.btnPre3, "btnPre3");
			this.btnPre3.BackgroundImage = null;
			this.btnPre3.Font = null;
			this.btnPre3.Name = "btnPre3";
			this.btnPre3.UseVisualStyleBackColor = true;
			this.btnPre3.Click += new System.EventHandler(this.btnPre3_Click);
			// 
			// ExportForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportForm";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.ExportForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.controlPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.controlPanel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.ListBox lbHideColumn;
		private System.Windows.Forms.ListBox lbShowColumn;
		private System.Windows.Forms.Label lblHideColumn;
		private System.Windows.Forms.Label lblShowColumn;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel controlPanel1;
		
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		
		private System.Windows.Forms.Button btnAllToShow;
		private System.Windows.Forms.Button btnAllToHide;
		private System.Windows.Forms.Button btnToHide;
		private System.Windows.Forms.Button btnToShow;
		private System.Windows.Forms.Button btnPre1;
		private System.Windows.Forms.Button btnNext1;
		private System.Windows.Forms.Button btnComplete1;
		private System.Windows.Forms.Button btnCancel1;
		private System.Windows.Forms.Panel panel2;
		
		private System.Windows.Forms.Button btnDown2;
		private System.Windows.Forms.Button btnUp2;
		
		private System.Windows.Forms.Button btnAllToSort;
		private System.Windows.Forms.Button btnAllToNotSort;
		private System.Windows.Forms.Button btnToNotSort;
		private System.Windows.Forms.Button btnToSort;
		private System.Windows.Forms.Panel controlPanel2;
		private System.Windows.Forms.Button btnCancel2;
		private System.Windows.Forms.Button btnComplete2;
		private System.Windows.Forms.Button btnNext2;
		private System.Windows.Forms.Button btnPre2;
		private System.Windows.Forms.Label lblNotSortColumns;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbNotSortColumns;
		private System.Windows.Forms.CheckedListBox clbSortColumns;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnCancel3;
		private System.Windows.Forms.Button btnComplete3;
		private System.Windows.Forms.Button btnNext3;
		private System.Windows.Forms.Button btnPre3;
		private System.Windows.Forms.RadioButton rbOther;
		private System.Windows.Forms.RadioButton rbComma;
		private System.Windows.Forms.RadioButton rbSpace;
		private System.Windows.Forms.RadioButton rbSemicolon;
		private System.Windows.Forms.RadioButton rbTab;
		private StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel cdgvLayPanel;
		private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtOtherChar;
	}
}
