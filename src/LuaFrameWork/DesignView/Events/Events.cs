/*
 * Declares delegate types for editor events: custom, save-change, line/column display, splitter
 * control selection and sub events. Each takes the sender and its own event-argument type.
 */
namespace DesignView.Events
{
	public delegate void CustomEventHandler(object sender, CustomEventArges e);
    public delegate void SaveChangeEventHandle(object sender, SaveEventArgs e);
    public delegate void ShowLineColumnHandler(object sender,LineColumnEventArgs e);
    /// <summary>
    /// 拆分编辑器控件选择
    /// </summary>
	public delegate void SplitterEditorSelectControlEventHandler(object sender, SelectControlEventArgs e);
    public delegate void SubEventHandler(object sender,SubEventArges e);
}
