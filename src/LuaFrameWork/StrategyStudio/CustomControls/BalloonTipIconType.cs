/*
 * Three enums whose comments tie their numeric values to an icon resource number or to the stored
 * UpgradePrompt value; UserDefined is 5 in both icon enums.
 */
namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// Balloon的图标；图标资源W95MBX0{n}_2.ICO按数值取
    /// </summary>
    public enum BalloonTipIconType
    {
        NoIcon = 0,
        UserDefined = 5
    }

    /// <summary>
    /// BalloonTip的图标；图标资源W95MBX0{n}_2.ICO按数值取
    /// </summary>
    public enum BalloonTipIconType2
    {
        None = 0,
        Information = 4,
        UserDefined = 5
    }

    /// <summary>
    /// 策略升级的提示方式，数值即注册表中UpgradePrompt的值
    /// </summary>
    public enum StrategyUpgradePromptType
    {
        PromptUpgrade = 0,
        AutoUpgrade = 1,
        NoPromptUpgrade = 2
    }
}
