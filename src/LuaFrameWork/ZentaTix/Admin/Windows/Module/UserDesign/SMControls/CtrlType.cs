namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// Display types (EventCondition.DisplayType) as the event dialog (CustomerControlEvent) draws
    /// them. The numbers are the design side's (Design.ControlType, and the display-type switch in
    /// ControlsEditorControl.createControl), so a control designed with one type is shown with the
    /// matching run-time control:
    /// 0 integer box, 1 float box (7 decimals), 2 double box (16 decimals), 3 plain text box
    /// (optional PasswordChar), 5 multi-line box, 6 combo, 11 special (owner-drawn series) combo,
    /// 21 field selection (row key), 24 selection returning a set, 31 replacement selection,
    /// 25 spin with user number format, 27 regular-expression box.
    /// Wizard has no design-side type; 13 is a free code chosen for it.
    /// </summary>
    public enum CtrlType
    {
        TextBox = 0x00,
        StaticNumber = 0x01,
        double128Number = 0x02,
        Password = 0x03,
        CheckBox = 0x04,
        RemindText = 0x05,
        ComboBox = 0x06,
        NumericUpDown = 0x07,
        ColorButton = 0x08,
        FontControl = 0x09,
        Label = 0x0A,
        ComboBox_Series = 0x0B,
        TabPage = 0x0C,
        Wizard = 0x0D,
        GroupBox = 0x10,
        TabControl = 0x12,
        RichTextBox = 0x13,
        DateTimePicker = 0x14,
        SelectionList = 0x15,
        WebBrowser = 0x16,
        RadioBox = 0x17,
        Season = 0x18,
        UserDisplayNumberType = 0x19,
        CommaTextBox = 0x1A,
        RegularTextBox = 0x1B,
        PopupOrderEntryMarket = 0x1C,
        PercentTextBox = 0x1D,
        FilterTable = 0x1E,
        AgentvSelection = 0x1F,
        PagedTextBox = 0x20,
        Panel = 0x21,
        DynamicTemperature = 0x22,
        HtmlEdit = 0x23,
        WebNotice = 0x24,
        CustomImage = 0x25
    }
}
