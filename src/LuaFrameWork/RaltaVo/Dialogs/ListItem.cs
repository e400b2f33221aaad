/*
 * Pairs a stored value with display text for list controls. A control that shows an item's
 * ToString() lists the readable text, while code reads Value back from the selected item.
 */
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using LuaFrameWork.WebServicesInterface4SM;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace RaltaVo.Dialogs
{
    public class ListItem
    {
        private string value = string.Empty;
        private string displayMember = string.Empty;

        public ListItem(string svalue, string sdisplayMember)
        {
            this.value = svalue;
            this.displayMember = sdisplayMember;
        }
        /// <summary>
        /// Returning the display member rather than the value is what makes list and combo boxes
        /// show the readable text.
        /// </summary>
        public override string ToString()
        {
            return this.displayMember;
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value; }
        }
    }

}
