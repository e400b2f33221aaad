/*
 * Builds a Windows Forms button from a ControlEventButton configuration. initButton applies the
 * name, text, scaled size and position, font, an optional image-shaped region and the derived
 * hover, press and disabled colours, then registers for outbound events. Incoming messages whose
 * request ID matches btnRequestID replace the button text. CustomerButton_Click optionally runs
 * Lua validation, then dispatches on ReceiverObject to grid actions, strategy control, dialogs,
 * trader entry panels or an InEvent whose records getFieldValue builds. Monitor launches wait in
 * readyToOpenParam until OpenMonitor sees the strategy running, and OnPaint picks its gradient
 * look from the mouse flags.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using System.Collections.Generic;
using System.Threading;
using LuaInterface;
using StrategyMonitor.SMGui.Utils;
using log4net;
using System.Reflection;
using SMLibrary.SMGui.Utils;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Text;
using LuaFrameWork.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.CustomerControls
{
	/// <summary>
	/// 自定义按钮控件。
	/// </summary>
	public class CustomerButton : System.Windows.Forms.Button,IEventListener,LuaFrameWork.Server.IDisplayGUIData
	{
		#region 成员变量
		private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		//控件的Guid
		private string guid=string.Empty;
		//当前控件的请求ID
		private int  btnRequestID=int.MinValue;

		/// <summary>
		/// 消息接收器		
		/// </summary>
		private ActionReceiver actionReceiver;
		
		/// <summary>
		/// Configuration the button was built from. Every click reads it again for ReceiverObject,
		/// the validation Lua, InEvent and OnClick, so the configuring constructor or
		/// InitSearchButton must have set it before the first click.
		/// </summary>
		private ControlEventButton controlEventButton;
		
		/// <summary>
		/// Background thread handle checked by Dispose, which aborts it while it is alive, after
		/// monitorLoop has been cleared.
		/// </summary>
		private Thread opdThread;
		
		/// <summary>
		/// Keeps MonitorLoop running. The configuring constructor and InitSearchButton set it to
		/// true, and Dispose sets it to false so the loop ends after its current 500 ms sleep.
		/// </summary>
		private bool monitorLoop = false;

		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Workspace key passed to every BaseForm lookup in this class, including the system data
		/// handler, the dialog workspace and the XML part.
		/// </summary>
		public string Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid=value;
			}
		}
		
		private LuaTools luaTools;

        /// <summary>
        /// Monitor launches waiting for their strategy to report running, keyed by the full
        /// command-line string built in operateStrategy. A repeated start with identical parameters
        /// therefore queues only one entry. Every access locks the dictionary itself.
        /// </summary>
        private Dictionary<string, OpenParamInfo> readyToOpenParam = new Dictionary<string,OpenParamInfo>();

		//用于保存最终的父控件
		private Object parentC = null ;
		#endregion
		LuaFrameWork.SMGui.CustomerControls.PA_Controls.WindowsVistaColorTable _colorTable; 
		private bool _glossyEffect = true; 
		private bool _bgglow = true; 
		private int _toolstripRadius = 5; 
		/// <summary>
		/// Set by OnMouseDown and cleared by OnMouseUp. Together with m_pressed it selects the
		/// press look in OnPaint.
		/// </summary>
		bool m_selected = false;
		/// <summary>
		/// Becomes true on any mouse move over the control and false on leave. While false, OnPaint
		/// draws the normal look; while true, it draws the hover look unless m_selected is also
		/// set.
		/// </summary>
		bool m_pressed = false;

		#region IControl类型是BUtton时，多添加的内容
			
		/// <summary>
		/// Stays empty when the configuration has no GradientColor, and OnPaint then falls back to
		/// standard button painting.
		/// </summary>
		private Color borderColor;
		
		/// <summary>
		/// 获得或设置当鼠标不在此控件上时的边框颜色 
		/// </summary>
		[Description("获得或设置当鼠标不在此控件上时的边框颜色"),Category("外观"),DefaultValue(typeof(Color), "#A7A6AA")]
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		private Color mouseMoveBorderColor;

		/// <summary>
		/// 获得或设置当鼠标移动到此控件上时的边框颜色
		/// </summary>
		[
		Description("获得或设置当鼠标移动到此控件上时的边框颜色"),Category("外观"), DefaultValue(typeof(Color), "#A7A6AA")]
		public Color MouseMoveBorderColor
		{
			get { return mouseMoveBorderColor; }
			set { mouseMoveBorderColor = value; }
		}

		
		private Color mousePressBorderColor;

		/// <summary>
		/// 获得或设置当鼠标按下时的边框颜色
		/// </summary>
		[Description("获得或设置当鼠标按下时的边框颜色"),Category("外观"), DefaultValue(typeof(Color),"#A7A6AA")]
		public Color MousePressBorderColor
		{
			get { return mousePressBorderColor; }
			set { mousePressBorderColor = value; }
		}
		
		/// <summary>
		/// Built in initButton only when GradientColor is configured. While it is null, OnPaint
		/// uses the standard look.
		/// </summary>
		private System.Drawing.Drawing2D.LinearGradientBrush gradientBackBrush;

		/// <summary>
		/// 获得或设置当鼠标不在此控件上时的背景颜色
		/// </summary>
		[System.ComponentModel.Description("获得或设置当鼠标不在此控件上时的背景颜色"),Category("外观"), DefaultValue(typeof(Color),"#A7A6AA")]
		public System.Drawing.Drawing2D.LinearGradientBrush GradientBackBrush
		{
			get { return gradientBackBrush; }
			set { gradientBackBrush = value; }
		}
		
		private System.Drawing.Drawing2D.LinearGradientBrush gradientMouseMoveBrush;

		/// <summary>
		/// 获得或设置当鼠标在此控件上时的背景颜色
		/// </summary>
		[System.ComponentModel.Description("获得或设置当鼠标在此控件上时的背景颜色"),Category("外观"), DefaultValue(typeof(Color),"#A7A6AA")]
		public System.Drawing.Drawing2D.LinearGradientBrush GradientMouseMoveBrush
		{
			get { return gradientMouseMoveBrush; }
			set { gradientMouseMoveBrush = value; } 
		}

		private System.Drawing.Drawing2D.LinearGradientBrush gradientMousePressBrush;

		/// <summary>
		/// 获得或设置当鼠标按下时的背景颜色
		/// </summary>
		[System.ComponentModel.Description("获得或设置当鼠标按下时的背景颜色"),Category("外观"), DefaultValue(typeof(Color),"#A7A6AA")]
		public System.Drawing.Drawing2D.LinearGradientBrush GradientMousePressBrush
		{
			get { return gradientMousePressBrush; }
			set { gradientMousePressBrush = value; }
		}


		private System.Drawing.Color mouseMoveForeColor;
		/// <summary>
		/// 获得或设置当鼠标在此控件上时的字体颜色
		/// </summary>
		[ System.ComponentModel.Description("获得或设置当鼠标在此控件上时的字体颜色"),Category("外观"), DefaultValue(typeof(Color),"#000000")]
		public System.Drawing.Color MouseMoveForeColor
		{
			get { return mouseMoveForeColor; }
			set { mouseMoveForeColor = value; }
		}
		
		private System.Drawing.Color mousePressForeColor;
		/// <summary>
		/// 获得或设置当鼠标按下时的字体颜色
		/// </summary>
		[  System.ComponentModel.Description("获得或设置当鼠标按下时的字体颜色"),Category("外观"), DefaultValue(typeof(Color),"#000000")]
		public System.Drawing.Color MousePressForeColor
		{
			get { return mousePressForeColor; }
			set { mousePressForeColor = value; }
		}

		
		private System.Drawing.Color disableForeColor;
		/// <summary>
		/// 获得或设置当Enable==false 时的字体颜色
		/// </summary>
		[ System.ComponentModel.Description("获得或设置当Enable==false 时的字体颜色"),Category("外观"), DefaultValue(typeof(Color),"#A7A6AA")]
		public System.Drawing.Color DisableForeColor
		{
			get { return disableForeColor; }
			set { disableForeColor = value; }
		}

		private System.Drawing.Color disableBackColor;
		/// <summary>
		/// 获得或设置当Enable==false 时的背景颜色
		/// </summary>
		[ System.ComponentModel.Description("获得或设置当Enable==false 时的背景颜色"),Category("外观"),  DefaultValue(typeof(Color),"#A7A6AA")]
		public System.Drawing.Color DisableBackColor
		{
			get { return disableBackColor; }
			set { disableBackColor = value; }
		}
		//*************************************结束定义***********************************
		#endregion

		#region 构造函数

		public CustomerButton(StrategyMonitor.SMGui.Common.ControlEventButton controlEventButton,string guid)
		{
			InitializeComponent();
			// The guid is stored before initButton because the scaling, font and
			// event-registration steps there look the workspace up by it.
			this.guid=guid;
			if(controlEventButton.ActionReceiver!=null)
			{
				actionReceiver=controlEventButton.ActionReceiver;
			}
			this.controlEventButton=controlEventButton;
			initButton(controlEventButton);
			monitorLoop=true;
		}
		
		/// <summary>
		/// Applies a configuration to an instance that already exists, taking the same steps as the
		/// configuring constructor except InitializeComponent.
		/// </summary>
		public void InitSearchButton(StrategyMonitor.SMGui.Common.ControlEventButton controlEventButton,string guid)
		{
			this.guid=guid;
			if(controlEventButton.ActionReceiver!=null)
			{
				actionReceiver=controlEventButton.ActionReceiver;
			}
			this.controlEventButton=controlEventButton;
			initButton(controlEventButton);
			monitorLoop=true;
		}
		
		/// <summary>
		/// 供GUI编辑器调用的构造函数
		/// </summary>
		/// <param name="container">容器,主要是为了可视化编辑能用</param>
		public CustomerButton(System.ComponentModel.IContainer container)
		{
			///
			/// Windows.Forms 类组合设计器支持所必需的
			///
			container.Add(this);
			// Designer path: it registers with the container and creates the components, but
			// applies no configuration, so controlEventButton stays null and guid stays empty.
			InitializeComponent();
		}
		#endregion
		
		private Point getSuitableLocation(int x,int y)
		{
			// When the workspace requests zoom, only X is scaled, by the screen width over a 1280
			// reference, and Y is kept. An exact 1280x1024 screen is left unchanged. Example: on a
			// 1920-wide screen, x=100 gives (int)(1.5*100)=150.
			if(BaseForm.GetSingleXmlPart(this.guid).WorkSpacePart.NeedZoom)
			{
				int width;
				int height;
				Rectangle screenSize=System.Windows.Forms.Screen.GetBounds(this);
				width=screenSize.Width;
				height=Screen.GetBounds(this).Height;
				if(width==1280&&height==1024)
				{
					return new Point(x,y);
				}
				else
				{
					return new Point  ((int)(((double)width/(double)1280)*x),y);
				}
			}
			else
			{
				return new Point(x,y);
			}
		}
		
		private Size  getSuitableSize(int x,int y)
		{
			// Uses the same width scaling as getSuitableLocation, plus 5 pixels whenever the
			// scaling branch runs. W=100 on a 1920-wide screen gives 155. On a 1280x768 screen it
			// gives 105, because only the exact 1280x1024 size skips the branch. Height is never
			// scaled.
			if(BaseForm.GetSingleXmlPart(this.guid).WorkSpacePart.NeedZoom)
			{
				int width;
				int height;
				Rectangle screenSize=System.Windows.Forms.Screen.GetBounds(this);
				width=screenSize.Width;
				height=Screen.GetBounds(this).Height;
				if(width==1280&&height==1024)
				{
					return new Size(x,y);
				}
				else
				{
					return new Size ((int)(((double)width/(double)1280)*x)+5,y);
				}
			}
			else
			{
				return new Size(x,y);
			}
		}

		//用设定好的ControlEventButton的值加载当前Button
		/// <summary>
		/// 根据ControlEvent的值，初始化Button控件.
		/// </summary>
		/// <param name="buttonEvnt"></param>
		private void initButton(ControlEventButton buttonEvnt)
		{
			// A fresh request ID is taken on each initialisation. Event registration below passes
			// it by reference so the dispatcher can replace it, and the text-update methods
			// compare incoming RequestIDs against it.
			btnRequestID = CallBackClass.GetRequestID();
			
			//设定Button的名称和标题	
			if(buttonEvnt.Name!=null&&buttonEvnt.Name.Length>0)
			{
				this.Name=buttonEvnt.Name;
			}
			else
			{
				// Without a Name, the ButtonID is used, or an empty string when that is missing
				// too.
				this.Name=buttonEvnt.ButtonID!=null?buttonEvnt.ButtonID:string.Empty;
			}
			
			this.Text=buttonEvnt.DisplayName;		
			// Size is set before Location, and both before the gradient brushes further down,
			// because those brushes take their rectangle from Bounds as it stands then.
			if(buttonEvnt.Position!=null)
			{
				//设定按钮的大小
				if(buttonEvnt.Position.Size!=null)
				{
					// AutoSize is switched off first so the configured size is kept instead of a
					// size fitted to the text.
					this.AutoSize=false;
					this.Size=getSuitableSize(buttonEvnt.Position.Size.W,buttonEvnt.Position.Size.H);
				}
				//设定按钮的位置
				if(buttonEvnt.Position.Upleft!=null)
				{
					this.Location=getSuitableLocation(buttonEvnt.Position.Upleft.X,buttonEvnt.Position.Upleft.Y);
				}
			}
			this.Visible=buttonEvnt.Visible;
			this.Enabled=buttonEvnt.CtrlEnable;
		

			//设定Button的Image
			if(buttonEvnt.ShapeImage!=null)
			{
				// A shaped image overrides any configured size and hides the text. The Paint
				// handler recomputes the clip Region from the image on every paint, so only pixels
				// that differ from the top-left pixel's colour stay visible and clickable.
				this.Image=buttonEvnt.ShapeImage;
				this.Size=this.Image.Size;
				this.Text="";
				this.Paint +=
					new PaintEventHandler(
						(send,ex)=>{
							Bitmap bitmap =(Bitmap)Image;
							System.Drawing.Drawing2D.GraphicsPath ps= CalculateControlGraphicsPath(bitmap);							
							this.Region=new Region(ps);
										
						});
			}
			
			if(buttonEvnt.Font!=null)
			{
				//设定字体
				System.Drawing.FontStyle fontStyle;
				// Style flags are OR-ed so italic and bold can both apply. Without a Font entry,
				// the inherited font and fore colour stay.
				fontStyle= System.Drawing.FontStyle.Regular;
				if(buttonEvnt.Font.Italic)
				{
					fontStyle|=System.Drawing.FontStyle.Italic;
				}
				if(buttonEvnt.Font.Bold)
				{
					fontStyle|=System.Drawing.FontStyle.Bold;
				}
				this.Font = new System.Drawing.Font(buttonEvnt.Font.Type,buttonEvnt.Font.Size,fontStyle);
				this.ForeColor=buttonEvnt.Font.Color;				
			}
			// Runs whether or not a Font entry exists, replacing the current font with the one
			// StringHandler returns for this control and the workspace zoom flag.
			this.Font=StringHandler.GetSuitableFont(this.Font,this ,2,BaseForm.GetSingleXmlPart(this.guid).WorkSpacePart.NeedZoom);
			// The hand cursor appears only while the button is both enabled and visible, and the
			// leave handler restores the default under the same condition.
			this.MouseEnter += (se,arg)=>
				{if(this.Enabled&&this.Visible){this.Cursor=System.Windows.Forms.Cursors.Hand;}};
			this.MouseLeave+=(se,arg)=>
				{if(this.Enabled&&this.Visible){this.Cursor=System.Windows.Forms.Cursors.Default;}};
			
			//设定背景颜色
			if(buttonEvnt.BackColor!=Color.Empty)
			{
				this.BackColor=buttonEvnt.BackColor;			
			}
			// Everything in this block needs a GradientColor entry. Each hover, press or disabled
			// value left unconfigured is derived from the base colours, lightened for hover and
			// darkened for press.
			if(!(buttonEvnt.GradientColor==null))
			{
				//设定按钮的三维颜色
				//设定各种边框颜色（边框颜色可缺省）
				this.BorderColor=buttonEvnt.GradientColor.BorderColor;
				//设定各种背景颜色
				this.gradientBackBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds,buttonEvnt.GradientColor.BackBeginColor,
					buttonEvnt.GradientColor.BackEndColor,buttonEvnt.GradientColor.Angle);
				// A triangular blend with focus 0.5 puts the end colour at the middle of the
				// gradient and the start colour at both edges.
				this.gradientBackBrush.SetBlendTriangularShape(0.5f);
                if (buttonEvnt.GradientColor.ForeColor != Color.Empty)
                {
                    this.ForeColor = buttonEvnt.GradientColor.ForeColor;
                }
                else
                {
                    // When no gradient fore colour is set, the configured font colour is used,
                    // or the current fore colour when no font is configured.
                    this.ForeColor = buttonEvnt.Font != null ? buttonEvnt.Font.Color : this.ForeColor;
                }

                // The default hover border lightens each channel of the base border by 15, clamped
                // at 255. FromArgb with three arguments makes it fully opaque. Example:
                // (250,100,0) becomes (255,115,15).
                if (buttonEvnt.GradientColor.MouseMoveBorderColor == Color.Empty)//没特别设置,缺省处理
			    {
				    Color tempColor= new Color();
				    tempColor=Color.FromArgb(BorderColor.R+15<=255?BorderColor.R+15:255,BorderColor.G+15<=255?BorderColor.G+15:255,BorderColor.B+15<=255?BorderColor.B+15:255);
				    this.MouseMoveBorderColor =tempColor;
			    }
			    else
			    {
				    this.MouseMoveBorderColor =buttonEvnt.GradientColor.MouseMoveBorderColor;
			    }
			
			    // If either hover background colour is missing, both are derived by lightening the
			    // base start and end colours by 15 per channel, with the same clamp. A single
			    // configured hover colour is then ignored.
			    if(buttonEvnt.GradientColor.MouseMoveBackBeginColor==Color.Empty||buttonEvnt.GradientColor.MouseMoveBackEndColor==Color.Empty)//没特别设置,缺省处理
			    {
				    Color tempBeginColor;
				    Color tempEndColor;
				    tempBeginColor=Color.FromArgb(buttonEvnt.GradientColor.BackBeginColor.R+15<=255?buttonEvnt.GradientColor.BackBeginColor.R+15:255,buttonEvnt.GradientColor.BackBeginColor.G+15<=255?buttonEvnt.GradientColor.BackBeginColor.G+15:255,buttonEvnt.GradientColor.BackBeginColor.B+15<=255?buttonEvnt.GradientColor.BackBeginColor.B+15:255);
				    tempEndColor=Color.FromArgb(buttonEvnt.GradientColor.BackEndColor.R+15<=255?buttonEvnt.GradientColor.BackEndColor.R+15:255,buttonEvnt.GradientColor.BackEndColor.G+15<=255?buttonEvnt.GradientColor.BackEndColor.G+15:255,buttonEvnt.GradientColor.BackEndColor.B+15<=255?buttonEvnt.GradientColor.BackEndColor.B+15:255);

					this.gradientMouseMoveBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds,tempBeginColor,
					tempEndColor,buttonEvnt.GradientColor.Angle);
			    }
			    else
			    {
				    this.gradientMouseMoveBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds,buttonEvnt.GradientColor.MouseMoveBackBeginColor,
					    buttonEvnt.GradientColor.MouseMoveBackEndColor,buttonEvnt.GradientColor.Angle);
			    }
			    this.gradientMouseMoveBrush.SetBlendTriangularShape(0.5f);
                if (buttonEvnt.GradientColor.MouseMoveForeColor != Color.Empty)
                {
                    this.MouseMoveForeColor = buttonEvnt.GradientColor.MouseMoveForeColor;
                }
                else
                {
                    // Hover text falls back to the font colour, or, when there is no Font entry,
                    // to the ForeColor already chosen above.
                    this.MouseMoveForeColor = buttonEvnt.Font != null ? buttonEvnt.Font.Color : this.ForeColor;
                }

			    // The default press border darkens each channel by 15, clamped at 0: (10,100,255)
			    // becomes (0,85,240).
			    if(buttonEvnt.GradientColor.MousePressBorderColor ==Color.Empty)//没特别设置,缺省处理
			    {
				    Color tempColor= new Color();
				    tempColor=Color.FromArgb(BorderColor.R-15>=0?BorderColor.R-15:0,BorderColor.G-15>=0?BorderColor.G-15:0,BorderColor.B-15>=0?BorderColor.B-15:0);
				    this.MousePressBorderColor =tempColor;
			    }
			    else
			    {
                    this.MousePressBorderColor = buttonEvnt.GradientColor.MousePressBorderColor;
			    }
			
			    // If either press background colour is missing, both are derived by darkening the
			    // base start and end colours by 15 per channel, clamped at 0.
			    if(buttonEvnt.GradientColor.MousePressBackBeginColor==Color.Empty||buttonEvnt.GradientColor.MousePressBackEndColor==Color.Empty)//没特别设置,缺省处理
			    {
				    Color tempBeginColor;
				    Color tempEndColor;
				    tempBeginColor=Color.FromArgb(buttonEvnt.GradientColor.BackBeginColor.R-15>=0?buttonEvnt.GradientColor.BackBeginColor.R-15:0,buttonEvnt.GradientColor.BackBeginColor.G-15>=0?buttonEvnt.GradientColor.BackBeginColor.G-15:0,buttonEvnt.GradientColor.BackBeginColor.B-15>=0?buttonEvnt.GradientColor.BackBeginColor.B-15:0);
				    tempEndColor=Color.FromArgb(buttonEvnt.GradientColor.BackEndColor.R-15>=0?buttonEvnt.GradientColor.BackEndColor.R-15:0,buttonEvnt.GradientColor.BackEndColor.G-15>=0?buttonEvnt.GradientColor.BackEndColor.G-15:0,buttonEvnt.GradientColor.BackEndColor.B-15>=0?buttonEvnt.GradientColor.BackEndColor.B-15:0);

					this.gradientMousePressBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds,tempBeginColor,
					tempEndColor,buttonEvnt.GradientColor.Angle);
			    }
			    else
			    {
				    this.gradientMousePressBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds,buttonEvnt.GradientColor.MousePressBackBeginColor,
					    buttonEvnt.GradientColor.MousePressBackEndColor,buttonEvnt.GradientColor.Angle);
			    }
			    this.gradientMousePressBrush.SetBlendTriangularShape(0.5f);
                if (buttonEvnt.GradientColor.MousePressForeColor != Color.Empty)
                {
                    // The backing field is written directly; OnPaint reads this value for the
                    // pressed text.
                    this.mousePressForeColor = buttonEvnt.GradientColor.MousePressForeColor;
                }
                else
                {
                    this.mousePressForeColor = buttonEvnt.Font != null ? buttonEvnt.Font.Color : this.ForeColor;
                }

			    if(buttonEvnt.GradientColor.DisableBackColor==Color.Empty)//没特别设置,缺省处理
			    {
				    // A missing disabled background becomes the system control colour, not a
				    // derived shade.
				    this.disableBackColor= System.Drawing.SystemColors.Control;
			    }
			    else
			    {
				    this.disableBackColor=buttonEvnt.GradientColor.DisableBackColor;
			    }
                if (buttonEvnt.GradientColor.DisableForeColor != Color.Empty)
                {
                    this.DisableForeColor = buttonEvnt.GradientColor.DisableForeColor;
                }
                else
                {
                    this.DisableForeColor = buttonEvnt.Font != null ? buttonEvnt.Font.Color : this.ForeColor;
                }
			}
			
			// Click is wired here, after the configuration fields the handler reads have been set.
			this.Click +=new EventHandler(CustomerButton_Click);

			// Outbound registration happens only with a non-empty EventID. The server run mode
			// chooses between the dispatcher registration and the Lua data dispatcher, and both
			// receive btnRequestID by reference.
			if (buttonEvnt.OutEvent != null && buttonEvnt.OutEvent.EventID != null && buttonEvnt.OutEvent.EventID != string.Empty)
			{
                if (BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
					newRegisterSS(buttonEvnt.OutEvent);
                else
                    this.NewReigstSS4PureLua(buttonEvnt.OutEvent);
			}
			this.TabIndex=buttonEvnt.ControlTabIndex;
		}
		#region Button操作Portfolio
		/// <summary>
		/// Acts on every selected row of each grid named by the value sources. Mapped columns
		/// supply the strategy identity, a monitor command line is built, and ReceiverObject
		/// decides whether to start, stop, open the monitor, or start and queue a monitor launch.
		/// Each selected row in each grid triggers its own action.
		/// </summary>
		private void operateStrategy()
		{
			foreach(ActionReceiver actionReceiver in controlEventButton.ActionReceiver.ValueSourceFields)
			{
				if(actionReceiver!=null&&actionReceiver.ReceiverScope!=null&&actionReceiver.ReceiverScope.Length>0)
				{
					CDGVLayPanel gridPanel=GetCDGVLayPanel(actionReceiver.ReceiverScope);
					if(gridPanel.Cdgv!=null)
					{					
						foreach(DataGridViewRow dgRow in gridPanel.GetCDGVSelectRows())
						{
							string portfolioID = string.Empty;
							string strategyID = string.Empty;
							string versionID = string.Empty;
							string userID = string.Empty;
							string publishType = string.Empty;
							string strategyName=string.Empty;
							string portfolioName = string.Empty;
							foreach(string fieldKey in actionReceiver.FieldMap.Keys)
							{
								// Only mappings of the form Table.<column> are read. Each cell
								// value goes through GetPortfolioID whatever the field is, and
								// field keys match case-insensitively through upper-casing.
								if(actionReceiver.FieldMap[fieldKey].Param.StartsWith("Table."))
								{
									string value=BaseForm.GetSystemDataHandler(guid).GetPortfolioID(dgRow.Cells[actionReceiver.FieldMap[fieldKey].Param.Replace("Table.","")].Value.ToString());
									switch(fieldKey.ToUpper())
									{
										case "PORTFOLIOID":
											portfolioID=value;
											break;
										case "STRATEGYID":
											strategyID=value;
											break;
										case "VERSIONID":
											versionID=value;
											break;
										case "USERID":
											userID=value;
											break;
										case "PUBLISHTYPE":
											// The two recognised display texts map to publish
											// types 1 and 2. Any other text leaves publishType
											// empty, which yields version strings such as 3_.
											if(value=="正式发布")
											{
												publishType="1";
											}
											else if(value=="回测发布")
											{
												publishType="2";
											}                                            
											break;
										case "STRATEGYNAME":
											strategyName=value;
											break;
										case "PORTFOLIONAME":
											portfolioName=value;
											break;
									}
								}
							}
							// Example: portfolio P1, strategy S1, version 3, publish type 1, user
							// U and names N and M give -p P1 -s S1 -v 3_1 -u U -n N -m M. The
							// host, port and subject switches follow, then -sslport and -LoginSeq
							// only when those values are non-empty.
							string s = "-p " + portfolioID + " -s " + strategyID + " -v " + versionID + "_" + publishType + " -u " + userID + " -n " + strategyName + " -m " + portfolioName;
                            s += " -i " + BaseForm.GetSystemDataHandler(guid).HostIp + " -t " + BaseForm.GetSystemDataHandler(guid).HostPort + " -c " + BaseForm.GetSystemDataHandler(guid).ScsGuiEditSubject + " -d " + BaseForm.GetSystemDataHandler(guid).ScsMonitorSubject + " -ssl " + BaseForm.GetSystemDataHandler(guid).SslCalpSubject;
							if(BaseForm.GetSystemDataHandler(guid).SSLPort!=null&&BaseForm.GetSystemDataHandler(guid).SSLPort.Length>0)
							{
								s+=" -sslport "+BaseForm.GetSystemDataHandler(guid).SSLPort;
							}
							if(BaseForm.GetSystemDataHandler(guid).LoginSequence!=null&&BaseForm.GetSystemDataHandler(guid).LoginSequence.Length>0)
							{
								s+=" -LoginSeq "+BaseForm.GetSystemDataHandler(guid).LoginSequence;
							}
							
							string versionID_publishType= versionID+"_"+publishType;
							
							// The PSV carries portfolio, strategy and the combined version string.
							// Starting adds it to the shared SsOperationList while holding that
							// list's lock.
							CallBackClass.PSV psv=new CallBackClass.PSV();
							psv.portfolioID=portfolioID;
							psv.strategyID=strategyID;
							psv.versionID=versionID_publishType;
                            switch (controlEventButton.ActionReceiver.ReceiverObject.ToUpper())
							{
								case "STARTSTRATEGY":
                                    LuaFrameWork.CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, versionID_publishType, guid);
                                    lock (BaseForm.GetSystemDataHandler(guid).SsOperationList)
                                    {
                                        BaseForm.GetSystemDataHandler(guid).SsOperationList.Add(psv);
                                    }
									break;
								case "STOPSTRATEGY":
                                    LuaFrameWork.CallBackClass.ControlSS(SSEnum.Stop, portfolioID, strategyID, versionID_publishType, guid);
                                    // The stop path passes "version_publishType", which
                                    // DealSSManagementInEvent splits back apart.
                                    DealSSManagementInEvent(BaseForm.GetSystemDataHandler(guid), portfolioID, strategyID, versionID_publishType, 2);
									break;
								case "OPENMONITOR":
                                    BaseForm.GetInstance().ShowMainForm(s, null);
									break;
								case "STARTSTRATEGYANDMONITOR":
									// Start is requested first, then the command line is queued
									// and OpenMonitor runs at once. If the strategy has not yet
									// reported status 1, the entry stays queued for later
									// OpenMonitor calls.
									LuaFrameWork.CallBackClass.ControlSS(LuaFrameWork.SSEnum.Start,portfolioID,strategyID,versionID_publishType,guid);
										lock(BaseForm.GetSystemDataHandler(guid).SsOperationList)
										{
											BaseForm.GetSystemDataHandler(guid).SsOperationList.Add(psv);
										}
                                        lock (readyToOpenParam)
                                        {
                                            if (!readyToOpenParam.ContainsKey(s))
                                            {
                                                OpenParamInfo info = new OpenParamInfo();
                                                info.Parameters = s;
                                                readyToOpenParam[s] = info;
                                            }
                                        }
                                        OpenMonitor();
									break;
							}
						}
					}
				}
			}
			
		}
		#region 与交易部分有关的处理
		/// <summary>
		/// Sends a StrategyCtrlEvent carrying the given status. The combined version is split at
		/// its first underscore: 3_2 gives VersionID 3 and PublishType 2, while a version without
		/// an underscore keeps PublishType 1. In DTS server mode, the event is addressed with the
		/// handler's own IDs, and the target IDs travel only in the field values.
		/// </summary>
		private void DealSSManagementInEvent(SystemDataHanlder systemDataHandler,string portfolioID,string strategyID,string versionID,int status)
		{
			Dictionary<string,string> fieldValue = new Dictionary<string,string>();
			fieldValue["PortfolioID"]=portfolioID;
			fieldValue["StrategyID"]=strategyID;
			string publishType="1";
			if(versionID.IndexOf("_")!=-1)
			{
				publishType=versionID.Substring(versionID.IndexOf("_")+1);
				versionID=versionID.Substring(0,versionID.IndexOf("_"));
			}
			fieldValue["VersionID"]=versionID;
			fieldValue["PublishType"]=publishType;
			fieldValue["Status"]=status.ToString();
			//发送标识
			string eventId="StrategyCtrlEvent";
            if (BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
			{
				DTSTools.DealInEvent(systemDataHandler.PortfolioID,systemDataHandler.StrategyID,systemDataHandler.VersionID,eventId,fieldValue);
			}
			else
			{
				BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventId,fieldValue);
			}
		}

		public void MonitorLoop()
		{
			// Polls every 500 ms while monitorLoop is true, posting OpenMonitor to the workspace
			// form's UI thread with BeginInvoke. Nothing is posted until the form's handle exists.
			// An abort from Dispose is absorbed with ResetAbort, and any other exception is logged
			// and ends the loop.
			try
			{
				while(monitorLoop)
				{
					if(BaseForm.GetDialogWorkSpace(guid)!=null&&BaseForm.GetDialogWorkSpace(guid).FormInstance!=null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
					{
						BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new OpenMonitorDelegate(this.OpenMonitor));
					}
					Thread.Sleep(500);
				}
			}
			catch(ThreadAbortException)
			{
				Thread.ResetAbort();
			}
			catch(Exception ex)
			{
				log.Error(ex);
			}
		}

		/// <summary>
		/// A queued launch: the command-line string, plus a count of the OpenMonitor passes it has
		/// waited.
		/// </summary>
		public class OpenParamInfo
		{
			private int timeout = 0;
			private string parameters=string.Empty;

			public int Timeout
			{
				get { return timeout; }
				set { timeout = value; }
			}

			public string Parameters
			{
				get { return parameters; }
				set { parameters = value; }
			}
			
		}

		private delegate void OpenMonitorDelegate();
		public void OpenMonitor()
		{
            // For each queued command line, it finds the data handler those parameters name and
            // checks the strategy's status. Status 1 opens the monitor window and drops the entry;
            // otherwise the wait counter grows. Removals are collected first and applied after the
            // loop because the dictionary cannot change while it is being enumerated.
            lock (readyToOpenParam)
            {
                if (readyToOpenParam != null && readyToOpenParam.Count > 0)
                {
                    List<string> delData = new List<string>();
                    foreach (OpenParamInfo info in readyToOpenParam.Values)
				    {
					    string tempParam = info.Parameters;
					    LuaFrameWork.SMGui.Utils.CommonSystemDataHandler systemDataHandler = BaseForm.GetCSDHByParamters(tempParam);
					    CallBackClass.PSV psv=new CallBackClass.PSV();
					    psv.portfolioID=systemDataHandler.GetPortfolioID(systemDataHandler.PortfolioID);
					    psv.strategyID=systemDataHandler.GetStrategyID(systemDataHandler.StrategyID);
					    psv.versionID=systemDataHandler.GetVersionID(systemDataHandler.VersionID);
					    
					    if(CallBackClass.SsStatusDic.ContainsKey(psv))
					    {
						    SSInfo strategyInfo = CallBackClass.SsStatusDic[psv];
						    if(strategyInfo.SsStatus==1)
						    {
							    //加载Monitor
							    BaseForm.GetInstance().ShowMainForm(tempParam, null);
							    delData.Add(tempParam);
							    continue;
						    }
					    }
					    // The check runs before the increment, so an entry that never starts is
					    // dropped on its 602nd pass, when Timeout reads 601.
					    if(readyToOpenParam[tempParam].Timeout>600)
					    {
						    delData.Add(tempParam);
					    }
					    readyToOpenParam[tempParam].Timeout++;
				    }
                    foreach (string param in delData)
                    {
                        readyToOpenParam.Remove(param);
                    }
                }
            }
		}
		#endregion
		/// <summary>
		/// Walks up the parent chain and returns the nearest CustomPanel ancestor, or null when the
		/// top is reached without finding one.
		/// </summary>
		private CustomPanel getSubPanel(System.Windows.Forms.Control control)
		{
			if(control.Parent==null)
			{
				return null;
			}
			else if(control.Parent is CustomPanel)
			{
				return control.Parent as CustomPanel;
			}
			else
			{
				return getSubPanel(control.Parent);
			}
		}

		/// <summary>
		/// Looks up a sub-panel by workspace ID and sub ID in the current dialog workspace,
		/// returning null when either key is absent.
		/// </summary>
		private CustomPanel getSubPanel(string workSpaceID,string subID)
		{
			DialogWorkSpace dialogWorkSpace=BaseForm.GetDialogWorkSpace(guid);
			DialogWorkSpace dialogWorkSpaceTemp=dialogWorkSpace;
			if(dialogWorkSpace!=null)
			{
				if(dialogWorkSpace.AllFormSubInfoDic.ContainsKey(workSpaceID))
				{
					FormSubInfo formSubInfo=dialogWorkSpaceTemp.AllFormSubInfoDic[workSpaceID];
					if(formSubInfo.SubPanelDic.ContainsKey(subID))
					{
						return formSubInfo.SubPanelDic[subID];
					}
				}
			}
			
			return null;
		}
		//点击Button后触发的事件
		public void CustomerButton_Click(object sender, EventArgs e)
		{
			// The body sits inside a try with a finally, so the OnClick Lua still runs after every
			// early return below, including failed validation and the single-action branches, as
			// long as the dialog workspace exists.
			try
			{
				//判断合法性
				bool validInput = true;
				// Only RegTextBox controls placed directly inside this button are checked, and
				// only the final InEvent branch uses the result.
				foreach(Control ctrl in this.Controls)
				{
					if(ctrl is RegTextBox)
					{
						if(!(ctrl as RegTextBox).ValidInput)
						{
							validInput = false;
						}
					}
				}

				//交易输入合法性检查
				if(this.controlEventButton.ValidRua!=null)
				{
					LuaTools tempLuaTools=null;
					string tempValidRua=controlEventButton.ValidRua;
					if(tempValidRua!=null&&tempValidRua.Length>0)
					{
						string luaFuncStr=tempValidRua;
						if(tempLuaTools==null)
						{
							DialogWorkSpace dialogWorkSpace=BaseForm.GetDialogWorkSpace(this.guid);
							if(dialogWorkSpace==null)
								return;
							tempLuaTools=dialogWorkSpace.LuaTools;
						}
						object[] validResult=null;
						if(tempLuaTools!=null)
						{
							//过滤出需要cellValue的函数
							string filterStr="(@TargetScope)";
							// The (@TargetScope) marker names a function that takes a scope. For
							// CheckQty(@TargetScope), CheckQty is called with the scope of the
							// clicked control; without the marker, the whole string is executed as
							// the function.
							int i =luaFuncStr.IndexOf(filterStr);
							if(i!=-1)
							{
								string func=luaFuncStr.Substring(0,i);
								string funcScope = DTSTools.GetControlScope(sender as Control);
								validResult=tempLuaTools.ExecuteFunction(func,funcScope);	
							}
							else
							{
								validResult=tempLuaTools.ExecuteFunction(luaFuncStr);	
							}
						}
						// A non-empty first return value is treated as an error message: it is
						// shown and the click stops there.
						if(validResult!=null&&validResult.Length>0)
						{
							if(validResult[0]!=null&&validResult[0].ToString().Length>0)
							{
								LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(validResult[0].ToString(),"提示",MessageBoxButtons.OK);
								return;
							}
						}	
					}		
				}
				

				//存放两个dictionary对象
				Dictionary<string,string> updateFieldValueList=new Dictionary<string,string>();
				List<Dictionary<string,string>> tableFieldValueList=new List<Dictionary<string,string>>();
				
				// Dispatch is on ReceiverObject. The built-in words are compared upper-cased,
				// while InEvent, Dialog and CustomAccountQuery are case-sensitive matches.
				if(controlEventButton.ActionReceiver!=null&&controlEventButton.ActionReceiver.ReceiverObject!=null&&controlEventButton.ActionReceiver.ReceiverObject.Length>0)
				{
					// Selects the visible rows of every value-source grid and ends the click
					// without any further action.
					if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper()=="SELECTALL")
					{
						foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
						{
							if(ar!=null&&ar.ReceiverScope!=null&&ar.ReceiverScope.Length>0)
							{
								CDGVLayPanel tempPanel=GetCDGVLayPanel(ar.ReceiverScope);
								if(tempPanel.Cdgv!=null)
								{
									tempPanel.Cdgv.SelectAllVisibleRow();
								}
							}
						}
						return;
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper()=="EXPORTCSV")
					{
						foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
						{
							if(ar!=null&&ar.ReceiverScope!=null&&ar.ReceiverScope.Length>0)
							{
								CDGVLayPanel tempPanel=GetCDGVLayPanel(ar.ReceiverScope);
								if(tempPanel!=null)
								{
									tempPanel.ExportCSV();
								}
							}
						}
						return;
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper()=="EXPORTEXL")
					{
						foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
						{
							if(ar!=null&&ar.ReceiverScope!=null&&ar.ReceiverScope.Length>0)
							{
								CDGVLayPanel tempPanel=GetCDGVLayPanel(ar.ReceiverScope);
								if(tempPanel!=null)
								{
									tempPanel.ExportExl();
								}
							}
						}
						return;
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper()=="PRINTTABLE")
					{
						foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
						{
							if(ar!=null&&ar.ReceiverScope!=null&&ar.ReceiverScope.Length>0)
							{
								CDGVLayPanel tempPanel=GetCDGVLayPanel(ar.ReceiverScope);
								if(tempPanel!=null)
								{
									tempPanel.PrintTable();
								}
							}
						}
						return;
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper()=="STARTSTRATEGY"||
						controlEventButton.ActionReceiver.ReceiverObject.ToUpper()=="STOPSTRATEGY"||
                        controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "OPENMONITOR" || controlEventButton.ActionReceiver.ReceiverObject.ToUpper() == "STARTSTRATEGYANDMONITOR")
					{
						operateStrategy();
						return;
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper().StartsWith("REFRESHTABLE")&&controlEventButton.ActionReceiver.ReceiverScope!=null&&controlEventButton.ActionReceiver.ReceiverScope.Length>0)
					{
						// Only the first record built by getFieldValue is used as the refresh
						// criteria; with no records, the grid is not refreshed.
						tableFieldValueList=getFieldValue(tableFieldValueList);	
						CDGVLayPanel tempPanel=GetCDGVLayPanel(controlEventButton.ActionReceiver.ReceiverScope);
						if(tableFieldValueList!=null&&tableFieldValueList.Count>0)
						{
							tempPanel.Cdgv.refreshTable(controlEventButton.ActionReceiver.ReceiverScope,tableFieldValueList[0]);
						}					
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper().StartsWith("FILTERTABLE")&&controlEventButton.ActionReceiver.ReceiverScope!=null&&controlEventButton.ActionReceiver.ReceiverScope.Length>0)
					{
						CDGVLayPanel tempPanel=GetCDGVLayPanel(controlEventButton.ActionReceiver.ReceiverScope);
						// Filter boxes come from the enclosing control event for this button's
						// receiver, and each TableFilterTextBox adds its filter to the grid. This
						// happens only when the direct parent is a CustomerControlEvent.
						if(this.Parent!=null&&this.Parent is CustomerControlEvent)
						{
							List<object> controlList=(this.Parent as CustomerControlEvent).GetFieldComponentList(this.actionReceiver);
							foreach(object obj in controlList)
							{
								TableFilterTextBox tbTemp=obj as TableFilterTextBox;
								if(tbTemp!=null)
								{
									tempPanel.AddFilterData(tbTemp.GetFilter,tbTemp);
								}
							}
						}
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject.ToUpper().StartsWith("HIGHLIGHTTABLE")&&controlEventButton.ActionReceiver.ReceiverScope!=null&&controlEventButton.ActionReceiver.ReceiverScope.Length>0)
					{
						CDGVLayPanel tempPanel=GetCDGVLayPanel(controlEventButton.ActionReceiver.ReceiverScope);
						if(this.Parent!=null&&this.Parent is CustomerControlEvent)
						{
							List<object> controlList=(this.Parent as CustomerControlEvent).GetFieldComponentList(this.actionReceiver);
							foreach(object obj in controlList)
							{
								TableFilterTextBox tbTemp=obj as TableFilterTextBox;
								if(tbTemp!=null)
								{
									tempPanel.AddHighLight(tbTemp.GetFilter,tbTemp);
								}
							}
						}
					}
                    else if (controlEventButton.ActionReceiver.ReceiverObject.StartsWith("InEvent"))
                    {
						tableFieldValueList=getFieldValue(tableFieldValueList);
						// The dialog key is the text after the first dot: InEvent.OrderWin gives
						// OrderWin, and with no dot IndexOf returns -1, so the whole string is
						// used. Any open dialog under that key is closed before the new one is
						// created and registered.
						int tempindex = controlEventButton.ActionReceiver.ReceiverObject.IndexOf(".");
						string tempWindows = controlEventButton.ActionReceiver.ReceiverObject.Substring(tempindex + 1, controlEventButton.ActionReceiver.ReceiverObject.Length - tempindex - 1);

                        if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(tempWindows))
                        {
                            EventDialog tempEvtDialog = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[tempWindows];
                            tempEvtDialog.Close();

                        }
                        EventDialog tempEventDialog = new EventDialog(controlEventButton.ActionReceiver.ReceiverObject, tableFieldValueList,this.controlEventButton.DealMultiLine,this.guid  );
                        BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(controlEventButton.ActionReceiver.ReceiverObject, tempEventDialog);

                        DTSTools.ShowFormByTopMost(tempEventDialog, controlEventButton.ActionReceiver.TopMostType,guid );
                    }
															
					//加上打开子窗体的逻辑
					else if(controlEventButton.ActionReceiver.ReceiverObject.StartsWith("Dialog"))
					{
						// Only the first value source is read. Its scope, Dialog.<name>, supplies
						// the name, which is joined to the guid's part before the first ◎ to form
						// the key. A dialog already stored under that key is shown again;
						// otherwise a new one is shown and recorded in PopUpDialogs by its window
						// handle.
						string attr=controlEventButton.ActionReceiver.ValueSourceFields[0].ReceiverScope;
						if(attr.StartsWith("Dialog."))
						{
							string dialogName=attr.Split('.')[1];
							string key =this.guid.Split('◎')[0]+"◎"+dialogName;
							if(BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs.ContainsKey(key))
							{
                                DTSTools.ShowFormByTopMost(BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs[key],controlEventButton.ActionReceiver.TopMostType,guid);  
							}
							else
							{
								DialogMainForm dialogMainForm=new DialogMainForm(key);
								DTSTools.ShowFormByTopMost(dialogMainForm,controlEventButton.ActionReceiver.TopMostType,guid);  
								BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(dialogMainForm.Handle,dialogMainForm);
							}
						}
					}
					else if(controlEventButton.ActionReceiver.ReceiverObject=="CustomAccountQuery")
					{
						if(BaseForm.GetSystemDataHandler(guid)!=null)
						{
							// The first ReportConfig with this receiver's ReportID builds a query
							// window. Without a Position, the window gets 800x600 centred on its
							// parent; with a Position, only the parts present are applied.
							int reportID= this.actionReceiver.ReportID;
							foreach(ReportConfig reportConfig in BaseForm.GetSingleXmlPart(guid).ReportConfigList)
							{
								if(reportConfig.ReportID==reportID)
								{
									Form qForm=new Form();
									qForm.Text=this.controlEventButton.DisplayName;
									qForm.ShowIcon=false;
									if(reportConfig.Position!=null)
									{
										if(reportConfig.Position.Upleft!=null)
										{
											qForm.Location=new Point(reportConfig.Position.Upleft.X,reportConfig.Position.Upleft.Y);
										}
										if(reportConfig.Position.Size!=null)
										{
											qForm.Size=new Size(reportConfig.Position.Size.W,reportConfig.Position.Size.H);
										}
									}
									else
									{
										qForm.Size=new Size(800,600);
										qForm.StartPosition=FormStartPosition.CenterParent;
									}
									
									
							
									CustomerAccountQuery query=new CustomerAccountQuery(reportConfig,guid);
									query.Dock=DockStyle.Fill;
									qForm.Controls.Add(query);
									qForm.FormBorderStyle=FormBorderStyle.Fixed3D;
									qForm.Show();	
									break;
										
								
								}
							}
						}
						
					}
					else
					{
						//得到当前选中页面
						foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
						{
							// Any other ReceiverObject goes to DoClick once for each value source
							// that resolves to a panel with a grid.
							if(ar !=null&&ar.ReceiverScope!=null&&ar.ReceiverScope.Length>0)
							{
								
								CDGVLayPanel gridPanel=GetCDGVLayPanel(ar.ReceiverScope);
								if(gridPanel!=null&&gridPanel.Cdgv!=null)
								{
									DoClick(ar,gridPanel.Cdgv);						
								}
							}
						}
					}
				}
				else if(controlEventButton.ActionReceiver!=null&&controlEventButton.ActionReceiver.ValueSourceFields!=null&&controlEventButton.InEvent!=null)
				{
					// Without a ReceiverObject, an InEvent is sent once per record from
					// getFieldValue, or once with empty fields when there are none. A failed
					// RegTextBox check stops before any send.
					tableFieldValueList=getFieldValue(tableFieldValueList);
					if(tableFieldValueList!=null&&tableFieldValueList.Count>0)
					{
						foreach(Dictionary<string,string> fieldValue in tableFieldValueList)
						{
							if(!validInput)
							{
								return;
							}
							else
							{
								DealInEvent(fieldValue);
							}
						}
					}
					else
					{
						Dictionary<string,string> fieldValue=new Dictionary<string,string>();
						if(!validInput)
						{
							return;
						}
						else
						{
							DealInEvent(fieldValue);
						}
					}
				}
			}
			catch(Exception ex)
			{
				log.Error(ex);
			}
			finally
			{
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    // Runs last, even after exceptions, which are logged rather than rethrown.
                    BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, controlEventButton.OnClick);
                }
			}
		}
		
		//根据传入字典和控件绑定的ActionReceiver将值放入到传入的列表中
		//首先判断传入的列表是否为空
		//如果为空，按照ActionReceiver的FieldMap中指定的字段和值初始化
		//如果不为空，根据每行初始化当前字典，其中对于选中的行按照模式（N_的输入框是按照当前列的方向，R_的输入框是按照限价的方向）取值，对于正在调整的行按照当前输入框输入的值。
		private List<Dictionary<string,string>> getFieldValue(List<Dictionary<string,string>> tableFieldValueList)
		{
			// Builds one record per row to send. For each value source scoped to a grid, a
			// DataTable gets one column per mapped field. Table.<column> mappings fill rows from
			// the selected grid rows, and other non-empty mappings are constants written to every
			// row. A value source with no scope adds one record of its constants. Sources scoped
			// to this button are filled last by the enclosing event control or dialog.
			foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
			{
					if(ar !=null &&ar.ReceiverScope!=null&&ar.ReceiverScope.Length>0)
					{	
						// Value sources scoped to this button are skipped here and handled by the
						// second loop below.
						if(!ar.ReceiverScope.Equals(controlEventButton.ButtonID))
						{
                            {
                                DataTable dt = new DataTable();
                                foreach (FieldMapField field in ar.FieldMap.Values)
                                {
                                    string fieldKey = field.Field;
                                    DataColumn dc = new DataColumn(fieldKey);
                                    dt.Columns.Add(dc);
                                }
                                foreach (FieldMapField field in ar.FieldMap.Values)
                                {
                                    string fieldKey = field.Field;
                                    string fieldValue = field.Param;
                                    CDGVLayPanel gridPanel = GetCDGVLayPanel(ar.ReceiverScope);
                                    if (field.Param.StartsWith("Table."))
                                    {
                                        int index = field.Param.IndexOf(".");
                                        if (index != -1)
                                        {
                                            string FromfieldKey = field.Param.Substring(index + 1);
                                            // A mapping is read only when the grid has that column
                                            // and at least one row is selected; otherwise its
                                            // column stays empty.
                                            if (gridPanel != null && gridPanel.GetCDGVColumns() != null && gridPanel.GetCDGVColumns().Contains(FromfieldKey) && gridPanel.GetCDGVSelectRows() != null && gridPanel.GetCDGVSelectRows().Count > 0)
                                            {
                                                DataGridViewSelectedRowCollection dgvRows = gridPanel.GetCDGVSelectRows();
                                                if (dgvRows.Count > 0)
                                                {
                                                    // When the table holds fewer rows than there are
                                                    // selected rows, rows are appended, one per selected
                                                    // row. Values from different mappings then line up
                                                    // by selection index.
                                                    if (dt.Rows.Count < dgvRows.Count)
                                                    {
                                                        for (int j = 0; j < dgvRows.Count; j++)
                                                        {
                                                            DataRow dr = dt.NewRow();
                                                            dt.Rows.Add(dr);
                                                        }
                                                    }
                                                    for (int j = 0; j < dgvRows.Count; j++)
                                                    {
                                                        DataGridViewRow dgvRow = dgvRows[j];
                                                        // A missing cell or a null value gives an empty
                                                        // string. The optional Function then converts the
                                                        // value, and unknown function names leave it
                                                        // unchanged.
                                                        fieldValue = dgvRow.Cells[FromfieldKey] != null && dgvRow.Cells[FromfieldKey].Value != null ? dgvRow.Cells[FromfieldKey].Value.ToString() : string.Empty;
                                                        if (field.Function != null)
                                                        {
                                                            switch (field.Function)
                                                            {
                                                                case "GetReverseBS":
                                                                    fieldValue = DTSTools.GetReverseBS(fieldValue);
                                                                    break;
                                                                case "GetSameSidePriceTypeByBS":
                                                                    fieldValue = DTSTools.GetSameSidePriceTypeByBS(fieldValue);

                                                                    break;
                                                                case "GetReverseSidePriceTypeByBS":
                                                                    fieldValue = DTSTools.GetReverseSidePriceTypeByBS(fieldValue);
                                                                    break;

                                                            }
                                                        }
                                                        dt.Rows[j][fieldKey] = fieldValue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (fieldValue != null && fieldValue.Length > 0)
                                    {
                                        // Example: Qty mapped to the constant 100 with two rows
                                        // selected yields two rows with Qty 100. With nothing
                                        // selected, a single row is added.
                                        if (gridPanel != null && gridPanel.GetCDGVSelectRows() != null && gridPanel.GetCDGVSelectRows().Count > 0)
                                        {
                                            if (dt.Rows.Count < gridPanel.GetCDGVSelectRows().Count)
                                            {
                                                for (int j = 0; j < gridPanel.GetCDGVSelectRows().Count; j++)
                                                {
                                                    DataRow dr = dt.NewRow();
                                                    dt.Rows.Add(dr);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            DataRow dr = dt.NewRow();
                                            dt.Rows.Add(dr);
                                        }
                                        for (int j = 0; j < dt.Rows.Count; j++)
                                        {
                                            // The conversion is applied to the configured value
                                            // on each row, so every row gets the same result.
                                            string rowValue = fieldValue;
                                            if (field.Function != null)
                                            {
                                                switch (field.Function)
                                                {
                                                    case "GetReverseBS":
                                                        rowValue = DTSTools.GetReverseBS(rowValue);
                                                        break;
                                                    case "GetSameSidePriceTypeByBS":
                                                        rowValue = DTSTools.GetSameSidePriceTypeByBS(rowValue);

                                                        break;
                                                    case "GetReverseSidePriceTypeByBS":
                                                        rowValue = DTSTools.GetReverseSidePriceTypeByBS(rowValue);
                                                        break;

                                                }
                                            }
                                            dt.Rows[j][fieldKey] = rowValue;
                                        }
                                    }
                                }
                                // Columns that no mapping filled hold DBNull, whose ToString is
                                // empty, so every record has a key for every mapped field.
                                foreach (DataRow dr in dt.Rows)
                                {
                                    Dictionary<string, string> record = new Dictionary<string, string>();
                                    for (int k = 0; k < dt.Columns.Count; k++)
                                    {
                                        record[dt.Columns[k].ColumnName] = dr[k].ToString();
                                    }
                                    tableFieldValueList.Add(record);
                                }
                                dt.Dispose();
                            }
                        }                        
					}
                    else if (ar != null && ar.FieldMap != null && ar.FieldMap.Count > 0)
                    {
                        // When two mappings share a Field name, the first value is kept.
                        Dictionary<string, string> record = new Dictionary<string, string>();
                        foreach (FieldMapField field in ar.FieldMap.Values)
                        {
                            string fieldKey = field.Field;
                            string fieldValue = field.Param;
                            if (field.Function != null)
                            {
                                switch (field.Function)
                                {
                                    case "GetReverseBS":
                                        fieldValue = DTSTools.GetReverseBS(fieldValue);
                                        break;
                                    case "GetSameSidePriceTypeByBS":
                                        fieldValue = DTSTools.GetSameSidePriceTypeByBS(fieldValue);

                                        break;
                                    case "GetReverseSidePriceTypeByBS":
                                        fieldValue = DTSTools.GetReverseSidePriceTypeByBS(fieldValue);
                                        break;

                                }
                            }
                            if (!record.ContainsKey(fieldKey))
                                record[fieldKey] = fieldValue;
                        }
                        tableFieldValueList.Add(record);
                    }
				}
				

			// Runs after the grid records are built, so the parent receives the list and returns
			// the one used from here on. parentC is cleared first so an ancestor found on an
			// earlier click is not reused.
			foreach(ActionReceiver ar in controlEventButton.ActionReceiver.ValueSourceFields)
			{
				if(ar.ReceiverScope !=null&&ar.ReceiverScope.Length>0&&ar.ReceiverScope.Equals(controlEventButton.ButtonID))
				{					
					//代表该查询为按钮参数查找
					if(this.Parent!=null)
					{
						parentC = null;
						setParentFlag(this.Parent);
						if(parentC is CustomerControlEvent)
						{
							tableFieldValueList = (parentC as CustomerControlEvent).GetFieldValue(ar,tableFieldValueList);
						}
						else if(parentC is EventDialog)
						{
							tableFieldValueList = (parentC as EventDialog).GetFieldValue(ar,tableFieldValueList);
						}
					}				
				}
			}
			return tableFieldValueList;
		}
		
		//根据本身的控件寻找其父亲的标志
		private void setParentFlag(System.Windows.Forms.Control parentControl)
		{
			// Stops at the nearest CustomerControlEvent or EventDialog. If neither exists up to
			// the top, parentC keeps its value.
			if(parentControl is CustomerControlEvent)
			{	
				parentC = parentControl;
			}
			else if(parentControl is EventDialog)
			{
				parentC = parentControl;
			}
			else if(parentControl.Parent!=null)
			{
				setParentFlag(parentControl.Parent);
			}	
		}
		#endregion
		public void DealInEvent(Dictionary<string,string>fieldValue)
		{
			// IDs come from the InEvent configuration, resolved through the data handler. If any
			// of them is empty, the event is logged at debug level and not sent; otherwise the run
			// mode picks DTSTools or the Lua dispatcher.
			if (BaseForm.GetSystemDataHandler(guid) != null)
			{
				//检测关键ID是否为空，为空者不发送
				string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(controlEventButton.InEvent.PortfolioID);
				string strategyID  = BaseForm.GetSystemDataHandler(guid).GetStrategyID(controlEventButton.InEvent.StrategyID);
				string versionID   = BaseForm.GetSystemDataHandler(guid).GetVersionID(controlEventButton.InEvent.VersionID);
				if (portfolioID == string.Empty || strategyID == string.Empty || versionID == string.Empty)
				{
					log.Debug("InEvent: portfolioID " + portfolioID + "StrategyID: " + strategyID + "VersionID: " + versionID);
					return;   
				}

				string	eventId     = controlEventButton.InEvent.EventID;
				string userId = BaseForm.GetSystemDataHandler(guid).UserID;
                if (BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
				{
					DTSTools.DealInEvent(portfolioID,strategyID,versionID,eventId,fieldValue);
				}
				else
				{
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventId,  fieldValue);
				}
			}
		}

		/// <summary>
		/// Opens the entry dialog or panel named by the ReceiverObject prefix, seeded from the
		/// first selected row. StandardTraderEntryBS must be tested before StandardTraderEntry,
		/// because the shorter prefix also matches the longer name.
		/// </summary>
		private void DoClick(ActionReceiver actionReceiver,CustomerDataGridView dataGridView)
		{
			string receiverObject =actionReceiver.ReceiverObject;
			if(receiverObject.StartsWith("PopupOrderEntry"))
			{
				DataGridViewRow dgvRow =null;
				if(dataGridView.SelectedRows.Count > 0)
				{
					dgvRow = dataGridView.SelectedRows[0];
				}
				
				PopupOrderEntryDialog  popupOrderEntryDialog = null;
				// With ShowOnlyOne, the workspace supplies the dialog for this receiver; otherwise
				// each click creates a new dialog.
				if(actionReceiver.ShowOnlyOne)
				{
					popupOrderEntryDialog = BaseForm.GetPopupOrderEntryDlg(guid,receiverObject);
				}
				else
				{
					popupOrderEntryDialog = new PopupOrderEntryDialog(guid,receiverObject);
				}
				popupOrderEntryDialog.ShowDlg(dataGridView,dgvRow,actionReceiver);
			}
			else if(receiverObject.StartsWith("IssueSettingFrm"))
			{
				IssueSettingFrm issueSettingFrm = new IssueSettingFrm(guid);
				issueSettingFrm.ShowDlg(dataGridView,dataGridView,actionReceiver);
			}
			else if(receiverObject.StartsWith("StandardTraderEntryBS"))//买卖的 
			{
				if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict != null
					&& BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.Count > 0)
				{
					DataGridViewRow dgvRow = new DataGridViewRow();
					if(dataGridView.SelectedRows.Count > 0)
					{
						dgvRow = dataGridView.SelectedRows[0];
					}
					string issueCode = dgvRow.Cells["IssueCode"].Value.ToString();
					string entryID = actionReceiver.ReceiverEntryID;
					// An empty or blank ReceiverEntryID falls back to the ReceiverObject itself as
					// the panel key.
					if(entryID == null || entryID.Trim().Length < 1 )
					{
						entryID = receiverObject;
					}

					if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.ContainsKey(entryID ))
					{
						StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.StandardTraderEntryPanelBS pan = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryID];
						// isCanShow gates the panel, and setDatasValue seeds it from the row
						// before it is shown.
						if(pan != null && pan.isCanShow())
						{
							pan.setDatasValue(dgvRow,actionReceiver);//给Controle的初始化值
							pan.ShowPanel();
						}
					}
                  
				}
			}
			else if(receiverObject.StartsWith("StandardTraderEntry"))//普通交易下单
			{
				if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict != null
						&& BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.Count > 0)
				{
					DataGridViewRow dgvRow = new DataGridViewRow();
					if(dataGridView.SelectedRows.Count > 0)
					{
						dgvRow = dataGridView.SelectedRows[0];
					}
					string issueCode = dgvRow.Cells["IssueCode"].Value.ToString();

					string entryID = actionReceiver.ReceiverEntryID;
					if(entryID == null || entryID.Trim().Length < 1 )
					{
						entryID = receiverObject;
					}
					if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.ContainsKey(entryID ))
					{
						StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.StandardTraderEntryPanel pan = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryID];
						if(pan != null && pan.isCanShow())
						{
							pan.setDatasValue(dgvRow,actionReceiver);//给Controle的初始化值
							pan.ShowPanel();
						}
					}
				}
			}
			else if(receiverObject.StartsWith("WELROZOTraderEntry"))
			{
				if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict  != null
					&& BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.Count > 0)
				{
					DataGridViewRow dgvRow = new DataGridViewRow();
					if(dataGridView.SelectedRows.Count > 0)
					{
						dgvRow = dataGridView.SelectedRows[0];
					}

					string entryID = actionReceiver.ReceiverEntryID;
					if(entryID == null || entryID.Trim().Length < 1 )
					{
						entryID = receiverObject;
					}
					if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.ContainsKey(entryID))
					{
						StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.WELROZOTraderEntryPanel1 pan = BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryID];
						if(pan != null && pan.isCanShow())
						{
							pan.setDatasValue(dgvRow,actionReceiver);//给Controle的初始化值
							pan.ShowPanel();
						}
					}
				}
			}
			else if(receiverObject.StartsWith("ObviTiaTraderEntry"))
			{   
				if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel != null)
				{
					DataGridViewRow dgvRow = new DataGridViewRow();
					if(dataGridView.SelectedRows.Count > 0)
					{
						dgvRow = dataGridView.SelectedRows[0];
					}
					BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.setDatasValue(dgvRow,actionReceiver);//给Controle的初始化值

					BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.ShowPanel();
				}
			}
            else if (receiverObject.StartsWith("CombinationTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel != null)
                {
                    DataGridViewRow dgvRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dgvRow = dataGridView.SelectedRows[0];
                    }
                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.setDatasValue(dgvRow, actionReceiver);//给Controle的初始化值

                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.ShowPanel();
                }
            }
			else if(receiverObject.StartsWith("ChangeTableProperty"))
			{
				// Takes the dialog key after the first dot, as the InEvent branch does. The new
				// dialog's updateTablesEvent is wired to the grid so updates raised by the dialog
				// reach the table.
				int tempindex = receiverObject.IndexOf(".");
				string tempWindows = receiverObject.Substring(tempindex + 1, receiverObject.Length - tempindex - 1);
                if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(tempWindows))
				{
					EventDialog tempEvtDialog = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[tempWindows];
					tempEvtDialog.Close();
					
				}
                EventDialog tempEventDialog = new EventDialog(receiverObject, dataGridView.TableInformation,  this.guid);
				BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(receiverObject , tempEventDialog);//presenter
				tempEventDialog.updateTablesEvent+=new EventDialog.UpdateTables(dataGridView.dlg_updateTablesEvent);
				DTSTools.ShowFormByTopMost(tempEventDialog,actionReceiver.TopMostType,guid);
			}
		}
		/// <summary>
		/// Joins every condition that has both a name and a value as name#value, separated by
		/// commas: A=1 and B=2 give A#1,B#2. Incomplete conditions are skipped and the trailing
		/// comma is cut off; no usable conditions give an empty string.
		/// </summary>
		private string GetCondition(IOEvent outEventInfo)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach(Condition cond in outEventInfo.Condition)
			{
				if(cond.Name!=null&&cond.Name.Length>0&&cond.Value!=null&&cond.Value.Length>0)
				{
					sb.Append(cond.Name+"#"+cond.Value+",");
				}							
			}
			string condition = string.Empty;
			if (sb.ToString().Length > 0)
			{
				condition=sb.ToString();
				condition = condition.Substring(0,condition.Length-1);
			}
			return condition;
		}
		//通过ProxySyncPresenter注册事件 
		private void newRegisterSS(IOEvent outEventInfo)
		{
			// Registration is skipped when the data handler is missing, the form handle is zero or
			// there is no event. The mapped field names travel with the registration, and
			// btnRequestID is passed by reference, so afterwards it may hold the ID the dispatcher
			// chose.
			if (BaseForm.GetSystemDataHandler(guid) != null)
			{
				if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
				{
					return;
				}
				if (outEventInfo == null)
				{
					return;
				}
				string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(outEventInfo.PortfolioID);
				string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(outEventInfo.StrategyID);
				string versionID  = BaseForm.GetSystemDataHandler(guid).GetVersionID(outEventInfo.VersionID);
				string eventId = outEventInfo.EventID;
				string	condition  = GetCondition(outEventInfo);

				//使用新的方式注册
				List<string> accFieldList = new List<string>();
				if (outEventInfo.FieldMap != null && outEventInfo.FieldMap.Count > 0)
				{
					foreach (FieldMapField fmf in outEventInfo.FieldMap.Values)
					{
						accFieldList.Add(fmf.Field);
					}
				}

				BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventId, condition, guid, ref btnRequestID, accFieldList,this,false,null);
			}
		}
		/// <summary>
		/// 事件观察者接收到的消息
		/// </summary>
		/// <param name="msg"></param>
		public void OnEventMessage(IEventMessage msg)
		{
		}
		
		public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
		{
			// Messages are posted with BeginInvoke to the workspace form so the text changes on
			// its UI thread. If the form's handle is not created yet, the message is dropped, and
			// failures are logged only at debug level.
			int reqID =ssMsgContainer.RequestID;
			try
			{
				if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
				{
					BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new SetBtnText(UpdateBtnText), new object[] { ssMsgContainer });
				}
			}
			catch(Exception ex)
			{
				log.Debug("OnSSEventMessage method. Error Message:" + ex.Message.ToString());
			}
		}		

		private void UpdateBtnText(SSMessageContainer ssMsgContainer)
		{
			// Handling order matters. A command consumed by ProcCmd4Control ends processing, a
			// request matched by CheckDataMatch takes the pure Lua path, and only otherwise is the
			// request compared with btnRequestID. When one message has several non-null fields,
			// each overwrites Text in turn, so the last one enumerated is shown.
			try
			{
				if(DTSTools.ProcCmd4Control(this , ssMsgContainer))
				{
					return;
				}
				int requestID = ssMsgContainer.RequestID;
                if (DTSTools.CheckDataMatch(requestID, guid))
				{
					SubUpdateBtnText4PureLua(ssMsgContainer);
					return;
				}

				if (requestID == btnRequestID)
				{
					// EventFieldInfoDic must hold an entry for this ID with at least one field
					// name before any value is applied.
					if (CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
					{
						SSEventFieldInfo eventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
						List<string> fieldList = eventFieldInfo.FieldNameList;
						if (fieldList != null && fieldList.Count > 0)
						{
							Dictionary<string, SSMessageContainer.FieldInfo> tempFieldInfo = ssMsgContainer.FieldInfoDic;
							foreach (string fieldValue in tempFieldInfo.Keys)
							{
								SSMessageContainer.FieldInfo fi = tempFieldInfo[fieldValue];
								if (fi.FieldValue != null)
								{
									this.Text = fi.FieldValue.ToString();
								}
							}
						}
					}
				}
				
				
			}
			catch(Exception ex)
			{
				log.Debug( "UpdateBtnText method. request Id : " + ssMsgContainer.RequestID +". Error Message :" + ex.Message.ToString());
			}
		}
		
		private delegate void SetBtnText(SSMessageContainer ssMsgContainer);
		
		#region common function
			
        private CDGVLayPanel GetCDGVLayPanel(string receiverScope)
        {
            // Resolves a scope string to the first CDGVLayPanel whose layout ID is listed for its
            // sub-panel. It searches a sub-panel's direct children and one level into the pages of
            // a DTSTabControl, and returns null when there is no data handler or nothing matches.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                //获取接收器的接收范围
                Dictionary<string, Dictionary<string, List<int>>> scopeDic = GetScopeDic(receiverScope);
                FormSubInfo formSubInfo = null;
                if (scopeDic == null) { return null; }
                foreach (string workSpaceID in scopeDic.Keys)
                {
                    Dictionary<string, List<int>> subDic = scopeDic[workSpaceID];
                    if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(workSpaceID))//得到工作空间ID
                    {
                        formSubInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[workSpaceID];//得到formSubInfo
                    }
                    if (formSubInfo != null)
                    {
                        //得到Panel SUbID, 存放ID 和相应的Panel
                        foreach (string subId in subDic.Keys)
                        {
                            CustomPanel customPanel = null;
                            if (formSubInfo.SubPanelDic.ContainsKey(subId))///ID不为空
                            {
                                customPanel = formSubInfo.SubPanelDic[subId];//获取到subID 相应的Panel
                            }
                            if (customPanel != null && customPanel.Controls != null && customPanel.Controls.Count > 0&&customPanel.Controls!=null&&customPanel.Controls.Count>0)
                            {
                                List<int> list = subDic[subId];//获取panel 中控件
                                //遍历panel中的控件
                                foreach (Control ct in customPanel.Controls)//遍历控件，找出具体得ID相应的控件，Control
                                {
                                    if (ct is DTSTabControl)//STabControl
                                    {
                                        DTSTabControl tabControl = (DTSTabControl)ct;
                                        if (tabControl.TabPages.Count > 0)
                                        {
                                            foreach (DTSTabPage tp in tabControl.TabPages)
                                            {
                                                foreach (Control tabControl2 in tp.Controls)
                                                {
                                                    if (tabControl2 is CDGVLayPanel)
                                                    {
                                                        int tempID = ((CDGVLayPanel)tabControl2).GetLayID();
                                                        if (list.Contains(tempID))
                                                        {
                                                            return (CDGVLayPanel)tabControl2;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (ct is CDGVLayPanel)
                                    {
                                        int tempID = ((CDGVLayPanel)ct).GetLayID();
                                        if (list.Contains(tempID))
                                        {
                                            return (CDGVLayPanel)ct;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return null;

        }
		
		//receiverScope Format is Dialog.1.1.3;Dialog.4.6.19;Dialog.10.1.9
		//返回的dictionary的key为布局画Guid，value为dictionary，dictionary的key为布局的ID，value为控件ID列表
		private Dictionary<string,Dictionary<string,List<int>>> GetScopeDic(string receiverScope)
		{
            // Segments are separated by ';' and split on '.'. P2.7 maps the current workspace to
            // P2 to [7], and W1.P2.7 maps W1 to P2 to [7]; repeated window and panel pairs collect
            // their IDs in one list. Segments with one part or more than three are skipped, and a
            // non-numeric last part makes int.Parse throw.
            Dictionary<string, Dictionary<string, List<int>>> allScopeDic = new Dictionary<string, Dictionary<string, List<int>>>();
			//获取到相关的接收器的数目
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                string[] receiverScopeArray = receiverScope.Split(';');
                if (receiverScopeArray != null && receiverScopeArray.Length > 0)
                {
                    foreach (string receiverScopeSegment in receiverScopeArray)
                    {
                        //按照点子来划分，最终得到的3个元素，Winodw ID,Panel Code,Control ID
                        string[] receiverScopeSegmentArray = receiverScopeSegment.Split('.');
                        if (receiverScopeSegmentArray != null && receiverScopeSegmentArray.Length > 1)
                        {
                            if (receiverScopeSegmentArray.Length == 2)
                            {
                                Dictionary<string, List<int>> layCtrlDic = new Dictionary<string, List<int>>();
                                if (allScopeDic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
                                {
                                    layCtrlDic = allScopeDic[(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID)];
                                }
                                else
                                {
                                    layCtrlDic = new Dictionary<string, List<int>>();
                                    allScopeDic[(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID)] = layCtrlDic;
                                }
                                string tempPanelScopeString = receiverScopeSegmentArray[0];
                                int tempLayID = int.Parse(receiverScopeSegmentArray[1]);
                                if (layCtrlDic.ContainsKey(tempPanelScopeString))
                                {
                                    List<int> controlIDList = layCtrlDic[tempPanelScopeString];
                                    controlIDList.Add(tempLayID);
                                }
                                else
                                {
                                    List<int> controlIDList = new List<int>();
                                    controlIDList.Add(tempLayID);
                                    layCtrlDic[tempPanelScopeString] = controlIDList;
                                }

                            }
                            else if (receiverScopeSegmentArray.Length == 3)
                            {
                                string tempWindowID = receiverScopeSegmentArray[0];
                                Dictionary<string, List<int>> layCtrlDic = new Dictionary<string, List<int>>();
                                if (allScopeDic.ContainsKey(tempWindowID))
                                {
                                    layCtrlDic = allScopeDic[tempWindowID];
                                }
                                else
                                {
                                    layCtrlDic = new Dictionary<string, List<int>>();
                                    allScopeDic[tempWindowID] = layCtrlDic;
                                }
                                string tempPanelScopeString = receiverScopeSegmentArray[1];
                                int tempLayID = int.Parse(receiverScopeSegmentArray[2]);

                                if (layCtrlDic.ContainsKey(tempPanelScopeString))
                                {
                                    List<int> controlIDList = layCtrlDic[tempPanelScopeString];
                                    controlIDList.Add(tempLayID);
                                }
                                else
                                {
                                    List<int> controlIDList = new List<int>();
                                    controlIDList.Add(tempLayID);
                                    layCtrlDic[tempPanelScopeString] = controlIDList;
                                }
                            }
                        }
                    }
                }
            }
			return allScopeDic;
		}
		#endregion

		#region pure lua方式异步数据通知
		private void NewReigstSS4PureLua(IOEvent outEventInfo)
		{
			// Registers with the Lua data dispatcher using only the event ID and condition,
			// passing btnRequestID by reference as newRegisterSS does.
			string eventId = outEventInfo.EventID;			
			string	condition  = GetCondition(outEventInfo);

			BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventId, condition, guid,ref btnRequestID,this);
		}

		public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
		{
			// Entry point for pushed display data; it applies the same request-ID filter as
			// UpdateBtnText's Lua path.
			SubUpdateBtnText4PureLua(ssMsgContainer);
		}

		private void SubUpdateBtnText4PureLua(SSMessageContainer ssMsgContainer)
		{
			int requestID = ssMsgContainer.RequestID;
			// Request ID 0 is accepted by every button, a positive ID must equal this button's,
			// and negative IDs are ignored. Example: with btnRequestID 7, messages carrying 0 or 7
			// update the text and 8 does not.
			if (requestID == 0 || ((requestID > 0) && (requestID == btnRequestID)))
			{
				Dictionary<string, SSMessageContainer.FieldInfo> tempFieldInfo = ssMsgContainer.FieldInfoDic;
				foreach (string fieldValue in tempFieldInfo.Keys)
				{
					SSMessageContainer.FieldInfo fi = tempFieldInfo[fieldValue];
					if (fi.FieldValue != null)
					{
						this.Text = fi.FieldValue.ToString();
					}
				}
			}
		}
		#endregion

		#region 	//重载dispse，去掉注册
		protected override void Dispose( bool disposing )
		{
			// Stops the monitor loop before aborting its thread, then removes this button's event
			// field registration while holding that dictionary's lock. The finally block disposes
			// the components and the base control even if the cleanup threw.
			try
			{
                monitorLoop = false;
                try
                {
                    if (opdThread != null && opdThread.IsAlive)
                    {
                        opdThread.Abort();
                    }
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }

                lock (CallBackClass.EventFieldInfoDic)
                {
                    CallBackClass.RemoveEventFieldInfo(btnRequestID,this);
                }
			}
			catch (Exception ex)
			{
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "Dispose", ex);
			}
			finally
			{
				if( disposing && components != null ) 
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer 支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		private void cv(object send, PaintEventArgs ex)
		{
			// Rebuilds the window Region from the current image, the same step the Paint handler
			// added in initButton takes. It requires Image to be a Bitmap.
			Bitmap bitmap =(Bitmap)this.Image;
			System.Drawing.Drawing2D.GraphicsPath ps= CalculateControlGraphicsPath(bitmap);
			this.Region=new Region(ps);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// There are three enabled looks plus a disabled one, chosen by the mouse flags.
			// m_pressed false gives the normal gradient; m_pressed true without m_selected gives
			// the hover gradient with a bottom glow; both true give the press gradient with a
			// taller glow. Without a border colour or back brush, the standard button paints
			// instead.
			if(this.borderColor==Color.Empty||this.gradientBackBrush==null)
			{
				base.OnPaint(e);
				return;
			}
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			System.Console.WriteLine("OnPaint m_pressed:{0},", m_pressed);

			// r is one pixel smaller than the client area and only serves to place the glow
			// rectangle.
			Rectangle r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			if (this.Enabled)
			{
				if (!m_pressed)
				{
					using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
					{
						using (Pen pen = new Pen(borderColor))
						{
							e.Graphics.DrawPath(pen, gp);
						}

					}
					// The fill is painted over the same path after the border. In the normal look
					// only the text follows; the image is not drawn.
					using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
					{
						e.Graphics.FillPath(this.gradientBackBrush, gp);
					}
					using ( Brush fontBrush = new SolidBrush(this.ForeColor))
					{
						StringFormat sf = new StringFormat();
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;
						e.Graphics.DrawString(this.Text, this.Font, fontBrush, new RectangleF(Point.Empty, this.Size), sf);
					}
				}
				else if(!m_selected)
				{
					using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
					{
						using (Pen pen = new Pen(this.mouseMoveBorderColor))
						{
							e.Graphics.DrawPath(pen, gp);
						}

					}
					using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
					{
						e.Graphics.FillPath(this.gradientMouseMoveBrush, gp);
					}
					{
						// 获取中点
						Rectangle wr = Rectangle.FromLTRB(r.Left, r.Top + Convert.ToInt32(Convert.ToSingle(r.Height) * 0.8f), r.Right, r.Bottom);
						// The hover glow covers the lowest fifth: with a height of 30, r.Height is
						// 29 and 29*0.8 rounds to 23, so the glow spans y 23 to 29. Clipping to
						// its rounded rectangle keeps the radial brush inside until ResetClip.
						using (System.Drawing.Drawing2D.GraphicsPath pth = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.CreateRoundRectangle(wr, 2))
						{
							e.Graphics.SetClip(pth, CombineMode.Intersect);

							// 绘制半透明的白色
							Color whiteLevel = Color.White;
							Color whiteLevelYellow = Color.Yellow;
							using (System.Drawing.Drawing2D.GraphicsPath radialPath = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.CreateBottomRadialPath(wr))
							{
								using (PathGradientBrush pgb = new PathGradientBrush(radialPath))
								{
									int outerTransparentLevel = 255;

									RectangleF gpWordBound = radialPath.GetBounds();
									// The gradient centre lies below the glow's bounds, at the
									// vertical middle plus the bottom. Opaque white at the centre
									// fades to full transparency at the edge.
									pgb.CenterPoint = new PointF((gpWordBound.Left + gpWordBound.Right) / 2F, ((gpWordBound.Top + gpWordBound.Bottom) / 2F) + gpWordBound.Bottom);
									pgb.CenterColor = Color.FromArgb(outerTransparentLevel, whiteLevel);
									pgb.SurroundColors = new Color[] { Color.FromArgb(0, whiteLevelYellow) };

									e.Graphics.FillPath(pgb, radialPath);
								}
							}
							e.Graphics.ResetClip();
						}
						
						
						{
							using (Brush fontBrush = new SolidBrush(MouseMoveForeColor))
							{
								StringFormat sf = new StringFormat();
								sf.Alignment = StringAlignment.Center;
								sf.LineAlignment = StringAlignment.Center;
								Font newFont=this.Font;
								e.Graphics.DrawString(this.Text,newFont , fontBrush, new RectangleF(Point.Empty, this.Size), sf);
							}
							if(this.Image!=null)
							{
								// The image is centred, with negative offsets clamped to 0: a
								// 100-pixel image on an 80-pixel button starts at x 0, not -10.
								int width=(this.Width-this.Image.Width)/2;
								int height=(this.Height-this.Image.Height)/2;
								if(width<0)
								{
									width=0;
								}
								if(height<0)
								{
									height=0;
								}
								e.Graphics.DrawImage(this.Image,new Point(width,height));
							}
						}
						
					}
				}
				else
				{
					using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
					{
						using (Pen pen = new Pen(mousePressBorderColor))
						{
							e.Graphics.DrawPath(pen, gp);
						}
					}


					using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
					{
						e.Graphics.FillPath(this.gradientMousePressBrush, gp);
					}

					{
						// 获取中点
						Rectangle wr = Rectangle.FromLTRB(r.Left, r.Top + Convert.ToInt32(Convert.ToSingle(r.Height) * 0.5f), r.Right, r.Bottom);
						// The press glow starts at half height. Convert.ToInt32 rounds halves to
						// even, so with r.Height 29 the 14.5 offset becomes 14.
						using (System.Drawing.Drawing2D.GraphicsPath pth = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.CreateRoundRectangle(wr, 2))
						{
							e.Graphics.SetClip(pth, CombineMode.Intersect);

							// 绘制半透明的白色
							Color whiteLevel = Color.White;
							using (System.Drawing.Drawing2D.GraphicsPath radialPath = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.CreateBottomRadialPath(wr))
							{
								using (PathGradientBrush pgb = new PathGradientBrush(radialPath))
								{
									int outerTransparentLevel = 255;

									RectangleF gpWordBound = radialPath.GetBounds();
									pgb.CenterPoint = new PointF((gpWordBound.Left + gpWordBound.Right) / 2F, ((gpWordBound.Top + gpWordBound.Bottom) / 2F) + gpWordBound.Bottom);
									pgb.CenterColor = Color.FromArgb(outerTransparentLevel, whiteLevel);
									pgb.SurroundColors = new Color[] { Color.FromArgb(0, whiteLevel) };

									e.Graphics.FillPath(pgb, radialPath);
								}
							}
							e.Graphics.ResetClip();
						}

						using (Brush fontBrush = new SolidBrush(mousePressForeColor))
						{
							StringFormat sf = new StringFormat();
							sf.Alignment = StringAlignment.Center;
							sf.LineAlignment = StringAlignment.Center;
							Font newFont=this.Font ;
							e.Graphics.DrawString(this.Text,newFont , fontBrush, new RectangleF(Point.Empty, this.Size), sf);
						}
						
						if(this.Image!=null)
						{
							int width=(this.Width-this.Image.Width)/2;
							int height=(this.Height-this.Image.Height)/2;
							if(width<0)
							{
								width=0;
							}
							if(height<0)
							{
								height=0;
							}
							e.Graphics.DrawImage(this.Image,new Point(width,height));
						}
						
					}
				}

			}
			else
			{
				// Disabled look: base border, a flat disableBackColor fill and DisableForeColor
				// text, with no glow and no image.
				using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
				{
					using (Pen pen = new Pen(borderColor))
					{
						e.Graphics.DrawPath(pen, gp);
					}
				}

				using (System.Drawing.Drawing2D.GraphicsPath gp = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
				{
					using (Brush backgroundBrush = new SolidBrush(disableBackColor))
					{
						e.Graphics.FillPath( backgroundBrush, gp);
					}

				}
				using (Brush fontBrush = new SolidBrush(this.DisableForeColor))
				{
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					Font newFont=this.Font;
					e.Graphics.DrawString(this.Text, newFont, fontBrush, new RectangleF(Point.Empty, this.Size), sf);
				}
			}
		}


		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Repaints so the current state is drawn again when focus arrives.
			Refresh();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			// Repaints when focus leaves.
			Refresh();
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs mevent)
		{
			// Any movement over the button switches to the hover look, and the repaint shows it at
			// once.
			base.OnMouseMove(mevent);
            m_pressed = true;
            Refresh();
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
                // Leaving the control returns to the normal look.
                m_pressed = false;
                Refresh();
		}


		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
		{
            // The press look shows only while m_pressed is also true, which an earlier move over
            // the button has set.
            base.OnMouseDown(mevent);
            m_selected = true;
            Refresh();
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			// Releasing the button returns to the hover look while the pointer stays over it.
			m_selected = false;
			Refresh();
		}

		/// <summary>
		/// Builds a region from horizontal runs of pixels whose colour differs from the key colour,
		/// one rectangle one pixel high per run. Example: a row K X X K X, where K is the key
		/// colour, adds rectangles at x 1 with width 2 and at x 4 with width 1. GetPixel is called
		/// for every pixel, so the cost grows with image area.
		/// </summary>
		static System.Drawing.Drawing2D.GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
		{
			System.Drawing.Drawing2D.GraphicsPath graphicsPath=new GraphicsPath();
			// The color of the top left pixel is taken as the transparency key.
			Color transparencyKey = bitmap.GetPixel(0,0);
			int width = 0;

			for (int i=0; i < bitmap.Height; i++)
			{ 
				width = 0;
				for (int j=0; j < bitmap.Width; j++)
				{
					if (bitmap.GetPixel(j, i) != transparencyKey)
					{
						// Remember the beginning of the row
						// of the first non-transparent pixel.
						width = j;
						int jj = j;
						// Loop as long as the pixel's color is
						// not a transparency key.
						jj = width;
						while (jj < bitmap.Width)
						{
							// Check for a transparent
							// pixel.
							if(bitmap.GetPixel(jj, i)==transparencyKey)
							{
								break;
							}
							jj++;
						}
						// jj now points at the first key pixel or the row end. After j is set to
						// it, the loop's increment steps past that pixel, which is known to have
						// the key colour.
						graphicsPath.AddRectangle(new Rectangle(width, i, jj-width, 1));
						// Continue after the end of the non-transparent run.
						j = jj;
					}
				}
			}
			return graphicsPath;
		}
	}
}
