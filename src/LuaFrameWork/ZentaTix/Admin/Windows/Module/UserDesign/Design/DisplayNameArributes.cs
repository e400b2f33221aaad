/*
 * Supplies a fixed display name through the standard DisplayNameAttribute by returning the text
 * given to the constructor.
 */
using System.ComponentModel;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    public class DisplayNameArributes : DisplayNameAttribute
    {
        private string m_Text = "";
        public DisplayNameArributes(string Text)
        {
            m_Text = Text;
        }
        public override string DisplayName
        {
            get
            {
                return m_Text;
            }
        }
    }
}
