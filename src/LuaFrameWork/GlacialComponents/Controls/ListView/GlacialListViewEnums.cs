namespace GlacialComponents.Controls.ListView
{
    using System;

    /// <summary>
    /// ChangedEventHandler delegate type.  Used to notify a listener 
    /// that a change occured in the list.
    /// </summary>
    public delegate void ChangedEventHandler(object source, ChangedEventArgs e);

    /// <summary>
    /// Enumeration of the different types of ranges we can change.
    /// </summary>
    public enum ChangedTypes
    {
        /// <summary>
        /// Members after this one number up from zero in order, so inserting a member shifts every
        /// later value.
        /// </summary>
        GeneralInvalidate = 0,
        SubItemChanged,
        SubItemCollectionChanged,
        ItemChanged,
        ItemCollectionChanged,
        ColumnChanged,
        ColumnCollectionChanged,
        FocusedChanged,
        SelectionChanged,
        ColumnStateChanged,
        ImageIndexChanged
    };

    /// <summary>
    /// Specifies current state of the item's column
    /// </summary>
    public enum ColumnStates
    {
        /// <summary>
        /// Members number up in order, so csPressed is 1 and csHot is 2.
        /// </summary>
        csNone = 0,
        csPressed,
        csHot
    }

    /// <summary>
    /// Specifies the type of embedded control that is activated
    /// </summary>
    public enum GLActivatedEmbeddedTypes
    {
        None = 0,
        UserType,
        TextBox,
        ComboBox,
        DateTimePicker
    }

    /// <summary>
    /// Specifies the visible styled
    /// </summary>
    public enum GLControlStyles
    {
        /// <summary>
        /// Normal is zero, so a default-initialised field selects this style.
        /// </summary>
        Normal = 0,
        SuperFlat,
        XP,
    }

    /// <summary>
    /// Specifies the current typ eof grid line style
    /// </summary>
    public enum GLGridLineStyles
    {
        gridNone = 0,
        gridDashed,
        gridSolid
    }

    /// <summary>
    /// Specifies the lines that will be displayed
    /// </summary>
    public enum GLGridLines
    {
        /// <summary>
        /// gridBoth is zero, so an unset value shows both vertical and horizontal lines.
        /// </summary>
        gridBoth = 0,
        gridVertical,
        gridHorizontal
    }

    /// <summary>
    /// Specifies the type ofgrid lines that will be displayed
    /// </summary>
    public enum GLGridTypes
    {
        gridNormal = 0,
        gridOnExists
    }

    /// <summary>
    /// Specifies a region of the list
    /// </summary>
    public enum GLListRegion
    {
        /// <summary>
        /// No explicit values are given, so header is 0, client 1 and nonclient 2.
        /// </summary>
        header,
        client,
        nonclient
    }

    /// <summary>
    /// Hover state
    /// </summary>
    public enum HoverTypes
    {
        HoverStart,
        HoverEnd
    }

    /// <summary>
    ///	Enumeration of valid states
    /// </summary>
    public enum ListStates
    {
        stateNone = 0,
        /// <summary>
        /// stateSelecting is set to 1 explicitly, so stateColumnSelect follows as 2 and
        /// stateColumnResizing as 3.
        /// </summary>
        stateSelecting = 1,
        stateColumnSelect,
        stateColumnResizing
    };

    /// <summary>
    /// Order for sorting
    /// </summary>
    public enum SortDirections
    {
        /// <summary>
        /// Ascending is zero, so an unset direction sorts ascending.
        /// </summary>
        SortAscending = 0,
        SortDescending
    }

    /// <summary>
    /// Order Type For Sorting
    /// </summary>
    public enum SortTypes
    {
        /// <summary>
        /// None is zero, so a default value selects no sorting.
        /// </summary>
        None = 0,
        InsertionSort,
        MergeSort,
        QuickSort
    }
}
