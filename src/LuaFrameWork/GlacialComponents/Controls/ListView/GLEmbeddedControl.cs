namespace GlacialComponents.Controls.ListView
{
    /// <summary>
    /// Control that can be embedded in a list cell
    /// </summary>
    public interface GLEmbeddedControl
    {
        GLItem Item { get; set; }

        GLSubItem SubItem { get; set; }

        GlacialListView ListControl { get; set; }

        /// <summary>
        /// Returns the text the embedded editor holds, for writing back to the cell.
        /// </summary>
        string GLReturnText();

        /// <summary>
        /// Binds the control to the given item, subitem and list; the bool reports whether it
        /// loaded.
        /// </summary>
        bool GLLoad(GLItem item, GLSubItem subItem, GlacialListView listctrl);

        void GLUnload();
    }
}
