/*
 * Shows the results of a reference search: a grid lists each caller's name and type, a read-only
 * box shows the searched name, and a label shows its target kind. Callers assign
 * FunctionRefDefList, TheTargetType and TheFuncName and then call RefreshAllRefDgv, because
 * setting the properties alone does not touch the controls. Double-clicking a row, or pressing the
 * button, takes the reference at the grid's current row index. It then asks the main form's Lua
 * editor to locate the call to TheFuncName inside that host object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LuaMaker.LMDataObjects;
using WeifenLuo.WinFormsUI.Docking;
using DesignView.CustomControls;
using StrategyStudio.MainForms;

namespace LuaMaker.EditorControls
{
    /// <summary>
    /// 查找函数引用结果显示控件
    /// </summary>
    public partial class FuncAllRefControl : BaseControl
    {
        #region private 变量

        /// <summary>
        /// Starts as an empty list so the refresh done in the constructor binds an empty grid
        /// rather than null.
        /// </summary>
        private List<FunctionReference> m_FunctionRefDefList = new List<FunctionReference>();
        //所选的对象类型
        private LuaAnalysis.TargetType m_theTargetType = LuaAnalysis.TargetType.function;
        private string m_theFuncName;

        
        #endregion
        #region public properties

        /// <summary>
        /// 函数引用表
        /// </summary>
        public List<FunctionReference> FunctionRefDefList
        {
            get { return m_FunctionRefDefList; }
            set { m_FunctionRefDefList = value; }
        }

       
        public LuaAnalysis.TargetType TheTargetType
        {
            get { return m_theTargetType; }
            set { m_theTargetType = value; }
        }
        public string TheFuncName
        {
            get { return m_theFuncName; }
            set { m_theFuncName = value; }
        }

        #endregion
        #region 构造函数
        public FuncAllRefControl()
        {
            InitializeComponent();
            InititalAllRefControl();
        }
        #endregion
        #region public

        /// <summary>
        /// Turning off AutoGenerateColumns keeps only the two designer columns, which bind through
        /// their DataPropertyName. Full-row selection makes CurrentRow follow whichever cell the
        /// user clicks.
        /// </summary>
        private void InititalAllRefControl()
        {
            this.AllRefDgv.AutoGenerateColumns = false;
            this.AllRefDgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RefreshAllRefDgv();
            // The designer sets a wait cursor on the panels and grid; this resets them to the
            // normal arrow once setup is done.
            InititalCursor();
        }


        /// <summary>
        /// 刷新datagridview
        /// </summary>
        public void RefreshAllRefDgv()
        {
            // The list itself is the DataSource, so grid row N shows list item N; both click
            // handlers rely on that match.
            AllRefDgv.DataSource = m_FunctionRefDefList;
            Lbl_LuaObject4Reference.Text = m_theFuncName;
            // Chooses the label from the target kind: function shows "Function",
            // _DefineEventObject shows "DefineEvent", and any other kind clears it.
            if(m_theTargetType == LuaAnalysis.TargetType.function)
                label1.Text = "Function";
            else if(m_theTargetType == LuaAnalysis.TargetType._DefineEventObject)
                label1.Text = "DefineEvent";
            else
                label1.Text = "";
        }

        private void InititalCursor()
        {
            this.panel1.UseWaitCursor = false;
            this.panel2.UseWaitCursor = false;
            this.AllRefDgv.UseWaitCursor = false;

            this.panel1.Cursor = Cursors.Arrow;
            this.panel2.Cursor = Cursors.Arrow;
            this.AllRefDgv.Cursor = Cursors.Arrow;
            
        }

        private void gotoLuaPrg_Click(object sender, EventArgs e)
        {
            FunctionReference funRef;
            // With no current row, for example when the list is empty, the click does nothing.
            if (AllRefDgv.CurrentRow != null)
            {
                // Reads the entry by row index, which works only while grid order equals list
                // order.
                funRef = m_FunctionRefDefList[AllRefDgv.CurrentRow.Index];
                MainForm.Instance.m_luaEditorControl.FindCalledFunction(funRef.HostObjectType, funRef.HostObjectName, m_theFuncName);
            }
        }

        /// <summary>
        /// Performs the same lookup as the button, so double-clicking a row jumps straight to the
        /// call.
        /// </summary>
        private void AllRefDgv_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (AllRefDgv.CurrentRow != null)
            {
                FunctionReference funRef = m_FunctionRefDefList[AllRefDgv.CurrentRow.Index];
                MainForm.Instance.m_luaEditorControl.FindCalledFunction(funRef.HostObjectType, funRef.HostObjectName, m_theFuncName);
            }

        }
        #endregion
      
        
    }
}
