/*
 * Builds a Windows Forms panel at run time from a layout. The layout's dotted receiver name is
 * trimmed to a key, the matching control-event description is fetched for the current workspace,
 * and InitInterface turns its conditions, buttons, labels and link labels into controls.
 * Containers come first: group boxes that carry a Value, tab pages and panels, kept in gbList,
 * tabPageList and panelList. Later controls are parented by a lookup in those lists, trying a tab
 * page, then a group box, then a panel, then the panel itself. Text-like fields carry their
 * EventCondition in Tag, which the focus, click and text handlers read to open the shared
 * drop-down tsdd and to colour values by sign. Values come back in through SetFieldValue and
 * SetFieldValues, which write into the components registered in inEventInfoList; the Load handler
 * replays defaultFieldDataDic the same way, and Dispose disposes the direct children and the
 * layout object.
 */
using System;

using System.Windows.Forms;


using System.Collections.Generic;

using UserDesign.SMGui.Common;

using UserDesign.SMGui.Utils;



using log4net;

using LuaFrameWork.SMGui.CustomerControls;

using System.Drawing;

using System.Drawing.Drawing2D;

using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;


using NumberTxtFld = StrategyMonitor.SMGui.CustomerControls.NumberTxtFld;
using RegTextBox = StrategyMonitor.SMGui.CustomerControls.RegTextBox;
using PopupOrderEntryMarketControl = StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryMarketControl;
namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
	/// <summary>
	/// Panel built at run time from a stored layout (Lay) and the matching control-event
	/// description. Controls are created by InitInterface, not by the constructor.
	/// </summary>
	public class CustomerControlEvent : UserControl
	{
		/// <summary>
		/// Only records the layout and its receiver name; nothing is built until InitInterface
		/// runs.
		/// </summary>
		public CustomerControlEvent(Lay layInfo)
		{
			// InitializeComponent runs first because it wires Load to EventDailog_Load and sets
			// the designer name. The layout fields are filled afterwards, and InitInterface later
			// replaces that designer name with the event's name.
			InitializeComponent();
			// The layout is held by reference and owned from here on: Dispose calls
			// layInfo.Dispose, so a caller must not keep using the same Lay after this panel is
			// disposed.
			this.layInfo = layInfo;
			// receiverObject keeps the full dotted text until InitInterface passes its shape
			// check, and is then overwritten with the part after the dot. So ReceiverObject
			// returns "Ws.Order" before a successful build and "Order" after it. A rejected
			// receiver such as "Ws.Order.Buy" stays unchanged.
			receiverObject = layInfo.ControlEventObject;
			// The id is copied once here. Replacing LayInfo later does not change it, so GetLayID
			// keeps reporting the id of the layout the panel was built with.
			layID = layInfo.LayID;
		}

		public Sub ParentSub
		{
			// Dispose sets this back to null, so a read after disposal returns null.
			get { return parentSub; }
			set { parentSub = value; }
		}

		public string ReceiverObject
		{
			// There is no setter, so from outside the value can change only through the
			// constructor and InitInterface.
			get { return receiverObject; }
		}

		public Color BackBeginColor
		{
			// Color.Empty is the default. OnPaint tests this value together with BackEndColor to
			// decide whether to draw the gradient at all.
			get { return backBeginColor; }
			set { backBeginColor = value; }
		}

		public Color BackEndColor
		{
			get { return backEndColor; }
			set { backEndColor = value; }
		}

		/// <summary>
		/// Angle in degrees for the LinearGradientBrush in OnPaint. It starts at 90, which runs the
		/// gradient from the top edge towards the bottom. InitInterface overwrites it only when
		/// both gradient colours are configured.
		/// </summary>
		public float Angle
		{
			get { return angle; }
			set { angle = value; }
		}

		/// <summary>
		/// Setting a new layout here rebuilds nothing and updates neither layID nor receiverObject.
		/// The replaced Lay is not disposed; the one held when Dispose runs is.
		/// </summary>
		public Lay LayInfo
		{
			get { return layInfo; }
			set { layInfo = value; }
		}

		public string LdUriString
		{
			get { return ldUriString; }
			set { ldUriString = value; }
		}


		/// <summary>
		/// Returns the id copied in the constructor, not LayInfo.LayID, so the two can differ after
		/// LayInfo is replaced.
		/// </summary>
		public int GetLayID()
		{
			return layID;
		}

		/// <summary>
		/// Applies a configured text-box background. Color.Empty leaves the control's default
		/// colour. Transparent is swapped for the container's colour, so the box blends in without
		/// a transparent BackColor being set on it.
		/// </summary>
		private void setTextBoxBgColor(Color textBoxBgColor, Color parentBgColor, Control control)
		{
			// Three outcomes, for example for a box on a white group box: Empty leaves the box as
			// created, Transparent gives the box white, and Blue gives Blue.
			if (textBoxBgColor != Color.Empty)
			{
				// This is Color equality, which compares the colour's name and kind as well as its
				// ARGB value. Only Color.Transparent itself is swapped; a colour built with
				// FromArgb and alpha 0 is not equal to it and is assigned as given.
				if (textBoxBgColor == Color.Transparent)
				{
					// The container's colour is read at this moment. If the container's BackColor
					// changes later, the box keeps the old colour.
					control.BackColor = parentBgColor;
				}
				else
				{
					control.BackColor = textBoxBgColor;
				}
			}
		}

		/// <summary>
		/// Builds every control described by the control event named in receiverObject. The steps
		/// run in a fixed order: containers first, then buttons, labels and link labels, then field
		/// controls, then spinners. Later steps look their parents up in gbList, tabPageList and
		/// panelList, so those lists must be filled first.
		/// </summary>
		public void InitInterface()
		{
			// IndexOf is called on receiverObject directly, so a layout whose ControlEventObject
			// is null throws NullReferenceException here, before the shape check.
			int first = receiverObject.IndexOf(".");
			int last = receiverObject.LastIndexOf(".");

			// The receiver must contain exactly one dot that is not the last character, e.g.
			// "Ws.Order". Any other shape leaves the panel empty.
			if ((receiverObject.Length == 0) || (first == -1) || (last == -1) || (first != last) || (last == (receiverObject.Length - 1)))
			{
				// Worked cases: "Ws.Order" passes with first = last = 2. "a.b.c" fails because
				// first is 1 and last is 3. "Ws." fails because the dot is last. ".Order" passes
				// with first = 0 and yields the key "Order". On this return controlEvent stays
				// null and no control is created.
				return;
			}

			// Keeps the part after the dot, e.g. "Ws.Order" becomes "Order". That part is the key
			// into the current workspace's event list.
			receiverObject = receiverObject.Substring(first + 1, receiverObject.Length - first - 1);

			// An unknown key returns early and leaves the panel empty, with no error.
			if (!XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(receiverObject))
			{
				// Nothing is logged on this path. receiverObject has already been trimmed, so
				// ReceiverObject reports the short key even though no event was found.
				return;
			}

			// The same two-step lookup as the check above: the current workspace id first, then
			// the trimmed key.
			this.controlEvent = XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][receiverObject];
			// Back-link so the event object can reach the panel built for it.
			this.controlEvent.CustomerControlEvent = this;

			// The event's name replaces the designer name "CustomerControlEvent" set in
			// InitializeComponent.
			this.Name = controlEvent.Name;
			// Color.Empty also has alpha 0, so an unset colour falls under the same test and keeps
			// the inherited BackColor.
			Color controlEventBackColor = controlEvent.BackColor;
			// A fully transparent (alpha 0) configured colour keeps the inherited BackColor.
			if (controlEventBackColor.A != 0)
			{
				this.BackColor = controlEvent.BackColor;
			}
			// The gradient is stored only when both end colours are set. OnPaint also skips it
			// when the two are equal.
			if (controlEvent.BackBeginColor != Color.Empty && controlEvent.BackEndColor != Color.Empty)
			{
				// Angle is copied only together with the colours. When either colour is Empty the
				// panel keeps the default 90 and OnPaint draws no gradient.
				BackBeginColor = controlEvent.BackBeginColor;
				BackEndColor = controlEvent.BackEndColor;
				Angle = controlEvent.Angle;
			}
			// A null description leaves Text as it was; an empty string is still assigned.
			if (controlEvent.Describ != null)
			{
				this.Text = controlEvent.Describ;
			}

			#region Init dlg  size
			// Without InEventDlgSize the panel keeps its current size. The stored width and height
			// are used as given, with no minimum, so 0 by 0 is accepted.
			InEventDlgSize inEventDlgSize = controlEvent.InEventDlgSize;
			if (inEventDlgSize != null)
			{
				int dlgWidth = inEventDlgSize.Width;
				int dlgHeight = inEventDlgSize.Height;
				this.Size = new Size(dlgWidth, dlgHeight);
			}
			#endregion
			#region add control into TabPage or GroupBox or Panel
			// First pass: creates only the containers other controls can be placed into. They are
			// positioned and parented in the second pass.
			foreach (EventCondition file in controlEvent.Condition)
			{
				// Conditions are matched by their integer DisplayType against the CtrlType codes
				// cast to int. A code with no case here is skipped in this pass.
				int EventType = file.DisplayType;
				switch (EventType)
				{
					case (int)CtrlType.GroupBox:
						// Only group boxes with a Value are made here. The Value goes into Tag and
						// is the key children match in GroupBoxName. A group box without a Value
						// is built directly in the second pass and cannot hold other controls.
						if (file.Value != null && file.Value.Length > 0)
						{
							// Location and Size are not set yet. The second pass finds this same
							// instance through Tag and positions it.
							GroupBox gb = new GroupBox();
							gb.Text = file.Name;
							gb.Visible = file.Visible;
							gb.Enabled = file.CtrlEnable;
							gb.Tag = file.Value;
							if (file.ControlName != null && file.ControlName.Length > 0)
							{
								gb.Name = file.ControlName;
							}
							else
							{
								gb.Name = file.Name;
							}
							// Two group boxes with the same Value both land in gbList, and later
							// placement loops then add a child to each in turn.
							gbList.Add(gb);
						}
						break;
					case (int)CtrlType.TabControl:
						// One TabPage per page entry. Tag holds the tab control's name and
						// TabIndex holds the page index. Together they form the "name.index" key,
						// e.g. "tcMain.2", that children give in TabPageIndex.
						foreach (CustomTabPageInfo file1 in file.TabPageInfo)
						{
							// Every page of one tab control gets the tab control's own name as
							// Name. Pages are therefore told apart only by TabIndex, and the tab
							// control built later carries that same name.
							TabPage tp = new TabPage();
							tp.Name = file.Name;
							tp.TabIndex = file1.TabPageIndex;
							tp.Text = file1.TabPageTitle;
							// Tag is what both the "name.index" key and the tab control's
							// collection step read, so it must stay a string equal to the tab
							// control's name.
							tp.Tag = file.Name;
							tabPageList.Add(tp);
							// Re-sorted after every add, so the list stays ordered by the comparer
							// as pages are added to tab controls later.
							tabPageList.Sort(new TabPageListComparer());
						}
						break;
					case (int)CtrlType.Panel:
						// Panels are created here with visibility, enablement, name and colour.
						// Location and Size wait for the second pass, which finds the panel again
						// by Name.
						Panel panel = new Panel();
						// BorderStyle 0 gets an etched border painted by panel_Paint.
						if (file.BorderStyle == 0)
						{
							// Any other BorderStyle value gets no border drawing; the Panel's own
							// BorderStyle property is not set here.
							panel.Paint += new PaintEventHandler(panel_Paint);
						}
						panel.Visible = file.Visible;
						panel.Enabled = file.CtrlEnable;
						panel.Name = file.Name;
						panelList.Add(panel);
						// Color.Empty keeps the Panel's inherited colour. Any other value,
						// Transparent included, is assigned directly.
						if (file.BackColor != System.Drawing.Color.Empty)
						{
							panel.BackColor = file.BackColor;
						}
						break;
				}
			}
			#endregion
			#region add control to pare
			// Each item is placed by the first rule that applies: tab page, then group box, then
			// panel, then this control. A name that matches no container leaves the item
			// unparented and not shown.
			if (controlEvent.ButtonList != null)
			{

				// Each CustomerButton already takes its text, size, location, visibility, font and
				// image from the same ControlEventButton in its constructor. This loop only
				// overrides the text and chooses the parent.
				foreach (ControlEventButton button in controlEvent.ButtonList)
				{
					CustomerButton cb = new CustomerButton(button);
					if (button.DisplayName != null && button.DisplayName.Length > 0)
					{
						// For a button with a ShapeImage the constructor cleared the text so that
						// only the image shows. A non-empty DisplayName puts the text back here.
						cb.Text = button.DisplayName;
					}

					// The Count test is part of the condition. A button with a TabPageIndex but no
					// pages built at all therefore falls through to the GroupBoxName branch
					// instead of stopping here.
					if (button.TabPageIndex != null && button.TabPageIndex != "" && tabPageList.Count > 0)
					{
						// Every page whose key matches receives the button. A control has only one
						// parent, so adding it again moves it; with duplicate keys the last
						// matching page in the list keeps it.
						foreach (TabPage tp in tabPageList)
						{
							// Same "tabControlName.index" key as built in the first pass, e.g.
							// "tcMain" and index 2 give "tcMain.2".
							string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
							if (tpIndex.Equals(button.TabPageIndex))
							{
								tp.Controls.Add(cb);
							}
						}
					}
					else if (button.GroupBoxName != null && button.GroupBoxName.Length > 0 && gbList.Count > 0)
					{
						// Group boxes are matched by Tag, which holds their Value, not by Name, so
						// GroupBoxName must carry the group box's Value.
						foreach (GroupBox gb in gbList)
						{
							if (gb.Tag != null)
							{
								string gbName = gb.Tag.ToString();
								if (button.GroupBoxName.Equals(gbName))
								{
									gb.Controls.Add(cb);

								}
							}
						}

					}
					else if (button.PanelName != null && button.PanelName.Length > 0 && panelList.Count > 0)
					{
						// Panels, by contrast, are matched by Name, using == on strings, which is
						// ordinal and case-sensitive.
						foreach (Panel p in panelList)
						{
							if (p.Name == button.PanelName)
							{
								p.Controls.Add(cb);
							}
						}
					}
					else
					{
						// Both branches add the button to this panel. The image branch only
						// assigns again the ShapeImage that the constructor already set.
						if (button.ShapeImage != null)
						{
							cb.Image = button.ShapeImage;
							this.Controls.Add(cb);
						}
						else
						{
							this.Controls.Add(cb);
						}

					}

					// BringToFront raises the button within whichever parent received it, so
					// controls created later in this method sit above earlier ones in the same
					// container. A button left without a parent has nothing to reorder.
					cb.BringToFront();
				}
			}


			if (controlEvent.LabelList != null)
			{
				foreach (EventCondition eventCondition in controlEvent.LabelList)
				{
					// The CustomerLabel takes its content from the condition itself. Placement
					// follows the same four-step rule as the buttons.
					CustomerLabel label = new CustomerLabel(eventCondition);
					if (eventCondition.TabPageIndex != null && eventCondition.TabPageIndex != "" && tabPageList.Count > 0)
					{
						foreach (TabPage tp in tabPageList)
						{
							string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
							if (tpIndex.Equals(eventCondition.TabPageIndex))
							{
								tp.Controls.Add(label);

							}
						}
					}
					else if (eventCondition.GroupBoxName != null && eventCondition.GroupBoxName.Length > 0 && gbList.Count > 0)
					{
						foreach (GroupBox gb in gbList)
						{
							if (gb.Tag != null)
							{
								string gbName = gb.Tag.ToString();
								if (eventCondition.GroupBoxName.Equals(gbName))
								{
									gb.Controls.Add(label);
								}
							}
						}
					}
					else if (eventCondition.PanelName != null && eventCondition.PanelName.Length > 0 && panelList.Count > 0)
					{
						foreach (Panel p in panelList)
						{
							if (p.Name == eventCondition.PanelName)
							{
								p.Controls.Add(label);
							}
						}
					}
					else
					{
						this.Controls.Add(label);
					}
					// SubBit is copied after placement and plays no part in where the label goes.
					label.SubBit = eventCondition.SubBit;
					label.BringToFront();
				}
			}

			if (controlEvent.LinkLabelList != null)
			{
				foreach (ControlEventLinkLabel lb in controlEvent.LinkLabelList)
				{
					// As with buttons, a non-empty DisplayName overrides whatever text the
					// CustomerLinkLabel constructor set.
					CustomerLinkLabel linkLabel = new CustomerLinkLabel(lb);
					if (lb.DisplayName != null && lb.DisplayName.Length > 0)
					{
						linkLabel.Text = lb.DisplayName;
					}
					if (lb.TabPageIndex != null && lb.TabPageIndex != "" && tabPageList.Count > 0)
					{
						foreach (TabPage tp in tabPageList)
						{
							string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
							if (tpIndex.Equals(lb.TabPageIndex))
							{
								tp.Controls.Add(linkLabel);
							}
						}
					}
					else if (lb.GroupBoxName != null && lb.GroupBoxName.Length > 0 && gbList.Count > 0)
					{
						foreach (GroupBox gb in gbList)
						{
							if (gb.Tag != null)
							{
								string gbName = gb.Tag.ToString();
								if (lb.GroupBoxName.Equals(gbName))
								{
									gb.Controls.Add(linkLabel);

								}
							}
						}

					}
					else if (lb.PanelName != null && lb.PanelName.Length > 0 && panelList.Count > 0)
					{
						foreach (Panel p in panelList)
						{
							if (p.Name == lb.PanelName)
							{
								p.Controls.Add(linkLabel);
							}
						}
					}
					else
					{
						this.Controls.Add(linkLabel);
					}
					linkLabel.BringToFront();
				}
			}

			// Second pass: a caption label plus the field control for each condition, and
			// placement of the containers made in the first pass.
			foreach (EventCondition file in controlEvent.Condition)
			{
				// file.Label is the optional caption. The field control itself is built below
				// whether or not a caption exists.
				CommonProperty label = file.Label;
				#region label
				// Check boxes get no separate label; their caption becomes the check box text
				// further down.
				if (label != null && file.DisplayType != (int)CtrlType.CheckBox)
				{
					// The caption is a plain Label, not a CustomerLabel. It is placed with the
					// same rule as its field, so caption and field share a container.
					Label txtLabel = new Label();
					txtLabel.Name = label.Name;
					// Any alignment value outside the three named members leaves the Label's
					// default TopLeft.
					switch (label.TextAlign)
					{
						case HorizontalAlignment.Left:
							txtLabel.TextAlign = ContentAlignment.MiddleLeft;
							break;
						case HorizontalAlignment.Center:
							txtLabel.TextAlign = ContentAlignment.MiddleCenter;
							break;
						case HorizontalAlignment.Right:
							txtLabel.TextAlign = ContentAlignment.MiddleRight;
							break;
						default:
							break;
					}
					// AutoSize is set before position and text. With AutoSize on, the label sizes
					// itself to its text, so the stored size assigned below does not stick once
					// Text is set.
					txtLabel.AutoSize = true;
					if (label.Position != null)
					{
						if (label.Position.Upleft != null)
						{
							txtLabel.Location = getSuitableLocation(label.Position.Upleft.X, label.Position.Upleft.Y);
						}
						if (label.Position.Size != null)
						{
							txtLabel.Size = getSuitableSize(label.Position.Size.W, label.Position.Size.H);
						}
					}
					txtLabel.Text = label.DisplayName;
					// Empty keeps the inherited colour. Transparent is allowed here because Label
					// accepts a transparent BackColor, unlike the text boxes, which go through
					// setTextBoxBgColor.
					if (label.BackColor != Color.Empty)
					{
						txtLabel.BackColor = label.BackColor;
						// With a back colour and no font, the fore colour is reset to the system
						// text colour. If a font is given, its colour is applied just below and
						// overrides this.
						if (label.LabelFont == null)
						{
							txtLabel.ForeColor = System.Drawing.SystemColors.ControlText;
						}
					}
					if (label.LabelFont != null)
					{
						txtLabel.Font = StringHandler.ProcessCustomFont(label.LabelFont);
						txtLabel.ForeColor = label.LabelFont.Color;
					}
					// Runs last in the font chain, so it works on whichever font the custom font
					// step left.
					txtLabel.Font = StringHandler.GetSuitableFont(txtLabel.Font, this);
					// Only hiding is applied; a visible caption keeps the Label's default Visible.
					if (!label.Visible)
					{
						txtLabel.Visible = false;
					}
					if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
					{
						foreach (TabPage tp in tabPageList)
						{
							string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
							if (tpIndex.Equals(file.TabPageIndex))
							{
								tp.Controls.Add(txtLabel);
							}
						}
					}
					else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
					{
						foreach (GroupBox gb in gbList)
						{
							if (gb.Tag != null)
							{
								string gbName = gb.Tag.ToString();
								if (file.GroupBoxName.Equals(gbName))
								{
									gb.Controls.Add(txtLabel);
								}
							}
						}
					}
					else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
					{
						foreach (Panel p in panelList)
						{
							if (p.Name == file.PanelName)
							{
								p.Controls.Add(txtLabel);
							}
						}
					}
					else
					{
						// A caption with no container reference goes straight onto this panel at
						// its stored position.
						this.Controls.Add(txtLabel);
					}
					txtLabel.BringToFront();
				}
				#endregion

				#region control addition

				// The switch reads the same integer code as the first pass. A group box, tab
				// control or panel condition is therefore handled in both passes: created first,
				// placed here.
				int DisplayType = file.DisplayType;
				// Position.Upleft must be present for every condition, including ones that are not
				// drawn. Size is optional and falls back to 0x0.
				Point location = getSuitableLocation(file.Position.Upleft.X, file.Position.Upleft.Y);
				// With no stored size the control is created 0 by 0. A single-line text box still
				// gets its font height but has a width of zero.
				Size size = new System.Drawing.Size(0, 0);
				if (file.Position.Size != null)
				{
					size = getSuitableSize(file.Position.Size.W, file.Position.Size.H);
				}
				switch (DisplayType)
				{
					case (int)CtrlType.TextBox:
						// Tag must hold the EventCondition before any handler runs. Each handler
						// recovers the condition from Tag and ignores the control when it is
						// missing.
						CustomTextBox txtInput = new CustomTextBox();
						txtInput.Name = file.Name;
						txtInput.Tag = file;
						txtInput.Visible = file.Visible;
						txtInput.Enabled = file.CtrlEnable;

						// Default cap of 10 characters. A configured MaxLength replaces it only
						// when it lies in 0..10, so a larger value such as 20 still leaves the cap
						// at 10.
						txtInput.MaxLength = 10;
						txtInput.Location = location;
						txtInput.Size = size;
						// Text is assigned before any TextChanged handler is attached, so loading
						// the stored value neither opens the drop-down nor recolours the box; the
						// colour comes from the explicit call below. For a TextBox-based box,
						// MaxLength limits typing only, so a longer stored value is still shown in
						// full.
						txtInput.Text = file.Value;
						// Every TextBox-based field is given Tag = file. The focus, click and text
						// handlers read the EventCondition back from Tag to decide on the
						// drop-down and the sign colouring.
						txtInput.TextChanged += new EventHandler(text_TextChanged);
						txtInput.GotFocus += new EventHandler(text_GotFocus);
						txtInput.LostFocus += new EventHandler(txtInput_LostFocus);
						// TextAlign comes straight from the condition. The Label cases convert the
						// same HorizontalAlignment to a ContentAlignment instead.
						txtInput.TextAlign = file.TextAlign;
						txtInput.Click += new EventHandler(txtIntput_Click);
						// The Transparent case is left to setTextBoxBgColor after placement, which
						// swaps it for the container's colour.
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							txtInput.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							txtInput.ForeColor = file.Font.Color;
						}
						// Both bounds are inclusive, so 0 and 10 are accepted; 11 and -1 leave the
						// default of 10.
						if (file.MaxLength >= 0 && file.MaxLength <= 10)
						{
							txtInput.MaxLength = file.MaxLength;
						}
						// Colours the initial value once. textBoxFormat_TextChanged keeps the
						// colour in step on later edits.
						if (file.ModifyColorByZero)
						{
							setColorForZero(txtInput);
						}

						// An empty string leaves the text unmasked.
						if (file.PasswordChar.Length > 0)
						{
							// Only the first character of the configured PasswordChar string is
							// used.
							txtInput.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}

						// Attached after the initial colouring, so it fires only on later edits.
						// It runs after text_TextChanged on each change, because handlers run in
						// the order they were attached.
						txtInput.TextChanged += new EventHandler(textBoxFormat_TextChanged);

						// Placement follows a fixed priority: a non-empty TabPageIndex wins even
						// when a GroupBoxName or PanelName is also given.
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(txtInput);
									// Called after the add so the box takes the colour of the
									// container it actually landed in.
									setTextBoxBgColor(file.BackColor, tp.BackColor, txtInput);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(txtInput);
										setTextBoxBgColor(file.BackColor, gb.BackColor, txtInput);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(txtInput);
									setTextBoxBgColor(file.BackColor, p.BackColor, txtInput);
								}
							}
						}
						else
						{
							this.Controls.Add(txtInput);
							setTextBoxBgColor(file.BackColor, this.BackColor, txtInput);
						}
						// Brought to the front inside its container, so a field that overlaps its
						// caption label, added just before, is drawn above it.
						txtInput.BringToFront();




						break;
					case (int)CtrlType.StaticNumber:
						// Same construction as the integer box, with a different length cap and
						// the decimal-digit setting; only the limits differ.
						CustomTextBox txtStatic = new CustomTextBox();
						txtStatic.Name = file.Name;
						txtStatic.Tag = file;
						txtStatic.Visible = file.Visible;
						txtStatic.Enabled = file.CtrlEnable;

						// Default cap of 38 characters with 7 decimal digits. A configured
						// MaxLength is accepted only in 0..38.
						txtStatic.MaxLength = 38;
						txtStatic.DigitAfterDecimalPoint = 7;
						txtStatic.Location = location;
						txtStatic.Size = size;
						txtStatic.Text = file.Value;
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							txtStatic.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							txtStatic.ForeColor = file.Font.Color;
						}
						txtStatic.TextChanged += new EventHandler(text_TextChanged);
						txtStatic.GotFocus += new EventHandler(text_GotFocus);
						txtStatic.LostFocus += new EventHandler(txtInput_LostFocus);
						txtStatic.TextAlign = file.TextAlign;
						txtStatic.Click += new EventHandler(txtIntput_Click);
						// The bounds are inclusive: 38 is accepted, while 39 keeps the default of
						// 38.
						if (file.MaxLength >= 0 && file.MaxLength <= 38)
						{
							txtStatic.MaxLength = file.MaxLength;
						}
						if (file.ModifyColorByZero)
						{
							setColorForZero(txtStatic);
						}

						if (file.PasswordChar.Length > 0)
						{
							txtStatic.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}

						txtStatic.TextChanged += new EventHandler(textBoxFormat_TextChanged);

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(txtStatic);
									setTextBoxBgColor(file.BackColor, tp.BackColor, txtStatic);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(txtStatic);
										setTextBoxBgColor(file.BackColor, gb.BackColor, txtStatic);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(txtStatic);
									setTextBoxBgColor(file.BackColor, p.BackColor, txtStatic);

								}
							}
						}
						else
						{
							this.Controls.Add(txtStatic);
							setTextBoxBgColor(file.BackColor, this.BackColor, txtStatic);
						}
						txtStatic.BringToFront();
						break;
					case (int)CtrlType.double128Number:
						// The same pattern again with the widest limits: 308 is the default length
						// cap and 16 the decimal digits.
						CustomTextBox txtDouble128 = new CustomTextBox();
						txtDouble128.Name = file.Name;
						txtDouble128.Tag = file;
						txtDouble128.Visible = file.Visible;
						txtDouble128.Enabled = file.CtrlEnable;

						// Default cap of 308 characters with 16 decimal digits. A configured
						// MaxLength is accepted only in 0..308.
						txtDouble128.MaxLength = 308;
						txtDouble128.DigitAfterDecimalPoint = 16;
						txtDouble128.Location = location;
						txtDouble128.Size = size;
						txtDouble128.Text = file.Value;
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							txtDouble128.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							txtDouble128.ForeColor = file.Font.Color;
						}
						txtDouble128.TextChanged += new EventHandler(text_TextChanged);
						txtDouble128.GotFocus += new EventHandler(text_GotFocus);
						txtDouble128.LostFocus += new EventHandler(txtInput_LostFocus);
						txtDouble128.Click += new EventHandler(txtIntput_Click);
						txtDouble128.TextAlign = file.TextAlign;
						// A configured 400 fails the test and the cap stays 308; any value from 0
						// through 308 replaces it.
						if (file.MaxLength >= 0 && file.MaxLength <= 308)
						{
							txtDouble128.MaxLength = file.MaxLength;
						}
						if (file.ModifyColorByZero)
						{
							setColorForZero(txtDouble128);
						}

						if (file.PasswordChar.Length > 0)
						{
							txtDouble128.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}

						txtDouble128.TextChanged += new EventHandler(textBoxFormat_TextChanged);

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(txtDouble128);
									setTextBoxBgColor(file.BackColor, tp.BackColor, txtDouble128);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(txtDouble128);
										setTextBoxBgColor(file.BackColor, gb.BackColor, txtDouble128);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(txtDouble128);
									setTextBoxBgColor(file.BackColor, p.BackColor, txtDouble128);
								}
							}
						}
						else
						{
							this.Controls.Add(txtDouble128);
							setTextBoxBgColor(file.BackColor, this.BackColor, txtDouble128);
						}
						txtDouble128.BringToFront();



						break;
					case (int)CtrlType.Password:
						// A plain TextBox rather than a CustomTextBox, with no length default of
						// its own, so TextBox's standard limit applies unless MaxLength is
						// configured.
						TextBox txtPassword = new TextBox();
						txtPassword.Name = file.Name;
						txtPassword.Tag = file;
						txtPassword.Visible = file.Visible;
						txtPassword.Enabled = file.CtrlEnable;
						txtPassword.Location = location;
						txtPassword.Size = size;
						txtPassword.Text = file.Value;

						if (file.PasswordChar.Length > 0)
						{
							txtPassword.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}
						txtPassword.TextChanged += new EventHandler(text_TextChanged);
						txtPassword.GotFocus += new EventHandler(text_GotFocus);
						txtPassword.TextAlign = file.TextAlign;
						txtPassword.LostFocus += new EventHandler(txtInput_LostFocus);
						txtPassword.Click += new EventHandler(txtIntput_Click);
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							txtPassword.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							txtPassword.ForeColor = file.Font.Color;
						}
						// Here any non-negative MaxLength is taken, with no upper clamp. The same
						// applies to the remaining text-like controls.
						if (file.MaxLength >= 0)
						{
							// TextBox treats MaxLength 0 as no practical limit, so a configured 0
							// removes the cap rather than blocking input.
							txtPassword.MaxLength = file.MaxLength;
						}
						if (file.ModifyColorByZero)
						{
							setColorForZero(txtPassword);
						}


						txtPassword.TextChanged += new EventHandler(textBoxFormat_TextChanged);
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(txtPassword);
									setTextBoxBgColor(file.BackColor, tp.BackColor, txtPassword);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(txtPassword);
										setTextBoxBgColor(file.BackColor, gb.BackColor, txtPassword);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(txtPassword);
									setTextBoxBgColor(file.BackColor, p.BackColor, txtPassword);
								}
							}
						}
						else
						{
							this.Controls.Add(txtPassword);
							setTextBoxBgColor(file.BackColor, this.BackColor, txtPassword);
						}
						txtPassword.BringToFront();
						break;
					case (int)CtrlType.CheckBox:
						// No Tag = file here, so none of the focus, click or text handlers apply.
						// The Tag set further down holds the CheckBoxProperty instead.
						CustomerCheckBox chkCho = new CustomerCheckBox();
						chkCho.Visible = file.Visible;
						chkCho.Enabled = file.CtrlEnable;
						chkCho.Name = file.Name;
						chkCho.AutoSize = true;
						// The fore colour is fixed to the system text colour; the condition's font
						// colour is not applied to check boxes.
						chkCho.ForeColor = SystemColors.ControlText;
						if (label != null)
						{
							chkCho.Text = label.DisplayName;
						}
						else
						{
							// Without a caption, the check box shows its own control name as its
							// text.
							chkCho.Text = chkCho.Name;
						}

						chkCho.Location = location;
						chkCho.Size = size;
						chkCho.Font = StringHandler.GetSuitableFont(chkCho.Font, this);

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(chkCho);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(chkCho);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(chkCho);
								}
							}
						}
						else
						{
							this.Controls.Add(chkCho);
						}
						// Tag holds the CheckBoxProperty. SetFieldValue later compares incoming
						// values against its TrueValue.
						if (file.CheckBoxProperty != null)
						{
							chkCho.Tag = file.CheckBoxProperty;
						}
						chkCho.BringToFront();
						// Starts checked only when the stored value equals TrueValue exactly. Any
						// other value, including null, leaves it unchecked.
						if (file.CheckBoxProperty != null && file.Value == file.CheckBoxProperty.TrueValue)
						{
							// The comparison is ordinal string equality, so a stored "1.0" does
							// not check a box whose TrueValue is "1".
							chkCho.Checked = true;
						}
						break;
					case (int)CtrlType.RemindText:
						// A multi-line box that gets sign colouring and the stored background, but
						// none of the drop-down handlers, because only textBoxFormat_TextChanged
						// is attached.
						TextBox remindText = new TextBox();
						remindText.Tag = file;
						remindText.Visible = file.Visible;
						remindText.Enabled = file.CtrlEnable;
						remindText.Name = file.Name;
						remindText.Location = location;
						remindText.Size = size;
						remindText.Multiline = true;
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							remindText.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							remindText.ForeColor = file.Font.Color;
						}
						if (file.MaxLength >= 0)
						{
							remindText.MaxLength = file.MaxLength;
						}
						if (file.ModifyColorByZero)
						{
							setColorForZero(remindText);
						}

						if (file.PasswordChar.Length > 0)
						{
							remindText.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}

						remindText.TextChanged += new EventHandler(textBoxFormat_TextChanged);

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(remindText);
									setTextBoxBgColor(file.BackColor, tp.BackColor, remindText);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(remindText);
										setTextBoxBgColor(file.BackColor, gb.BackColor, remindText);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(remindText);
									setTextBoxBgColor(file.BackColor, p.BackColor, remindText);
								}
							}
						}
						else
						{
							this.Controls.Add(remindText);
							setTextBoxBgColor(file.BackColor, this.BackColor, remindText);
						}
						remindText.BringToFront();
						break;
					case (int)CtrlType.ComboBox:
						// Created with no items and no Tag, so none of the text-field handlers
						// apply. SetFieldValue sets its SelectedValue later.
						CustomerComboBox cboSelection = new CustomerComboBox();
						cboSelection.Name = file.Name;
						cboSelection.Visible = file.Visible;
						cboSelection.Enabled = file.CtrlEnable;
						cboSelection.Location = location;
						cboSelection.Size = size;
						// The plain, series, season, list and agent selectors differ only in
						// DrawMode. The series one is owner-drawn, so its items appear only if a
						// DrawItem handler exists elsewhere.
						cboSelection.DrawMode = System.Windows.Forms.DrawMode.Normal;

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(cboSelection);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(cboSelection);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(cboSelection);
								}
							}
						}
						else
						{
							this.Controls.Add(cboSelection);
						}

						cboSelection.BringToFront();
						break;
					case (int)CtrlType.ColorButton:
						// The colour button is only positioned and placed; no colour from the
						// condition is applied here.
						global::UserDesign.SMGui.CustomerControls.CustomColorButton btnColor = new global::UserDesign.SMGui.CustomerControls.CustomColorButton();
						btnColor.Name = file.Name;
						btnColor.Visible = file.Visible;
						btnColor.Enabled = file.CtrlEnable;
						btnColor.Location = location;
						btnColor.Size = size;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(btnColor);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(btnColor);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(btnColor);
								}
							}
						}
						else
						{
							this.Controls.Add(btnColor);
						}
						btnColor.BringToFront();
						break;
					case (int)CtrlType.Label:
						// A static label that shows the condition's Name as its text, not its
						// Value. The control name comes from ControlName when one is given.
						Label lblDes = new Label();
						lblDes.Visible = file.Visible;
						if (file.ControlName != null && file.ControlName.Length > 0)
						{
							lblDes.Name = file.ControlName;
						}
						else
						{
							lblDes.Name = file.Name;
						}
						lblDes.Text = file.Name;
						// When file.AutoSize is true the label sizes itself to its text, so the
						// stored size assigned next does not stick.
						lblDes.AutoSize = file.AutoSize;
						lblDes.Size = size;
						// Only 1 gives a sunken border; any other value keeps the Label's default
						// of none.
						if (file.BorderStyle == 1)
						{
							lblDes.BorderStyle = BorderStyle.Fixed3D;
						}
						if (file.Font != null)
						{
							lblDes.Font = StringHandler.ProcessCustomFont(file.Font);

							lblDes.Font = StringHandler.GetSuitableFont(lblDes.Font, this);
							lblDes.ForeColor = file.Font.Color;
						}
						switch (file.TextAlign)
						{
							case HorizontalAlignment.Left:
								lblDes.TextAlign = ContentAlignment.MiddleLeft;
								break;
							case HorizontalAlignment.Center:
								lblDes.TextAlign = ContentAlignment.MiddleCenter;
								break;
							case HorizontalAlignment.Right:
								lblDes.TextAlign = ContentAlignment.MiddleRight;
								break;
							default:
								break;
						}
						lblDes.Location = location;
						// Transparent is passed through as is, which Label accepts.
						if (file.BackColor != System.Drawing.Color.Empty)
						{
							lblDes.BackColor = file.BackColor;
						}

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(lblDes);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(lblDes);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(lblDes);
								}
							}
						}
						else
						{
							this.Controls.Add(lblDes);
						}
						lblDes.BringToFront();
						break;
					case (int)CtrlType.ComboBox_Series:
						// The owner-drawn variant of the combo box. Apart from DrawMode it is
						// built exactly like the plain one.
						CustomerComboBox cboSelectionSeries = new CustomerComboBox();
						cboSelectionSeries.Name = file.Name;
						cboSelectionSeries.Visible = file.Visible;
						cboSelectionSeries.Enabled = file.CtrlEnable;
						cboSelectionSeries.Location = location;
						cboSelectionSeries.Size = size;
						cboSelectionSeries.DrawMode = DrawMode.OwnerDrawFixed;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(cboSelectionSeries);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(cboSelectionSeries);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(cboSelectionSeries);
								}
							}
						}
						else
						{
							this.Controls.Add(cboSelectionSeries);
						}
						cboSelectionSeries.BringToFront();
						break;
					case (int)CtrlType.GroupBox:
						// A group box without a Value is built and placed here and has no Tag. A
						// group box with a Value reuses the instance from the first pass and only
						// positions and parents it.
						if (file.Value == null || file.Value.Length == 0)
						{
							// This group box has no Tag and is not added to gbList, so the
							// Tag-based lookups never see it.
							GroupBox gb = new GroupBox();
							if (file.ControlName != null && file.ControlName.Length > 0)
							{
								gb.Name = file.ControlName;
							}
							else
							{
								gb.Name = file.Name;
							}
							gb.Location = location;
							gb.Size = size;
							gb.Text = file.Name;
							gb.Visible = file.Visible;
							gb.Enabled = file.CtrlEnable;
							if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
							{
								foreach (TabPage tp in tabPageList)
								{
									string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
									if (tpIndex.Equals(file.TabPageIndex))
									{
										tp.Controls.Add(gb);
									}
								}
							}
							else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
							{
								// A Value-less group box can itself go into a group box that has a
								// Value, matched by Tag as usual.
								foreach (GroupBox g in gbList)
								{
									if (g.Tag != null)
									{
										string gName = g.Tag.ToString();
										if (file.GroupBoxName.Equals(gName))
										{
											g.Controls.Add(gb);
										}
									}
								}
							}
							else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
							{
								foreach (Panel p in panelList)
								{
									if (p.Name == file.PanelName)
									{
										p.Controls.Add(gb);
									}
								}
							}
							else
							{
								this.Controls.Add(gb);
							}
						}
						else
						{
							// Tag is never null for entries of gbList, since the first pass added
							// only group boxes built with a non-empty Value as Tag.
							foreach (GroupBox grp in gbList)
							{
								// Match is by Tag, which was set from the same Value in the first
								// pass.
								if (file.Value.Equals(grp.Tag.ToString()))
								{
									// Text, visibility and enablement were set on this instance in
									// the first pass; only position, size and parent come from
									// here. A group box that names another Value in GroupBoxName
									// is nested inside it: Value "g2" with GroupBoxName "g1" ends
									// up as a child of the "g1" box.
									GroupBox gb = grp;
									gb.Location = location;
									gb.Size = size;
									if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
									{
										foreach (TabPage tp in tabPageList)
										{
											string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
											if (tpIndex.Equals(file.TabPageIndex))
											{
												tp.Controls.Add(gb);
											}
										}
									}
									else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
									{
										foreach (GroupBox g in gbList)
										{
											if (g.Tag != null)
											{
												string gName = g.Tag.ToString();
												if (file.GroupBoxName.Equals(gName))
												{
													g.Controls.Add(gb);
												}
											}
										}
									}
									else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
									{
										foreach (Panel p in panelList)
										{
											if (p.Name == file.PanelName)
											{
												p.Controls.Add(gb);
											}
										}
									}
									else
									{
										this.Controls.Add(gb);
									}
								}
							}
						}
						break;
					case (int)CtrlType.TabControl:
						// The tab control exists only from this point on; its pages were made in
						// the first pass and wait in tabPageList.
						TabControl tc = new TabControl();
						tc.Name = file.Name;
						tc.Location = location;
						tc.Size = size;
						tc.Visible = file.Visible;
						tc.Enabled = file.CtrlEnable;
						// Pages are added in list order, so the order TabPageListComparer gave the
						// list becomes the order of the tabs.
						foreach (TabPage tp in tabPageList)
						{
							// Collects every page whose Tag equals this tab control's name. The
							// pages therefore exist before any tab control is built.
							if (tp.Tag.Equals(tc.Name))
							{
								// Adding a TabPage to a TabControl's Controls makes it one of its
								// tabs. If two tab controls share a name, the second one built
								// takes the pages from the first, since a page has only one
								// parent.
								tc.Controls.Add(tp);
							}
						}
						tc.Visible = file.Visible;

						// A tab control can sit on a page of another tab control through
						// TabPageIndex, for example "tcOuter.1".
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(tc);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(tc);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(tc);
								}
							}
						}
						else
						{
							this.Controls.Add(tc);
						}
						tc.BringToFront();
						break;
					case (int)CtrlType.Wizard:
						// A RichTextBox receives the background, fore colour and length limit, but
						// none of the focus, click or text handlers.
						RichTextBox wizard = new RichTextBox();
						wizard.Name = file.Name;
						wizard.Location = location;
						wizard.Size = size;
						wizard.Visible = file.Visible;
						wizard.Enabled = file.CtrlEnable;
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							wizard.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							wizard.ForeColor = file.Font.Color;
						}
						if (file.MaxLength >= 0)
						{
							wizard.MaxLength = file.MaxLength;
						}
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(wizard);
									setTextBoxBgColor(file.BackColor, tp.BackColor, wizard);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(wizard);
										setTextBoxBgColor(file.BackColor, gb.BackColor, wizard);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(wizard);
									setTextBoxBgColor(file.BackColor, p.BackColor, wizard);
								}
							}
						}
						else
						{
							this.Controls.Add(wizard);
							setTextBoxBgColor(file.BackColor, this.BackColor, wizard);
						}
						wizard.BringToFront();
						break;
					case (int)CtrlType.DateTimePicker:
						DateTimePicker dtPicker = new DateTimePicker();
						dtPicker.Name = file.Name;
						dtPicker.Location = location;
						dtPicker.Size = size;
						dtPicker.Visible = file.Visible;
						dtPicker.Enabled = file.CtrlEnable;
						// Custom format is used so the layout's FormatType controls the display.
						// FormatStringToDate reads values back using the same pattern.
						dtPicker.Format = DateTimePickerFormat.Custom;
						// With FormatType null the picker stays in Custom mode and keeps its
						// default CustomFormat.
						if (file.FormatType != null)
						{
							dtPicker.CustomFormat = file.FormatType;
						}
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(dtPicker);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(dtPicker);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(dtPicker);
								}
							}
						}
						else
						{
							this.Controls.Add(dtPicker);
						}
						dtPicker.BringToFront();
						break;
					case (int)CtrlType.SelectionList:
						CustomerComboBox cboSelectionList = new CustomerComboBox();
						cboSelectionList.Name = file.Name;
						cboSelectionList.Visible = file.Visible;
						cboSelectionList.Enabled = file.CtrlEnable;
						cboSelectionList.Location = location;
						cboSelectionList.Size = size;
						cboSelectionList.DrawMode = System.Windows.Forms.DrawMode.Normal;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(cboSelectionList);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(cboSelectionList);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(cboSelectionList);
								}
							}
						}
						else
						{
							this.Controls.Add(cboSelectionList);
						}
						cboSelectionList.BringToFront();
						break;
					case (int)CtrlType.WebBrowser:
						// No Enabled setting is applied here, so CtrlEnable does not affect the
						// browser.
						WebBrowser webBrowser = new WebBrowser();
						webBrowser.Name = file.Name;
						webBrowser.Location = location;
						webBrowser.Size = size;
						webBrowser.Visible = file.Visible;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(webBrowser);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(webBrowser);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(webBrowser);
								}
							}
						}
						else
						{
							this.Controls.Add(webBrowser);
						}
						webBrowser.BringToFront();
						break;
					case (int)CtrlType.RadioBox:
						// Radio buttons are mutually exclusive within one parent, so the container
						// chosen below also decides which buttons form a group. Two buttons placed
						// in different group boxes can both be checked.
						RadioButton rdButton = new RadioButton();
						rdButton.Name = file.Name;
						rdButton.Location = location;
						rdButton.Size = size;
						rdButton.Visible = file.Visible;
						if (rdButton.Font != null)
						{
							rdButton.Font = StringHandler.GetSuitableFont(rdButton.Font, this);
						}
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(rdButton);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(rdButton);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(rdButton);
								}
							}
						}
						else
						{
							this.Controls.Add(rdButton);
						}
						rdButton.BringToFront();
						break;
					case (int)CtrlType.Season:
						CustomerComboBox cboSelectionSeason = new CustomerComboBox();
						cboSelectionSeason.Name = file.Name;
						cboSelectionSeason.Visible = file.Visible;
						cboSelectionSeason.Enabled = file.CtrlEnable;
						cboSelectionSeason.Location = location;
						cboSelectionSeason.Size = size;
						cboSelectionSeason.DrawMode = System.Windows.Forms.DrawMode.Normal;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(cboSelectionSeason);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(cboSelectionSeason);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(cboSelectionSeason);
								}
							}
						}
						else
						{
							this.Controls.Add(cboSelectionSeason);
						}
						cboSelectionSeason.BringToFront();
						break;
					case (int)CtrlType.RichTextBox:
						// A NumberTxtFld gets the drop-down handlers but not
						// textBoxFormat_TextChanged, so ModifyColorByZero has no effect on it.
						NumberTxtFld txtRichText = new NumberTxtFld();
						txtRichText.Name = file.Name;
						txtRichText.Text = file.Value;

						txtRichText.Visible = file.Visible;
						txtRichText.Enabled = file.CtrlEnable;
						txtRichText.Location = location;
						txtRichText.Size = size;
						txtRichText.Tag = file;
						txtRichText.TextChanged += new EventHandler(text_TextChanged);
						txtRichText.GotFocus += new EventHandler(text_GotFocus);
						txtRichText.TextAlign = file.TextAlign;

						if (file.PasswordChar.Length > 0)
						{
							txtRichText.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}

						txtRichText.LostFocus += new EventHandler(txtInput_LostFocus);
						txtRichText.Click += new EventHandler(txtIntput_Click);
						if (file.MaxLength >= 0)
						{
							txtRichText.MaxLength = file.MaxLength;
						}
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(txtRichText);
									// setTextBoxBgColor is the only place this box's BackColor is
									// set. Empty leaves the default, Transparent takes the
									// container's colour and any other value is used directly.
									setTextBoxBgColor(file.BackColor, tp.BackColor, txtRichText);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(txtRichText);
										setTextBoxBgColor(file.BackColor, gb.BackColor, txtRichText);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(txtRichText);
									setTextBoxBgColor(file.BackColor, p.BackColor, txtRichText);
								}
							}
						}
						else
						{
							this.Controls.Add(txtRichText);
							setTextBoxBgColor(file.BackColor, this.BackColor, txtRichText);
						}
						txtRichText.BringToFront();
						break;
					case (int)CtrlType.RegularTextBox:
						// Built like the integer text box: Tag first, then text, then handlers, so
						// the initial value triggers nothing. No length cap applies unless
						// MaxLength is configured.
						RegTextBox regText = new RegTextBox();
						regText.Tag = file;
						regText.Name = file.Name;
						regText.Text = file.Value;
						regText.Visible = file.Visible;
						regText.Enabled = file.CtrlEnable;
						regText.Location = location;
						regText.Size = size;
						if (file.BackColor != System.Drawing.Color.Empty && file.BackColor != System.Drawing.Color.Transparent)
						{
							regText.BackColor = file.BackColor;
						}
						if (file.Font != null)
						{
							regText.ForeColor = file.Font.Color;
						}
						if (file.PasswordChar.Length > 0)
						{
							regText.PasswordChar = file.PasswordChar.ToCharArray()[0];
						}
						regText.TextChanged += new EventHandler(text_TextChanged);
						regText.GotFocus += new EventHandler(text_GotFocus);
						regText.LostFocus += new EventHandler(txtInput_LostFocus);
						regText.Click += new EventHandler(txtIntput_Click);
						if (file.MaxLength >= 0)
						{
							regText.MaxLength = file.MaxLength;
						}
						if (file.ModifyColorByZero)
						{
							setColorForZero(regText);
						}
						regText.TextChanged += new EventHandler(textBoxFormat_TextChanged);
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(regText);
									setTextBoxBgColor(file.BackColor, tp.BackColor, regText);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(regText);
										setTextBoxBgColor(file.BackColor, gb.BackColor, regText);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(regText);
									setTextBoxBgColor(file.BackColor, p.BackColor, regText);
								}
							}
						}
						else
						{
							this.Controls.Add(regText);
							setTextBoxBgColor(file.BackColor, this.BackColor, regText);
						}
						regText.BringToFront();
						break;
					case (int)CtrlType.PopupOrderEntryMarket:
						// Constructed with an empty string and given no Size, so it keeps whatever
						// size its own constructor chose.
						PopupOrderEntryMarketControl popupOrder = new PopupOrderEntryMarketControl(string.Empty);
						popupOrder.Name = file.Name;
						popupOrder.Visible = file.Visible;
						popupOrder.Enabled = file.CtrlEnable;
						popupOrder.Location = location;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(popupOrder);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(popupOrder);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(popupOrder);
								}
							}
						}
						else
						{
							this.Controls.Add(popupOrder);
						}


						popupOrder.BringToFront();
						break;
					case (int)CtrlType.AgentvSelection:
						// Another plain combo box; apart from its variable name it matches the
						// ComboBox case step for step.
						CustomerComboBox cboSelection4Agent = new CustomerComboBox();
						cboSelection4Agent.Name = file.Name;
						cboSelection4Agent.Visible = file.Visible;
						cboSelection4Agent.Enabled = file.CtrlEnable;
						cboSelection4Agent.Location = location;
						cboSelection4Agent.Size = size;
						cboSelection4Agent.DrawMode = System.Windows.Forms.DrawMode.Normal;

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(cboSelection4Agent);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(cboSelection4Agent);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(cboSelection4Agent);
								}
							}
						}
						else
						{
							this.Controls.Add(cboSelection4Agent);
						}
						cboSelection4Agent.BringToFront();
						break;
					case (int)CtrlType.Panel:
						// Panels were created in the first pass; here they are matched by name,
						// sized and parented. A panel can be placed inside another panel through
						// PanelName.
						foreach (Panel pal in panelList)
						{
							// Matched by Name, the same key PanelName uses. A panel whose
							// PanelName is another panel's name is nested inside that panel: "p2"
							// naming "p1" becomes a child of p1.
							if (file.Name.Equals(pal.Name.ToString()))
							{
								// Two panels with the same name both receive this position and
								// size.
								pal.Location = location;
								pal.Size = size;

								if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
								{
									foreach (TabPage tp in tabPageList)
									{
										string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
										if (tpIndex.Equals(file.TabPageIndex))
										{
											tp.Controls.Add(pal);
										}
									}
								}
								else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
								{
									foreach (GroupBox gb in gbList)
									{
										if (gb.Tag != null)
										{
											string gbName = gb.Tag.ToString();
											if (file.GroupBoxName.Equals(gbName))
											{
												gb.Controls.Add(pal);
											}
										}
									}
								}
								else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
								{
									foreach (Panel p in panelList)
									{
										if (p.Name == file.PanelName)
										{
											p.Controls.Add(pal);
										}
									}
								}
								else
								{
									this.Controls.Add(pal);
								}
							}
						}
						break;
					#region dynamic temperature bar
					case (int)CtrlType.DynamicTemperature:
						// The condition is handed over as Ec. The temperature settings and each
						// TemperatureInfo entry are copied in list order.
						CustomTemperature temInfo = new LuaFrameWork.SMGui.CustomerControls.CustomTemperature();
						temInfo.Name = file.Name;
						temInfo.Ec = file;
						temInfo.Visible = file.Visible;
						temInfo.Enabled = file.CtrlEnable;
						temInfo.Location = location;
						temInfo.Size = size;
						if (file.Font != null)
						{
							// The configured font colour goes to FColor, while ForeColor is forced
							// to black further down, so the two are set independently.
							temInfo.FColor = file.Font.Color;
							temInfo.Font = StringHandler.ProcessCustomFont(file.Font);
						}
						if (file.TemProperty != null)
						{
							temInfo.Title = file.TemProperty.Title;
							temInfo.MaxValue = file.TemProperty.MaxValue;
							temInfo.BarWidth = file.TemProperty.BarWidth;
							temInfo.BgColor = file.TemProperty.BgColor;
							temInfo.BorderColor = file.TemProperty.BorderColor;
							temInfo.ShowScale = file.TemProperty.ShowScale;
							temInfo.ScaleWidth = file.TemProperty.ScaleWidth;
							// An empty TiList adds no entries. A null TemProperty skips all of
							// these settings and keeps the control's defaults.
							foreach (TemperatureInfo ti in file.TemProperty.TiList)
							{
								temInfo.AddTemperatureInfo(ti);
							}
						}
						temInfo.ForeColor = System.Drawing.Color.Black;

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(temInfo);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(temInfo);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(temInfo);
								}
							}
						}
						else
						{
							this.Controls.Add(temInfo);
						}
						temInfo.BringToFront();
						break;
					#endregion
					#region Html Edit
					case (int)CtrlType.HtmlEdit:
						// The editor's common properties are set through Control casts. Without a
						// configured font it gets Tahoma 9 point regular.
						HtmlEditorPreview Editor = new HtmlEditorPreview();
						((Control)Editor).Name = file.Name;
						((Control)Editor).Visible = file.Visible;
						((Control)Editor).Enabled = file.CtrlEnable;
						((Control)Editor).Location = location;
						((Control)Editor).Size = size;
						if (file.Font != null)
						{
							((Control)Editor).Font = StringHandler.ProcessCustomFont(file.Font);
						}
						else
						{
							((Control)Editor).Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
						}
						((Control)Editor).Cursor = System.Windows.Forms.Cursors.Default;

						Editor.HostURL = null;
						Editor.IsXPTheme = true;
						Editor.ReplaceImage = false;
						Editor.ShowEdit = true;
						Editor.ShowSource = true;
						((Control)Editor).TabIndex = 0;
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(Editor);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(Editor);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(Editor);
								}
							}
						}
						else
						{
							this.Controls.Add(Editor);
						}
						((Control)Editor).BringToFront();
						break;
					#endregion
					#region web notice

					case (int)CtrlType.WebNotice:
						// Built with a fixed caption string and no Enabled setting, then
						// positioned and placed like the other controls.
						DesignPreviewPanel msgRemindWB = new DesignPreviewPanel("锁价提示");
						msgRemindWB.Name = file.Name;
						msgRemindWB.Visible = file.Visible;
						msgRemindWB.Location = location;
						msgRemindWB.Size = size;

						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(msgRemindWB);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(msgRemindWB);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(msgRemindWB);
								}
							}
						}
						else
						{
							this.Controls.Add(msgRemindWB);
						}
						msgRemindWB.BringToFront();
						break;
					#endregion
					#region custom image
					case (int)CtrlType.CustomImage:
						// The CustomerImage receives the whole condition. This case sets no
						// location or size itself and only chooses the parent.
						CustomerImage pImage = new CustomerImage(file);
						if (file.TabPageIndex != null && file.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(file.TabPageIndex))
								{
									tp.Controls.Add(pImage);
								}
							}
						}
						else if (file.GroupBoxName != null && file.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (file.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(pImage);
									}
								}
							}
						}
						else if (file.PanelName != null && file.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == file.PanelName)
								{
									p.Controls.Add(pImage);
								}
							}
						}
						else
						{
							this.Controls.Add(pImage);
						}
						pImage.BringToFront();
						break;
					#endregion
				}
			}

			#endregion
			#endregion

			#region Spin
			// Third pass for spinners, run after all containers have been parented. Unlike the
			// second pass, these read Position.Size without a null check, so a spinner must define
			// a size.
			foreach (EventCondition eventCondition in controlEvent.Condition)
			{
				int displayType = eventCondition.DisplayType;

				switch (displayType)
				{
					case (int)CtrlType.NumericUpDown:
						// Spinners are built in this separate pass. Like the combo boxes they get
						// no Tag, so the text-field handlers do not apply, and Value, Increment
						// and DecimalPlaces keep NumericUpDown's defaults.
						NumericUpDown numBox = new NumericUpDown();
						numBox.TextAlign = HorizontalAlignment.Right;
						numBox.Name = eventCondition.Name;
						numBox.Visible = eventCondition.Visible;
						numBox.Enabled = eventCondition.CtrlEnable;
						numBox.Location = getSuitableLocation(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
						numBox.Size = getSuitableSize(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
						SpinProperty spinPropNUD = eventCondition.SpinProperty;
						if (eventCondition.TabPageIndex != null && eventCondition.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(eventCondition.TabPageIndex))
								{
									tp.Controls.Add(numBox);
								}
							}
						}
						else if (eventCondition.GroupBoxName != null && eventCondition.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (eventCondition.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(numBox);
									}
								}
							}
						}
						else if (eventCondition.PanelName != null && eventCondition.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == eventCondition.PanelName)
								{
									p.Controls.Add(numBox);
								}
							}
						}
						else
						{
							this.Controls.Add(numBox);
						}
						// Minimum is set before Maximum. With the default Value 0 and Maximum 100,
						// neither assignment has to move the current value.
						numBox.BringToFront();

						// new Decimal(-1, -1, -1, true, 0) is the most negative 96-bit value, i.e.
						// Decimal.MinValue. Without AllowNegative the floor is 0.
						if (spinPropNUD != null && spinPropNUD.AllowNegative)
						{
							numBox.Minimum = new Decimal(-1, -1, -1, true, 0);
						}
						else
						{
							numBox.Minimum = new Decimal(0);
						}
						// Upper bound is Decimal.MaxValue, so the spinner itself never caps large
						// input.
						numBox.Maximum = new Decimal(-1, -1, -1, false, 0);

						break;
					case (int)CtrlType.UserDisplayNumberType:
						// The CustomerSpin case follows the NumericUpDown case step for step; only
						// the control type differs.
						CustomerSpin spin = new CustomerSpin();
						spin.TextAlign = HorizontalAlignment.Right;
						spin.Name = eventCondition.Name;
						spin.Visible = eventCondition.Visible;
						spin.Enabled = eventCondition.CtrlEnable;
						spin.Location = getSuitableLocation(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
						spin.Size = getSuitableSize(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
						SpinProperty spinPropSpin = eventCondition.SpinProperty;

						if (eventCondition.TabPageIndex != null && eventCondition.TabPageIndex != "" && tabPageList.Count > 0)
						{
							foreach (TabPage tp in tabPageList)
							{
								string tpIndex = tp.Tag.ToString() + "." + Convert.ToString(tp.TabIndex);
								if (tpIndex.Equals(eventCondition.TabPageIndex))
								{
									tp.Controls.Add(spin);
								}
							}
						}
						else if (eventCondition.GroupBoxName != null && eventCondition.GroupBoxName.Length > 0 && gbList.Count > 0)
						{
							foreach (GroupBox gb in gbList)
							{
								if (gb.Tag != null)
								{
									string gbName = gb.Tag.ToString();
									if (eventCondition.GroupBoxName.Equals(gbName))
									{
										gb.Controls.Add(spin);
									}
								}
							}
						}
						else if (eventCondition.PanelName != null && eventCondition.PanelName.Length > 0 && panelList.Count > 0)
						{
							foreach (Panel p in panelList)
							{
								if (p.Name == eventCondition.PanelName)
								{
									p.Controls.Add(spin);
								}
							}
						}
						else
						{
							this.Controls.Add(spin);
						}
						spin.BringToFront();

						if (spinPropSpin != null && spinPropSpin.AllowNegative)
						{
							spin.Minimum = new Decimal(-1, -1, -1, true, 0);
						}
						else
						{
							spin.Minimum = new Decimal(0);
						}
						spin.Maximum = new Decimal(-1, -1, -1, false, 0);
						break;

				}
			}
			#endregion
		}

		/// <summary>
		/// Paints the gradient over the rounded outline only when both colours are set and differ.
		/// Otherwise the normal BackColor is shown.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// base.OnPaint is not called, so handlers attached to this control's Paint event do
			// not run. The first two tests read the fields and the third reads the properties;
			// both name the same values.
			if (backBeginColor != Color.Empty && backEndColor != Color.Empty && BackBeginColor != BackEndColor)
			{
				using (GraphicsPath path = GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
				{
					using (LinearGradientBrush brush = new LinearGradientBrush(this.Bounds, BackBeginColor, BackEndColor, Angle))
					{
						e.Graphics.FillPath(brush, path);
					}
				}
			}
		}

		private void panel_Paint(object sender, PaintEventArgs e)
		{
			// Attached only to panels built with BorderStyle 0, so the cast yields a Panel. The
			// etched border covers the full client rectangle, from (0, 0) to the panel's width and
			// height.
			Panel pl = sender as Panel;
			Graphics g = e.Graphics;
			ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, pl.Width, pl.Height), Border3DStyle.Etched);
		}

		/// <summary>
		/// Sign colouring: negative is Lime, positive is Red, zero or non-numeric text is the
		/// system text colour. For example, "-3" shows Lime and "abc" shows the default.
		/// </summary>
		private void setColorForZero(Control textBoxControl)
		{
			if (DTSTools.IsNumber(textBoxControl.Text))
			{
				double txtValue = Convert.ToDouble(textBoxControl.Text);
				if (txtValue < 0)
				{
					textBoxControl.ForeColor = System.Drawing.Color.Lime;
				}
				else if (txtValue == 0)
				{
					textBoxControl.ForeColor = System.Drawing.SystemColors.ControlText;
				}
				else
				{
					textBoxControl.ForeColor = System.Drawing.Color.Red;
				}
			}
			else
			{
				textBoxControl.ForeColor = System.Drawing.SystemColors.ControlText;
			}
		}

		/// <summary>
		/// Reapplies sign colouring on each edit, but only for controls whose Tag is an
		/// EventCondition with ModifyColorByZero set.
		/// </summary>
		private void textBoxFormat_TextChanged(object sender, EventArgs e)
		{
			// Only text controls whose Tag is the EventCondition have this handler. A sender with
			// another Tag, or none, yields null and nothing changes.
			Control txtControl = sender as Control;
			EventCondition eventCondition = txtControl.Tag as EventCondition;
			if (eventCondition != null && eventCondition.ModifyColorByZero)
			{
				setColorForZero(txtControl);
			}

		}

		private void txtInput_LostFocus(object sender, EventArgs e)
		{
			// ShowRMB goes through Convert.ToBoolean, which accepts a bool or the text True or
			// False in any letter case and treats null as false. Any other text throws
			// FormatException.
			TextBox txtInput = sender as TextBox;
			EventCondition eventCondition = txtInput.Tag as EventCondition;
			// The drop-down is closed only when it is visible. The EventCondition test comes
			// first, so boxes without one never reach ShowRMB.
			if (eventCondition != null && Convert.ToBoolean(eventCondition.ShowRMB) && tsdd.Visible)
			{
				tsdd.Close();
			}
		}

		/// <summary>
		/// When ShowRMB is true, opens the shared drop-down just under the clicked box. The
		/// position is the box's Location mapped to screen plus its Height.
		/// </summary>
		private void txtIntput_Click(object sender, EventArgs e)
		{
			TextBox txtInput = sender as TextBox;
			EventCondition eventCondition = txtInput.Tag as EventCondition;
			// The Visible test stops a second Show while the drop-down is open, so a click that
			// follows the focus event, which already opened it, does nothing more.
			if (eventCondition != null && Convert.ToBoolean(eventCondition.ShowRMB) && !tsdd.Visible)
			{
				// Example: a box at Location (20, 30) with Height 21, on this panel sitting at
				// screen point (100, 200), opens the drop-down at (120, 251).
				tsdd.Show(new Point(this.PointToScreen(txtInput.Location).X, this.PointToScreen(txtInput.Location).Y + txtInput.Height));
			}
		}

		private void text_GotFocus(object sender, EventArgs e)
		{
			// Same rule as the click handler: focusing a ShowRMB box opens the drop-down if it is
			// not already open.
			TextBox txtInput = sender as TextBox;
			EventCondition eventCondition = txtInput.Tag as EventCondition;
			if (eventCondition != null && Convert.ToBoolean(eventCondition.ShowRMB) && !tsdd.Visible)
			{
				tsdd.Show(new Point(this.PointToScreen(txtInput.Location).X, this.PointToScreen(txtInput.Location).Y + txtInput.Height));
			}
		}

		private void text_TextChanged(object sender, EventArgs e)
		{
			TextBox txtInput = sender as TextBox;
			EventCondition eventCondition = txtInput.Tag as EventCondition;
			// Any text change, including one made by SetFieldValue, opens the drop-down for a
			// ShowRMB box when it is closed.
			if (eventCondition != null && Convert.ToBoolean(eventCondition.ShowRMB) && !tsdd.Visible)
			{
				tsdd.Show(new Point(this.PointToScreen(txtInput.Location).X, this.PointToScreen(txtInput.Location).Y + txtInput.Height));
			}
		}

		/// <summary>
		/// Enter on a focused direct child that is not a Button is turned into Tab, so focus moves
		/// to the next field. Buttons keep Enter. Controls nested in tabs, group boxes or panels
		/// are not checked by this loop.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// keyData is compared as a whole. Shift+Enter, which is Keys.Enter combined with
			// Keys.Shift, is not equal to Keys.Enter and passes through unchanged.
			foreach (Control c in Controls)
			{
				if (c.Focused && !(c is Button) && keyData == Keys.Enter)
				{
					keyData = Keys.Tab;
					break;
				}
			}
			// With Enter replaced by Tab, the base class moves focus as it would for a Tab press.
			return base.ProcessDialogKey(keyData);
		}


		private void ComboBox_LostFocus(object sender, EventArgs e)
		{

		}

		private void CheckBox_LostFocus(object sender, EventArgs e)
		{
		}

		private void TextBox_LostFocus(object sender, EventArgs e)
		{
			// Only TextBox senders are handled; any other sender is ignored.
			if (sender is TextBox)
			{
				TextBox txt = (TextBox)sender;
				DealSpinerRelyTextBox(txt);
			}

		}

		/// <summary>
		/// Resets the step of the spinner stored under the text box's name to 1. Names not in
		/// numericUpDownDic are ignored.
		/// </summary>
		private void DealSpinerRelyTextBox(TextBox component)
		{
			string text = component.Text;
			string name = component.Name;
			// A name missing from the table does nothing. For a known name the spinner's step is
			// reset to 1, whatever the box's text is.
			if (numericUpDownDic.ContainsKey(name))
			{
				NumericUpDown numericUpDown = numericUpDownDic[name];
				// The new step is a whole 1, replacing any fractional step set earlier.
				numericUpDown.Increment = new Decimal(1);
			}
		}




		/// <summary>
		/// Writes a value into every registered component with this field name; one name may appear
		/// in several InEventInfo entries. The type checks run in order and the first match wins.
		/// </summary>
		public void SetFieldValue(string fieldName, string fieldValue)
		{
			// A null or empty registry leaves every field untouched.
			if (inEventInfoList != null && inEventInfoList.Count > 0)
			{
				foreach (InEventInfo info in inEventInfoList)
				{
					// An entry without the field name is skipped; matching entries are written in
					// list order.
					if (info.FieldDic.ContainsKey(fieldName))
					{
						InEventInfo.Field field = info.FieldDic[fieldName];
						// The component's runtime type picks the branch. Setting a TextBox's Text
						// raises its TextChanged handlers, so a ShowRMB field opens the drop-down
						// and sign colouring is reapplied. For a WebBrowser, new Uri throws on
						// null and on relative text such as "page.html", and nothing here catches
						// it.
						object component = field.FieldComponent;
						if (component is TextBox)
						{
							((TextBox)component).Text = fieldValue;
							// Only the "IssueCode" field resets the step of its linked spinner.
							if (fieldName == "IssueCode")
							{
								// After the text is written, the spinner registered under this
								// box's Name has its step set to 1.
								DealSpinerRelyTextBox((TextBox)component);
							}
						}
						else if (component is Label)
						{
							((Label)component).Text = fieldValue;
						}
						else if (component is NumberTxtFld)
						{
							((NumberTxtFld)component).Text = fieldValue;
						}
						else if (component is ComboBox)
						{
							// Null or empty values leave the current selection unchanged.
							if (fieldValue != null && fieldValue.Length > 0)
							{
								((ComboBox)component).SelectedValue = fieldValue;

							}

						}
						else if (component is NumericUpDown)
						{
							// NumericUpDown rejects values outside its range with
							// ArgumentOutOfRangeException. So "-5" for a spinner built without
							// AllowNegative, whose Minimum is 0, throws instead of being clamped.
							Decimal val = new Decimal(0);
							// Text that does not parse sets the value to 0.
							Decimal.TryParse(fieldValue, out val);
							((NumericUpDown)component).Value = val;
						}
						else if (component is CustomerSpin)
						{
							Decimal val = new Decimal(0);
							Decimal.TryParse(fieldValue, out val);
							((CustomerSpin)component).Value = val;
						}
						else if (component is RichTextBox)
						{
							((RichTextBox)component).Text = fieldValue;
						}
						else if (component is WebBrowser)
						{
							((WebBrowser)component).Url = new Uri(fieldValue);
						}
						else if (component is RadioButton)
						{
							RadioButton rd = component as RadioButton;
							if (rd.Tag != null)
							{

							}
						}
						else if (component is PopupOrderEntryMarketControl)
						{

						}
						else if (component is CheckBox)
						{
							CheckBox chk = (CheckBox)component;
							if (chk.Tag is CheckBoxProperty)
							{
								// A check box whose Tag is not a CheckBoxProperty keeps its
								// current state.
								CheckBoxProperty checkProp = (CheckBoxProperty)chk.Tag;
								// Any value other than TrueValue unchecks the box, including null.
								if (checkProp.TrueValue == fieldValue)
								{
									chk.Checked = true;
								}
								else
								{
									chk.Checked = false;
								}
							}
						}
						else if (component is DateTimePicker)
						{
							// The picker's CustomFormat, set from FormatType when the picker was
							// built, is the pattern whose positions FormatStringToDate reads.
							string customFormat = ((DateTimePicker)component).CustomFormat;
							DateTime dt = FormatStringToDate(fieldValue, customFormat);
							((DateTimePicker)component).Value = dt;

						}
					}
				}
			}
		}

		/// <summary>
		/// Reads each date part from fieldValue at the position its pattern has in customFormat.
		/// Example: format "yyyyMMdd" reads the year at 0 (4 chars), the month at 4 and the day at
		/// 6. Matching is case-sensitive, so "MM" is month and "mm" is minute, and only lowercase
		/// "hh" is read as hour. A part that is absent or fails to parse keeps the current time's
		/// value and is logged.
		/// </summary>
		private DateTime FormatStringToDate(string fieldValue, string customFormat)
		{
			// Each part starts from the current date and time. A format that lacks a part, such as
			// "yyyyMMdd" without time, takes hour, minute and second from now.
			int year = DateTime.Now.Year;
			int month = DateTime.Now.Month;
			int day = DateTime.Now.Day;
			int hour = DateTime.Now.Hour;
			int minute = DateTime.Now.Minute;
			int second = DateTime.Now.Second;
			if (customFormat.IndexOf("yy") != -1)
			{
				// IndexOf("yy") finds the first y, which is also where a "yyyy" run starts, so one
				// start index serves both widths.
				int start = customFormat.IndexOf("yy");
				try
				{
					// "yyyy" reads 4 digits; a shorter "yy" reads 2 digits taken as the year as
					// written.
					if (customFormat.IndexOf("yyyy") != -1)
					{
						// Substring throws when fieldValue is shorter than the format requires,
						// and the catch below handles it. With "yyyyMMdd" and value "2024", the
						// year reads 2024 while month and day keep today's values.
						year = int.Parse(fieldValue.Substring(start, 4));
					}
					else
					{
						year = int.Parse(fieldValue.Substring(start, 2));
					}


				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			}
			if (customFormat.IndexOf("MM") != -1)
			{
				int start = customFormat.IndexOf("MM");
				try
				{
					// Positions are taken from the format, not searched for in the value, so
					// separators must line up: "yyyy-MM-dd" reads the month at index 5 and the day
					// at 8.
					month = int.Parse(fieldValue.Substring(start, 2));

				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			}


			if (customFormat.IndexOf("dd") != -1)
			{
				int start = customFormat.IndexOf("dd");
				try
				{
					day = int.Parse(fieldValue.Substring(start, 2));


				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			}

			if (customFormat.IndexOf("hh") != -1)
			{
				int start = customFormat.IndexOf("hh");
				try
				{
					// A 12-hour reading is used as is, and no AM or PM designator is read, so "03"
					// in the value becomes hour 3 even for an afternoon time.
					hour = int.Parse(fieldValue.Substring(start, 2));


				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			}
			if (customFormat.IndexOf("mm") != -1)
			{
				int start = customFormat.IndexOf("mm");
				try
				{
					// int.Parse accepts only digits with an optional sign and surrounding
					// whitespace. Text such as "ab" throws FormatException, which is logged and
					// leaves the current minute.
					minute = int.Parse(fieldValue.Substring(start, 2));


				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			}


			if (customFormat.IndexOf("ss") != -1)
			{
				int start = customFormat.IndexOf("ss");
				try
				{
					// Seconds use the same two-character read; a format with "ss" whose value ends
					// early keeps the current second.
					second = int.Parse(fieldValue.Substring(start, 2));


				}
				catch (Exception ex)
				{
					log.Error(ex);
				}
			}

			// A combination that is not a valid date throws here; only the individual part reads
			// are caught.
			DateTime currentDt = new DateTime(year, month, day, hour, minute, second);
			return currentDt;

		}
		/// <summary>
		/// Identity mapping: the stored position is used unchanged, so (15, 40) stays (15, 40).
		/// Each stored position and size in InitInterface passes through these two helpers.
		/// </summary>
		private Point getSuitableLocation(int x, int y)
		{
			return new Point(x, y);
		}

		private Size getSuitableSize(int x, int y)
		{
			return new Size(x, y);
		}

		/// <summary>
		/// Applies stored default values once the control loads, after InitInterface has built the
		/// fields.
		/// </summary>
		private void EventDailog_Load(object sender, EventArgs e)
		{
			// Each default goes through SetFieldValue, so it reaches only fields already
			// registered in inEventInfoList when the control loads.
			log.Info("form load");
			if (defaultFieldDataDic != null && defaultFieldDataDic.Count > 0)
			{
				foreach (string fieldName in defaultFieldDataDic.Keys)
				{
					SetFieldValue(fieldName, defaultFieldDataDic[fieldName]);
				}
			}
		}

		/// <summary>
		/// Null or empty dictionaries are ignored. Each entry goes through SetFieldValue.
		/// </summary>
		public void SetFieldValues(Dictionary<string, string> fieldValueDic)
		{
			if (fieldValueDic != null && fieldValueDic.Count > 0)
			{
				// Keys are distinct, so each field name is written once per call, though it can
				// reach several components.
				foreach (string fieldName in fieldValueDic.Keys)
				{
					SetFieldValue(fieldName, fieldValueDic[fieldName]);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Disposes the children and drops every lookup table, so handlers still attached
			// cannot reach the old controls. The layout object is disposed here too, so this
			// control owns it.
			if (disposing && !this.IsDisposed)
			{

				// The context menu is detached before the children are disposed; the menu itself
				// is not disposed here.
				this.ContextMenuStrip = null;
				// Disposes children added directly to this control. Controls inside containers are
				// disposed through their containers.
				for (int i = this.Controls.Count - 1; i >= 0; i--)
				{
					// Disposing a child removes it from Controls, so the loop walks backwards.
					// Going forwards with three children, disposing index 0 would shift the second
					// child to index 0, and it would be skipped.
					this.Controls[i].Dispose();
				}
				this.Controls.Clear();
				this.parentSub = null;
				if (inEventInfoList != null)
				{
					inEventInfoList.Clear();
				}
				inEventInfoList = null;
				if (tabPageList != null)
				{
					tabPageList.Clear();
				}
				tabPageList = null;
				if (gbList != null)
				{
					gbList.Clear();
				}
				gbList = null;
				if (panelList != null)
				{
					panelList.Clear();
				}
				panelList = null;
				if (defaultFieldDataDic != null)
				{
					defaultFieldDataDic.Clear();
				}
				defaultFieldDataDic = null;

				// Spinners in this table may already have been disposed as children above, so
				// IsDisposed is checked before each one is disposed.
				if (numericUpDownDic != null)
				{
					foreach (NumericUpDown numberUpDown in numericUpDownDic.Values)
					{
						if (numberUpDown != null && !numberUpDown.IsDisposed)
						{
							numberUpDown.Dispose();
						}
					}
					numericUpDownDic.Clear();
				}
				numericUpDownDic = null;
				if (buttonInEventDic != null)
				{
					buttonInEventDic.Clear();

				}
				buttonInEventDic = null;
				if (buttonOutEventDic != null)
				{
					buttonOutEventDic.Clear();
				}
				buttonOutEventDic = null;
				if (buttonOutEventRequestID != null)
				{
					buttonOutEventRequestID.Clear();
				}
				buttonOutEventRequestID = null;
				if (outEventFieldDic != null)
				{
					outEventFieldDic.Clear();
				}
				outEventFieldDic = null;
				if (layInfo != null)
				{
					layInfo.Dispose();
				}
				layInfo = null;
				if (controlEvent != null)
				{
					controlEvent = null;
				}

			}
			// The base class disposes last, after every table has been dropped.
			base.Dispose(disposing);
		}

		/// <summary>
		/// AutoScaleMode.Font with 6 by 12 design dimensions scales the panel by the ratio of the
		/// current font's measured size to those design dimensions.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EventDailog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CustomerControlEvent";
			this.Load += new System.EventHandler(this.EventDailog_Load);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// One logger per declaring class, used for the load message and the date parsing errors.
		/// </summary>
		private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private Sub parentSub;
		private string receiverObject;
		/// <summary>
		/// Stays null until InitInterface finds the receiver key; Dispose only drops the reference.
		/// </summary>
		private CustomEvent controlEvent;
		private float angle = 90f;
		/// <summary>
		/// Starts empty, so SetFieldValue writes nothing until entries are added.
		/// </summary>
		private List<InEventInfo> inEventInfoList = new List<InEventInfo>();
		/// <summary>
		/// The three container lists are filled in the first pass of InitInterface and only read
		/// afterwards, which is why containers exist before anything is placed in them.
		/// </summary>
		private List<TabPage> tabPageList = new List<TabPage>();
		private List<GroupBox> gbList = new List<GroupBox>();
		private List<Panel> panelList = new List<Panel>();
		private Dictionary<string, string> defaultFieldDataDic = new Dictionary<string, string>();
		/// <summary>
		/// Keyed by text box name; DealSpinerRelyTextBox reads it to find the spinner whose step to
		/// reset.
		/// </summary>
		private Dictionary<string, NumericUpDown> numericUpDownDic = new Dictionary<string, NumericUpDown>();
		private Dictionary<string, ActionReceiver> buttonInEventDic = new Dictionary<string, ActionReceiver>();

		private Dictionary<string, IOEvent> buttonOutEventDic = new Dictionary<string, IOEvent>();

		private Dictionary<string, int> buttonOutEventRequestID = new Dictionary<string, int>();

		private Dictionary<string, List<string>> outEventFieldDic = new Dictionary<string, List<string>>();

		private Color backBeginColor = Color.Empty;
		private Color backEndColor = Color.Empty;

		/// <summary>
		/// int.MinValue until the constructor copies LayInfo.LayID.
		/// </summary>
		private int layID = int.MinValue;
		private Lay layInfo;
		private string ldUriString = string.Empty;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared drop-down used by every field with ShowRMB. Only one is open at a time; Visible
		/// is checked before Show.
		/// </summary>
		public ToolStripDropDown tsdd = new ToolStripDropDown();
		private Dictionary<string, string> radioButtonOnClick = new Dictionary<string, string>();

		/// <summary>
		/// Per-event registry mapping field names to the components that display them.
		/// SetFieldValue looks fields up here.
		/// </summary>
		public class InEventInfo
		{
			/// <summary>
			/// The four identifiers start as empty strings rather than null.
			/// </summary>
			private string portfolioID = string.Empty;
			private string strategyID = string.Empty;
			private string versionID = string.Empty;
			private string eventID = string.Empty;
			private Dictionary<string, Field> fieldDic = new Dictionary<string, Field>();
			public class Field
			{
				private string fieldName = string.Empty;
				private int displayType;

				/// <summary>
				/// Held as object; SetFieldValue tests its runtime type to decide how to write a
				/// value.
				/// </summary>
				private object fieldComponent;

				/// <summary>
				/// Defaults to true, so a field allows an empty value unless configured otherwise.
				/// </summary>
				private bool allowNull = true;

				private string messageBoxDiaplayName = string.Empty;
				public string FieldName
				{
					get { return fieldName; }
					set { fieldName = value; }
				}

				public int DisplayType
				{
					get { return displayType; }
					set { displayType = value; }
				}
				public object FieldComponent
				{
					get { return fieldComponent; }
					set { fieldComponent = value; }
				}

				public bool AllowNull
				{
					get { return allowNull; }
					set { allowNull = value; }
				}

				public string MessageBoxDiaplayName
				{
					get { return messageBoxDiaplayName; }
					set { messageBoxDiaplayName = value; }
				}
			}

			public string PortfolioID
			{
				get { return portfolioID; }
				set { portfolioID = value; }
			}

			public string StrategyID
			{
				get { return strategyID; }
				set { strategyID = value; }
			}

			public string VersionID
			{
				get { return versionID; }
				set { versionID = value; }
			}

			public string EventID
			{
				get { return eventID; }
				set { eventID = value; }
			}

			public Dictionary<string, Field> FieldDic
			{
				get
				{
					return fieldDic;
				}
				set
				{
					// SetFieldValue calls ContainsKey on this dictionary without a null check, so
					// it must not be set to null.
					fieldDic = value;
				}
			}


		}







	}
}
