namespace GlacialComponents.Controls.ListView
{
    /// <summary>
    /// ChangedEventArg class has a type to indicate what type of
    /// change occured to the collection.
    /// </summary>
    public enum ChangedTypes
    {
        /// <summary>
        /// Members are numbered by position starting at zero, so a new kind must be appended at the
        /// end or every later value shifts.
        /// </summary>
        GeneralInvalidate,
        SubItemChanged,
        SubItemCollectionChanged,
        /// <summary>
        /// Each element kind comes in two forms: one for a change to a single element and one for a
        /// change to the collection that holds it.
        /// </summary>
        ItemChanged,
        ItemCollectionChanged,
        /// <summary>
        /// ColumnChanged concerns one column, while ColumnStateChanged below covers only its sort
        /// or resize state.
        /// </summary>
        ColumnChanged,
        ColumnCollectionChanged,
        /// <summary>
        /// Focus and selection are separate kinds, so a handler that filters on SelectionChanged
        /// does not receive a focus-only change.
        /// </summary>
        FocusedChanged,
        SelectionChanged,
        /// <summary>
        /// A column's sort or resize state has changed
        /// </summary>
        ColumnStateChanged,
        /// <summary>
        /// The item's image index has changed.
        /// </summary>
        ImageIndexChanged
    }

    /// <summary>
    /// ColumnStates enum specifies a column's current state and is independent
    /// of any sort state.  The State is typically read-only and has no backing
    /// store. 
    /// </summary>
    public enum ColumnStates
    {
        /// <summary>
        /// csNone indicates a column has no particular state.
        /// </summary>
        csNone = 0,
        /// <summary>
        /// csPressed indicates a column is currently pressed.
        /// </summary>
        csPressed = 1,
        /// <summary>
        /// csHot indicates a column is under the mouse point.
        /// </summary>
        csHot = 2
    }

    /// <summary>
    /// GLActivatedEmbeddedTypes specifies what kind of embedded control is currrently 
    /// embedded into the control.  This may be None if there is no activated control. 
    /// </summary>
    public enum GLActivatedEmbeddedTypes
    {
        /// <summary> 
        /// No activated embedded control.  
        /// </summary>
        None = 0,
        /// <summary> 
        /// The activated control is a user type.  The control is probably derived from a 
        /// UserControl and supports the GLEmbeddedControl interface.
        /// </summary>
        UserType = 1,
        /// <summary> 
        /// The activated control is a GLTextBoxControl.
        /// </summary>
        TextBox = 2,
        /// <summary> 
        /// The activated control is a GLComboBox. 
        /// </summary>
        ComboBox = 3,
        /// <summary> 
        /// The activated control is a DateTimePicker. 
        /// </summary>
        DateTimePicker = 4
    }

    /// <summary>
    /// The GLControlStyles enum specifies the visual/drawing style of the list, 
    /// Normal is default, SuperFlat creates a flatter style that mirrors MS Outlook
    /// main panel and XP reflects the style of managed XP listview.
    /// </summary>
    public enum GLControlStyles
    {
        /// <summary> The Normal style is a thick bordered style.
        /// </summary>  
        Normal = 0,
        /// <summary>
        /// The Flat style is a thin bordered and flatter style.
        /// </summary>
        SuperFlat = 1,
        /// <summary>
        /// The XP style mirrors the look of the managed XP listview.
        /// </summary>
        XP = 2
    }

