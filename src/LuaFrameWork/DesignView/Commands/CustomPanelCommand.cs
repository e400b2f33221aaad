/*
 * Undoable edits to a panel layout stored as XML. DeleteSubNodeCommand detaches a node and
 * remembers its parent so that Undo can reattach it. AddSubNodeCommand builds a new "sub" element
 * under WsXmlNode in the document returned by XmlHandler.GetInstance4XML() and reports panel names
 * to WorkSpaceManager. AddGraphCommand holds a chart and a Lay. Callers fill the properties before
 * Execute, and Undo and Redo reuse the node and names that Execute stored in fields instead of
 * working them out again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using UserDesign.SMGui.Common;

namespace DesignView.Commands
{
    public class DeleteSubNodeCommand : IBaseCommand
    {
        /// <summary>
        /// Execute records this because after RemoveChild the target's ParentNode is null, so Undo
        /// could not otherwise find where the node came from.
        /// </summary>
        private XmlNode parentNode;
        private XmlNode targetNode;

        public XmlNode TargetNode
        {
            set { targetNode = value; }
            get { return targetNode; }
        }

        public void Execute()
        {

            // A detached target is skipped, so on a first run parentNode stays null and Undo does
            // nothing.
            if (targetNode != null && targetNode.ParentNode != null)
            {
                parentNode = targetNode.ParentNode;
                parentNode.RemoveChild(targetNode);
            }
        }
        public void Undo()
        {
            if (targetNode != null && parentNode != null)
            {
                // AppendChild puts the node back as the last child of parentNode, whatever its
                // position among its siblings was before.
                parentNode.AppendChild(targetNode);
            }
        }
        public void Redo()
        {
            // After Undo, targetNode.ParentNode is parentNode again, so repeating Execute removes
            // the same node once more.
            Execute();
        }
    }

    public class AddSubNodeCommand : IBaseCommand
    {
        /// <summary>
        /// Taken once when the command is constructed. Nodes created here can only be appended
        /// under a parent from the same document, so WsXmlNode must belong to it.
        /// </summary>
        private XmlDocument xmlDoc = XmlHandler.GetInstance4XML().XmlDoc;
        /// <summary>
        /// Filled from currentPanel.Parent on the first Execute and not refreshed afterwards, even
        /// if CurrentPanel changes.
        /// </summary>
        private CustomPanel parentPanel;
        private List<string> newSubNames;
        private XmlNode newXmlNode;
        private XmlNode wsXmlNode;
        private DockStyle addControlStyle;
        private CustomPanel currentPanel;
        private string wndID;
        private WorkSpaceManager workSpaceManager;
        /// <summary>
        /// Holds the second name from a split. It stays empty when only a sibling is added, and
        /// Undo and Redo then skip their UpdateSubInfo call.
        /// </summary>
        private string newValue = string.Empty;

        public List<string> NewSubNames
        {
            set { newSubNames = value; }
            get { return newSubNames; }
        }

        public XmlNode WsXmlNode
        {
            set { wsXmlNode = value; }
            get { return wsXmlNode; }
        }

        public DockStyle AddControlStyle
        {
            set { addControlStyle = value; }
            get { return addControlStyle; }
        }

        public CustomPanel CurrentPanel
        {
            set { currentPanel = value; }
            get { return currentPanel; }
        }

        public string WndID
        {
            set { wndID = value; }
            get { return wndID; }
        }

        public WorkSpaceManager WorkSpaceManager
        {
            set { workSpaceManager = value; }
            get { return workSpaceManager; }
        }



        public void Execute()
        {

            // currentPanel.Parent must be a CustomPanel; otherwise parentPanel stays null and
            // reading SubDockStyle throws.
            if (parentPanel == null)
                parentPanel = currentPanel.Parent as CustomPanel;
            if (newSubNames == null)
            {
                newSubNames = new List<string>();
            }
            // If the new control docks along the same axis as the parent's SubDockStyle, one
            // sibling named WndID is added. A crosswise style splits the current panel into names
            // ending "_01" and "_02" instead.
            if (parentPanel.SubDockStyle == DockStyle.Top)
            {
                if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom)
                {
                    newXmlNode = getNewSubNode(wndID);
                    newSubNames.Add(wndID);
                    workSpaceManager.UpdateSubInfo(wndID, wndID, currentPanel.BackColor, newXmlNode);

                }
                else
                {
                    // Worked example: if the wndID attribute is "A" and the style is Left, a new
                    // node "A_01" is created, UpdateSubInfo receives currentPanel.Name and "A_02",
                    // and newValue becomes "A_02". Any other crosswise style reverses this: the
                    // new node is "A_02" and newValue is "A_01".
                    string currParentName = currentPanel.ObjectXmlNode.Attributes["wndID"].Value;
                    if (addControlStyle == DockStyle.Left)
                    {
                        newXmlNode = getNewSubNode(currParentName + "_01");
                        workSpaceManager.UpdateSubInfo(currParentName + "_01", currParentName + "_01", currentPanel.BackColor, newXmlNode);
                        workSpaceManager.UpdateSubInfo(currentPanel.Name, currParentName + "_02", currentPanel.BackColor, null);
                        newValue = currParentName + "_02";
                    }
                    else
                    {
                        workSpaceManager.UpdateSubInfo(currentPanel.Name, currParentName + "_01", currentPanel.BackColor, null);
                        newXmlNode = getNewSubNode(currParentName + "_02");
                        workSpaceManager.UpdateSubInfo(currParentName + "_02", currParentName + "_02", currentPanel.BackColor, newXmlNode);
                        newValue = currParentName + "_01";

                    }
                    // Both halves are recorded whichever side the new node took. The list is never
                    // cleared, so repeated Execute calls keep appending to it.
                    newSubNames.Add(currParentName + "_01");
                    newSubNames.Add(currParentName + "_02");
                }
            }
            else
            {
                // Mirror of the Top branch with the axes swapped: Left or Right adds a sibling,
                // Top creates the new "_01", and any other style creates the new "_02".
                if (addControlStyle == DockStyle.Left || addControlStyle == DockStyle.Right)
                {
                    newXmlNode = getNewSubNode(wndID);
                    newSubNames.Add(wndID);
                    workSpaceManager.UpdateSubInfo(wndID, wndID, currentPanel.BackColor, newXmlNode);
                }
                else
                {
                    string currParentName = currentPanel.ObjectXmlNode.Attributes["wndID"].Value;
                    if (addControlStyle == DockStyle.Top)
                    {
                        newXmlNode = getNewSubNode(currParentName + "_01");
                        workSpaceManager.UpdateSubInfo(currParentName + "_01", currParentName + "_01", currentPanel.BackColor, newXmlNode);
                        workSpaceManager.UpdateSubInfo(currentPanel.Name, currParentName + "_02", currentPanel.BackColor, null);
                        newValue = currParentName + "_02";
                    }
                    else
                    {
                        workSpaceManager.UpdateSubInfo(currentPanel.Name, currParentName + "_01", currentPanel.BackColor, null);
                        newXmlNode = getNewSubNode(currParentName + "_02");
                        workSpaceManager.UpdateSubInfo(currParentName + "_02", currParentName + "_02", currentPanel.BackColor, newXmlNode);
                        newValue = currParentName + "_01";
                    }

                    newSubNames.Add(currParentName + "_01");
                    newSubNames.Add(currParentName + "_02");
                }
            }
        }


        public void Undo()
        {
            // getNewSubNode already appended newXmlNode under wsXmlNode during Execute, so this
            // takes it back out of that same parent.
            wsXmlNode.RemoveChild(newXmlNode);
            if (newValue != string.Empty)
            {
                // Passes the two names in the reverse order of Execute's call.
                workSpaceManager.UpdateSubInfo(newValue, currentPanel.Name, currentPanel.BackColor, null);
            }

        }
        public void Redo()
        {
            wsXmlNode.AppendChild(newXmlNode);
            if (newValue != string.Empty)
            {
                // Repeats Execute's name call in its original order, reusing the stored node
                // instead of building a new one.
                workSpaceManager.UpdateSubInfo(currentPanel.Name, newValue, currentPanel.BackColor, null);
            }

        }

        private XmlNode getNewSubNode(string name)
        {
            // Produces a "sub" element with five children in a fixed order. splitterWndID and
            // subID both get name, zorder is empty and visibleSetting is "1".
            XmlNode subNode = xmlDoc.CreateNode(XmlNodeType.Element, "sub", "");

            AppendNode("splitterWndID", name, subNode);
            AppendNode("bgColor", ColorHandler.WriteColor(currentPanel.BackColor), subNode);
            AppendNode("subID", name, subNode);
            AppendNode("zorder", "", subNode);
            AppendNode("visibleSetting", "1", subNode);

            // The node is attached here, before Execute hands it to UpdateSubInfo, and Undo relies
            // on finding it under wsXmlNode.
            wsXmlNode.AppendChild(subNode);
            return subNode;
        }

        /// <summary>
        /// prefix becomes the element's local name, not a namespace prefix. A null text leaves the
        /// element empty.
        /// </summary>
        private void AppendNode(object prefix, object text, XmlNode parentElem)
        {
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, prefix.ToString(), "");
            if (text != null)
                xmlNode.InnerText = text.ToString();
            parentElem.AppendChild(xmlNode);
        }

        private string getWndID()
        {
            string name = string.Empty;
            // From the SubPanelDic keys, this keeps those with the same number of '_' parts and
            // the same text before the last '_' as currentPanel.Name, and picks the greatest by
            // string comparison. For example, with "A_01" current and keys "A_01" and "A_02", it
            // picks "A_02" and returns "A_03".
            foreach (string subName in workSpaceManager.FormSubInfo.SubPanelDic.Keys)
            {
                int subNameIndex = subName.Split(new char[] { '_' }).Length;
                int currentPanelNameIndex = currentPanel.Name.Split(new char[] { '_' }).Length;
                if (subNameIndex == currentPanelNameIndex && subName.Substring(0, subName.LastIndexOf('_')) == currentPanel.Name.Substring(0, currentPanel.Name.LastIndexOf('_')))
                {
                    name = name.CompareTo(subName) > 0 ? name : subName;
                }
            }
            // At least one key must match. With none, name is empty, LastIndexOf gives -1 and
            // Substring throws.
            string parentName = name.Substring(0, name.LastIndexOf("_"));
            int nextSuffix = int.Parse(name.Substring(name.LastIndexOf("_") + 1)) + 1;
            // "D2" pads the suffix to two digits, so 3 becomes "03".
            name = parentName + "_" + nextSuffix.ToString("D2");

            return name;
        }

    }

    public class AddGraphCommand : IBaseCommand
    {
        private ChartGraphObj chartGraph;
        private Lay lay; 

        public ChartGraphObj ChartGraph
        {
            get { return chartGraph; }
            set { chartGraph = value; }
        }

        public Lay Lay
        {
            get { return lay; }
            set { lay = value; }
        }

        public void Execute()
        {


        }

        /// <summary>
        /// Returns one more than the largest LayID in chartGraph.RelateSub.Lay, or 0 if the list is
        /// empty. For example, IDs 0, 3 and 1 give 4.
        /// </summary>
        private int getSuitableLayId()
        {
            int index = 0;
            foreach (Lay lay in chartGraph.RelateSub.Lay)
            {
                if (lay.LayID >= index)
                {
                    index = lay.LayID + 1;
                }
            }
            return index;
        }

        public void Undo()
        {
            
        }
        public void Redo()
        {
            
        }

    }


}
