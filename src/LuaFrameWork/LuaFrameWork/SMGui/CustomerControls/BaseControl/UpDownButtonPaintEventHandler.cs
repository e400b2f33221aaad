using UpDownButtonPaintEventArgs = StrategyStudio.SMGui.CustomerControls.BaseControl.UpDownButtonPaintEventArgs;

namespace LuaFrameWork.SMGui.CustomerControls.BaseControl
{
    /// <summary>
    ///UpDown按钮绘制事件
    /// </summary>
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}
