/*
 * A button that draws a color swatch, a small downward arrow and a separator on top of its face,
 * and lets the user pick the swatch color from a palette dialog. The constructor wires a repaint
 * on mouse enter, leave and release. InitializeComponent wires the click that opens the dialog and
 * stores the chosen color in centerColor, which the paint handler fills in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls {
	/// <summary>
	/// Summary description for CustomColorButton.
	/// </summary>
	public class CustomColorButton : System.Windows.Forms.Button {

	   private Color centerColor;
	   private System.ComponentModel.Container components = null;

	   
		public CustomColorButton() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// These handlers only invalidate the button, so the swatch and arrow are drawn again
			// whenever the hover or pressed look changes.
			MouseEnter += new EventHandler(CustomColorButton_MouseEnter);
			MouseLeave += new EventHandler(CustomColorButton_MouseLeave);
			MouseUp += new MouseEventHandler(CustomColorButton_MouseUp);
			Paint += new PaintEventHandler(CustomColorButton_Paint);
		}
		public Color CenterColor {
			get { return this.centerColor;}
			set { this.centerColor = value;}
		}
		//*********************CustomColorButton内部事件**************************
		//鼠标进入时
		private void CustomColorButton_MouseEnter(object sender, EventArgs e) {
			this.Invalidate();
		}
		 
		//鼠标离开
		private void CustomColorButton_MouseLeave(object sender, EventArgs e) {
			this.Invalidate();
		}

		//鼠标放起
		private void CustomColorButton_MouseUp(object sender, MouseEventArgs e) {	
			this.Invalidate();
		}

		//绘制按钮
		private void CustomColorButton_Paint(
			object sender,  PaintEventArgs e) {
			Graphics g = e.Graphics;
			Rectangle rect = this.ClientRectangle;
			
			// Insets of 4 pixels on the left, top and bottom and 15 on the right leave room for
			// the arrow; a 75 by 23 button gives a swatch at (4,4) sized 55 by 14.
			byte growA = 4,growB=15;
			
			//中心的薄纸色彩块
			Rectangle centerRect = new Rectangle(rect.Left + growA,
				rect.Top + growA,
				rect.Width - growA - growB-1,
				rect.Height - growA*2-1);
			
			
			SolidBrush solidBrush = new SolidBrush(centerColor);
			g.FillRectangle(solidBrush,centerRect);
			Pen blackPen = new Pen(Color.Black);
			
			g.DrawRectangle( blackPen,centerRect);
			//dir
			Point a = new Point(rect.Width-9,rect.Height/2-1);
			Point b = new Point(rect.Width-5,rect.Height/2-1);

			g.DrawLine(blackPen,a,b);

			
			a=new Point(rect.Width-8,rect.Height/2);
			b=new Point(rect.Width-6,rect.Height/2);
			g.DrawLine(blackPen,a,b);
			
			a=new Point(rect.Width-7,rect.Height/2);
			b=new Point(rect.Width-7,rect.Height/2+1);
			g.DrawLine(blackPen,a,b);

			//分隔符
			Pen grayPen = new Pen(SystemColors.ControlDark);
			// A dark line and a light line side by side at width - 12 and width - 11 form an
			// etched separator between the swatch and the arrow.
			a = new Point(rect.Width-12,4);
			b=new Point(rect.Width-12,rect.Height-5);
			g.DrawLine(grayPen,a,b);
			
			//分隔符
			Pen graylightPen = new Pen(SystemColors.ControlLightLight);
			a = new Point(rect.Width-11,4);
			b=new Point(rect.Width-11,rect.Height-5);
			g.DrawLine(graylightPen,a,b);
			
			solidBrush.Dispose();
			blackPen.Dispose();
			grayPen.Dispose();
			graylightPen.Dispose();
		}

		/// <summary>
		/// Opens the palette just below the button by converting its bottom-left corner from parent
		/// to screen coordinates, so the button must have a Parent. The color changes only when the
		/// dialog returns OK, and the dialog is disposed only after its Color has been read.
		/// </summary>
		private void CustomColorButton_Click(object sender, EventArgs e) {
			CustomColorButton cpb = (CustomColorButton)sender;
			Point p = new Point(cpb.Left, cpb.Top + cpb.Height);
			p = Parent.PointToScreen(p);
			
			UserDesign.SMGui.CustomerControls.ColorPaletteDialog colorPaletteDlg = new UserDesign.SMGui.CustomerControls.ColorPaletteDialog();
			colorPaletteDlg.showDlg(Parent, p.X, p.Y);
			
			if (colorPaletteDlg.DialogResult == DialogResult.OK) {
				centerColor = colorPaletteDlg.Color;
			}
			cpb.CenterColor = centerColor;
			Invalidate();
			colorPaletteDlg.Dispose();
		}
		
		#region Dispose
		/// <summary>
		/// The finally block makes base.Dispose run in every case; components is released only when
		/// disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {

			}
			finally {
				if( disposing ) {
					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
		}
		#endregion
 
		#region Component Designer generated code
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// CustomColorButton
			// 
			this.Click += new EventHandler(CustomColorButton_Click);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
