namespace ZentaTix.WebService.BusinessLogic
{
    /// <summary>
    /// Kinds of control on a custom page, as GUIPageControl.ControlType stores them. Any other value
    /// is a drop-down list whose items come from GUIFieldSelectItems.
    /// </summary>
    public enum ControlType
    {
        Label = 1,
        TextEditor = 2,
        FieldSelect = 3,
        TextArea = 4,
        MultiSelect = 5,
        DateTimePicker = 6,
        CheckBox = 7,
        RadioButtonList = 8,
        CheckBoxList = 9,
        HyperLink = 10,
        Button = 11
    }
}
