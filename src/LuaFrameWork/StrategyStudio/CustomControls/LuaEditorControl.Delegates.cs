/*
 * Declares part of the editor control: one lock object shared by every instance, and private
 * delegate types for callbacks that take an object, an exception or nothing.
 */
using System;
using System.Windows.Forms;
using ScintillaNet;
using System.Reflection;
using System.Drawing.Design;
using DesignView.CustomControls;
using LuaInterface;
using StrategyStudio;
using log4net;

namespace StrategyStudio.CustomControls
{
    public partial class LuaEditorControl : BaseControl
    {

        /// <summary>
        /// Being static and public, this single object is shared by all editor instances and any
        /// outside code, so locking on it serializes work across every editor, not per control.
        /// </summary>
        public static object m_LuaLock = new object();


        #region Delegates

        private delegate void showprocessDelegate(object obj);
        private delegate void writeloglogDelegate(object obj);
        private delegate void AutoCompAddNewAddFuncKeyWordsDelegate();
        private delegate void AutoCompAddNewAddDyncFuncKeyWordsDelegate();
        private delegate void ChkAutoComplementListIsShowDelegate();
        private delegate void ShowLuaScriptExceptionDelegate(Exception ex1);
        private delegate void AutoChkIsComputeChangeDelegate();
        private delegate void AutoChkIsComputeChangeInFunctionDelegate();

        #endregion
    }
}
