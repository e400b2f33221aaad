using System.Drawing;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The base of the monitor's windows (MainForm, DialogMainForm): a borderless form drawn from
    /// the layout XML, with the tool and status strips its designer code fills in.
    /// </summary>
    public class XmlHandlerBaseForm : BaseParentForm
    {
        public virtual void InitToolStrip()
        {
        }

        public virtual void DrawTitle(Graphics g)
        {
        }
    }
}
