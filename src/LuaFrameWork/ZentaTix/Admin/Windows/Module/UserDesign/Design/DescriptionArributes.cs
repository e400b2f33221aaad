/*
 * Supplies a design-time description attribute whose Description returns the constructor's text
 * unchanged.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// 设计时属性类
    /// </summary>
    public class DescriptionArributes : System.ComponentModel.DescriptionAttribute
    {
        private string m_Text = "";

        /// <summary>
        /// 设计时属性：返回描述文本
        /// </summary>
        public DescriptionArributes(string Text)
        {
            // Only the Description override reads this stored text; the base attribute's own
            // description value is not set here.
            m_Text = Text;
        }

        public override string Description
        {
            get
            {
                System.Resources.ResourceManager rm = StrategyStudio.UserDesign.Language.Strings.ResourceManager;
                return m_Text;
            }
        }
    }
}
