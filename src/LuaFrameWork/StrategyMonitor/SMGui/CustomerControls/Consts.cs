/*
 * Holds three shared integer constants with a TAB prefix, read by name from other code.
 */
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 常量类
    /// </summary>
    public class Consts
    {
            public const int TAB_GRADIENT = 10;
            public const int TAB_WIDTH_ADD = 20;
            public const int TAB_HEIGHT_ADD = 8;
    }
}
