using System.Windows.Forms;

namespace LuaFrameWork
{
    /// <summary>
    /// The base of the client's forms and dialogs.
    /// </summary>
    public class BaseParentForm : Form
    {
    }
}
