/*
 * A NumericUpDown subclass that adds no members and behaves like the base control.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomerNumericUpDown : NumericUpDown
    {
        public CustomerNumericUpDown()
		{
		}
		
    }
}
