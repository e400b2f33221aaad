namespace GlacialComponents.Controls.ListView
{
    /// <summary>
    /// Interface for controls that can be embedded into a list cell.
    /// </summary>
    public interface GLEmbeddedControl
    {
        /// <summary>
        /// The item the control is embedded in.
        /// </summary>
        GLItem Item { get; set; }

        /// <summary>
        /// The sub item the control is embedded in.
        /// </summary>
        GLSubItem SubItem { get; set; }

        /// <summary>
        /// The list control that owns the embedded control.
        /// </summary>
        GlacialListView ListControl { get; set; }

        /// <summary>
        /// Returns the text to store in the sub item.
        /// </summary>
        string GLReturnText();

        /// <summary>
        /// Loads the control for the given item and sub item.
        /// </summary>
        bool GLLoad(GLItem item, GLSubItem subItem, GlacialListView listctrl);

        /// <summary>
        /// Unloads the control.
        /// </summary>
        void GLUnload();
    }
}
