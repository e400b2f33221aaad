/*
 * Turns a brush description read from XML into a GDI+ brush. ReadSubXmlNode stores the brush type,
 * two colours, an angle, a hatch style and an image path. The Brush property then builds the
 * matching SolidBrush, LinearGradientBrush, HatchBrush or TextureBrush on first use and caches it.
 * The XML constructor lets the DrawBase part read the node first, then reads the brush children,
 * keeping PENCOLOR and POSITION and pruning other unknown children. Any brush that cannot be built
 * falls back to a shared red brush, so drawing code never receives null from Brush.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common.GDIHelper
{
    /// <summary>
    ///  画刷类，号称如果你不是画刷就是画笔的画刷类
    /// </summary>
    [Serializable]
    public class GDIBrush : DrawBase
    {
        #region Private variable

        /// <summary>
        /// 画刷类型
        /// </summary>
        private string brushType;

        /// <summary>
        /// 贴图使用的图片 
        /// </summary>
        private Bitmap image;

        /// <summary>
        /// 单色画刷
        /// </summary>
        private SolidBrush solidBrush;

        /// <summary>
        /// 渐变画刷
        /// </summary>
        private LinearGradientBrush linearGradientBrush;

        /// <summary>
        /// 阴影画刷(预设的阴影模式)
        /// </summary>
        private HatchBrush hatchBrush;

        /// <summary>
        /// 贴图画刷
        /// </summary>
        private TextureBrush textureBrush;

        /// <summary>
        /// 线性渐变模式画刷的角度
        /// </summary>
        private float angle;

        /// <summary>
        /// 画刷颜色
        /// </summary>
        private Color brushColor;

        /// <summary>
        /// 画刷颜色
        /// </summary>
        private Color brushColor1;

        /// <summary>
        /// 阴影模式
        /// </summary>
        private HatchStyle hatchStyle;

        /// <summary>
        /// 贴图画刷的图片路径
        /// </summary>
        private string imagePath;

        /// <summary>
        /// 当出现意外时的默认画刷采用红色
        /// </summary>
        private Brush defaultBrush = Brushes.Red;

        /// <summary>
        /// 与交易组指定的ObjectGuid
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 画刷节点
        /// </summary>
        private XmlNode objectXmlNode;

        #endregion

        #region public method

        /// <summary>
        /// Leaves every field at its default: brushType is null, so Brush returns the red default
        /// until BrushType and the matching settings are assigned.
        /// </summary>
        public GDIBrush()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node"></param>
        /// <param name="objectGuid"></param>
        public GDIBrush(XmlNode node, string objectGuid)
        {
            // The base copies of ObjectGuid and ObjectXmlNode are set too, because this class
            // hides both with new properties. base.ReadSubXmlNode has to run first, because the
            // local pass that follows deletes any child it does not recognise and the base would
            // otherwise find those children gone.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            base.ObjectGuid = objectGuid;
            base.ObjectXmlNode = node;
            base.ReadSubXmlNode();
            ReadSubXmlNode();
        }

        #endregion
        #region 属性

        /// <summary>
        /// 与交易组指定的ObjectGuid
        /// </summary>
        [Browsable(false)]
        public new string ObjectGuid
        {
            // Hides DrawBase.ObjectGuid; code that holds the object as DrawBase sees the base
            // copy, which only the XML constructor sets to the same value.
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// 画刷类型
        /// </summary>
        public string BrushType
        {
            // Brush recognises only "1" to "4" (solid, linear gradient, hatch, texture); any other
            // value, including null, gives the red default. Switching the type uses the cache for
            // the new type, and brushes already built for other types are kept.
            get { return brushType; }
            set { brushType = value; }
        }

        /// <summary>
        /// Brush 属性,进行画刷对象的实例化
        /// </summary>
        public Brush Brush
        {
            // Each branch builds its brush only while its cache field is null and reuses it
            // afterwards, so later changes to BrushColor, BrushColor1, Angle, HatchStyle,
            // ImagePath or Position do not reach a brush that has already been created.
            get
            {
                switch (brushType)
                {
                    case "1":
                        // SolidBrush,单色画刷。
                        if (solidBrush == null)
                        {
                            solidBrush = new SolidBrush(brushColor);
                        }
                        if (solidBrush == null)
                        {
                            return defaultBrush;
                        }
                        else
                        {
                            return solidBrush;
                        }
                    case "2":
                        //LinearGradientBrush,线性渐变模式画刷。
                        if (linearGradientBrush == null)
                        {
                            try
                            {
                                // The gradient spans the DrawBase Position rectangle: for example,
                                // origin (10,20), size 100x30 and angle 90 run from BrushColor at
                                // the top to BrushColor1 at the bottom. A zero width or height
                                // makes the constructor throw; the empty catch turns that into the
                                // red default, and the next call tries again.
                                Rectangle rec = new Rectangle(this.Position.Upleft.X, this.Position.Upleft.Y, this.Position.Size.W, this.Position.Size.H);
                                linearGradientBrush = new LinearGradientBrush(rec, this.BrushColor, BrushColor1, angle);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (linearGradientBrush == null)
                        {
                            return defaultBrush;
                        }
                        else
                        {
                            return linearGradientBrush;
                        }
                    case "3":
                        //HatchBrush,以预设的阴影模式绘制阴影画刷
                        if (hatchBrush == null)
                        {
                            try
                            {
                                // BrushColor is the hatch foreground and BrushColor1 the
                                // background; a construction error leaves hatchBrush null, so the
                                // default is returned and creation is retried on the next call.
                                hatchBrush = new HatchBrush(hatchStyle, brushColor, BrushColor1);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (hatchBrush == null)
                        {
                            return defaultBrush;
                        }
                        else
                        {
                            return hatchBrush;
                        }
                    case "4":
                        //TextureBrush,贴图画刷。
                        if (textureBrush == null)
                        {
                            try
                            {
                                // A missing file returns the default without caching anything, so
                                // a file that appears later is picked up on the next call.
                                if (System.IO.File.Exists(imagePath))
                                {
                                    // Image.FromFile keeps the file open while the image lives,
                                    // and the bitmap stays in the image field beside the brush; an
                                    // image that is not a Bitmap fails the cast, and the catch
                                    // turns this into the red default.
                                    image = (Bitmap)Image.FromFile(imagePath);
                                    textureBrush = new TextureBrush(image);
                                }
                                else
                                {
                                    return defaultBrush;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (textureBrush == null)
                        {
                            return defaultBrush;
                        }
                        else
                        {
                            return textureBrush;
                        }
                }
                return defaultBrush;
            }
        }
        /// <summary>
        /// 线性渐变模式画刷的角度
        /// </summary>
        public float Angle
        {
            // Degrees, measured clockwise from the x-axis by LinearGradientBrush; read from ANGLE
            // and used only by brush type "2".
            get { return angle; }
            set { angle = value; }
        }
        /// <summary>
        /// 画刷颜色，图片渐变色
        /// </summary>
        public Color BrushColor
        {
            get { return brushColor; }
            set { brushColor = value; }
        }
        /// <summary>
        /// 画刷颜色1
        /// </summary>
        public Color BrushColor1
        {
            // Second colour: the gradient end colour for type "2" and the hatch background for
            // type "3"; the solid and texture brushes ignore it.
            get { return brushColor1; }
            set { brushColor1 = value; }
        }
        /// <summary>
        /// 阴影模式
        /// </summary>
        public HatchStyle HatchStyle
        {
            get { return hatchStyle; }
            set { hatchStyle = value; }
        }
        /// <summary>
        /// 贴图画刷的图像路径
        /// </summary>
        public string ImagePath
        {
            // The setter skips the existence check that ReadSubXmlNode applies; Brush checks again
            // before it loads the file.
            get { return imagePath; }
            set { imagePath = value; }
        }
        #endregion

        /// <summary>
        /// 读取子节点
        /// </summary>
        public void ReadSubXmlNode()
        {//去掉一些空节点
            // Children are read in document order, so a repeated element such as two BRUSHCOLOR
            // nodes leaves the value of the last one.
            if (objectXmlNode == null)
                return;
            // Pruning is deferred until after the loop, so ChildNodes is not changed while it is
            // being enumerated.
            List<XmlNode> removenodes = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, objectGuid);//为当前节点添加样式节点
            string nodeName = "";
            string nodeValue = "";
            float angleTmp = 0;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                switch (nodeName)
                {
                    case "BRUSHTYPE":
                        this.brushType = nodeValue;
                        break;
                    case "BRUSHCOLOR":
                        BrushColor = ColorHandler.GetColor(nodeValue);
                        break;
                    case "BRUSHCOLOR1":
                        BrushColor1 = ColorHandler.GetColor(nodeValue);
                        break;
                    case "ANGLE":
                        // A value that does not parse sets angleTmp to 0, so Angle becomes 0
                        // instead of keeping its earlier value: "45" gives 45 and "abc" gives 0.
                        // Parsing follows the current culture.
                        float.TryParse(nodeValue, out angleTmp);
                        this.Angle = angleTmp;
                        break;
                    case "HATCHSTYLE":
                        // Enum.Parse accepts a case-sensitive HatchStyle member name or a numeric
                        // string and throws on anything else, including an empty value; nothing
                        // here catches it, so the exception leaves the constructor.
                        HatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), nodeValue);
                        break;
                    case "IMAGEPATH":
                        // The path is kept only if the file exists when the node is read;
                        // otherwise imagePath stays null and a type "4" brush falls back to the
                        // default.
                        if (System.IO.File.Exists(nodeValue))
                        {
                            this.imagePath = nodeValue;
                        }
                        break;
                    case "PENCOLOR":
                    case "POSITION":
                        // Already read by the base; kept in the XML.
                        break;
                    default:
                        // Comment nodes survive pruning even though they are not recognised.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if(!removenodes.Contains(node))
                            removenodes.Add(node);
                        }
                        break;
                }
                // With BaseForm.OptimizeFlag set, blank children are pruned as well, including
                // recognised ones such as an empty BRUSHTYPE that has already been read.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removenodes.Contains(node))
                    removenodes.Add(node);
            }
            //脚本优化，去掉无用的标记 
            foreach (XmlNode removeNode in removenodes)
                this.objectXmlNode.RemoveChild(removeNode);
        }

        public void SetDefaultValue()
        {
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 画刷在xml中的节点
        /// </summary>
        [Browsable(false)]
        public new XmlNode ObjectXmlNode
        {
            // Hides DrawBase.ObjectXmlNode; assigning it does not reread the node.
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
