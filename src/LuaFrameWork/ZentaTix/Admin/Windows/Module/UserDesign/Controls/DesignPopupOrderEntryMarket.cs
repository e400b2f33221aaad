/*
 * Defines a design-surface control for the popup order entry market element. The parameterless
 * constructor sets a default caption, name, a 230 by 400 size and a display type. The
 * event-condition constructor then copies the name, visibility, enablement and display type from
 * that condition and marks the matching properties read-only wherever the condition says so.
 * Painting stretches a resource image over the bounds and outlines it in black. The size style
 * lets DesignControlEx offer resize handles on every side and corner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.ComponentModel;
using StrategyStudio.Properties;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable()]
    public class DesignPopupOrderEntryMarket : DesignControl
    {
        #region 构造函数
        /// <summary>
        /// Text and Name both take the same localized string, and ControlTypeName is then copied
        /// from Name, so all three start out equal.
        /// </summary>
        public DesignPopupOrderEntryMarket()
        {
            base.Text = StrategyStudio.UserDesign.Language.Strings.PopupOrderEntryMarket;
            base.Size = new Size(230, 400);
            base.Name = StrategyStudio.UserDesign.Language.Strings.PopupOrderEntryMarket;
            ControlTypeName = Name;
            DisplayType=28;
            this.BackColor = SystemColors.Control;
        }
        /// <summary>
        /// Chaining to the parameterless constructor applies the defaults first, so the values read
        /// from the condition override them; the field must be assigned before the init call, which
        /// reads it.
        /// </summary>
        public DesignPopupOrderEntryMarket(global::UserDesign.SMGui.Common.EventCondition eventCondition):this()
        {
            //设置控件的基本属性
            SetControlParent(eventCondition);

            this.eventCondition = eventCondition;
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
           
            initPopupOrderEntryMarket();


        }
        #endregion

        /// <summary>
        /// 控件图标
        /// </summary>
        private Image controlImage;

       

        /// <summary>
        /// 初始化控件图标
        /// </summary>
        private void InitialControlImage()
        {
            
        }

        /// <summary>
        /// Stays null for controls made with the parameterless constructor; only the
        /// event-condition constructor assigns it.
        /// </summary>
        private global::UserDesign.SMGui.Common.EventCondition eventCondition = null;

        private void initPopupOrderEntryMarket()
        {
            //设置控件的基本属性
            base.InitBaseProperty(eventCondition);


            DisplayType = eventCondition.DisplayType;

            // A single read-only flag taken from the condition's Position attribute locks Size and
            // Location together.
            bool isReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Position");
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Size", isReadOnly);
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Location", isReadOnly);


            Text = eventCondition.Name;
            bool isReadOnlyText = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Name");
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Text", isReadOnlyText);
            


            Visible = eventCondition.Visible;
            bool bVis = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Visible", bVis);


            CtrlEnable = eventCondition.CtrlEnable;
            bool isEnable = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "CtrlEnable");
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isEnable);



        }

        #region 父类重载

        /// <summary>
        /// Always Unlimited, so DesignControlEx builds edge strips, corner squares and midpoint
        /// handles for this control.
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.Unlimited;
            }
        }
        #endregion
        /// <summary>
        /// The image is scaled into the bounds first and the outline is drawn over it, so the
        /// border stays visible.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            Pen pen = new Pen(System.Drawing.Color.Black);
            g.DrawImage(Resources.PopupOrderEntryMarket, bounds);
            g.DrawRectangle(pen, bounds);
            pen.Dispose();
        }
        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

       

       

    }
}
