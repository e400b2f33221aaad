/*
 * A modal editor for one Y axis of a chart layer: it loads a CoordinateY into its controls, and on
 * apply it rebuilds that axis from the controls and writes it back. The caller constructs it with
 * the layer and its current axis, then sets ParentControl, GroupID and LeftOrRight before the user
 * clicks apply. SaveResult replaces the axis object on the layer and mirrors the grid settings
 * onto the opposite axis. It then applies axis space and visibility to every layer in the group,
 * persists both axes of each of those layers to XML, and asks the editor control to reset the
 * group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using UserDesign.SMGui;
using DesignView.CustomControls;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
	public class CoordinateYDialog : NewBaseDialog
	{
		/// <summary>
		/// Group passed to GetLayListOfGroup when saving; stays -1 unless the caller sets GroupID.
		/// </summary>
		private int groupID = -1;

        /// <summary>
        /// Must hold a GraphEditorControl by the time SaveResult runs, since it is cast with as and
        /// then used directly.
        /// </summary>
        private object parentControl;
        
        /// <summary>
        /// Scale-label font, read back by SaveResult. This 9pt default is kept if the axis has no
        /// font and the user never picks one.
        /// </summary>
        private Font scaleFont = new Font("宋体", 9);

        /// <summary>
        /// Reticle tip font, with the same default-and-override rule as scaleFont.
        /// </summary>
        private Font tipFont = new Font("宋体", 9);

        /// <summary>
        /// Holds the axis passed in until SaveResult, which replaces it with a freshly built
        /// CoordinateY.
        /// </summary>
        private UserDesign.SMGui.Common.CoordinateY coordinateY;

        private Lay lay;

        /// <summary>
        /// True edits the left Y axis and false the right; it decides which Graph property
        /// SaveResult writes.
        /// </summary>
        private bool leftOrRight;
		/// <summary>
		/// Designer-created controls; only InitInterface, SaveResult and the event handlers below
		/// read them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSubmit;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblTipFont;
		private UserDesign.SMGui.CustomerControls.CustomColorButton ccbTipFontColor;
		private System.Windows.Forms.Label label8;
		private UserDesign.SMGui.CustomerControls.CustomColorButton ccbTipBgColor;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private UserDesign.SMGui.CustomerControls.CustomColorButton ccbFontColor;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TrackBar tbAxisSpace;
		private System.Windows.Forms.RadioButton rbInVisible;
		private System.Windows.Forms.RadioButton rbVisible;
		private System.Windows.Forms.Label lblScaleFont;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label1;
		private UserDesign.SMGui.CustomerControls.CustomColorButton ccbScaleColor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rdoGridInVisible;
		private System.Windows.Forms.RadioButton rdoGridVisible;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private UserDesign.SMGui.CustomerControls.CustomColorButton cbGridColor;
		private System.Windows.Forms.Label lblA;
		private System.Windows.Forms.TrackBar tbLineWidth;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.TrackBar tbAlpha;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lblC;
		private System.Windows.Forms.TrackBar tbGridInterval;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox dbLineType;
		private System.Windows.Forms.Label label16;

		public CoordinateYDialog(Lay lay, UserDesign.SMGui.Common.CoordinateY cdY)
		{
			this.InitializeComponent();
			this.ShowIcon = true;
			this.Icon = StrategyStudio.Properties.Resources.BRIVIFEN_Icon_New;
			this.lay = lay;
			this.coordinateY = cdY;
			// These labels first show the dialog's own font; InitInterface overwrites them when
			// the axis or its tip carries a font.
			this.lblScaleFont.Text = "字体:"+this.Font.FontFamily+"　字号:"+this.Font.Size;
			this.lblTipFont.Text = "字体:"+this.Font.FontFamily+"　字号:"+this.Font.Size;
			this.InitInterface();
		}

		public object ParentControl
		{
			get
			{
				return this.parentControl;
			}
			set
			{
				this.parentControl = value;
			}
		}

        public void InitInterface()
		{
			// Each null check below leaves the designer defaults in place for a missing font, tip
			// or grid. Every TrackBar.Value assignment throws ArgumentOutOfRangeException if the
			// stored value lies outside the bar's range (0..100 for axis space and alpha, 0..10
			// for width and interval).
			this.ccbScaleColor.CenterColor = this.coordinateY.Color;
			if (this.coordinateY.Font != null)
			{
				this.ccbFontColor.CenterColor = this.coordinateY.Font.Color;
				this.lblScaleFont.Text = "字体:"+this.coordinateY.Font.FontFamilyName+"　字号:"+this.coordinateY.Font.Size+" "+(this.coordinateY.Font.Bold?"粗体":"")+" "+(this.coordinateY.Font.Italic ? "斜体" : "");
				this.scaleFont = StringHandler.ProcessCustomFontOriginal(this.coordinateY.Font);
			}
			this.tbAxisSpace.Value = this.coordinateY.AxisSpace;
			this.label4.Text = this.coordinateY.AxisSpace.ToString();
			if (this.coordinateY.Visible)
			{
				this.rbVisible.Checked = true;
				this.rbInVisible.Checked = false;
			}
			else
			{
				this.rbVisible.Checked = false;
				this.rbInVisible.Checked = true;
			}
            // Defaults to the second line-type entry; only a grid whose LineType is 0 switches to
            // the first, so any other stored type reads back as index 1.
            this.dbLineType.SelectedIndex = 1;
			if (this.coordinateY.ReticleTip != null)
			{
				this.ccbTipBgColor.CenterColor = this.coordinateY.ReticleTip.TipColor;
				if(this.coordinateY.ReticleTip.TipFont!=null)
				{
					this.lblTipFont.Text = "字体:"+this.coordinateY.ReticleTip.TipFont.FontFamilyName+"　字号:"+this.coordinateY.ReticleTip.TipFont.Size+" "+(this.coordinateY.ReticleTip.TipFont.Bold?"粗体":"")+" "+(this.coordinateY.ReticleTip.TipFont.Italic?"斜体":"");
					this.ccbTipFontColor.CenterColor = this.coordinateY.ReticleTip.TipFont.Color;
					this.tipFont =StringHandler.ProcessCustomFontOriginal(this.coordinateY.ReticleTip.TipFont);
				}
			}
			if (this.coordinateY.Grid != null)
			{
				this.cbGridColor.CenterColor = this.coordinateY.Grid.LineColor;
				this.tbGridInterval.Value = this.coordinateY.Grid.Interval;
				this.tbLineWidth.Value = this.coordinateY.Grid.LineWidth;
				this.tbAlpha.Value = this.coordinateY.Grid.Alpha;
				if (this.coordinateY.Grid.Display)
				{
					this.rdoGridVisible.Checked = true;
					this.rdoGridInVisible.Checked = false;
				}
				else
				{
					this.rdoGridVisible.Checked = false;
					this.rdoGridInVisible.Checked = true;
				}
				if (this.coordinateY.Grid.LineType == 0)
				{
					this.dbLineType.SelectedIndex = 0;
				}
				this.lblA.Text = this.coordinateY.Grid.LineWidth.ToString();
				this.lblB.Text = this.coordinateY.Grid.Alpha.ToString();
				this.lblC.Text = this.coordinateY.Grid.Interval.ToString();
			}
		}

        public int GroupID
		{
			get
			{
				return this.groupID;
			}
			set
			{
				this.groupID = value;
			}
		}

		/// <summary>
		/// The setter also sets the window caption, so it can be set after construction without
		/// reloading the controls.
		/// </summary>
		public bool LeftOrRight
		{
			get
			{
				return this.leftOrRight;
			}
			set
			{
				this.leftOrRight = value;
				if (this.leftOrRight)
				{
					this.Text = "左Y轴设置";
					return;
				}
				this.Text = "右Y轴设置";
			}
		}

        public void SaveResult()
		{
			// A new object is built instead of editing the loaded one, so every field not set
			// below starts at CoordinateY's defaults.
			this.coordinateY = new UserDesign.SMGui.Common.CoordinateY();
			if (this.leftOrRight)
			{
                this.lay.Graph.CoordinateLeftY = this.coordinateY;
			}
			else
			{
                this.lay.Graph.CoordinateRightY = this.coordinateY;
			}
			this.coordinateY.Color = this.ccbScaleColor.CenterColor;
			UserDesign.SMGui.Common.CustomFont customFont = new UserDesign.SMGui.Common.CustomFont();
			this.coordinateY.Font = customFont;
			this.coordinateY.Font.Color = this.ccbFontColor.CenterColor;
			this.coordinateY.Font.FontFamilyName = this.scaleFont.FontFamily.Name;
			this.coordinateY.Font.Type = new FontFamily(this.scaleFont.FontFamily.Name);
			this.coordinateY.Font.Bold = this.scaleFont.Bold;
			this.coordinateY.Font.Italic = this.scaleFont.Italic;
            // The chosen size is stored scaled by 3/4, with RealSize keeping the truncated
            // original; a 12pt pick stores Size 9 and RealSize 12, and 10.5pt stores 7.875 and 10.
            this.coordinateY.Font.Size = this.scaleFont.Size * 3.0f / 4.0f;
            this.coordinateY.Font.RealSize = (int)this.scaleFont.Size;

			UserDesign.SMGui.Common.ReticleTip reticleTip = new UserDesign.SMGui.Common.ReticleTip();
			this.coordinateY.ReticleTip = reticleTip;
			this.coordinateY.ReticleTip.TipColor = this.ccbTipBgColor.CenterColor;
			UserDesign.SMGui.Common.CustomFont customFont2 = new UserDesign.SMGui.Common.CustomFont();
			this.coordinateY.ReticleTip.TipFont = customFont2;
			this.coordinateY.ReticleTip.TipFont.Color = this.ccbTipFontColor.CenterColor;
			this.coordinateY.ReticleTip.TipFont.FontFamilyName = this.tipFont.FontFamily.Name;
			this.coordinateY.ReticleTip.TipFont.Type = new FontFamily(this.tipFont.FontFamily.Name);
			this.coordinateY.ReticleTip.TipFont.Bold = this.tipFont.Bold;
			this.coordinateY.ReticleTip.TipFont.Italic = this.tipFont.Italic;
            this.coordinateY.ReticleTip.TipFont.Size = this.tipFont.Size*3.0f/4.0f;
            this.coordinateY.ReticleTip.TipFont.RealSize = (int)this.tipFont.Size;

			UserDesign.SMGui.Common.Grid grid = new UserDesign.SMGui.Common.Grid();
			this.coordinateY.Grid = grid;
			this.coordinateY.Grid.Display = this.rdoGridVisible.Checked;
			this.coordinateY.Grid.LineColor = this.cbGridColor.CenterColor;
			// An empty colour from the colour button falls back to red.
			if (this.coordinateY.Grid.LineColor == Color.Empty)
			{
				this.coordinateY.Grid.LineColor = Color.Red;
			}
			this.coordinateY.Grid.LineWidth = this.tbLineWidth.Value;
			this.coordinateY.Grid.Interval = this.tbGridInterval.Value;
			this.coordinateY.Grid.LineType = this.dbLineType.SelectedIndex;
			this.coordinateY.Grid.Alpha = this.tbAlpha.Value;
			// The same grid settings go into a separate Grid on the opposite axis of this layer,
			// so both Y axes end up with identical grid values.
			if (this.leftOrRight)
			{
				UserDesign.SMGui.Common.Grid grid2 = new UserDesign.SMGui.Common.Grid();
                this.lay.Graph.CoordinateRightY.Grid = grid2;
				this.lay.Graph.CoordinateRightY.Grid.Display = this.rdoGridVisible.Checked;
				this.lay.Graph.CoordinateRightY.Grid.LineColor = this.cbGridColor.CenterColor;
				if (this.lay.Graph.CoordinateRightY.Grid.LineColor == Color.Empty)
				{
					this.lay.Graph.CoordinateRightY.Grid.LineColor = Color.Red;
				}
				this.lay.Graph.CoordinateRightY.Grid.LineWidth = this.tbLineWidth.Value;
				this.lay.Graph.CoordinateRightY.Grid.Interval = this.tbGridInterval.Value;
				this.lay.Graph.CoordinateRightY.Grid.LineType = this.dbLineType.SelectedIndex;
				this.lay.Graph.CoordinateRightY.Grid.Alpha = this.tbAlpha.Value;
			}
			else
			{
				UserDesign.SMGui.Common.Grid grid3 = new UserDesign.SMGui.Common.Grid();
                this.lay.Graph.CoordinateLeftY.Grid = grid3;
				this.lay.Graph.CoordinateLeftY.Grid.Display = this.rdoGridVisible.Checked;
				this.lay.Graph.CoordinateLeftY.Grid.LineColor = this.cbGridColor.CenterColor;
				if (this.lay.Graph.CoordinateLeftY.Grid.LineColor == Color.Empty)
				{
					this.lay.Graph.CoordinateLeftY.Grid.LineColor = Color.Red;
				}
				this.lay.Graph.CoordinateLeftY.Grid.LineWidth = this.tbLineWidth.Value;
				this.lay.Graph.CoordinateLeftY.Grid.Interval = this.tbGridInterval.Value;
				this.lay.Graph.CoordinateLeftY.Grid.LineType = this.dbLineType.SelectedIndex;
				this.lay.Graph.CoordinateLeftY.Grid.Alpha = this.tbAlpha.Value;
			}
			if (this.leftOrRight)
			{
				// Binds the new axis to its named child node under the graph's XML node; the name
				// follows leftOrRight.
				this.coordinateY.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(this.lay.Graph.ObjectXmlNode, "CoordinateLeftY");
			}
			else
			{
				this.coordinateY.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(this.lay.Graph.ObjectXmlNode, "CoordinateRightY");
			}
            // Layers in the group that lack the edited axis get a reference to this same
            // CoordinateY object, so they share it. AxisSpace and Visible are then set on whatever
            // axis each layer holds, which is the only place these two values are written.
            List<Lay> layListOfGroup = (this.parentControl as GraphEditorControl).GetLayListOfGroup(this.groupID);
			foreach (Lay current in layListOfGroup)
			{
				if (this.leftOrRight)
				{
					if (current.Graph.CoordinateLeftY == null)
					{
						current.Graph.CoordinateLeftY = this.coordinateY;
					}
					current.Graph.CoordinateLeftY.AxisSpace = this.tbAxisSpace.Value;
					current.Graph.CoordinateLeftY.Visible = this.rbVisible.Checked;
				}
				else
				{
					if (current.Graph.CoordinateRightY == null)
					{
						current.Graph.CoordinateRightY = this.coordinateY;
					}
					current.Graph.CoordinateRightY.AxisSpace = this.tbAxisSpace.Value;
					current.Graph.CoordinateRightY.Visible = this.rbVisible.Checked;
				}
			}
			// Runs after the first loop so every layer already holds its updated axis. Any axis
			// still missing is created empty and bound to the graph's own XML node rather than a
			// named child, and then both axes are written out.
			foreach (Lay current2 in layListOfGroup)
			{
				if (current2.Graph.CoordinateLeftY == null)
				{
					current2.Graph.CoordinateLeftY = new UserDesign.SMGui.Common.CoordinateY();
					current2.Graph.CoordinateLeftY.ObjectXmlNode = current2.Graph.ObjectXmlNode;
				}
				current2.Graph.CoordinateLeftY.WriteXmlNode();
				if (current2.Graph.CoordinateRightY == null)
				{
					current2.Graph.CoordinateRightY = new UserDesign.SMGui.Common.CoordinateY();
					current2.Graph.CoordinateRightY.ObjectXmlNode = current2.Graph.ObjectXmlNode;
				}
				current2.Graph.CoordinateRightY.WriteXmlNode();
			}
            (this.parentControl as GraphEditorControl).ResetLayGroup();
		}

		/// <summary>
		/// Closes without touching the layer, so every control change is discarded.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Saves before closing, because SaveResult reads the controls.
		/// </summary>
		private void btnSubmit_Click(object sender, EventArgs e)
		{
			this.SaveResult();
			base.Close();
		}

		/// <summary>
		/// Picks the scale font. fontDialog1 is shared with the tip-font picker, so it opens
		/// showing whichever font was last chosen in either one.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			if (this.fontDialog1.ShowDialog() == DialogResult.OK)
			{
				this.scaleFont = this.fontDialog1.Font;
				this.lblScaleFont.Text = "字体:"+this.scaleFont.FontFamily.Name+"　字号:"+this.scaleFont.Size+" "+(this.scaleFont.Bold?"粗体":"")+" "+(this.scaleFont.Italic?"斜体":"");
			}
		}

		/// <summary>
		/// Picks the tip font through the same shared dialog.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (this.fontDialog1.ShowDialog() == DialogResult.OK)
			{
				this.tipFont = this.fontDialog1.Font;
				this.lblTipFont.Text = "字体:"+this.tipFont.FontFamily.Name+"　字号:"+this.tipFont.Size+" "+(this.tipFont.Bold?"粗体":"")+" "+(this.tipFont.Italic?"斜体":"");
			}
		}

		/// <summary>
		/// Each ValueChanged handler keeps the number label beside its slider current;
		/// InitInterface sets these labels directly as well.
		/// </summary>
		private void tbAxisSpace_ValueChanged(object sender, EventArgs e)
		{
			this.label4.Text = this.tbAxisSpace.Value.ToString();
		}

		private void tbLineWidth_ValueChanged(object sender, EventArgs e)
		{
			this.lblA.Text = this.tbLineWidth.Value.ToString();
		}

		private void tbAlpha_ValueChanged(object sender, EventArgs e)
		{
			this.lblB.Text = this.tbAlpha.Value.ToString();
		}

		private void tbGridInterval_ValueChanged(object sender, EventArgs e)
		{
			this.lblC.Text = this.tbGridInterval.Value.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so this guard skips it and only
			// the base disposal runs.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout has three groups: axis settings, tip settings and grid settings. The
		/// interval slider is created disabled, so the grid interval saved is always the loaded or
		/// default value. The default slider values match the initial label texts.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.btnSubmit = new Button();
			this.groupBox2 = new GroupBox();
			this.lblTipFont = new Label();
			this.ccbTipFontColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
			this.label8 = new Label();
			this.ccbTipBgColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
			this.button2 = new Button();
			this.label6 = new Label();
			this.groupBox1 = new GroupBox();
			this.label4 = new Label();
			this.ccbFontColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
			this.label2 = new Label();
			this.tbAxisSpace = new TrackBar();
			this.rbInVisible = new RadioButton();
			this.rbVisible = new RadioButton();
			this.lblScaleFont = new Label();
			this.label5 = new Label();
			this.button3 = new Button();
			this.label1 = new Label();
			this.ccbScaleColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
			this.label3 = new Label();
			this.fontDialog1 = new FontDialog();
			this.groupBox3 = new GroupBox();
			this.dbLineType = new ComboBox();
			this.label16 = new Label();
			this.lblC = new Label();
			this.tbGridInterval = new TrackBar();
			this.label14 = new Label();
			this.lblB = new Label();
			this.tbAlpha = new TrackBar();
			this.label13 = new Label();
			this.lblA = new Label();
			this.tbLineWidth = new TrackBar();
			this.label10 = new Label();
			this.label9 = new Label();
			this.cbGridColor = new UserDesign.SMGui.CustomerControls.CustomColorButton();
			this.rdoGridInVisible = new RadioButton();
			this.rdoGridVisible = new RadioButton();
			this.label7 = new Label();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.tbAxisSpace).BeginInit();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.tbGridInterval).BeginInit();
			((ISupportInitialize)this.tbAlpha).BeginInit();
			((ISupportInitialize)this.tbLineWidth).BeginInit();
			base.SuspendLayout();
			this.btnCancel.Location = new Point(0x1b4, 0x208);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(0x4b, 0x17);
			this.btnCancel.TabIndex = 0x18;
			this.btnCancel.Text = "取消(&E)";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.btnSubmit.Location = new Point(0x163, 0x208);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new Size(0x4b, 0x17);
			this.btnSubmit.TabIndex = 0x17;
			this.btnSubmit.Text = "应用(&U)";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
			this.groupBox2.Controls.Add(this.lblTipFont);
			this.groupBox2.Controls.Add(this.ccbTipFontColor);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.ccbTipBgColor);
			this.groupBox2.Controls.Add(this.button2);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new Point(10, 0xb0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(0x1f6, 0x5c);
			this.groupBox2.TabIndex = 0x16;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "提示框设置";
			this.lblTipFont.AutoSize = true;
			this.lblTipFont.Location = new Point(0x69, 0x3b);
			this.lblTipFont.Name = "lblTipFont";
			this.lblTipFont.Size = new Size(0x2f, 12);
			this.lblTipFont.TabIndex = 14;
			this.lblTipFont.Text = "label10";
			this.ccbTipFontColor.CenterColor = Color.Red;
			this.ccbTipFontColor.Location = new Point(0x14b, 21);
			this.ccbTipFontColor.Name = "ccbTipFontColor";
			this.ccbTipFontColor.Size = new Size(0x4b, 0x17);
			this.ccbTipFontColor.TabIndex = 0x10;
			this.ccbTipFontColor.UseVisualStyleBackColor = true;
			this.label8.AutoSize = true;
			this.label8.Location = new Point(0xfd, 0x1a);
			this.label8.Name = "label8";
			this.label8.Size = new Size(0x3b, 12);
			this.label8.TabIndex = 15;
			this.label8.Text = "字体颜色:";
			this.ccbTipBgColor.CenterColor = Color.Red;
			this.ccbTipBgColor.Location = new Point(0x67, 0x13);
			this.ccbTipBgColor.Name = "ccbTipBgColor";
			this.ccbTipBgColor.Size = new Size(0x4b, 0x17);
			this.ccbTipBgColor.TabIndex = 12;
			this.ccbTipBgColor.UseVisualStyleBackColor = true;
			this.button2.Location = new Point(0x13, 0x36);
			this.button2.Name = "button2";
			this.button2.Size = new Size(0x44, 0x17);
			this.button2.TabIndex = 14;
			this.button2.Text = "字体设定";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.label6.AutoSize = true;
			this.label6.Location = new Point(0x13, 0x1a);
			this.label6.Name = "label6";
			this.label6.Size = new Size(0x2f, 12);
			this.label6.TabIndex = 11;
			this.label6.Text = "背景色:";
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.ccbFontColor);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.tbAxisSpace);
			this.groupBox1.Controls.Add(this.rbInVisible);
			this.groupBox1.Controls.Add(this.rbVisible);
			this.groupBox1.Controls.Add(this.lblScaleFont);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ccbScaleColor);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new Point(10, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(0x1f6, 0xa5);
			this.groupBox1.TabIndex = 0x15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "坐标轴设置";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(0x1ab, 0x62);
			this.label4.Name = "label4";
			this.label4.Size = new Size(0x29, 12);
			this.label4.TabIndex = 0x16;
			this.label4.Text = "label4";
			this.ccbFontColor.CenterColor = Color.Red;
			this.ccbFontColor.Location = new Point(0x14b, 20);
			this.ccbFontColor.Name = "ccbFontColor";
			this.ccbFontColor.Size = new Size(0x4b, 0x17);
			this.ccbFontColor.TabIndex = 0x15;
			this.ccbFontColor.UseVisualStyleBackColor = true;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(0xfd, 0x1b);
			this.label2.Name = "label2";
			this.label2.Size = new Size(0x3b, 12);
			this.label2.TabIndex = 20;
			this.label2.Text = "文字颜色:";
			this.tbAxisSpace.Location = new Point(96, 0x5b);
			this.tbAxisSpace.Maximum = 100;
			this.tbAxisSpace.Name = "tbAxisSpace";
			this.tbAxisSpace.Size = new Size(0x145, 0x2d);
			this.tbAxisSpace.TabIndex = 0x11;
			this.tbAxisSpace.Value = 8;
			this.tbAxisSpace.ValueChanged += new EventHandler(this.tbAxisSpace_ValueChanged);
			this.rbInVisible.AutoSize = true;
			this.rbInVisible.Location = new Point(0xa4, 0x88);
			this.rbInVisible.Name = "rbInVisible";
			this.rbInVisible.Size = new Size(0x23, 0x10);
			this.rbInVisible.TabIndex = 10;
			this.rbInVisible.Text = "否";
			this.rbInVisible.UseVisualStyleBackColor = true;
			this.rbVisible.AutoSize = true;
			this.rbVisible.Checked = true;
			this.rbVisible.Location = new Point(0x69, 0x88);
			this.rbVisible.Name = "rbVisible";
			this.rbVisible.Size = new Size(0x23, 0x10);
			this.rbVisible.TabIndex = 9;
			this.rbVisible.TabStop = true;
			this.rbVisible.Text = "是";
			this.rbVisible.UseVisualStyleBackColor = true;
			this.lblScaleFont.AutoSize = true;
			this.lblScaleFont.Location = new Point(0x66, 0x3e);
			this.lblScaleFont.Name = "lblScaleFont";
			this.lblScaleFont.Size = new Size(0x2f, 12);
			this.lblScaleFont.TabIndex = 0x10;
			this.lblScaleFont.Text = "label10";
			this.label5.AutoSize = true;
			this.label5.Location = new Point(22, 0x8b);
			this.label5.Name = "label5";
			this.label5.Size = new Size(0x3b, 12);
			this.label5.TabIndex = 8;
			this.label5.Text = "是否可见:";
			this.button3.Location = new Point(20, 0x39);
			this.button3.Name = "button3";
			this.button3.Size = new Size(0x44, 0x17);
			this.button3.TabIndex = 0xf;
			this.button3.Text = "字体设定";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 0x1b);
			this.label1.Name = "label1";
			this.label1.Size = new Size(0x3b, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "线条颜色:";
			this.ccbScaleColor.CenterColor = Color.Red;
			this.ccbScaleColor.Location = new Point(0x68, 20);
			this.ccbScaleColor.Name = "ccbScaleColor";
			this.ccbScaleColor.Size = new Size(0x4b, 0x17);
			this.ccbScaleColor.TabIndex = 2;
			this.ccbScaleColor.UseVisualStyleBackColor = true;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(22, 102);
			this.label3.Name = "label3";
			this.label3.Size = new Size(0x3b, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "刻度宽度:";
			this.groupBox3.Controls.Add(this.dbLineType);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.lblC);
			this.groupBox3.Controls.Add(this.tbGridInterval);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.lblB);
			this.groupBox3.Controls.Add(this.tbAlpha);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.lblA);
			this.groupBox3.Controls.Add(this.tbLineWidth);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.cbGridColor);
			this.groupBox3.Controls.Add(this.rdoGridInVisible);
			this.groupBox3.Controls.Add(this.rdoGridVisible);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Location = new Point(12, 0x112);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(0x1f3, 240);
			this.groupBox3.TabIndex = 0x19;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "网格线设置";
			this.dbLineType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.dbLineType.FormattingEnabled = true;
			this.dbLineType.Items.AddRange(new object[]
			{
				"虚线",
				"实线"
			});
			this.dbLineType.Location = new Point(0x149, 0x16);
			this.dbLineType.Name = "dbLineType";
			this.dbLineType.Size = new Size(0x59, 20);
			this.dbLineType.TabIndex = 0x1f;
			this.label16.AutoSize = true;
			this.label16.Location = new Point(0xfb, 0x1b);
			this.label16.Name = "label16";
			this.label16.Size = new Size(0x3b, 12);
			this.label16.TabIndex = 30;
			this.label16.Text = "线条类型:";
			this.lblC.AutoSize = true;
			this.lblC.Location = new Point(0x1b0, 0x93);
			this.lblC.Name = "lblC";
			this.lblC.Size = new Size(0x11, 12);
			this.lblC.TabIndex = 0x1d;
			this.lblC.Text = "10";
			this.tbGridInterval.Enabled = false;
			this.tbGridInterval.Location = new Point(0x5e, 0x8d);
			this.tbGridInterval.Name = "tbGridInterval";
			this.tbGridInterval.Size = new Size(0x145, 0x2d);
			this.tbGridInterval.TabIndex = 0x1c;
			this.tbGridInterval.Value = 2;
			this.tbGridInterval.ValueChanged += new EventHandler(this.tbGridInterval_ValueChanged);
			this.label14.AutoSize = true;
			this.label14.Location = new Point(0x11, 150);
			this.label14.Name = "label14";
			this.label14.Size = new Size(0x3b, 12);
			this.label14.TabIndex = 0x1b;
			this.label14.Text = "网格间隔:";
			this.lblB.AutoSize = true;
			this.lblB.Location = new Point(0x1b0, 0x66);
			this.lblB.Name = "lblB";
			this.lblB.Size = new Size(0x17, 12);
			this.lblB.TabIndex = 0x1a;
			this.lblB.Text = "100";
			this.tbAlpha.Location = new Point(0x5f, 0x60);
			this.tbAlpha.Maximum = 100;
			this.tbAlpha.Name = "tbAlpha";
			this.tbAlpha.Size = new Size(0x145, 0x2d);
			this.tbAlpha.TabIndex = 0x19;
			this.tbAlpha.Value = 100;
			this.tbAlpha.ValueChanged += new EventHandler(this.tbAlpha_ValueChanged);
			this.label13.AutoSize = true;
			this.label13.Location = new Point(0x12, 0x6a);
			this.label13.Name = "label13";
			this.label13.Size = new Size(0x2f, 12);
			this.label13.TabIndex = 0x18;
			this.label13.Text = "透明度:";
			this.lblA.AutoSize = true;
			this.lblA.Location = new Point(0x1b0, 0x3b);
			this.lblA.Name = "lblA";
			this.lblA.Size = new Size(11, 12);
			this.lblA.TabIndex = 0x17;
			this.lblA.Text = "1";
			this.tbLineWidth.Location = new Point(0x5f, 0x35);
			this.tbLineWidth.Name = "tbLineWidth";
			this.tbLineWidth.Size = new Size(0x145, 0x2d);
			this.tbLineWidth.TabIndex = 0x12;
			this.tbLineWidth.Value = 1;
			this.tbLineWidth.ValueChanged += new EventHandler(this.tbLineWidth_ValueChanged);
			this.label10.AutoSize = true;
			this.label10.Location = new Point(0x12, 0x40);
			this.label10.Name = "label10";
			this.label10.Size = new Size(0x3b, 12);
			this.label10.TabIndex = 14;
			this.label10.Text = "线条宽度:";
			this.label9.AutoSize = true;
			this.label9.Location = new Point(0x12, 0x1b);
			this.label9.Name = "label9";
			this.label9.Size = new Size(0x3b, 12);
			this.label9.TabIndex = 12;
			this.label9.Text = "线条颜色:";
			this.cbGridColor.CenterColor = Color.Red;
			this.cbGridColor.Location = new Point(0x65, 0x15);
			this.cbGridColor.Name = "cbGridColor";
			this.cbGridColor.Size = new Size(0x4b, 0x17);
			this.cbGridColor.TabIndex = 13;
			this.cbGridColor.UseVisualStyleBackColor = true;
			this.rdoGridInVisible.AutoSize = true;
			this.rdoGridInVisible.Location = new Point(0xa1, 0xc4);
			this.rdoGridInVisible.Name = "rdoGridInVisible";
			this.rdoGridInVisible.Size = new Size(0x23, 0x10);
			this.rdoGridInVisible.TabIndex = 11;
			this.rdoGridInVisible.Text = "否";
			this.rdoGridInVisible.UseVisualStyleBackColor = true;
			this.rdoGridVisible.AutoSize = true;
			this.rdoGridVisible.Checked = true;
			this.rdoGridVisible.Location = new Point(0x68, 0xc4);
			this.rdoGridVisible.Name = "rdoGridVisible";
			this.rdoGridVisible.Size = new Size(0x23, 0x10);
			this.rdoGridVisible.TabIndex = 10;
			this.rdoGridVisible.TabStop = true;
			this.rdoGridVisible.Text = "是";
			this.rdoGridVisible.UseVisualStyleBackColor = true;
			this.label7.AutoSize = true;
			this.label7.Location = new Point(0x13, 0xc5);
			this.label7.Name = "label7";
			this.label7.Size = new Size(0x3b, 12);
			this.label7.TabIndex = 9;
			this.label7.Text = "是否可见:";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(0x20b, 0x22f);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSubmit);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Name = "CoordinateYDialog";
			this.Text = "CoordinateYDialog";
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.tbAxisSpace).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)this.tbGridInterval).EndInit();
			((ISupportInitialize)this.tbAlpha).EndInit();
			((ISupportInitialize)this.tbLineWidth).EndInit();
			base.ResumeLayout(false);
		}
	}
}
