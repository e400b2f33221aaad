/*
 * Locks the UI by attaching mouse-down and key-press handlers to every open form, its nested
 * controls, tool-strip items and, inside WebBrowser controls, the HTML elements of the loaded
 * page. While CallBackClass.ScreenIsUnLocked is false those handlers suppress input where they can
 * and open the unlock dialog. RegisterLockScreenEvent walks the open forms with flag 1 to attach,
 * keeping the form collection and each touched browser. After an OK from the dialog,
 * ShowLockScreenForm walks the same collection with flag 0 to detach, restores the browsers'
 * context menu and shortcuts and clears both. The handler delegates are created once and reused,
 * so the -= calls remove the same instances that += added.
 */
using LuaFrameWork.SMGui;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LuaFrameWork.SystemFile
{
    public class LockScreenHelper
    {
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static LockScreenHelper m_instance = null;
        /// <summary>
        /// Cached delegates created by InintEventHandle; reusing one instance per event is what
        /// lets the detach pass remove them.
        /// </summary>
        private MouseEventHandler m_MouseEventHandler;

        private HtmlElementEventHandler m_htmlcontrol_KeyPress;

        private HtmlElementEventHandler m_htmlcontrol_MouseDown;

        private KeyPressEventHandler m_KeyPressEventHandler;
        /// <summary>
        /// Holds Application.OpenForms itself, the live collection, so the unlock pass walks
        /// whatever forms are open at that moment; -= on a form that was never hooked has no
        /// effect.
        /// </summary>
        private FormCollection m_formList;
        /// <summary>
        /// Lazily creates the single instance on first call.
        /// </summary>
        public static LockScreenHelper GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LockScreenHelper();
            }
            return m_instance;
        }
        /// <summary>
        /// Browsers whose context menu and shortcuts were turned off during attach, so unlock can
        /// turn them back on.
        /// </summary>
        List<WebBrowser> m_WebBrowserList = new List<WebBrowser>();
        public void RegisterLockScreenEvent()
        {
            m_formList = Application.OpenForms;
            foreach (Form form in m_formList)
            {
                RegisterLockScreenEvent(form,1);
            }
        }
        /// <summary>
        /// registerFlag 0 detaches and any other value attaches. Each form has its own try, so an
        /// exception stops the walk for that form only and is logged.
        /// </summary>
        private void RegisterLockScreenEvent(Form form,int registerFlag)
        {
            // Creates the four delegates only the first time; later calls reuse them.
            InintEventHandle();
            try
            {
                if (registerFlag == 0)
                {
                    form.MouseDown -= m_MouseEventHandler;
                    form.KeyPress -= m_KeyPressEventHandler;
                }
                else
                {
                    form.MouseDown += m_MouseEventHandler;
                    form.KeyPress += m_KeyPressEventHandler;
                }
                // Only direct children here; the _Sub overloads recurse from there.
                foreach (Control childControl in form.Controls)
                {
                    RegisterLockScreenEvent_Sub(childControl, registerFlag);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InintEventHandle()
        {
            if (m_MouseEventHandler == null)
            {
                m_MouseEventHandler = new MouseEventHandler(control_MouseDown);
            }
            if (m_KeyPressEventHandler == null)
            {
                m_KeyPressEventHandler = new KeyPressEventHandler(control_KeyPress);
            }
            if (m_htmlcontrol_KeyPress == null)
            {
                m_htmlcontrol_KeyPress = new HtmlElementEventHandler(this.htmlcontrol_KeyPress);
            }
            if (m_htmlcontrol_MouseDown == null)
            {
                m_htmlcontrol_MouseDown = new HtmlElementEventHandler(this.htmlcontrol_MouseDown);
            }
        }

        /// <summary>
        /// Recursive walk for a WinForms control: tool strips also walk their items, WebBrowser
        /// controls walk their document's elements, then child controls recurse, and last the
        /// control itself is hooked or unhooked.
        /// </summary>
        private void RegisterLockScreenEvent_Sub(Control parentControl,int registerFlag)
        {
            if (parentControl is ToolStrip)
            {
                foreach (ToolStripItem toolStripItem in (parentControl as ToolStrip).Items)
                {
                    RegisterLockScreenEvent_Sub(toolStripItem, registerFlag);
                }
            }
            if (parentControl is WebBrowser)
            {
                // A browser named AgreementDialog keeps its HTML elements unhooked, but it still
                // gets the control-level handlers and, when attaching, loses its menu and
                // shortcuts.
                if (parentControl.Name != "AgreementDialog")
                {
                    // Only elements of the document loaded at registration time are reached; a
                    // page loaded later is not hooked.
                    foreach (HtmlElement item in (parentControl as WebBrowser).Document.All)
                    {
                        RegisterLockScreenEvent_Sub(item, registerFlag);
                    }
                }
                var webBrowser = (parentControl as WebBrowser);
                // Only the attach pass disables the menu and shortcuts and records the browser;
                // restoring them is left to ShowLockScreenForm.
                if (webBrowser != null && registerFlag == 1)
                {
                    webBrowser.IsWebBrowserContextMenuEnabled = false;
                    webBrowser.WebBrowserShortcutsEnabled = false;
                    m_WebBrowserList.Add(webBrowser);
                }
            }
            foreach (Control child in parentControl.Controls)
            {
                RegisterLockScreenEvent_Sub(child, registerFlag);
            }
            if (registerFlag == 0)
            {
                parentControl.MouseDown -= m_MouseEventHandler;
                parentControl.KeyPress -= m_KeyPressEventHandler;
            }
            else
            {
                parentControl.MouseDown += m_MouseEventHandler;
                parentControl.KeyPress += m_KeyPressEventHandler;
            }
        }
        /// <summary>
        /// Tool-strip items are hooked for mouse-down only.
        /// </summary>
        private void RegisterLockScreenEvent_Sub(ToolStripItem parentControl,int registerFlag)
        {
            if (registerFlag == 0)
            {
                parentControl.MouseDown -= m_MouseEventHandler;
            }
            else
            {
                parentControl.MouseDown += m_MouseEventHandler;
            }
        }

        /// <summary>
        /// Children are handled first, then the element itself, using the HTML handlers that can
        /// cancel the DOM event.
        /// </summary>
        private void RegisterLockScreenEvent_Sub(HtmlElement parentControl,int registerFlag)
        {

            foreach (HtmlElement child in parentControl.Children)
            {
                RegisterLockScreenEvent_Sub(child, registerFlag);
            }
            if (registerFlag == 0)
            {
                parentControl.MouseDown -= m_htmlcontrol_MouseDown;
                parentControl.KeyPress -= m_htmlcontrol_KeyPress;
            }
            else
            {
                parentControl.MouseDown += m_htmlcontrol_MouseDown;
                parentControl.KeyPress += m_htmlcontrol_KeyPress;
            }
        }

        /// <summary>
        /// While locked, marks the key handled so the control ignores it. The dialog is requested
        /// either way, and ShowLockScreenForm does nothing once unlocked.
        /// </summary>
        void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CallBackClass.ScreenIsUnLocked)
            {
                e.Handled = true;
            }
            ShowLockScreenForm();
        }

        /// <summary>
        /// MouseEventArgs has no Handled flag, so a WinForms click cannot be cancelled here; it
        /// only raises the unlock dialog.
        /// </summary>
        void control_MouseDown(object sender, MouseEventArgs e)
        {
            ShowLockScreenForm();
        }
        /// <summary>
        /// Setting BubbleEvent and ReturnValue to false stops the DOM event from reaching parent
        /// elements and cancels its default action, so clicks in the page do nothing while locked.
        /// </summary>
        void htmlcontrol_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (!CallBackClass.ScreenIsUnLocked)
            {
                e.BubbleEvent = false;
                e.ReturnValue = false;
                ShowLockScreenForm();
            }
        }

        void htmlcontrol_KeyPress(object sender, HtmlElementEventArgs e)
        {
            if (!CallBackClass.ScreenIsUnLocked)
            {
                e.BubbleEvent = false;
                e.ReturnValue = false;
                ShowLockScreenForm();
            }
        }
        /// <summary>
        /// Re-entrancy guard: input events raised while the modal unlock dialog is open must not
        /// open a second one.
        /// </summary>
        private bool m_isOpeningLockScreenForm = false;
        /// <summary>
        /// Stamped at the end of every ShowLockScreenForm call, whether or not a dialog was shown;
        /// it starts at DateTime.MinValue, so the first call passes the 10 ms check.
        /// </summary>
        private DateTime m_lastUnLockClosetime;
        /// <summary>
        /// Shows the unlock dialog only when the screen is locked, no dialog is open and at least
        /// 10 ms have passed since the previous call. For example, if the dialog closes with Cancel
        /// at time t, an input at t+3 ms is ignored and one at t+12 ms shows the dialog again.
        /// </summary>
        private void ShowLockScreenForm()
        {
            if (!CallBackClass.ScreenIsUnLocked && !m_isOpeningLockScreenForm)
            {
                if ((DateTime.Now - m_lastUnLockClosetime).TotalMilliseconds >= 10)
                {
                    m_isOpeningLockScreenForm = true;
                    var isUnlock = CallBackClass.ShowUnlockForm();
                    if (isUnlock == System.Windows.Forms.DialogResult.OK)
                    {
                        CallBackClass.ScreenIsUnLocked = true;
                        CallBackClass.HideFormTime = CallBackClass.HideFormMaxTime;
                        // Null after the first successful unlock, so a later unlock skips
                        // detaching until RegisterLockScreenEvent runs again.
                        if (m_formList != null)
                        {
                            foreach (Form form in m_formList)
                            {
                                RegisterLockScreenEvent(form, 0);
                            }
                            m_formList = null;
                        }
                        foreach (var item in m_WebBrowserList)
                        {
                            // A browser may have been closed since locking; skipping disposed or
                            // handle-less ones avoids setting properties on a dead control.
                            if (item != null && item.IsHandleCreated && !item.IsDisposed)
                            {
                                item.IsWebBrowserContextMenuEnabled = true;
                                item.WebBrowserShortcutsEnabled = true;
                            }
                        }
                        m_WebBrowserList.Clear();
                    }
                    // Cleared whatever the dialog returned; a non-OK result leaves every handler
                    // attached, so the next input asks again.
                    m_isOpeningLockScreenForm = false;
                }
            }
            m_lastUnLockClosetime = DateTime.Now;
        }
    }
}
