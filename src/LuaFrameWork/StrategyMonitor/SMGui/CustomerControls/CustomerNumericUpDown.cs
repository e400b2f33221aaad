/*
 * A numeric entry box made of a borderless right-aligned text box laid over a NumericUpDown, so
 * that only the spinner arrows of the NumericUpDown show on the right. Clicks on the NumericUpDown
 * are read by position: in the rightmost 20 pixels, the top half adds UpDownStep and the bottom
 * half subtracts it. The new number is written to the text box only if it stays within MinValue
 * and MaxValue. Text written by Value, DecimalPlaces and the arrows passes through GetValue, which
 * cuts it to DecimalPlaces digits. Value reads back the text box's RealNum.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// Class of CustomerNumericUpDown.
    /// </summary>
    public class CustomerNumericUpDown : UserControl
    {
        #region Variable definition

        /// <summary>
        /// Variable of valid.
        /// </summary>
        private bool valid = false;

        /// <summary>
        /// UpDownStep.
        /// </summary>
        private decimal upDownStep = new decimal();

        /// <summary>
        /// MinValue.
        /// </summary>
        private decimal minValue = new decimal();

        /// <summary>
        /// MaxValue.
        /// </summary>
        private decimal maxValue = new decimal();

        /// <summary>
        /// DecimalPlaces.
        /// </summary>
        private int decimalPlaces = new int();

        /// <summary>
        /// Variable of components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Set and get unPrice.
        /// </summary>
        private NumericUpDown unPrice;

        /// <summary>
        /// Set and get sbtbInput.
        /// </summary>
        SubBitTextBox sbtbInput;

        #endregion

        #region Initialization

        /// <summary>
        /// Construction function of CustomerNumericUpDown.
        /// </summary>
        public CustomerNumericUpDown()
        {
            InitializeComponent();

            //Handle the mouse down event of unPrice.
            unPrice.MouseDown += new MouseEventHandler(unPrice_MouseDown);

            this.Resize += new EventHandler(CustomerNumericUpDown_Resize);

            sbtbInput.ParentContainer = this;
        }

        private void CustomerNumericUpDown_Resize(object sender, EventArgs e)
        {
            unPrice.Width = this.Width;

            // The text box is kept 20 pixels narrower so the arrows stay uncovered; this must
            // match the 20-pixel hit zone tested in unPrice_MouseDown.
            sbtbInput.Width = this.Width - 20;
        }

        /// <summary>
        /// Get Textbox.
        /// </summary>
        public System.Windows.Forms.TextBox NumericControl
        {
            get
            {
                return this.sbtbInput;
            }
        }

        /// <summary>
        /// Cuts extra digits off (it does not round), then pads with zeros via the "F" format. With
        /// 2 places, 3.14159 gives "3.14159", index 1 and 5 fraction digits, so it is cut to
        /// "3.14"; 2.5 has no extra digits and becomes "2.50"; -1.239 becomes "-1.23". The cut
        /// needs ToString to use "." as separator; with any other separator nothing is cut and the
        /// "F" format rounds instead.
        /// </summary>
        public string GetValue(decimal value)
        {
            string strValue = value.ToString();

            int index = strValue.IndexOf(".");

            if (index != -1)
            {
                int len = strValue.Length;

                if (len - 1 - index > decimalPlaces)
                {
                    strValue = strValue.Substring(0, index + 1 + decimalPlaces);
                }
            }

            return Convert.ToDecimal(strValue).ToString("F" + decimalPlaces.ToString());
        }

        /// <summary>
        /// The method responses the mouse down event, completes the increase or decrease operation.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void unPrice_MouseDown(object sender, MouseEventArgs e)
        {
            // A step smaller than one unit of the last shown digit is ignored: with 2 places the
            // unit is 0.01, so a step of 0.005 makes the click return at once, before the text box
            // gets focus.
            if (decimalPlaces > 0)
            {
                double temp = 1 / Math.Pow(10, decimalPlaces);

                if (upDownStep < new decimal(temp))
                {
                    return;
                }
            }

            try
            {
                // Only clicks over the arrow area change the number; clicks elsewhere on unPrice
                // just move focus to the text box.
                if (e.X >= this.Width - 20)
                {
                    //Decrease.
                    if (e.Y >= unPrice.Height / 2)
                    {
                        decimal value = new decimal(0);
                        // If RealNum does not parse, value is left at 0 and the step is taken from
                        // zero.
                        decimal.TryParse(sbtbInput.RealNum, out value);

                        value = value - Convert.ToDecimal(upDownStep);

                        // A step that would pass the minimum is dropped rather than clamped: with
                        // minimum 0, text 0.3 and step 0.5, the result -0.2 is rejected and the
                        // text stays 0.3.
                        if (value >= minValue)
                        {
                            sbtbInput.Text = GetValue(value);
                        }                        
                    }
                    //Increase.
                    else
                    {
                        decimal value = new decimal(0);
                        decimal.TryParse(sbtbInput.RealNum, out value);  

                        value = value + Convert.ToDecimal(upDownStep);

                        if (value <= maxValue)
                        {
                            sbtbInput.Text = GetValue(value);
                        }                        
                    }
                }

                if (!sbtbInput.Focused)
                {
                    sbtbInput.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed click leaves the text as it was.
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "unPrice_MouseDown", ex);
            }
        }

        /// <summary>
        /// Get and set the value of this control.
        /// </summary>
        public string Value
        {
            get
            {
                // Returns RealNum without passing it through GetValue or any range check.
                return sbtbInput.RealNum;
            }
            set
            {
                decimal input = new decimal(0);
                // A string that does not parse is stored as 0; the number is not checked against
                // MinValue or MaxValue.
                decimal.TryParse(value, out input);
                
                sbtbInput.Text = GetValue(input);
            }
        }

        /// <summary>
        /// Indicate whether value is valid.
        /// </summary>
        public bool Valid
        {
            get
            {
                // This flag is only stored here; nothing in this control sets it from the text.
                return valid;
            }
            set
            {
                valid = value;
            }
        }
        #endregion

        #region Customer Attributes
        /// <summary>
        /// Set and get UpDownStep.
        /// </summary>
        public decimal UpDownStep
        {
            get
            { 
                return upDownStep;
            }
            set
            {
                // Not checked; the default of 0 makes the arrows leave the number unchanged.
                upDownStep = value;
            }
        }

        /// <summary>
        /// Set and get MinValue.
        /// </summary>
        public decimal MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                // Setting a bound does not reformat or clamp text already shown, and MinValue is
                // not checked against MaxValue.
                minValue = value;
            }
        }
        /// <summary>
        /// Set and get MaxValue.
        /// </summary>
        public decimal MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
            }
        }
        /// <summary>
        /// Set and get DecimalPlaces.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;

                // An empty box is first given "0" so that the reformat below has a number to work
                // on.
                if (sbtbInput.Text == "")
                {
                    sbtbInput.Text = "0";
                }

                decimal input = new decimal(0);
                decimal.TryParse(sbtbInput.RealNum, out input);
                
                // Reformats the current number to the new place count: 1.239 with 2 places becomes
                // "1.23".
                sbtbInput.Text = GetValue(input);
            }
        }

        /// <summary>
        /// Reclaim resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                // Only the designer's container is disposed here.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Initialize Component
        /// <summary>
        /// The method initializes components of control when visualization.
        /// </summary>
        private void InitializeComponent()
        {
            this.unPrice = new System.Windows.Forms.NumericUpDown();
            this.sbtbInput = new StrategyMonitor.SMGui.CustomerControls.SubBitTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.unPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // unPrice
            // 
            this.unPrice.Location = new System.Drawing.Point(0, 0);
            this.unPrice.Name = "unPrice";
            this.unPrice.Size = new System.Drawing.Size(120, 21);
            this.unPrice.TabIndex = 0;
            // 
            // sbtbInput
            // 
            this.sbtbInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sbtbInput.Location = new System.Drawing.Point(2, 3);
            this.sbtbInput.Multiline = true;
            this.sbtbInput.Name = "sbtbInput";
            this.sbtbInput.Size = new System.Drawing.Size(100, 15);
            this.sbtbInput.TabIndex = 1;
            this.sbtbInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CustomerNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sbtbInput);
            this.Controls.Add(this.unPrice);
            this.Name = "CustomerNumericUpDown";
            this.Size = new System.Drawing.Size(120, 21);
            ((System.ComponentModel.ISupportInitialize)(this.unPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
