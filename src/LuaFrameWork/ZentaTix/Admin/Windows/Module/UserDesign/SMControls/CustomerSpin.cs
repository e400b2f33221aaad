/*
 * NumericUpDown subclass that adds nothing, and its empty constructor only runs the base one.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomerSpin : NumericUpDown
    {
        public CustomerSpin()            
        {
            
        }                
    }
}
