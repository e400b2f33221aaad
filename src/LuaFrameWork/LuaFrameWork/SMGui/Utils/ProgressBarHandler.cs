/*
 * Shows and closes one reusable progress dialog for the main form that matches a guid. The ShowBar
 * overloads create the form if there is none or the last one was disposed, set its prompt and
 * timeout, and show it modelessly on the caller's thread under an owner window. ThreadShowBar
 * instead runs the dialog modally on its own STA thread, so CloseProgressBarForm must move the
 * close onto whichever thread created the form. Every path shares the single progressBarForm
 * field.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using log4net;
using System.Reflection;

namespace LuaFrameWork.SMGui.Utils
{
    public class ProgressBarHandler
    {
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by every show path and by CloseProgressBarForm. Closing a modeless form disposes
        /// it, so the next show builds a new one.
        /// </summary>
        private ProgressBarForm progressBarForm; 
        private string m_guid;
        private Thread m_TShowProgressBarThread;

        public ProgressBarHandler(string guid)
        {
            m_guid = guid;
        }

        /// <summary>
        /// The owner is the main form for this handler's guid, which keeps the dialog above that
        /// window. Show is modeless, so this returns at once.
        /// </summary>
        public void ShowBar(string prompt, int timeout)
        {
            if (progressBarForm == null || progressBarForm.IsDisposed)
            {
                progressBarForm = new ProgressBarForm();
            }

            progressBarForm.StartPosition = FormStartPosition.CenterScreen;
            progressBarForm.Timeout = timeout;
            progressBarForm.Prompt = prompt;
            progressBarForm.Visible = false;
            progressBarForm.Show(BaseForm.GetSystemDataHandler(m_guid).MainFormInstance);
        }

        /// <summary>
        /// Same as the overload above, except the caller picks the owner window.
        /// </summary>
        public void ShowBar(string prompt, int timeout, Form parantForm)
        {
            if (progressBarForm == null || progressBarForm.IsDisposed)
            {
                progressBarForm = new ProgressBarForm();
            }

            progressBarForm.StartPosition = FormStartPosition.CenterScreen;
            progressBarForm.Timeout = timeout;
            progressBarForm.Prompt = prompt;
            progressBarForm.Visible = false;
            progressBarForm.Show(parantForm);
        }

        /// <summary>
        /// start progressbarfrom with new thread
        /// </summary>
        /// <param name="paramObj"></param>
        private void ShowProgressBar(object paramObj)
        {
            // Expects the two-element array from ThreadShowBar: the prompt at index 0 and a boxed
            // int timeout at index 1. Any other type at index 1 makes the cast throw.
            object[] shotParam = (object[])paramObj;
            string str_prompt = shotParam[0].ToString();
            int int_timeout = (int)shotParam[1];

            if (progressBarForm == null || progressBarForm.IsDisposed)
            {
                progressBarForm = new ProgressBarForm();
            }

            progressBarForm.StartPosition = FormStartPosition.CenterScreen;
            progressBarForm.Timeout = int_timeout;
            progressBarForm.Prompt = str_prompt;
            // ShowDialog throws on a form that is already visible, so the form is hidden first.
            progressBarForm.Visible = false;
            // Blocks this worker thread in a modal message loop until the dialog closes.
            progressBarForm.ShowDialog();
            //将窗口绝对前置
            DTSTools.BringFormTop(progressBarForm.Handle);
        }

        /// <summary>
        /// start with new thread
        /// </summary>
        public void ThreadShowBar(string prompt, int timeout)
        {
            if (m_TShowProgressBarThread ==null)
            {
                object[] param = { prompt, timeout };
                // A new thread starts only while the field is null. The field is set here and
                // nowhere else in this class, so later calls on the same handler start nothing.
                m_TShowProgressBarThread = new Thread(new ParameterizedThreadStart(ShowProgressBar));
                // Windows Forms dialogs need a single-threaded apartment. As a background thread
                // it does not keep the process alive at exit.
                m_TShowProgressBarThread.SetApartmentState(ApartmentState.STA);
                m_TShowProgressBarThread.IsBackground = true;
                m_TShowProgressBarThread.Start(param);
            }
        }
    
        public void CloseProgressBarForm()
        {
            try
            {
                if (progressBarForm != null && !progressBarForm.IsDisposed)
                {
                    // True when another thread created the form, as ThreadShowBar does. Closing it
                    // directly from here would be a cross-thread call.
                    if (progressBarForm.InvokeRequired)
                    {
                        // The close is marshalled to the dialog's own thread only when the main
                        // form is usable. Otherwise nothing is done and the dialog stays open.
                        if(BaseForm.GetSystemDataHandler(m_guid).MainFormInstance !=null && !BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsDisposed && BaseForm.GetSystemDataHandler(m_guid).MainFormInstance.IsHandleCreated)
                        {
                            MainForm mainform = BaseForm.GetSystemDataHandler(m_guid).MainFormInstance;
                            progressBarForm.Invoke(new VoidHander(() =>
                            {
                                progressBarForm.Close();
                            }));
                        }
                    }
                    else
                    {
                        progressBarForm.Close();
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are logged, not rethrown, so callers closing the bar never see an
                // exception.
                log.Error(ex);
            }
        }

        private delegate void VoidHander();
        
    }

}
