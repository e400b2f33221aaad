/*
 * Draws and stores a thermometer-like designer control: an optional centred title, a rounded bar
 * filled with coloured value bands from TemperatureProperty.TiList, and, when the scale is on,
 * tick labels on the left and a current-value marker on the right. When built from an
 * EventCondition, the control copies that condition's settings and read-only flags, then assigns
 * Class_class last. The Class_class setter replays the old and new style nodes through
 * ChangeStyleClass and ApplyClassAttribute. Paint and GetYPixValue share one vertical layout built
 * from marginTopBottom and TitleHeight, so the bar outline and the bands line up. WriteXmlNode
 * rebuilds the Condition element and leaves out the values the active style already supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;

using System.Xml;
using System.ComponentModel;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using StrategyStudio.UserDesign.Language;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{

    /// <summary>
    /// All settings live in one TemperatureProperty instance. Style classes reach the control
    /// through the Class_class setter, which marks most properties it sets as read-only through
    /// DTSTools.
    /// </summary>
    [Serializable]
    public class DesignTemperature : DesignControl
    {       
        /// <summary>
        /// Name of the current style class; it is empty until a class is assigned.
        /// </summary>
        protected String class_class = string.Empty;
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        [Description("样式名称")]
        public String Class_class
        {
            set
            {
                // Assigning the name already held does nothing, so no style is replayed and the
                // read-only flags stay as they are.
                if (class_class != value)
                {
                    // Both style nodes are looked up before the field changes. ChangeStyleClass
                    // applies the old node's children first and the new node's children second, so
                    // for any property that both classes define, the new class's value is the one
                    // left in place.
                    System.Xml.XmlNode  oldXmlNode = Tools.AppendStyleToXml(class_class);
                    System.Xml.XmlNode  newXmlNode = Tools.AppendStyleToXml(value);
                    ChangeStyleClass(oldXmlNode, newXmlNode);
                    class_class = value;
                }
            }
            get
            {
                return class_class;
            }
        }

        /// <summary>
        /// 标题高度
        /// </summary>
        public float TitleHeight(Graphics g)
        {
            // Returns the height of Title measured in the control's Font on g, or 0 when the title
            // is null or empty, so the layout reserves no title row in that case.
            if (tempertureProperty.Title != null && tempertureProperty.Title.Length > 0)
            {
                return g.MeasureString(tempertureProperty.Title, Font).Height;
            }
            return 0;
        }

        /// <summary>
        /// 得到Y的象素值
        /// </summary>
        /// <param name="value">显示数值</param>
        /// <param name="height">温度计总高度</param>
        /// <returns></returns>
        public double GetYPixValue(double value, double height, Graphics g)
        {
            // Returning 0 when MaxValue is 0 avoids a division by zero; every value then maps to
            // the top edge of the control.
            if (tempertureProperty.MaxValue == 0)
            {
                return 0;
            }
            // The formula reduces to height - marginTopBottom - value / MaxValue * (height - 2 *
            // marginTopBottom - TitleHeight): 0 maps to the bar's bottom and MaxValue to its top,
            // just under the title. Example with height 200, margin 6, no title and MaxValue 100:
            // value 50 gives 200 - 6 - 0.5 * 188 = 100. Values above MaxValue or below 0 land
            // outside the bar.
            double y = height - marginTopBottom
                * 2 - TitleHeight(g)
                - value / tempertureProperty.MaxValue * (height - marginTopBottom * 2 - TitleHeight(g))   //距离底部位置
                + marginTopBottom + TitleHeight(g);
            return y;
        }

        /// <summary>
        /// The EventCondition constructor replaces this with the condition's own TemProperty
        /// instance when one exists, so later changes made through this field, including those from
        /// style classes, also change that condition's object.
        /// </summary>
        TemperatureProperty tempertureProperty = new TemperatureProperty();

        [CategoryAttributes("Appearance"), Description("温度计设置")]
        [ReadOnly(false)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.Design.DisplayNameArributes("TempertureProperty")]
        public TemperatureProperty TempertureProperty
        {
            get
            {
                return tempertureProperty;
            }

            // The setter accepts null, and Paint then returns at once without drawing.
            set
            {
                tempertureProperty = value;
            }
        }

        /// <summary>
        /// Gap in pixels kept above and below the bar. Paint uses it for the bar outline and
        /// GetYPixValue uses it for value mapping, so changing it moves the bands and the outline
        /// together.
        /// </summary>
        int marginTopBottom = 6;
        RectangleF rectTemp = new RectangleF();

        [ReadOnly(false)]
        public override  SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.Unlimited;
            }
        }


        /// <summary>
        /// Defaults for a control created without a condition: 30 by 200 pixels, with Text and Name
        /// both set to Strings.Temperature and ControlTypeName copied from Name.
        /// </summary>
        public DesignTemperature()
        {
            this.Text = Strings.Temperature;
            this.Size = new System.Drawing.Size(30, 200);
            this.Name = Strings.Temperature;
            this.ControlTypeName = Name;
            this.DisplayType = (int)ControlType.DesignTemperature;
            BackColor = SystemColors.Control;

        }

        public DesignTemperature(EventCondition eventCondition)
            : this()
        {
            // The eventCondition field must be set before initTemperature runs, because that
            // method reads everything from it.
            SetControlParent(eventCondition);
            this.eventCondition = eventCondition;

            // WriteXmlNode reuses an and objectTreeNode, so the control writes back into the
            // condition's existing XML node instead of creating a new one.
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;

            initTemperature();
        }

        EventCondition eventCondition;
        /// <summary>
        /// 初始化温度计
        /// </summary>
        private void initTemperature()
        {
            // Each block below copies one setting from the condition and then copies that
            // setting's read-only flag onto the matching property.
            InitBaseProperty(eventCondition);

            // A condition without temperature settings gets a fresh default TemperatureProperty,
            // so the field is not null when Paint runs.
            tempertureProperty = eventCondition.TemProperty;
            if (tempertureProperty == null)
            {
                tempertureProperty = new TemperatureProperty();
            }

            //DisplayType
            this.DisplayType = eventCondition.DisplayType;

            //Position
            bool isPositionReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Position");
            // A single Position flag governs both Size and Location.
            DTSTools.SetAttributeReadOnly(this, "Size", isPositionReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", isPositionReadOnly);

            //Font
            bool isFontReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Font");
            // Likewise, the Font flag governs both Font and ForeColor.
            DTSTools.SetAttributeReadOnly(this, "Font", isFontReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", isFontReadOnly);

            //Name
            this.Text = eventCondition.Name;
            bool isNameReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Name");
            DTSTools.SetAttributeReadOnly(this, "Text", isNameReadOnly);

            //Visible
            this.Visible = eventCondition.Visible;
            bool isVisibleReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", isVisibleReadOnly);
            
            //ExecuteLua
            this.executeLua = eventCondition.ExecuteLua;
            bool isExecuteLuaReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isExecuteLuaReadOnly);
            
            //CtrlEnable
            this.CtrlEnable = eventCondition.CtrlEnable;
            bool isCtrlEnableReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isCtrlEnableReadOnly);

            // This is assigned last so that style values override the ones copied above and lock
            // the properties they touch.
            this.Class_class = eventCondition.Class_class;
        }

        /// <summary>
        /// 圆角矩形
        /// </summary>
        /// <param name="cornerRadius">圆角矩形的半径</param>
        /// <param name="rect">矩形坐标</param>
        public GraphicsPath GetGraphicsPath(int cornerRadius, Rectangle rect)
        {
            // Builds a rounded rectangle clockwise from the top-left corner: each corner is a
            // 90-degree arc inside a square of side 2 * cornerRadius, with the straight edges
            // added between them in order. GraphicsPath joins consecutive segments of one figure,
            // so any gaps between line ends and arc ends are bridged, and CloseFigure joins the
            // left edge back to the first arc. Paint uses radius 4, which gives 8 by 8 corner
            // squares.
            GraphicsPath path = new GraphicsPath();
            path.AddArc(rect.X, //左上角的切割依据，切割左边界
                rect.Y,//左上角的切割依据，切割上边界
                cornerRadius * 2,//矩形宽
                cornerRadius * 2,//矩形高
                180,//扇形的起始角度
                90);//扇形的终止角度

            path.AddLine(rect.X + cornerRadius, // 上左边角角开始
                rect.Y,                         //突出部分实际在上边界线之上Y<0
                rect.Right - cornerRadius * 2,  //终止位置
                rect.Y);                        //水平线Y坐标

            path.AddArc(rect.X + rect.Width - cornerRadius * 2, //右上角的切割依据
                rect.Y,             //右上角的切割依据
                cornerRadius * 2,   //矩形宽
                cornerRadius * 2,   //矩形高
                270,                //扇形的起始角度
                90);                //扇形的终止角度
            path.AddLine(rect.Right,                //平垂线X坐标      
                rect.Y + cornerRadius * 2,          //起始位置
                rect.Right,                         //平垂线X坐标      
                rect.Y + rect.Height - cornerRadius * 2);   //终止位置

            path.AddArc(rect.X + rect.Width - cornerRadius * 2,  //右下角的切割依据
                rect.Y + rect.Height - cornerRadius * 2,        //右下角的切割依据
                cornerRadius * 2,//矩形宽
                cornerRadius * 2,//矩形高
                0,      //扇形的起始角度
                90);    //扇形的终止角度
            path.AddLine(rect.Right - cornerRadius * 2,     //起始位置
                rect.Bottom,                                //水平线Y坐标
                rect.X + cornerRadius * 2,                  //终止位置
                rect.Bottom);                               //水平线Y坐标

            path.AddArc(rect.X, //左下角的切割依据
                rect.Bottom - cornerRadius * 2, //左下角的切割依据
                cornerRadius * 2,//矩形宽
                cornerRadius * 2,//矩形高
                90,//扇形的起始角度
                90);//扇形的终止角度
            path.AddLine(rect.X,//垂线X坐标
                rect.Bottom - cornerRadius * 2, //起始位置
                rect.X,//垂线X坐标
                rect.Y + cornerRadius * 2);  //终止位置
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 保留小数位数
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="digit">小数位数</param>
        /// <param name="round">是否四舍五入</param>
        public string GetValueByDigit(double value, int digit, bool round)
        {
            // The truncating branch works on the text of value.ToString(): it keeps the part
            // before '.', copies up to digit characters after it, and pads with '0'. Examples:
            // 3.14159 with digit 2 gives "3.14", 2.5 with digit 3 gives "2.500", and 7 with digit
            // 2 gives "7.00". With digit 0 or less, no decimal point is written.
            if (round == false)
            {
                //截取，小数位数不够补0
                StringBuilder sbDigit = new StringBuilder();
                string svalue = value.ToString();

                string svaluez = "";
                if (svalue.IndexOf(".") != -1)
                {
                    svaluez = svalue.Substring(0, svalue.IndexOf("."));
                    sbDigit.Append(svaluez);

                    if (digit > 0)
                    {
                        sbDigit.Append(".");
                    }

                    for (int i = 0; i < digit; i++)
                    {
                        int index = svalue.IndexOf(".") + (i + 1);
                        if (index <= svalue.Length - 1)
                        {
                            sbDigit.Append(svalue.Substring(index, 1));
                        }
                        else
                        {
                            sbDigit.Append("0");
                        }
                    }
                }
                else
                {
                    svaluez = svalue;
                    sbDigit.Append(svaluez);
                    if (digit > 0)
                    {
                        sbDigit.Append(".");
                    }

                    for (int i = 0; i < digit; i++)
                    {
                        sbDigit.Append("0");
                    }
                }

                return sbDigit.ToString();
            }
            else
            { //四舍五入
                // The rounding branch builds a custom format string, such as "0.00" for digit 2,
                // and lets double.ToString do the rounding, so 3.14159 becomes "3.14". With digit
                // 0 or less the format is "0", which gives a whole number.
                StringBuilder sbDigit = new StringBuilder();
                sbDigit.Append("0");
                if (digit > 0)
                {
                    sbDigit.Append(".");
                    for (int i = 0; i < digit; i++)
                    {
                        sbDigit.Append("0");
                    }
                }
                return value.ToString(sbDigit.ToString());
            }
        }

        /// <summary>
        /// The right-hand marker in Paint shows this reading; it starts at 0 and is compared
        /// against each band's range.
        /// </summary>
        double curValue = 0;

        protected override void Paint(Graphics g, Rectangle bounds)
        {
            if (tempertureProperty == null)
            {
                return;
            }
            // A back colour equal to this exact RGB value is swapped for SystemColors.Control.
            // Comparing ToArgb values matches by colour value, not by the identity of a named
            // Color.
            if (BackColor.ToArgb() == Color.FromArgb(235, 233, 237).ToArgb())
            {
                base.BackColor = SystemColors.Control;
            }
            //创建一个临时的绘图区域
            //重定义画布区域X,Y
            Rectangle r = new Rectangle();
            r.Width = bounds.Width;
            r.Height = bounds.Height;
            r.X = bounds.X;
            r.Y = bounds.Y;
            // Everything is drawn onto an off-screen bitmap the size of bounds, using coordinates
            // relative to its top-left corner, and the bitmap is copied to g at the bounds origin
            // at the end. TitleHeight and GetYPixValue still measure with g, even though the text
            // is drawn on gp.
            Image img = new Bitmap(bounds.Width, bounds.Height);
            Graphics gp = Graphics.FromImage(img);
            gp.SmoothingMode = SmoothingMode.AntiAlias; //图像品质噢；

            StringFormat sf = new StringFormat();
            Brush forgroundBrush = null;
            // Text colour comes from the condition's font colour and falls back to black when
            // there is no condition or no font.
            if (eventCondition != null)
            {
                forgroundBrush = new SolidBrush(eventCondition.Font != null ? eventCondition.Font.Color :
                    Color.Black);
            }
            else
            {
                forgroundBrush = new SolidBrush(Color.Black);
            }

            if (tempertureProperty.Title != null && tempertureProperty.Title.Length > 0)
            {
                SizeF sz = gp.MeasureString(tempertureProperty.Title, Font);
                // The title sits at the very top, centred across the control width.
                gp.DrawString(tempertureProperty.Title, Font, forgroundBrush,
                    new PointF((bounds.Width - sz.Width) / 2, 0));
            }

            Pen pen = new Pen(tempertureProperty.BorderColor);
            //填充画刷
            Brush blushFill = new SolidBrush(tempertureProperty.BgColor);            
            float scaleWidth = 0;
            // Without a scale the bar starts at the left edge; with one, ScaleWidth pixels are
            // left free for the tick labels.
            if (tempertureProperty.ShowScale)
            {
                scaleWidth = tempertureProperty.ScaleWidth;
            }

            // The bar runs from marginTopBottom below the title to marginTopBottom above the
            // bottom, which is the same span GetYPixValue maps 0 to MaxValue onto. The title
            // height is truncated to int here but not in GetYPixValue.
            GraphicsPath path = GetGraphicsPath(4, new Rectangle((int)scaleWidth, marginTopBottom + (int)TitleHeight(g), tempertureProperty.BarWidth,
                    bounds.Height - marginTopBottom * 2 - (int)TitleHeight(g)));

            // The background is filled first so the bands paint over it.
            gp.FillPath(blushFill, path);

            rectTemp = new RectangleF(scaleWidth, marginTopBottom + TitleHeight(g), tempertureProperty.BarWidth,
                    bounds.Height - marginTopBottom * 2 - TitleHeight(g));

            //显示温度
            for (int i = 0; i < tempertureProperty.TiList.Count; i++)
            {
                    TemperatureInfo temInfo = (TemperatureInfo)tempertureProperty.TiList[i];

                    double v1 = (double)(temInfo.UpValue);
                    float x1 = (float)tempertureProperty.ScaleWidth;
                    float y1 = (float)GetYPixValue(v1, bounds.Height, g);
                    float wdth = (float)tempertureProperty.BarWidth;
                    // Band height is the pixel distance from UpValue down to DownValue; when
                    // DownValue is below UpValue this is positive, because larger values map to
                    // smaller Y.
                    float hght = (float)GetYPixValue(temInfo.DownValue, bounds.Height, g) -
                   (float)GetYPixValue(v1, bounds.Height, g);
                    if (!tempertureProperty.ShowScale)
                    {
                        x1 = 0;
                    }
                    RectangleF rect = new RectangleF(x1, y1, wdth, hght);
                    Brush fillBrush = new SolidBrush(temInfo.TempColor);
                    GraphicsPath path1 = new GraphicsPath();
                    path1.AddRectangle(rect);
                    // Intersecting the band rectangle with the rounded bar path makes band fills
                    // follow the rounded corners and keeps them inside the bar.
                    Region region = new Region(path1);
                    
                    region.Intersect(path);
                    gp.FillRegion(fillBrush, region);

                    region.Dispose();
                    path1.Dispose();

                    // Scale marks: a 6-pixel tick to the left of the bar at UpValue, with a
                    // rounded label right-aligned to the tick and vertically centred on it.
                    if (tempertureProperty.ShowScale)
                    {
                        SizeF size = gp.MeasureString(GetValueByDigit(temInfo.UpValue, temInfo.Digit, true), Font, 1000, sf);
                        gp.DrawLine(pen, (float)tempertureProperty.ScaleWidth, (float)GetYPixValue(temInfo.UpValue, bounds.Height, g),
                            (float)tempertureProperty.ScaleWidth - 6, (float)GetYPixValue(temInfo.UpValue, bounds.Height, g));

                        gp.DrawString(GetValueByDigit(temInfo.UpValue, temInfo.Digit, true), Font, forgroundBrush,
                            new PointF((float)(tempertureProperty.ScaleWidth - size.Width - 6), (float)GetYPixValue(temInfo.UpValue, bounds.Height, g) - size.Height / 2), sf);
                        // The range check includes both ends, so when curValue equals a boundary
                        // shared by two bands, the right-hand marker and label are drawn once for
                        // each band.
                        if (curValue >= temInfo.DownValue && curValue <= temInfo.UpValue)
                        {
                            size = gp.MeasureString(GetValueByDigit(curValue, temInfo.Digit, true), Font, 1000, sf);
                            gp.DrawLine(pen, (float)(tempertureProperty.ScaleWidth + tempertureProperty.BarWidth), (float)GetYPixValue(curValue, bounds.Height, g),
                                (float)(tempertureProperty.ScaleWidth + tempertureProperty.BarWidth + 6), (float)GetYPixValue(curValue, bounds.Height, g));
                            gp.DrawString(GetValueByDigit(curValue, temInfo.Digit, true), Font, forgroundBrush,
                                new PointF((float)(tempertureProperty.ScaleWidth + tempertureProperty.BarWidth + 6), (float)GetYPixValue(curValue, bounds.Height, g) - size.Height / 2), sf);
                        }

                    }

                    fillBrush.Dispose();
                
               
            }
            forgroundBrush.Dispose();
            // The border is drawn after the bands so the outline stays visible on top of them.
            gp.DrawPath(pen, path);
            path.Dispose();
            pen.Dispose();
            blushFill.Dispose();
            sf.Dispose();
            // Copies the finished bitmap onto the target surface in one step.
            g.DrawImage(img, new Point(bounds.X, bounds.Y));
            gp.Dispose();
            img.Dispose();
        }

        public override void WriteXmlNode()
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            // Creates the Condition element and its tree node when the control has none. When only
            // the tree node is missing, a new one is pointed at the existing element.
            if (an == null)
            {
                an = xmlHandler.XmlDoc.CreateElement("Condition");
                objectTreeNode = new CustomTreeNode("Condition");
                objectTreeNode.XmlNode = an;
            }            
            if (objectTreeNode == null)
            {
                objectTreeNode = new CustomTreeNode("Condition");
                objectTreeNode.XmlNode = an;
            }
            // Existing child tree nodes are removed before the base class writes its part.
            objectTreeNode.Nodes.Clear();
            base.WriteXmlNode();
            XmlNode node = null;
            // && binds tighter than ||, so the class node is written when a class is set or when
            // one already exists. Clearing the class therefore overwrites the old name with empty
            // text instead of leaving it in place.
            if (this.Class_class != null && this.Class_class != "" || xmlHandler.HasXmlNode(an, "class"))
            {
                node = xmlHandler.GetXmlNode(an, "class");
                node.InnerText = this.Class_class;
            }

            // Name, ControlName and the temperature settings are written only when the style node
            // is missing or lacks that element; otherwise the style supplies them.
            XmlNode styleNode = Tools.AppendStyleToXml(Class_class);
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "Name"))
            {
                node = xmlHandler.GetXmlNode(an, "Name");
                node.InnerText = this.Text;
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "ControlName"))
            {
                node = xmlHandler.GetXmlNode(an, "ControlName");
                node.InnerText = this.Name;
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "TemperatureProperty"))
            {
                // The settings serialize themselves, and their node is appended to the Condition
                // element.
                this.tempertureProperty.WriteXmlNode();
                an.AppendChild(this.tempertureProperty.ObjectXmlNode);
            }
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

        #region ChangeStyleClass
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            // The Condition element is created here only when an old style exists; null child
            // nodes of either style are skipped.
            if (oldXmlNode != null)
            {
                if (an == null)
                {
                    an = xmlHandler.XmlDoc.CreateElement("Condition");
                }

                foreach (XmlNode propertyNode in oldXmlNode.ChildNodes)
                {
                    if (propertyNode != null)
                    {
                        ApplyClassAttribute(propertyNode);
                    }
                }
            }

            if (newXmlNode != null)
            {
                foreach (XmlNode propertyNode in newXmlNode.ChildNodes)
                {
                    if (propertyNode != null)
                    {
                        ApplyClassAttribute(propertyNode);
                    }
                }
            }
        }

        private void ApplyClassAttribute(XmlNode node)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            // Element names are matched without regard to case by upper-casing them, and the text
            // is trimmed before use. Names not listed below are ignored.
            string nodeName = node.Name.ToUpper();
            string nodeValue = node.InnerText.Trim();
            if (nodeValue.StartsWith("\n"))
            {
                nodeValue = nodeValue.Substring(1);
            }
            switch (nodeName)
            {
                case "DISPLAYTYPE":
                    {
                        this.DisplayType = (int)DTSTools.ConvertToInt(nodeValue, 0);
                        DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                        break;
                    }
                case "EXECUTELUA":
                // ExecuteLua and OnClick elements both set the same Lua text and lock the
                // ExecuteLua property.
                case "ONCLICK":
                    {
                        this.executeLua = (string)nodeValue;
                        DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;
                    }
                case "FONT":
                    {
                        CustomTreeNode customTreeNode = new CustomTreeNode("Font");
                        // The whole node is parsed into a CustomFont, which sets both the font and
                        // the text colour.
                        CustomFont customFont = new CustomFont(node, customTreeNode);
                        if (customFont != null)
                        {
                            this.Font = StringHandler.ProcessCustomFont(customFont);
                            this.ForeColor = customFont.Color;
                        }
                        DTSTools.SetAttributeReadOnly(this, "Font", true);
                        DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                        break;
                    }
                case "GROUPBOXNAME":
                    {
                        this.GroupBoxName = (string)nodeValue;
                        DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                        break;
                    }
                case "POSITION":
                    {
                        CustomTreeNode customTreeNode = new CustomTreeNode("Position");
                        // Size is taken from W and H and Location from the upper-left point, each
                        // only when present; both are locked either way.
                        Position position = new Position(node, customTreeNode);
                        if (position != null)
                        {
                            if (position.Size != null)
                            {
                                this.Size = new Size(position.Size.W, position.Size.H);
                            }
                            if (position.Upleft != null)
                            {
                                this.Location = new Point(position.Upleft.X, position.Upleft.Y);
                            }
                        }
                        DTSTools.SetAttributeReadOnly(this, "Size", true);
                        DTSTools.SetAttributeReadOnly(this, "Location", true);
                        break;
                    }
                case "NAME":
                    {
                        this.Name = (string)nodeValue;
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    }
                case "PANELNAME":
                    {
                        this.panelName = (string)nodeValue;
                        DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                        break;
                    }
                case "TEMPERATUREPROPERTY":
                    {
                        // Temperature settings are copied field by field into the existing
                        // instance instead of replacing it, and unlike the other cases, no
                        // property is marked read-only.
                        CustomTreeNode customTreeNode = new CustomTreeNode("TemperatureProperty");
                        TemperatureProperty tempProperty = new TemperatureProperty(node, customTreeNode);
                        if (tempProperty != null)
                        {
                            this.tempertureProperty.BgColor = tempProperty.BgColor;
                            this.tempertureProperty.BorderColor = tempProperty.BorderColor;
                            this.tempertureProperty.MaxValue = tempProperty.MaxValue;
                            this.tempertureProperty.ScaleWidth = tempProperty.ScaleWidth;
                            this.tempertureProperty.ShowScale = tempProperty.ShowScale;
                            // Bands are replaced, so the last applied class supplies the bands.
                            this.tempertureProperty.TiList.Clear();
                            this.tempertureProperty.TiList.AddRange(tempProperty.TiList);
                            this.tempertureProperty.Title = tempProperty.Title;
                            this.tempertureProperty.BarWidth = tempProperty.BarWidth;
                        }
                        break;
                    }
                case "TABPAGEINDEX":
                    {
                        this.TabPageIndex = (string)nodeValue;
                        DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                        break;
                    }
                case "VISIBLE":
                    {
                        // Only a value that converts to 1 makes the control visible; any other
                        // value hides it.
                        this.Visible = DTSTools.ConvertToInt(nodeValue, 0) == 1 ? true : false;
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    }
            }
        }
        #endregion ChangeStyleClass
    }
}
