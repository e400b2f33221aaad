/*
 * Splits one designer window described in a shared XML layout, as an undoable command. The public
 * properties (XmlNode, CurrentPanel, AddControlStyle, Point and WndID) must be set before Execute,
 * and Undo and Redo then replay the change from state that Execute leaves in the fields. When the
 * split runs along the parent frame's stacking direction, setXmlNodeAttributes clones the window
 * as a sibling, shifts the indexes of later siblings, raises the frame's row or column count and
 * divides the size. Otherwise setSubXmlNodeAttributes builds a nested splitterWndFrames node with
 * two splitterWnd children taken from getDefaultChildNode. shiftSiblings is the shared step that
 * Undo and Redo use to move indexes and swap the split window's size.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace DesignView.Commands {
    public class AddSplitterNodeCommand : IBaseCommand {

        /// <summary>
        /// Panel whose frame holds the current window, taken from CurrentPanel.Parent on the first
        /// Execute. Its SubDockStyle chooses the split kind in all three operations, so Undo and
        /// Redo depend on Execute having run first. If that parent is not a CustomPanel the field
        /// stays null and the SubDockStyle read throws.
        /// </summary>
        private CustomPanel parentPanel;

        /// <summary>
        /// Layout document from the XmlHandler singleton, read when the command is constructed. New
        /// nodes are created through it because XmlNode.AppendChild throws for a node that belongs
        /// to another document.
        /// </summary>
        private XmlDocument xmlDoc = XmlHandler.GetInstance4XML().XmlDoc;

        /// <summary>
        /// Window node being split. Its index is the pivot for shifting siblings, and its size
        /// attribute is what Undo and Redo swap between oldSize and splitSize.
        /// </summary>
        private XmlNode xmlNode;

        /// <summary>
        /// Node added by Execute: a clone of the window for a sibling split, or a new
        /// splitterWndFrames node for a nested one. Undo and Redo detach and reattach this same
        /// instance, so it keeps the attribute values Execute gave it.
        /// </summary>
        private XmlNode newXmlNode;

        /// <summary>
        /// Node that loses newXmlNode in Undo and gets it back in Redo. It is the window's XML
        /// parent for a sibling split, and the window node itself for a nested split.
        /// </summary>
        private XmlNode parentXmlNode;

        private CustomPanel currentPanel;

        private DockStyle addControlStyle;

        /// <summary>
        /// Split position. Only Y is read for Top and Bottom, and only X for Left and Right.
        /// </summary>
        private Point point;

        /// <summary>
        /// Window id written onto the sibling clone. A nested split names its children from the
        /// panel's own wndID instead.
        /// </summary>
        private string wndID;

        private WorkSpaceManager workSpaceManager;

        /// <summary>
        /// Size attribute of xmlNode before a sibling split, written back by Undo.
        /// </summary>
        private string oldSize;

        /// <summary>
        /// Size attribute of xmlNode right after a sibling split, written back by Redo once Undo
        /// has replaced it.
        /// </summary>
        private string splitSize;

        public XmlNode XmlNode {
            get {
                return xmlNode;
            }
            set {
                xmlNode = value;
            }
        }

        public XmlNode NewXmlNode {
            get {
                return newXmlNode;
            }
            set {
                newXmlNode = value;
            }
        }

        public CustomPanel CurrentPanel {
            get {
                return currentPanel;
            }
            set {
                currentPanel = value;
            }
        }

        public DockStyle AddControlStyle {
            get {
                return addControlStyle;
            }
            set {
                addControlStyle = value;
            }
        }

        public Point Point {
            get {
                return point;
            }
            set {
                point = value;
            }
        }

        public string WndID {
            get {
                return wndID;
            }
            set {
                wndID = value;
            }
        }

        public WorkSpaceManager WorkSpaceManager {
            get {
                return workSpaceManager;
            }
            set {
                workSpaceManager = value;
            }
        }

        public void Execute() {
            if (parentPanel == null) {
                 // The parent is resolved only on the first Execute, so a Redo-like re-execute
                 // uses the same parent.
                 parentPanel = currentPanel.Parent as CustomPanel;
            }

            // If the split runs along the parent's stacking direction, a sibling is added to the
            // parent's frame. Otherwise the current window gets a new nested frame with two
            // children.
            if (parentPanel.SubDockStyle == DockStyle.Top) {
                // The parent stacks vertically, so a Top or Bottom split adds a row beside the
                // window, and a Left or Right split nests two columns inside it.
                if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom) {
                    if (parentXmlNode == null) {
                        // parentXmlNode is captured once. Undo and Redo then add or remove
                        // newXmlNode under the same node.
                        parentXmlNode = xmlNode.ParentNode;
                    }
                    setXmlNodeAttributes(currentPanel, addControlStyle, point);
                } else {
                    // For a nested split the new frame hangs under the window node itself, so that
                    // node becomes the parent used by Undo and Redo.
                    if (parentXmlNode == null) {
                        parentXmlNode = xmlNode;
                    }
                    setSubXmlNodeAttributes(currentPanel, point);
                }
            } else {
                // Any other SubDockStyle is treated as a horizontal stack: Left or Right adds a
                // column, and Top or Bottom nests two rows.
                if (addControlStyle == DockStyle.Left || addControlStyle == DockStyle.Right) {
                    if (parentXmlNode == null) {
                        parentXmlNode = xmlNode.ParentNode;
                    }

                    setXmlNodeAttributes(currentPanel, addControlStyle, point);
                } else {
                    if (parentXmlNode == null) {
                        parentXmlNode = xmlNode;
                    }
                    setSubXmlNodeAttributes(currentPanel, point);
                }
            }
        }

        public void Undo() {
            // Undo reverses a sibling split by removing the node, decrementing the count and
            // restoring the shifted indexes and the original size. A
            // nested split only removes the new frame node, because no count was changed on
            // parentXmlNode.
            parentXmlNode.RemoveChild(newXmlNode);
            if (parentPanel.SubDockStyle == DockStyle.Top) {
                if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom) {
                    int i = int.Parse(parentXmlNode.Attributes["rowCount"].Value) - 1;
                    parentXmlNode.Attributes["rowCount"].Value = i.ToString();
                    // The from value skips the clone's own slot. After a Top split of a window at
                    // row 2, the clone holds 2, the window 3 and later rows 4 or more; from is 3,
                    // so the window returns to 2 and later rows to 3 or more. After a Bottom split
                    // the clone holds 3 and from is 4, so only the later rows shift back.
                    shiftSiblings("rowIndex", "rowHeight", int.Parse(newXmlNode.Attributes["rowIndex"].Value) + 1, -1, oldSize);
                }
            } else {
                if (addControlStyle == DockStyle.Left || addControlStyle == DockStyle.Right) {
                    int i = int.Parse(parentXmlNode.Attributes["colCount"].Value) - 1;
                    parentXmlNode.Attributes["colCount"].Value = i.ToString();
                    shiftSiblings("colIndex", "colWidth", int.Parse(newXmlNode.Attributes["colIndex"].Value) + 1, -1, oldSize);
                }
            }
        }

        /// <summary>
        /// Reapplies an Execute that Undo reversed, so it expects newXmlNode to be detached from
        /// parentXmlNode.
        /// </summary>
        public void Redo() {
            // The node is appended before the shift, which is why shiftSiblings skips it by
            // identity.
            parentXmlNode.AppendChild(newXmlNode);
            if (parentPanel.SubDockStyle == DockStyle.Top) {
                if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom) {
                    int i = int.Parse(parentXmlNode.Attributes["rowCount"].Value) + 1;
                    parentXmlNode.Attributes["rowCount"].Value = i.ToString();
                    // from is the clone's index. For a Top split at row 2 this moves the window
                    // from 2 to 3 and later rows down one; for a Bottom split only rows after the
                    // clone move. The window's size then goes back to splitSize.
                    shiftSiblings("rowIndex", "rowHeight", int.Parse(newXmlNode.Attributes["rowIndex"].Value), 1, splitSize);
                }
            } else {
                if (addControlStyle == DockStyle.Left || addControlStyle == DockStyle.Right) {
                    int i = int.Parse(parentXmlNode.Attributes["colCount"].Value) + 1;
                    parentXmlNode.Attributes["colCount"].Value = i.ToString();
                    shiftSiblings("colIndex", "colWidth", int.Parse(newXmlNode.Attributes["colIndex"].Value), 1, splitSize);
                }
            }
        }

        /// <summary>
        /// The parentPanel parameter hides the field and receives the current panel. Its Parent is
        /// the frame whose height or width scales the split point, and parentXmlNode must already
        /// be set.
        /// </summary>
        private void setXmlNodeAttributes(CustomPanel parentPanel, DockStyle addControlStyle, Point point) {
            // Clone copies the window's node deeply, so the clone starts with the window's index
            // and size, which the branches below then adjust.
            newXmlNode = parentPanel.ObjectXmlNode.Clone();
            newXmlNode.Attributes["wndID"].Value = wndID;
            if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom) {
                // Split position as a percentage of the parent's height, rounded up. For example,
                // Y=101 in a height of 400 gives 25.25, which becomes 26.
                double d = Math.Ceiling((double)point.Y * 100 / (double)(parentPanel.Parent.Height));
                int per = (int)d;
                oldSize = xmlNode.Attributes["rowHeight"].Value;
                // This runs before the clone is appended at the end of the method, so only
                // existing children are considered. The window is not shifted here, because its
                // index is not greater than itself.
                foreach (XmlNode tmpNode in parentXmlNode.ChildNodes) {
                    // Later siblings are shifted by one to make room. The indexes are compared
                    // as integers.
                    if (int.Parse(tmpNode.Attributes["rowIndex"].Value) > int.Parse(XmlNode.Attributes["rowIndex"].Value)) {
                        tmpNode.Attributes["rowIndex"].Value = getNewString(tmpNode.Attributes["rowIndex"].Value, 1);
                    }
                }
                if (addControlStyle == DockStyle.Top) {
                    // On a Top split the new clone takes the original position and the existing
                    // node moves down one row. The existing node gets the remainder, and 0% is
                    // raised to 1%.
                    xmlNode.Attributes["rowIndex"].Value = getNewString(xmlNode.Attributes["rowIndex"].Value, 1);
                    newXmlNode.Attributes["rowHeight"].Value = Tools.ChangeIntToPercent(per);
                    // The remainder comes from the window's own rowHeight. For example, a window
                    // at "50%" with per 26 leaves "24%" for the window and "26%" for the clone.
                    xmlNode.Attributes["rowHeight"].Value = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(parentPanel.ObjectXmlNode.Attributes["rowHeight"].Value) - per);
                    xmlNode.Attributes["rowHeight"].Value = xmlNode.Attributes["rowHeight"].Value == "0%" ? "1%" : xmlNode.Attributes["rowHeight"].Value;
                } else {
                    // On a Bottom split the clone goes after the original, takes the remainder,
                    // and the original keeps per.
                    newXmlNode.Attributes["rowIndex"].Value = getNewString(newXmlNode.Attributes["rowIndex"].Value, 1);
                    // Same arithmetic with the roles swapped: with the window at 50% and per 26,
                    // the clone gets 24% at the next row and the window keeps 26%.
                    newXmlNode.Attributes["rowHeight"].Value = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(parentPanel.ObjectXmlNode.Attributes["rowHeight"].Value) - per);
                    newXmlNode.Attributes["rowHeight"].Value = newXmlNode.Attributes["rowHeight"].Value == "0%" ? "1%" : newXmlNode.Attributes["rowHeight"].Value;
                    xmlNode.Attributes["rowHeight"].Value = Tools.ChangeIntToPercent(per);
                }
                // The frame's rowCount grows by one here; Undo lowers it and Redo raises it again.
                parentXmlNode.Attributes["rowCount"].Value = getNewString(parentXmlNode.Attributes["rowCount"].Value, 1);
                // Recorded after the split so that Redo can restore the window's size after Undo
                // set it back to oldSize.
                splitSize = xmlNode.Attributes["rowHeight"].Value;

            } else {
                // The column split mirrors the row branch, using X against the frame's width and
                // the colIndex, colWidth and colCount attributes.
                double d = Math.Ceiling((double)point.X * 100 / (double)(parentPanel.Parent.Width));
                int per = (int)d;
                oldSize = xmlNode.Attributes["colWidth"].Value;
                foreach (XmlNode tmpNode in parentXmlNode.ChildNodes) {
                    if (int.Parse(tmpNode.Attributes["colIndex"].Value) > int.Parse(XmlNode.Attributes["colIndex"].Value)) {
                        tmpNode.Attributes["colIndex"].Value = getNewString(tmpNode.Attributes["colIndex"].Value, 1);
                    }
                }
                if (addControlStyle == DockStyle.Left) {
                    // Left works like Top: the clone keeps the window's column and the window
                    // moves one column right.
                    xmlNode.Attributes["colIndex"].Value = getNewString(xmlNode.Attributes["colIndex"].Value, 1);
                    newXmlNode.Attributes["colWidth"].Value = Tools.ChangeIntToPercent(per);
                    xmlNode.Attributes["colWidth"].Value = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(parentPanel.ObjectXmlNode.Attributes["colWidth"].Value) - per);
                    xmlNode.Attributes["colWidth"].Value = xmlNode.Attributes["colWidth"].Value == "0%" ? "1%" : xmlNode.Attributes["colWidth"].Value;
                } else {
                    // Right works like Bottom: the clone takes the next column and the remainder
                    // of the width.
                    newXmlNode.Attributes["colIndex"].Value = getNewString(newXmlNode.Attributes["colIndex"].Value, 1);
                    newXmlNode.Attributes["colWidth"].Value = Tools.ChangeIntToPercent(Tools.ChangePercentToInt(parentPanel.ObjectXmlNode.Attributes["colWidth"].Value) - per);
                    newXmlNode.Attributes["colWidth"].Value = newXmlNode.Attributes["colWidth"].Value == "0%" ? "1%" : newXmlNode.Attributes["colWidth"].Value;
                    xmlNode.Attributes["colWidth"].Value = Tools.ChangeIntToPercent(per);
                }
                parentXmlNode.Attributes["colCount"].Value = getNewString(parentXmlNode.Attributes["colCount"].Value, 1);
                splitSize = xmlNode.Attributes["colWidth"].Value;
            }
            // The clone is appended at the end of the children. Its rowIndex/colIndex attribute,
            // not its document order, gives its position.
            parentXmlNode.AppendChild(newXmlNode);
        }

        private string getNewString(string str, int count) {
            // Throws FormatException if the attribute is not an integer string.
            int i = int.Parse(str) + count;
            return i.ToString();
        }

        /// <summary>
        /// Adds count to indexAttr on every child of parentXmlNode, other than newXmlNode, whose
        /// index is at least from. It then writes size into the split window's sizeAttr. Because it
        /// reads the parentXmlNode field, it works only after Execute has set it.
        /// </summary>
        private void shiftSiblings(string indexAttr, string sizeAttr, int from, int count, string size) {
            foreach (XmlNode tmpNode in parentXmlNode.ChildNodes) {
                // The identity check matters in Redo, where the clone is already attached and its
                // index lies inside the shifted range.
                if (tmpNode != newXmlNode && int.Parse(tmpNode.Attributes[indexAttr].Value) >= from) {
                    tmpNode.Attributes[indexAttr].Value = getNewString(tmpNode.Attributes[indexAttr].Value, count);
                }
            }
            // Only the window's size is rewritten. The clone's size stays as Execute set it, since
            // the clone is attached or detached as a whole.
            xmlNode.Attributes[sizeAttr].Value = size;
        }

        /// <summary>
        /// This parameter also receives the current panel. Here the percentage is measured against
        /// the panel's own width or height, not its parent's.
        /// </summary>
        private void setSubXmlNodeAttributes(CustomPanel parentPanel, Point point) {
            newXmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "splitterWndFrames", "");
            // xmlAtt is reused as a variable. The first attribute created is rowCount in both
            // branches, and a fresh colCount attribute is then created for the second value.
            XmlAttribute xmlAtt = xmlDoc.CreateAttribute("rowCount");
            if (addControlStyle == DockStyle.Left || addControlStyle == DockStyle.Right) {
                xmlAtt.Value = "1";
                newXmlNode.Attributes.Append(xmlAtt);
                xmlAtt = xmlDoc.CreateAttribute("colCount");
                xmlAtt.Value = "2";
                newXmlNode.Attributes.Append(xmlAtt);

                XmlNode newChildNode = getDefaultChildNode();
                // Child ids are the panel's wndID followed by "_01" and "_02"; WndID is not used
                // in this method.
                newChildNode.Attributes["wndID"].Value = parentPanel.ObjectXmlNode.Attributes["wndID"].Value + "_01";
                // Integer division truncates here, and the second child gets the complement, so
                // the two widths always sum to 100. For example, X=130 with width 400 gives 32%
                // and 68%.
                newChildNode.Attributes["colWidth"].Value = Tools.ChangeIntToPercent(point.X * 100 / parentPanel.Width);
                newXmlNode.AppendChild(newChildNode);

                newChildNode = getDefaultChildNode();
                newChildNode.Attributes["wndID"].Value = parentPanel.ObjectXmlNode.Attributes["wndID"].Value + "_02";
                // Only the second child moves off index 0. Both children keep the other axis at
                // 100% from getDefaultChildNode.
                newChildNode.Attributes["colIndex"].Value = "1";
                newChildNode.Attributes["colWidth"].Value = string.Format("{0}%", 100 - point.X * 100 / parentPanel.Width);
                newXmlNode.AppendChild(newChildNode);

                // The frame goes under the panel's ObjectXmlNode, while Undo and Redo use
                // parentXmlNode, which Execute set to xmlNode for this case.
                parentPanel.ObjectXmlNode.AppendChild(newXmlNode);

            } else {
                // The row variant builds two rows in one column, with the same child naming and
                // truncating split as the column case.
                xmlAtt.Value = "2";
                newXmlNode.Attributes.Append(xmlAtt);
                xmlAtt = xmlDoc.CreateAttribute("colCount");
                xmlAtt.Value = "1";
                newXmlNode.Attributes.Append(xmlAtt);
                XmlNode newChildNode = getDefaultChildNode();
                newChildNode.Attributes["wndID"].Value = parentPanel.ObjectXmlNode.Attributes["wndID"].Value + "_01";
                // Same truncating split vertically. For example, Y=50 with height 300 gives 16%
                // and 84%.
                newChildNode.Attributes["rowHeight"].Value = Tools.ChangeIntToPercent(point.Y * 100 / parentPanel.Height);
                newXmlNode.AppendChild(newChildNode);

                newChildNode = getDefaultChildNode();
                newChildNode.Attributes["wndID"].Value = parentPanel.ObjectXmlNode.Attributes["wndID"].Value + "_02";
                newChildNode.Attributes["rowIndex"].Value = "1";
                newChildNode.Attributes["rowHeight"].Value = string.Format("{0}%", 100 - point.Y * 100 / parentPanel.Height);
                newXmlNode.AppendChild(newChildNode);
                parentPanel.ObjectXmlNode.AppendChild(newXmlNode);
            }

        }

        /// <summary>
        /// Each call creates a new detached element in xmlDoc, and nothing is attached until the
        /// caller appends it.
        /// </summary>
        private XmlNode getDefaultChildNode() {
            // Default window that fills its whole cell at row 0, column 0. wndID starts empty
            // until the caller sets it.
            XmlNode returnNode = xmlDoc.CreateNode(XmlNodeType.Element, "splitterWnd", "");
            XmlAttribute xmlAtt = xmlDoc.CreateAttribute("wndID");
            returnNode.Attributes.Append(xmlAtt);
            xmlAtt = xmlDoc.CreateAttribute("rowIndex");
            xmlAtt.Value = "0";
            returnNode.Attributes.Append(xmlAtt);
            xmlAtt = xmlDoc.CreateAttribute("colIndex");
            xmlAtt.Value = "0";
            returnNode.Attributes.Append(xmlAtt);
            xmlAtt = xmlDoc.CreateAttribute("rowHeight");
            xmlAtt.Value = "100%";
            returnNode.Attributes.Append(xmlAtt);
            xmlAtt = xmlDoc.CreateAttribute("colWidth");
            xmlAtt.Value = "100%";
            returnNode.Attributes.Append(xmlAtt);

            return returnNode;
        }
    }
}
