/*
 * Wraps a form-designer image control that loads a picture from a path, lays it out by a
 * PictureBox-style size mode when painted, and saves its settings back to an XML "Condition" node.
 * The constructor that takes an EventCondition copies each value and read-only flag from that
 * condition through initImage. Choosing a style class runs the style's child nodes through
 * ApplyClassAttribute, which sets a property and locks it. Painting first builds a composed bitmap
 * in the img field inside ImageRectangleFromSizeMode and then draws it. WriteXmlNode writes back
 * only the properties the chosen style does not define.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Drawing2D;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using StrategyStudio.UserDesign.Language;
namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// Designer control for an image; image holds the picture loaded from Src, img holds the bitmap
    /// composed for the current bounds on each paint, and errorimage is the error picture of a
    /// fresh PictureBox, used when nothing could be loaded.
    /// </summary>
    [Serializable]
    public class DesignImage : DesignControl
    {
        /// <summary>
        /// eventCondition
        /// </summary>
        private EventCondition eventCondition = null;

        /// <summary>
        /// 图片
        /// </summary>
        private string src = string.Empty;
        /// <summary>
        /// 图片尺寸模型
        /// </summary>
        private string sizeMode = string.Empty;

        /// <summary>
        /// class
        /// </summary>
        protected string class_class = string.Empty;

        /// <summary>
        /// 图片尺寸类型
        /// </summary>
        private PictureBoxSizeMode pbSizeMode;

        /// <summary>
        /// 图片
        /// </summary>
        private Image image = null;
        /// <summary>
        /// 图片
        /// </summary>
        private Image img = null;
        /// <summary>
        /// 错误提示图片
        /// </summary>
        private Image errorimage = new PictureBox().ErrorImage;
        /// <summary>
        /// Image
        /// </summary>
        public DesignImage()
        {
            //添加的默认值
            this.Size = new Size(100, 80);
            // Name starts as the localized image caption and is replaced by the condition's name
            // when the control is built from an EventCondition.
            this.Name = Strings.Image;

            this.DisplayType = 37;

            this.BackColor = SystemColors.Control;

        }


        /// <summary>
        /// Image
        /// </summary>
        /// <param name="eventCondition">ObjectXmlNode</param>
        public DesignImage(EventCondition eventCondition)
            : this()
        {
            // Order matters here: eventCondition must be assigned before initImage runs, because
            // every step of initImage reads from it, and xmlNode and objectTreeNode are set here
            // so that WriteXmlNode updates the existing node instead of creating a new one.
            base.SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            this.xmlNode = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;

            this.initImage();

        }


        /// <summary>
        /// 初始化
        /// </summary>
        private void initImage()
        {

            // Each region below follows the same pattern: copy the value from the condition, then
            // copy that attribute's read-only flag onto the matching property of this control.
            this.DisplayType = this.eventCondition.DisplayType;
            base.InitBaseProperty(this.eventCondition);

            #region 位置

            // A single "Position" flag governs both Size and Location, so the two are always
            // locked or unlocked together.
            bool isReadOnly_Position = DTSTools.GetAttributeReadOnly(this.eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", isReadOnly_Position);
            DTSTools.SetAttributeReadOnly(this, "Location", isReadOnly_Position);

            #endregion

            #region ControlName

            this.Name = this.eventCondition.Name;

            bool isReadOnly_ControlName = DTSTools.GetAttributeReadOnly(this.eventCondition, "ControlName");
            DTSTools.SetAttributeReadOnly(this, "ControlName", isReadOnly_ControlName);

            #endregion

            #region Visible

            this.Visible = this.eventCondition.Visible;

            bool isReadOnly_Visible = DTSTools.GetAttributeReadOnly(this.eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly_Visible);

            #endregion

            #region ExecuteLua

            this.executeLua = this.eventCondition.ExecuteLua;

            bool isReadOnly_ExecuteLua = DTSTools.GetAttributeReadOnly(this.eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly_ExecuteLua);

            #endregion


            #region CtrlEnable

            this.CtrlEnable = this.eventCondition.CtrlEnable;

            bool isReadOnly_CtrlEnable = DTSTools.GetAttributeReadOnly(this.eventCondition, "CtrlEnable");

            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadOnly_CtrlEnable);

            #endregion

            #region Src

            // Assigning through the Src property, rather than the field, also loads the image.
            this.Src = this.eventCondition.Src;

            bool isReadOnly_Src = DTSTools.GetAttributeReadOnly(this.eventCondition, "Src");
            DTSTools.SetAttributeReadOnly(this, "Src", isReadOnly_Src);

            #endregion


            #region SizeMode

            // Assigning through the SizeMode property also parses the string into pbSizeMode,
            // which Paint uses.
            this.SizeMode = this.eventCondition.SizeMode;

            bool isReadOnly_SizeMode = DTSTools.GetAttributeReadOnly(this.eventCondition, "SizeMode");
            DTSTools.SetAttributeReadOnly(this, "SizeMode", isReadOnly_SizeMode);

            #endregion
        }


        #region 属性设置

        /// <summary>
        /// 图片
        /// </summary>
        [Category("Appearance")]
        [Editor(typeof(CustomFileNameEditor), typeof(UITypeEditor))]
        [Description("图片路径")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Src")]
        public string Src
        {
            // Path of the picture as given by the user or the style; the loaded Image is kept
            // separately.
            get { return src; }
            set
            {
                src = value;
                // If the loaded image is null, Paint substitutes the error image.
                this.image = CustomerImage.GetImage(value);
            }
        }
        /// <summary>
        /// 图片尺寸模型
        /// </summary>
        [ReadOnly(false)]
        [Category("Action")]
        [Description("图片尺寸模型")]
        [Browsable(false)]
        [DisplayName("SizeMode")]
        public string SizeMode
        {
            // Text form of the size mode used in XML and styles; it is hidden in the property
            // grid, where PBSizeMode is shown under the same display name.
            get { return sizeMode; }
            set
            {
                sizeMode = value;
                // Every string assignment updates the enum that layout reads.
                pbSizeMode = CustomerImage.GetSizeMode(value);
            }
        }

        /// <summary>
        /// 图片尺寸
        /// </summary>
        [Description("图片尺寸模型")]
        [DisplayName("SizeMode")]
        [Category("Action")]
        [ReadOnly(false)]
        [Browsable(true)]
        public PictureBoxSizeMode PBSizeMode
        {
            // Editing this in the grid changes only the enum, not the sizeMode string;
            // WriteXmlNode saves this enum's name, so that is the value that persists.
            get { return pbSizeMode; }
            set { pbSizeMode = value; }
        }

        /// <summary>
        /// 样式名称
        /// </summary>
        [Description("样式名称")]
        [DisplayName("Class")]
        [Browsable(true)]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        [ReadOnly(false)]
        public string Class_class
        {
            get { return this.class_class; }
            set
            {
                // Setting the same class again does nothing, so style attributes are not
                // re-applied or re-locked.
                if (this.class_class != value)
                {
                    // Both the old and the new class names are resolved to style nodes before the
                    // field changes; a null node means no style is found for that name and is
                    // skipped in ChangeStyleClass.
                    XmlNode oldXmlNode = Tools.AppendStyleToXml(this.class_class);
                    XmlNode newXmlNode = Tools.AppendStyleToXml(value);

                    //设置ClassName
                    this.ChangeStyleClass(oldXmlNode, newXmlNode);
                    // 还要重新读取一次新的样式
                    this.class_class = value;
                }
            }
        }

        #endregion


        #region 重写方法

        /// <summary>
        /// Applies the old style's child nodes first and then the new style's, so where both define
        /// the same key the new style's value ends up on the control. Attributes of the old style
        /// are applied again rather than removed, and each applied attribute is left read-only.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

            if (oldXmlNode != null)
            {
                // A blank "Condition" element is created only in this branch, when an old style
                // exists and the control has no node yet.
                if (this.xmlNode == null)
                {
                    this.xmlNode = xmlHandler.XmlDoc.CreateElement("Condition");
                }

                foreach (XmlNode subNode in oldXmlNode.ChildNodes)
                {
                    if (subNode != null)
                    {
                        this.ApplyClassAttribute(subNode);
                    }
                }
            }

            if (newXmlNode != null)
            {

                foreach (XmlNode subNode in newXmlNode.ChildNodes)
                {
                    if (subNode != null)
                    {
                        this.ApplyClassAttribute(subNode);
                    }
                }
            }
        }

        /// <summary>
        /// Maps one style child element to a control property: the element name is upper-cased so
        /// matching ignores case, the trimmed inner text is the value, and every handled key also
        /// marks its property read-only so the grid cannot override the style. Names not listed in
        /// the switch are ignored.
        /// </summary>
        private void ApplyClassAttribute(XmlNode node)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

            string keyName = node.Name.ToUpper();
            string keyVlaue = node.InnerText.Trim();

            if (keyVlaue.StartsWith("\n"))
            {
                keyVlaue = keyVlaue.Substring(1);
            }

            switch (keyName)
            {
                //显示类型
                case "DISPLAYTYPE":
                    {
                        // Text that does not convert to an int falls back to the given default of
                        // 0.
                        this.DisplayType = DTSTools.ConvertToInt(keyVlaue, 0);
                        DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                        break;
                    }
                //执行脚本
                case "ONCLICK":
                // Both ONCLICK and EXECUTELUA feed the same Lua script field, so if a style has
                // both, the one that comes later among the child nodes wins.
                case "EXECUTELUA":
                    {
                        this.executeLua = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;
                    }
                //字体
                case "FONT":
                    {
                        // The font element is parsed into a CustomFont, which supplies both the
                        // Font and its color, so Font and ForeColor are locked together.
                        CustomTreeNode ctn = new CustomTreeNode("Font");
                        CustomFont customFont = new CustomFont(node, ctn);

                        if (customFont != null)
                        {
                            this.Font = StringHandler.ProcessCustomFont(customFont);
                            this.ForeColor = customFont.Color;
                        }

                        DTSTools.SetAttributeReadOnly(this, "Font", true);
                        DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                        break;
                    }
                //GroupBoxName
                case "GROUPBOXNAME":
                    {
                        this.GroupBoxName = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                        break;
                    }
                //位置
                case "POSITION":
                    {
                        // Size and Location are each applied only when the parsed position has
                        // that part, but both are locked whenever a POSITION element is present.
                        CustomTreeNode ctn = new CustomTreeNode("Position");
                        Position pos = new Position(node, ctn);

                        if (pos != null)
                        {
                            if (pos.Size != null)
                            {
                                this.Size = new Size(pos.Size.W, pos.Size.H);
                            }

                            if (pos.Upleft != null)
                            {
                                this.Location = new Point(pos.Upleft.X, pos.Upleft.Y);
                            }
                        }


                        DTSTools.SetAttributeReadOnly(this, "Size", true);
                        DTSTools.SetAttributeReadOnly(this, "Location", true);
                        break;
                    }
                //Name
                case "NAME":
                    {
                        this.Name = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    }
                //panel
                case "PANELNAME":
                    {
                        this.panelName = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                        break;
                    }
                //图片
                case "SRC":
                    {
                        // Goes through the Src property so the image is loaded as well.
                        this.Src = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "Src", true);
                        break;
                    }
                //图片
                case "SIZEMODE":
                    {
                        // Goes through the SizeMode property so pbSizeMode is updated too.
                        this.SizeMode = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "SizeMode", true);
                        break;
                    }

                case "TABPAGEINDEX":
                    {
                        this.TabPageIndex = keyVlaue;
                        DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                        break;
                    }
                //显示与否
                case "VISIBLE":
                    {
                        // Only a value that converts to 1 makes the control visible; "0", other
                        // numbers and non-numeric text hide it.
                        this.Visible = (DTSTools.ConvertToInt(keyVlaue, 0) == 1);
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    }
            }
        }

        /// <summary>
        /// 样式
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            // The getter always returns Unlimited, whatever the control's state.
            get { return SizeStyle.Unlimited; }
        }

        /// <summary>
        /// 读取设计生成的xml字符串
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Any call to this override throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 读取设计生成的xml字符串
        /// </summary>
        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Draws the picture for the current bounds: a missing image becomes the error image, and
        /// then ImageRectangleFromSizeMode fills the img field, which DrawImage draws into the
        /// returned rectangle.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            //默认提示图片
            if (this.image == null) { this.image = errorimage; }

            // Advances the frames of any images that ImageAnimator is currently animating before
            // the picture is composed.
            ImageAnimator.UpdateFrames();        
                Rectangle rect = ImageRectangleFromSizeMode(this.PBSizeMode,bounds);
                g.DrawImage(img,rect);           
        }

        /// <summary>
        /// Returns the target rectangle unchanged in every case; its real work is the side effect
        /// of setting img to a bitmap laid out for the given mode. If image is null or the mode is
        /// not listed, img is left as it was.
        /// </summary>
        private Rectangle ImageRectangleFromSizeMode(PictureBoxSizeMode mode,Rectangle rectangle)
        {
            if (image != null)
            {
                switch (mode)
                {
                    case PictureBoxSizeMode.Normal:                        
                    case PictureBoxSizeMode.AutoSize:                        
                        // Normal and AutoSize both draw the image at its own size from the
                        // top-left of a bitmap the size of the bounds, so any part beyond the
                        // bounds is cut off and unused space stays transparent.
                        img = new Bitmap(rectangle.Width, rectangle.Height);
                        Graphics g1 = Graphics.FromImage(img);
                        g1.DrawImage(image, new System.Drawing.Point(0, 0));
                        g1.Dispose();
                        return rectangle;
                    case PictureBoxSizeMode.StretchImage:
                        // Stretch uses the source image directly; drawing it into the full
                        // rectangle scales it to fit both dimensions without keeping its aspect
                        // ratio.
                        this.img = this.image;
                        return rectangle;
                    case PictureBoxSizeMode.CenterImage:
                        // Centers the image inside a bitmap the size of the bounds. Example:
                        // bounds 100x80 and image 60x40 give an offset of (20, 20). When the image
                        // is larger than the bounds the offset is negative and the edges are
                        // cropped evenly.
                        int x = (rectangle.Width - image.Width) / 2;
                        int y = (rectangle.Height - image.Height) / 2;
                        img = new Bitmap(rectangle.Width, rectangle.Height);
                        Graphics g = Graphics.FromImage(img);
                        g.DrawImage(image, new Point(x, y));
                        g.Dispose();
                        return rectangle;
                    case PictureBoxSizeMode.Zoom:
                        Size imageSize = image.Size;
                        // Uses the smaller of the two scale factors so the whole image fits while
                        // keeping its aspect ratio. Example: bounds 100x80 and image 200x100 give
                        // ratio min(0.5, 0.8) = 0.5, a 100x50 image, and an offset of (0, 15).
                        float ratio = Math.Min((float)rectangle.Width / (float)imageSize.Width, (float)rectangle.Height / (float)imageSize.Height);
                        int newimageWidth = (int)((float)imageSize.Width * ratio);
                        int newimageHeight = (int)((float)imageSize.Height * ratio);  
                        int x1 = (rectangle.Width - newimageWidth) / 2;
                        int y1 = (rectangle.Height - newimageHeight) / 2;
                        img = new Bitmap(rectangle.Width, rectangle.Height);
                        Graphics g2 = Graphics.FromImage(img);
                        // A scaled copy is made first and then drawn unscaled at the centering
                        // offset.
                        g2.DrawImage(new Bitmap(image, newimageWidth, newimageHeight), new Point(x1, y1));
                        g2.Dispose();
                        return rectangle;
                }
            }
            
            return rectangle;
        }

        /// <summary>
        /// 获取可显示的图片尺寸
        /// </summary>
        /// <param name="rSize">容器大小</param>
        /// <param name="iSize">图片大小</param>
        /// <returns>可显示的图片</returns>
        private Size GetSize(Size rSize, Size iSize)
        {
            // Clamps each dimension of the image size to the container size on its own. Example:
            // container 100x80 and image 120x50 give 100x50.
            return new Size()
                       {
                           Width = (rSize.Width >= iSize.Width) ? iSize.Width : rSize.Width,
                           Height = (rSize.Height >= iSize.Height) ? iSize.Height : rSize.Height
                       };
        }

        /// <summary>
        /// 创建XML字符串 <br>
        /// 全部属性均由设计器生成 若有自定义显示类型由二次开发人员添加</br>
        /// </summary>
        public override void WriteXmlNode()
        {
            // Serializes the control into its "Condition" node, creating both a new node and a
            // tree node when none exists yet.
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

            if (this.xmlNode == null)
            {
                this.xmlNode = xmlHandler.XmlDoc.CreateElement("Condition");
                objectTreeNode = new CustomTreeNode("Condition");
                objectTreeNode.XmlNode = this.xmlNode;
            }

            // The tree node's children are cleared before the base class writes the shared
            // properties, so each save rebuilds them instead of adding to the old ones.
            this.objectTreeNode.Nodes.Clear();

            // The rest of this method writes only the class, Text, Name, Src and SizeMode
            // elements.
            base.WriteXmlNode();

            XmlNode cnode = null;

            //class
            if ((this.Class_class != null && this.Class_class != "") || xmlHandler.HasXmlNode(this.xmlNode, "class"))
            {
                // The class element is written when a class is set or when one is already stored,
                // so clearing the class saves an empty value instead of leaving the old name
                // behind.
                cnode = xmlHandler.GetXmlNode(this.xmlNode, "class");
                cnode.InnerText = this.Class_class;
            }

            //如果设置了样式 则原有属性 不需重新写入 以样式中属性为准
            XmlNode styleXmlNoe = Tools.AppendStyleToXml(this.Class_class);

            //通用属性
            if (styleXmlNoe == null || !xmlHandler.HasXmlNode(styleXmlNoe, "Text"))
            {
                // Text, Name, Src and SizeMode are each written only when no style applies or the
                // style lacks that element, so properties set by a style are left out of the
                // control's own XML.
                cnode = xmlHandler.GetXmlNode(this.xmlNode, "Text");
                cnode.InnerText = this.Text;
            }

            //控件名
            if (styleXmlNoe == null || !xmlHandler.HasXmlNode(styleXmlNoe, "Name"))
            {
                cnode = xmlHandler.GetXmlNode(this.xmlNode, "Name");
                cnode.InnerText = this.Name;
            }


            //图片地址
            if (styleXmlNoe == null || !xmlHandler.HasXmlNode(styleXmlNoe, "Src"))
            {
                cnode = xmlHandler.GetXmlNode(this.xmlNode, "Src");
                cnode.InnerText = this.Src;
            }

            //图片尺寸模型
            if (styleXmlNoe == null || !xmlHandler.HasXmlNode(styleXmlNoe, "SizeMode"))
            {
                cnode = xmlHandler.GetXmlNode(this.xmlNode, "SizeMode");
                // The enum name (for example "Zoom") is saved, not the sizeMode string, so a grid
                // change to PBSizeMode persists.
                cnode.InnerText = this.PBSizeMode.ToString();
            }


        }

        #endregion
    }
}         
