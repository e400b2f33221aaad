/*
 * Pairs a text box with a search button, and Text reads and writes the text box directly. The
 * second constructor builds the layout first, then stores the guid and sets up the button from a
 * ControlSearchTextBox.
 */
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class SearchTextBox : UserControl
    {
        /// <summary>
        /// The control's own Text storage is never used.
        /// </summary>
        public override string Text
        {
            get { return this.customTextBoxInput.Text; }
            set { this.customTextBoxInput.Text = value; }
        }
        private string guid = string.Empty;
        public string Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        public SearchTextBox()
        {
            InitializeComponent();
        }
        public SearchTextBox(ControlSearchTextBox searchTextBox, string objguid)
        {
            InitializeComponent();
            this.guid = objguid;

            // ToUpper makes the "FIND" match ignore case; a null SearchButtonIco throws here.
            if ( searchTextBox.SearchButtonIco.ToUpper() == "FIND")
            {
                this.customerButtonSearch.Image = global::LuaFrameWork.Properties.Resources.code_find;
            }
            else
            {
                this.customerButtonSearch.Image = global::LuaFrameWork.Properties.Resources.code_find;
            }
            // This clears Position on the caller's object itself.
            searchTextBox.SearchButton.Position = null;
            this.customerButtonSearch.InitSearchButton(searchTextBox.SearchButton, this.guid);
        }
    }
}
