/*
 * Builds layout panels for a splitter-based designer, either from XML nodes or from SplitterWnd
 * objects, and sizes each child as a percentage of its parent's current size. SPLITTERWND input
 * yields a sized panel that carries its window ID, row and column indexes, raw percentage strings
 * and the parent's orientation. SPLITTERWNDFRAMES input yields a black, fill-docked container
 * named "sub". A parent's size and SplitterInfo must already be set before its children are
 * created, since both are read here.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Xml;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.Drawing;
using System.Windows.Forms;

namespace DesignView.Factories
{
    public class CustomPanelFactory
    {
        /// <summary>
        /// 创建自定义Panel
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="parentPanel"></param>
        /// <returns></returns>
        public CustomPanel CreateCustomPanel(XmlNode xmlNode,CustomPanel parentPanel)
        {
            // Stays null for any node name other than the two recognised ones, so callers get null
            // back for unrelated nodes.
            CustomPanel panel = null;
            // The node name is trimmed and upper-cased before comparing, so " splitterWnd " also
            // matches.
            if (xmlNode.Name.Trim().ToUpper().Equals("SPLITTERWND"))
            {
                panel = new CustomPanel();
                panel.BackColor = parentPanel.BackColor;
                panel.ObjectXmlNode = xmlNode;

                // The attributes wndID, rowIndex, colIndex, rowHeight and colWidth must all be
                // present; for a missing one the indexer returns null and reading .Value throws
                // NullReferenceException.
                panel.SplitterInfo.WndID = xmlNode.Attributes["wndID"].Value;
                panel.Name = xmlNode.Attributes["wndID"].Value;

                Int32 rowIndex = 0;
                Int32 colIndex = 0;
                // TryParse leaves 0 when the text is not an integer, so a bad index silently
                // becomes row or column 0.
                Int32.TryParse(xmlNode.Attributes["rowIndex"].Value, out rowIndex);
                Int32.TryParse(xmlNode.Attributes["colIndex"].Value, out colIndex);

                int childOccupyHeight, childOccupyWidth;
                // Integer math multiplies before dividing: a 400-pixel parent with a value of 25
                // gives 400*25/100 = 100, and 333 with 33 gives 10989/100 = 109, truncated.
                childOccupyHeight = parentPanel.Size.Height * Tools.ChangePercentToInt(xmlNode.Attributes["rowHeight"].Value) / 100;
                childOccupyWidth = parentPanel.Size.Width * Tools.ChangePercentToInt(xmlNode.Attributes["colWidth"].Value) / 100;

                panel.SplitterInfo.RowIndex = rowIndex;
                panel.SplitterInfo.ColIndex = colIndex;
                // The raw percentage strings are stored alongside the computed size, so
                // ReLoadPanel can recompute the size from them.
                panel.SplitterInfo.RowHeight = xmlNode.Attributes["rowHeight"].Value;
                panel.SplitterInfo.ColWidth = xmlNode.Attributes["colWidth"].Value;
                panel.Size = new Size(childOccupyWidth, childOccupyHeight);
                // Children take the parent's orientation, read from parentPanel.SplitterInfo.
                panel.SplitterInfo.Orientation = parentPanel.SplitterInfo.Orientation;

                return panel;
            }
            else if (xmlNode.Name.Trim().ToUpper().Equals("SPLITTERWNDFRAMES"))
            {
                panel = new CustomPanel();
                panel.ObjectXmlNode = xmlNode;
                // Frame containers get no size of their own; Dock Fill makes them take the
                // parent's client area.
                panel.Name = "sub";
                panel.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.BackColor = System.Drawing.Color.Black;
            }
            return panel;
        }

        /// <summary>
        /// 添加panel
        /// </summary>
        /// <param name="sWnd"></param>
        /// <param name="parentPanel"></param>
        /// <returns></returns>
        public CustomPanel CreateCustomPanel(SplitterWnd sWnd, CustomPanel parentPanel)
        {
            CustomPanel panel = new CustomPanel();
            // The parent's orientation is written into the caller's SplitterWnd, and that same
            // object is attached as SplitterInfo, so the caller sees the change.
            sWnd.Orientation = parentPanel.SplitterInfo.Orientation;
            panel.BackColor = parentPanel.BackColor;
            panel.SplitterInfo = sWnd;
            panel.ObjectXmlNode = sWnd.ObjectXmlNode;
            panel.Name = sWnd.WndID;

            int childOccupyHeight, childOccupyWidth;
            // Dividing by 100.00 gives a double fraction: 25 becomes 0.25, so a 400-pixel parent
            // yields 100, and the cast truncates any remainder.
            childOccupyHeight = (int)(parentPanel.Size.Height * (Tools.ChangePercentToInt(sWnd.RowHeight) / 100.00));
            childOccupyWidth = (int)(parentPanel.Size.Width * (Tools.ChangePercentToInt(sWnd.ColWidth) / 100.00));
            panel.Size = new Size(childOccupyWidth, childOccupyHeight);
            return panel;
        }

        /// <summary>
        /// 创建自定义Panel
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="parentPanel"></param>
        /// <returns></returns>
        public WorkSpacePanel CreateWorkSpacePanel(XmlNode xmlNode, WorkSpacePanel parentPanel)
        {
            WorkSpacePanel panel = null;
            if (xmlNode.Name.Trim().ToUpper().Equals("SPLITTERWND"))
            {
                panel = new WorkSpacePanel();
                // Unlike the CustomPanel version, the background colour is not taken from the
                // parent here.
                panel.ObjectXmlNode = xmlNode;

                panel.SplitterInfo.WndID = xmlNode.Attributes["wndID"].Value;
                panel.Name = xmlNode.Attributes["wndID"].Value;

                Int32 rowIndex = 0;
                Int32 colIndex = 0;
                Int32.TryParse(xmlNode.Attributes["rowIndex"].Value, out rowIndex);
                Int32.TryParse(xmlNode.Attributes["colIndex"].Value, out colIndex);

                int childOccupyHeight, childOccupyWidth;
                childOccupyHeight = parentPanel.Size.Height * Tools.ChangePercentToInt(xmlNode.Attributes["rowHeight"].Value) / 100;
                childOccupyWidth = parentPanel.Size.Width * Tools.ChangePercentToInt(xmlNode.Attributes["colWidth"].Value) / 100;

                panel.SplitterInfo.RowIndex = rowIndex;
                panel.SplitterInfo.ColIndex = colIndex;
                panel.SplitterInfo.RowHeight = xmlNode.Attributes["rowHeight"].Value;
                panel.SplitterInfo.ColWidth = xmlNode.Attributes["colWidth"].Value;
                panel.Size = new Size(childOccupyWidth, childOccupyHeight);
                panel.SplitterInfo.Orientation = parentPanel.SplitterInfo.Orientation;
            }
            else if (xmlNode.Name.Trim().ToUpper().Equals("SPLITTERWNDFRAMES"))
            {
                panel = new WorkSpacePanel();
                panel.ObjectXmlNode = xmlNode;
                panel.Name = "sub";
                panel.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.BackColor = System.Drawing.Color.Black;
            }
            return panel;
        }

        public CustomPanel CreateCustomPanel(SplitterWnd splitterInfo)
        {
            // Always returns null; the splitter information is ignored.
            return null;   
        }

        public CustomPanel CreateCustomPanel()
        {
            // Uses the same name, docking and colour as a SPLITTERWNDFRAMES panel, but no XML node
            // is attached.
            return new CustomPanel()
            {
                Name = "sub",
                Dock = DockStyle.Fill,
                BackColor = Color.Black
            };
        }

        /// <summary>
        /// Reapplies a SplitterWnd to an existing panel with the same integer size formula as the
        /// XML path, leaving its background colour unchanged.
        /// </summary>
        internal void ReLoadPanel(CustomPanel panel, SplitterWnd sWnd, CustomPanel parentPanel)
        {
            sWnd.Orientation = parentPanel.SplitterInfo.Orientation;
            panel.SplitterInfo = sWnd;
            panel.ObjectXmlNode = sWnd.ObjectXmlNode;
            panel.Name = sWnd.WndID;

            int childOccupyHeight, childOccupyWidth;
            childOccupyHeight = parentPanel.Size.Height * Tools.ChangePercentToInt(sWnd.RowHeight) / 100;
            childOccupyWidth = parentPanel.Size.Width * Tools.ChangePercentToInt(sWnd.ColWidth) / 100;
            panel.Size = new Size(childOccupyWidth, childOccupyHeight);
        }
    }
}