    /// <summary> 
    /// The GLGridLineStyles enum specifies what the grid line drawing style should be.
    /// Options are none, dashed and solid.  Users may specify custom colors with regards
    /// to these options.
    /// </summary>
    public enum GLGridLineStyles
    {
        /// <summary> No grid lines.
        /// </summary>
        gridNone = 0,
        /// <summary>  Dashed grid lines.  Dashed lines are slower to draw and drawn individually
        /// vs. solid lines which are drawn together.  The ListControl automatically puts solid lines 
        /// on slower systems where dashed lines might cause lag.
        /// </summary>
        gridDashed = 1,
        /// <summary> Solid grid lines  Solid lines are faster to draw and drawn by the rectangles 
        /// that make the grid.  The ListControl automatically puts solid lines on slower systems 
        /// where dashed lines might cause lag.
        /// </summary>
        gridSolid = 2
    }
    /// <summary>
    /// The GLGridLines enum specifies what gridlines should be displayed, horizontal,
    /// vertical or both.  This property conforms with the Windows native control grid
    /// display property so that the grid is styled the same.
    /// </summary>
    public enum GLGridLines
    {
        /// <summary>
        /// gridBoth specifies both vertical and horizontal gridlines.
        /// </summary>
        gridBoth = 0,
        /// <summary>
        /// gridVertical specifies only vertical gridlines.
        /// </summary>
        gridVertical = 1,
        /// <summary>
        /// gridHorizontal specifies only horizontal gridlines.
        /// </summary>
        gridHorizontal = 2
    }

    /// <summary>
    /// The GLGridTypes enum specifies what style the grid should be.  Options include
    /// normal and onexists.
    /// </summary>
    public enum GLGridTypes
    {
        /// <summary>
        /// gridNormal draws a normal grid.
        /// </summary>
        gridNormal = 0,
        /// <summary>
        /// gridOnExists draws a grid that is more like a list where the gridlines only
        /// appear if an item exists at that position.  The gridlines are drawn only in
        /// the client region.
        /// </summary>
        gridOnExists = 1
    };

    /// <summary>
    /// GLListRegion enum specifies what region of the list a cursor resides in.
    /// Header is the header, client is the displayable drawing region and 
    /// nonclient is the border area.  These values are returned in the HitTest
    /// class to help you figure out what was hit.
    /// </summary>
    public enum GLListRegion
    {
        /// <summary>
        /// Header is zero, so a default-initialised GLListRegion reads as a header hit; take the
        /// region from a real hit test before relying on it.
        /// </summary>
        header = 0,
        client = 1,
        nonclient = 2
    }

    /// <summary> HoverTypes enum specifies what stage of a hover process the Hovering
    /// event was fired.
    /// </summary>
    public enum HoverTypes
    {
        /// <summary>
        /// HoverStart is zero, so an unset HoverTypes reads as the start of a hover, not its end.
        /// </summary>
        HoverStart = 0,
        HoverEnd = 1
    }

    /// <summary>
    /// The ListStates enum specifies the current state of the ListControl.
    /// This is typically used only internally, but provided here in the 
    /// public view for your own hacking needs.
    /// </summary>
    public enum ListStates
    {
        /// <summary> No state
        /// </summary>		
        stateNone = 0,
        /// <summary> The ListControl is currently selecting a range of items
        /// </summary>	
        stateSelecting = 1,
        /// <summary> The ListControl is in the process of selecting a column
        /// </summary>	
        stateColumnSelect = 2,
        /// <summary> The ListControl is in the process of resizing a column..
        /// </summary>	
        stateColumnResizing = 3
    }

    /// <summary> SortDirections enum specifies what direction the sort is in, ascending or descending.
    /// </summary>
    public enum SortDirections
    {
        /// <summary> SortAscending specifies that the direction of the sort is ascending.
        /// </summary>
        SortAscending = 0,
        /// <summary> SortDescending specifies that the direction of the sort is descending.
        /// </summary>
        SortDescending = 1
    }

    /// <summary>
    /// The SortTypes enum specifies what type of sorting algorithm to use on the
    /// ListControl.  Default is none, but InsertionSort, MergeSort and QuickSort are
    /// all available options.  InsertionSort is best for nearly sorted lists, 
    /// MergeSort is fastest on large lists, typically over 1000 and is stable, 
    /// QuickSort is usually fastest and is in place, see algorithm overview books for
    /// more details.
    /// </summary>
    public enum SortTypes
    {
        /// <summary>
        /// None is zero and is the default. For 1000 items an insertion sort can need up to 499,500
        /// comparisons, against about 10,000 for a merge sort.
        /// </summary>
        None = 0,
        InsertionSort = 1,
        MergeSort = 2,
        /// <summary>
        /// A quicksort is not stable, so rows with equal keys can swap places between sorts;
        /// MergeSort keeps their order.
        /// </summary>
        QuickSort = 3
    }
}
