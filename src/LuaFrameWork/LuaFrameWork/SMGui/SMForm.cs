/*
 * Base Windows Forms form that turns dialog keystrokes into clicks on custom buttons. Each key the
 * form handles as a dialog key goes to DoClickByVkKey, which walks the control tree recursively
 * from the form. For every CustomerButton whose Tag holds a ControlEventButton, it compares the
 * keystroke with that button's VkKey text and, on a match, calls the button's click handler
 * directly. Base key processing still runs afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui
{
    public class SMForm : Form
    {
        private System.ComponentModel.IContainer components;
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        public static extern short GetKeyState(int keyCode);
        private string formGuid = string.Empty;
        public SMForm()
        {
            this.InitializeComponent();
        }

        public string FormGuid
        {
            get { return formGuid; }
            set { formGuid = value; }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            DoClickByVkKey(keyData, this);
            return base.ProcessDialogKey(keyData);
        }

        public void DoClickByVkKey(Keys keyData, Control pCtrl)
        {
            if (pCtrl is CustomerButton)
            {
                ControlEventButton tmpBtn = (pCtrl as CustomerButton).Tag as ControlEventButton;
                if (tmpBtn != null)
                {
                    if (tmpBtn.VkKey != null && tmpBtn.VkKey.Length > 0)
                    {
                        // Splits on '+' and ';', so "Control+S" gives ["Control", "S"]; empty
                        // pieces are dropped, and each token must be a Keys name or the literal
                        // NumLock.
                        string[] tmpVkArr = tmpBtn.VkKey.Split(new string[] { "+" ,";"}, StringSplitOptions.RemoveEmptyEntries);
                        List<Keys> lsKeys = new List<Keys>();
                        bool bNumLock = false;
                        foreach (string tmp in tmpVkArr)
                        {
                            if (tmp == "NumLock")
                            {
                                bNumLock = true;
                            }
                            else
                            {
                                // Tokens that are not Keys names are ignored, so a misspelled key
                                // shrinks the list instead of raising.
                                try
                                {
                                    Keys o = (Keys)Enum.Parse(typeof(Keys), tmp);
                                    lsKeys.Add(o);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // NumLock only adds a condition: the button fires only when
                        // GetKeyState(0x90) returns a nonzero value.
                        if (bNumLock)
                        {
                            if ((GetKeyState(0x90) & 0xFFFF) == 0)
                                return;
                        }

                        bool bTrig = false;
                        if (lsKeys.Count == 1)
                        {
                            if (keyData == lsKeys[0])
                            {
                                bTrig = true;
                            }
                        }
                        else if (lsKeys.Count == 2)
                        {
                            // Two keys are ORed to match a combined keystroke: for Control and S,
                            // pressing Ctrl+S gives keyData Keys.S|Keys.Control, which equals the
                            // OR. Lists of zero, three or more keys never trigger.
                            if ((int)keyData == ((int)lsKeys[0] | (int)lsKeys[1]))
                            {
                                bTrig = true;
                            }
                        }
                        if (bTrig)
                        {
                            (pCtrl as CustomerButton).CustomerButton_Click(pCtrl as CustomerButton, null);
                            // Returns from this call only; the recursion continues with sibling
                            // controls, so several buttons bound to one key can all fire.
                            return;
                        }
                    }
                }
            }
            else
            {
                // Only non-button controls are descended into; a CustomerButton's own children are
                // never searched.
                foreach (Control tmp in pCtrl.Controls)
                {
                    DoClickByVkKey(keyData, tmp);
                }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SMForm";
        }
    }
}
