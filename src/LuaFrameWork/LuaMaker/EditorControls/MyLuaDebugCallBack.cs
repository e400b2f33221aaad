using System.Windows.Forms;
using DesignView.CustomControls;

namespace LuaMaker.EditorControls
{
    /// <summary>
    /// Debugger panel listing the call stack (App.CallStackEntries) while the script is stopped.
    /// </summary>
    public class MyLuaDebugCallBack : BaseControl
    {
        public DataGridView dgvCallStack;

        public MyLuaDebugCallBack()
        {
            dgvCallStack = new DataGridView();
            dgvCallStack.Dock = DockStyle.Fill;
            dgvCallStack.ReadOnly = true;
            dgvCallStack.AllowUserToAddRows = false;
            dgvCallStack.RowHeadersVisible = false;
            dgvCallStack.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCallStack.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(dgvCallStack);
            mainContextMenuStrip.Dispose();
            ContextMenuStrip = null;   // as .NET detaches a disposed menu; Mono keeps showing it
        }

        /// <summary>
        /// Empties the list; the next stop binds the new call stack.
        /// </summary>
        public void RefreshCallBackVars()
        {
            dgvCallStack.DataSource = null;
        }
    }
}
