using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
	/// <summary>
	/// CustomTextBox is a customer text box control. you can easy set the attribute by the property.
	/// Use the WndProc to check the input by expression.
	/// </summary>
    public class CustomTextBox : LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox
    {
		#region Member Variable
		/// <summary>
		/// The expression can input char.
		/// Change by AssemblePermitExpression()
		/// </summary>
		protected string permitExpression = "^[0-9]*$";
		/// <summary>
		/// The display format, read only by Text property.
		/// Change by AssembleDisplayFormat()
		/// </summary>
		protected string displayFormat = "";
		/// <summary>
		/// This is a member variable for set can use '-'.
		/// </summary>
		protected bool canMinusSign = true;
		#endregion

		#region Can change the member variable property
		/// <summary>
		/// Set the attribute if should use minus sign.
		/// This function will trigger AssemblePermitExpression().
		/// </summary>
		public bool CanMinusSign
		{
			get { return canMinusSign; }
			set
			{
				canMinusSign = value;
				AssemblePermitExpression();
			}
		}
		/// <summary>
		/// Set the digit after decimal point.
		/// This function will trigger AssemblePermitExpression() and AssembleDisplayFormat().
		/// </summary>
		public uint DigitAfterDecimalPoint
		{
			get { return digitAfterDecimalPoint; }
			set
			{
				digitAfterDecimalPoint = value;
				AssemblePermitExpression();
				AssembleDisplayFormat();
			}
		}
		/// <summary>
		/// Set the attribute if will be number formatted.
		/// This function will trigger AssembleDisplayFormat() function.
		/// </summary>
		public bool WillBeNumberFormatted
		{
			get{ return willBeNumberFormatted; }
			set
			{
				willBeNumberFormatted = value;
				AssembleDisplayFormat();
			}
		}
		/// <summary>
		/// Set the attribute if can input alphabet.
		/// This function will trigger AssemblePermitExpression() function.
		/// </summary>
		public bool CanAlphabet
		{
			get{ return canAlphabet; }
			set
			{
				canAlphabet = value;
				AssemblePermitExpression();
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// This is a default constructor.
		/// </summary>
		public CustomTextBox()
		{
			// The fields are not reassembled here, so until a property setter runs the initial
			// digits-only pattern applies, whatever canMinusSign holds.
			InitializeComponent();
		}
		#endregion

		#region Class Method
		/// <summary>
		/// Reassemble the permit expression.
		/// </summary>
		protected void AssemblePermitExpression()
		{
			StringBuilder builder = new StringBuilder();
			if(canMinusSign)
			{
				// When canMinusSign is true this branch wins, so canAlphabet has no effect;
				// alphabet input needs CanMinusSign set to false.
				builder.Append("^-?[0-9]*");
			}
			else if(canAlphabet)//Alphabet, number and whitespace
			{ 
				builder.Append(@"^[0-9a-zA-Z\s]*");
                
			}
			else
				builder.Append("^[0-9]*");
			// Example: 2 digits with minus allowed gives ^-?[0-9]*\.?[0-9]{0,2}$, which accepts
			// "-12.34" and "12." but rejects "1.234".
			if(0 < digitAfterDecimalPoint)
			{
				builder.Append(@"\.?[0-9]{0,");
				builder.Append(digitAfterDecimalPoint.ToString());
				builder.Append("}$");
			}
			else
				builder.Append("$");
			permitExpression = builder.ToString();
		}
		/// <summary>
		/// Reassemble the display format for Text property accessor.
		/// </summary>
		protected void AssembleDisplayFormat()
		{
			if(willBeNumberFormatted)
			{
				StringBuilder builder = new StringBuilder();
				// Example: 2 digits gives {0:N2}, so 1234.5 shows as 1,234.50 with the current
				// culture's group and decimal separators.
				builder.Append("{0:N"); // thousands seperator is "," but to keep flexible "N" is used on client
				builder.Append(digitAfterDecimalPoint.ToString());
				builder.Append("}");
				displayFormat = builder.ToString();
			}
			else
				displayFormat = "";
		}
		#endregion

		#region override base class member
		/// <summary>
		/// OVerride the base text member and signature then can format text at write time.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set{ FormatingWrite(value); }
		}
		/// <summary>
		/// Format the text what write into base text, and adjust the decorate show format.
		/// </summary>
		/// <param name="text"></param>
		protected void FormatingWrite(string text)
		{
			// Formatting applies only when both the format and the text are non-empty and the text parses as a number.
			// decimal.TryParse accepts group separators, so already formatted text such as "1,234.50"
			// can be parsed and formatted again on leave.
			decimal value;
			if(displayFormat != null && 0 < displayFormat.Length && text != null && 0 < text.Length && decimal.TryParse(text, out value))
				base.Text = string.Format(displayFormat, value);
			else
				base.Text = text;
		}
		/// <summary>
		/// Override WndProc target is to check if the input char is suit for the permit expression.
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case WM_CHAR://WParam: the char be input.
					if(permitExpression != null && 0 < permitExpression.Length)
					{
						char input = (char)m.WParam.ToInt32();
						// Control characters such as backspace are passed through unchecked so
						// editing keys keep working.
						if(!char.IsControl(input))// not any control char.
						{
							// The character alone must fit the pattern first. The whole text, as
							// it would look with the keystroke replacing the selection, is tested
							// next.
							if(!Regex.IsMatch(input.ToString(), permitExpression))
								return;
							StringBuilder builder = new StringBuilder();
							builder.Append(Text.Substring(0, this.SelectionStart));
							builder.Append(input);
							builder.Append(Text.Substring(this.SelectionStart + this.SelectionLength));
							// Commas are stripped because the N display format inserts group
							// separators the pattern does not allow. For example, typing 5 after
							// "1,234" is tested as "12345".
							if(!Regex.IsMatch(builder.Replace(",", "").ToString(), permitExpression))
								return;
						}
					}
					break;
				case WM_PASTE:// paste string is permited string.
					// Returning without calling base.WndProc suppresses the default paste, so only
					// the filtered text is inserted.
					PastePermitedString();
					return;
			}
			base.WndProc (ref m);
		}
		/// <summary>
		/// Get the clipboard data object, and paste the permitted string.
		/// </summary>
		protected void PastePermitedString()
		{
			object data = Clipboard.GetDataObject().GetData(DataFormats.Text);
			// Clipboard content without a text form gives null, and nothing is pasted.
			string input = data == null ? null : data.ToString();
			if(input == null)
				return;
			if(permitExpression == null || permitExpression.Length == 0)
				this.SelectedText = input;
			else
			{
				StringBuilder builder = new StringBuilder();
				// Each character is kept only if it fits alone and the text still matches with the
				// characters kept so far plus this one. Rejected characters are dropped rather
				// than cancelling the paste: pasting "1a2" into an empty integer box inserts "12".
				foreach(char c in input)
				{
					if(Regex.IsMatch(c.ToString(), permitExpression))
					{
						StringBuilder builder2 = new StringBuilder();
						builder2.Append(Text.Substring(0, this.SelectionStart));
						builder2.Append(builder);
						builder2.Append(c);
						builder2.Append(Text.Substring(this.SelectionStart + this.SelectionLength));
						if(Regex.IsMatch(builder2.Replace(",", "").ToString(), permitExpression))
							builder.Append(c);
					}
				}
				this.SelectedText = builder.ToString();
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			// Typed text is reformatted when focus leaves. With 2 digits and formatting on,
			// "1234.5" becomes "1,234.50".
			FormatingWrite(Text);
			base.OnLeave (e);
		}

		#endregion

		#region Constant
		// Key event.
		protected const int WM_CHAR = 0x0102;
		protected const int WM_PASTE = 0x0302;
		#endregion

		#region Member variable
		/// <summary>
		/// 0 --> integer
		/// Others --> show input char in this digit after decimal point number.
		/// This number can change by DigitAfterDecimalPoint property.
		/// </summary>
		protected uint digitAfterDecimalPoint = 0;
		/// <summary>
		/// If will be number formatted.
		/// Can change by willBeNumberFormatted
		/// </summary>
		protected bool willBeNumberFormatted = false;
		/// <summary>
		/// If will be can alphabet chhar
		/// </summary>
		protected bool canAlphabet = false;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
			}
			finally
			{
				if( disposing && components != null)
					components.Dispose();
				base.Dispose( disposing );
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
