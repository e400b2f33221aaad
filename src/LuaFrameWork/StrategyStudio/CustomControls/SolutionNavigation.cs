/*
 * A WinForms user control that stacks two AccountGroup panels, one for trade environments and one
 * for simulate environments, inside a scrolling black panel and relays their events outward. The
 * constructor connects each event of both groups to one shared handler per event. It also
 * subscribes to the static GlobalEventManager.EnvironmentActived, and Dispose removes that
 * subscription. InitData then docks the groups and fills them from
 * EnvironmentManager.EnvironmentList, but only at runtime, outside a designer, and when the log-in
 * type is not DZH. Each environment is routed to a group by its TestOrProduction code. A selection
 * in either group clears the highlight of every other entry in both groups.
 */
namespace StrategyStudio.CustomControls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using StrategyStudio.BLL;
	using StrategyStudio.Common;
	using StrategyStudio.CustomControls.ControlEx;
	using log4net.Appender;
	using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

	public class SolutionNavigation : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private StrategyStudio.CustomControls.ControlEx.PanelEX pnlMain;

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing the handler from the static event stops the disposed control from being
				// kept alive by GlobalEventManager and from handling later activations.
				GlobalEventManager.EnvironmentActived -= new GlobalEventManager.EnvironmentActivedHandler(GlobalEventManager_EnvironmentActived);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new StrategyStudio.CustomControls.ControlEx.PanelEX();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.AutoScroll = true;
			this.pnlMain.AutoSize = true;
			this.pnlMain.BackColor = System.Drawing.Color.Black;
			this.pnlMain.BorderWidth = 2;
			this.pnlMain.BottomBorderColor = System.Drawing.Color.Empty;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.IsDrawBorder = false;
			this.pnlMain.IsTopLevelShown = false;
			this.pnlMain.LeftBorderColor = System.Drawing.Color.Empty;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.RightBorderColor = System.Drawing.Color.Empty;
			this.pnlMain.Size = new System.Drawing.Size(150, 150);
			this.pnlMain.TabIndex = 0;
			this.pnlMain.TopBorderColor = System.Drawing.Color.Empty;
			this.pnlMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlMain_Scroll);
			this.pnlMain.SizeChanged += new System.EventHandler(this.pnlMain_SizeChanged);
			// 
			// SolutionNavigation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.DoubleBuffered = true;
			this.Name = "SolutionNavigation";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region 事件委托定义
		public delegate void EnvironmentEventHandler(object sender, EnvironmentEventArgs e);
		public event EventHandler AddEnvironment;
		public delegate void EnvironmentSelectedEventHandler(object sender, EnvironmentAccount.SolutionEventArgs e);

		public event EnvironmentSelectedEventHandler SelectedEnvironmentChanged;

		public event EnvironmentEventHandler LoginEnvironment;
		public event EnvironmentEventHandler CertificateInvestors;
		#endregion

		/// <summary>
		/// Both groups share the handlers wired in the constructor, so listeners outside this
		/// control see the same events whichever group raised them.
		/// </summary>
		private AccountGroup tradeGroup = new AccountGroup("交易账号", EnvironmentGroupType.Transaction);
		private AccountGroup simulateGroup = new AccountGroup("模拟账号", EnvironmentGroupType.Simulate);

		public SolutionNavigation()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			this.SetStyle(
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true);
			this.UpdateStyles();
			this.tradeGroup.AddEnvironment += new EventHandler(tradeGroup_AddEnvironment);
			this.simulateGroup.AddEnvironment += new EventHandler(tradeGroup_AddEnvironment);

			this.tradeGroup.SelectedEnvironmentChanged += new AccountGroup.EnvironmentSelectedEventHandler(tradeGroup_SelectedEnvironmentChanged);
			this.simulateGroup.SelectedEnvironmentChanged += new AccountGroup.EnvironmentSelectedEventHandler(tradeGroup_SelectedEnvironmentChanged);

			this.tradeGroup.LoginEnvironment += new AccountGroup.EnvironmentEventHandler(tradeGroup_LoginEnvironment);
			this.simulateGroup.LoginEnvironment += new AccountGroup.EnvironmentEventHandler(tradeGroup_LoginEnvironment);

			this.tradeGroup.CertificateInvestors += new AccountGroup.EnvironmentEventHandler(tradeGroup_CertificateInvestors);
			this.simulateGroup.CertificateInvestors += new AccountGroup.EnvironmentEventHandler(tradeGroup_CertificateInvestors);
			GlobalEventManager.EnvironmentActived += new GlobalEventManager.EnvironmentActivedHandler(GlobalEventManager_EnvironmentActived);

			// InitData must run after InitializeComponent, because it adds the groups into
			// pnlMain, which is created there.
			this.InitData();
		}

		private void tradeGroup_CertificateInvestors(object sender, EnvironmentEventArgs e)
		{
			this.OnCertificateInvestor(sender, e);
		}

		private void tradeGroup_LoginEnvironment(object sender, EnvironmentEventArgs e)
		{
			this.OnLoginEnvironment(sender, e);
		}

		private void tradeGroup_SelectedEnvironmentChanged(object sender, EnvironmentAccount.SolutionEventArgs e)
		{
			// Both groups are scanned, so selecting an entry in the simulate group also clears the
			// trade group's highlight. The sender itself is skipped by a reference comparison, so
			// it keeps its own selection.
			this.ClearEnvironmentGroupEvrionmentCurrentImage(sender, this.tradeGroup);
			this.ClearEnvironmentGroupEvrionmentCurrentImage(sender, this.simulateGroup);

			this.OnSelectedEnvironmentChanged(sender, e);
		}

		/// <summary>
		/// 清除组别中的其他环境的selectedImg
		/// </summary>
		private void ClearEnvironmentGroupEvrionmentCurrentImage(object sender, AccountGroup eg)
		{
			foreach (EnvironmentAccount item in eg.EnvironmentAccounts)
			{
				if (!object.ReferenceEquals(item, sender))
				{
					item.ClearSelection();
				}
			}
		}

		private void tradeGroup_AddEnvironment(object sender, EventArgs e)
		{
			this.OnAddEnvironment(sender, e);
		}

		private void InitData()
		{
			this.tradeGroup.Dock = DockStyle.Top;
			this.pnlMain.Controls.Add(this.tradeGroup);
			// Dock layout handles controls from the back of the z-order first. Bringing each group
			// to the front right after adding it therefore places the trade group above the
			// simulate group.
			tradeGroup.BringToFront();
			this.simulateGroup.Dock = DockStyle.Top;
			this.pnlMain.Controls.Add(this.simulateGroup);
			this.simulateGroup.BringToFront();
			// These checks keep the designer from reading EnvironmentManager. With the DZH log-in
			// type the groups start empty, though entries can still arrive later through
			// AddEnvironmentAccount or activation events.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null &&
				LicenseManager.UsageMode == LicenseUsageMode.Runtime &&
				GlobalVariables.LogInType != LogType.DZH)
			{
				foreach (DTSEnvironmentInfo environment in EnvironmentManager.EnvironmentList)
				{
					this.AddEnvironmentAccount(environment);
				}
			}
		}

		void GlobalEventManager_EnvironmentActived(ActiveEnvironmentEventArgs e)
		{
			// An activated environment is added already selected, with the log-in state carried by
			// the event.
			DTSEnvironmentInfo env = EnvironmentManager.GetEnvironmentInfomation(e.DTSSystemID);
			this.AddEnvironmentAccount(env, e.IsLoginState, true);
		}

		/// <summary>
		/// The shorter overloads pass false for isLoginState and then for isSelected.
		/// </summary>
		public void AddEnvironmentAccount(DTSEnvironmentInfo envionment)
		{
			this.AddEnvironmentAccount(envionment, false);
		}

		public void AddEnvironmentAccount(DTSEnvironmentInfo envionment, bool isLoginState)
		{
			this.AddEnvironmentAccount(envionment, isLoginState, false);
		}

		public void AddEnvironmentAccount(DTSEnvironmentInfo envionment, bool isLoginState, bool isSelected)
		{
			// Only "2" goes to the trade group. "1", any other code and a null code all go to the
			// simulate group, because a null string matches no case and falls to default.
			switch (envionment.TestOrProduction)
			{
				case "1": this.simulateGroup.AddEnvironmentAccount(envionment, isLoginState, isSelected); break;
				case "2": this.tradeGroup.AddEnvironmentAccount(envionment, isLoginState, isSelected); break;
				default: this.simulateGroup.AddEnvironmentAccount(envionment, isLoginState, isSelected); break;
			}

		}

		/// <summary>
		/// Both groups are cleared first and both are then asked to select the ID, since the caller
		/// does not say which group holds it.
		/// </summary>
		public void SelectEnvironment(string dtsSystemID)
		{
			this.tradeGroup.ClearSelectedEnvironment();
			this.simulateGroup.ClearSelectedEnvironment();
			this.tradeGroup.SelectEnvironment(dtsSystemID);
			this.simulateGroup.SelectEnvironment(dtsSystemID);
		}

		protected virtual void OnAddEnvironment(object sender, EventArgs e)
		{
			if (this.AddEnvironment != null)
				this.AddEnvironment(sender, e);
		}

		protected virtual void OnSelectedEnvironmentChanged(object sender, EnvironmentAccount.SolutionEventArgs e)
		{
			if (this.SelectedEnvironmentChanged != null)
			{
				this.SelectedEnvironmentChanged(sender, e);
			}
		}

		/// <summary>
		/// Unlike OnAddEnvironment and OnSelectedEnvironmentChanged, which pass the group's sender
		/// through, this method and OnCertificateInvestor raise with this control as sender, so
		/// subscribers never see which group the event came from.
		/// </summary>
		protected virtual void OnLoginEnvironment(object sender, EnvironmentEventArgs e)
		{
			if (this.LoginEnvironment != null)
				this.LoginEnvironment(this, e);
		}

		protected virtual void OnCertificateInvestor(object sender, EnvironmentEventArgs e)
		{
			if (this.CertificateInvestors != null)
				this.CertificateInvestors(this, e);
		}

		/// <summary>
		/// Update repaints any invalidated area at once, so the panel redraws while it is being
		/// scrolled or resized.
		/// </summary>
		private void pnlMain_Scroll(object sender, ScrollEventArgs e)
		{
			this.pnlMain.Update();
		}

		private void pnlMain_SizeChanged(object sender, EventArgs e)
		{
			this.pnlMain.Update();
		}
	}
}
