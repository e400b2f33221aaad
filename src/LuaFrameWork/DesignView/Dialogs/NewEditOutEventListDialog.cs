/*
 * Shows each Event child of the workspace's OutEventList node as a grid row and keeps that node in
 * the row's Tag. On OK, Apply checks that every name is filled in and unique. It then writes each
 * row into its node, appending a new Event for rows that have none, and removes Event nodes whose
 * rows were deleted. The list node is fetched from the XmlHandler each time it is used. If the
 * node is missing, the grid loads empty and OK refuses to close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    /// <summary>
    /// Edits the workspace's out-event list (the OutEventList element: one Event per interface
    /// event the layout answers). Each row is an Event's Name, EventID, PortfolioID, StrategyID,
    /// VersionID and KeyFieldIndex. OK writes the rows back in place: changed rows update their
    /// element (their FieldMap stays), removed rows drop theirs, new rows append an Event.
    /// Names must be unique and not blank.
    /// </summary>
    public class NewEditOutEventListDialog : NewBaseDialog
    {
        /// <summary>
        /// Column headers and XML child names both come from this array, so column i holds child
        /// Fields[i], and column 0 is the name that CheckNames validates.
        /// </summary>
        private static readonly string[] Fields = { "Name", "EventID", "PortfolioID", "StrategyID", "VersionID", "KeyFieldIndex" };
        private readonly DataGridView grid = new DataGridView();

        public NewEditOutEventListDialog()
        {
            Text = "编辑响应界面事件";
            ClientSize = new Size(640, 340);
            grid.Location = new Point(12, 12);
            grid.Size = new Size(616, 276);
            grid.AllowUserToAddRows = true;
            grid.AllowUserToDeleteRows = true;
            grid.RowHeadersWidth = 24;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string field in Fields)
            {
                grid.Columns.Add(field, field);
            }
            Controls.Add(grid);
            GraphDialogParts.AddOkCancel(this, Apply);
            Load += delegate { LoadEvents(); };
        }

        private static XmlNode ListNode
        {
            // Read fresh on every access, so the dialog works on whatever node the handler holds
            // at that moment.
            get { return XmlHandler.GetInstance4XML().OutEventListNode; }
        }

        private void LoadEvents()
        {
            grid.Rows.Clear();
            if (ListNode == null)
            {
                return;
            }
            foreach (XmlNode eventNode in ListNode.ChildNodes)
            {
                // Other children of the list node stay out of the grid and are not touched by
                // Apply.
                if (eventNode.Name != "Event")
                {
                    continue;
                }
                object[] values = new object[Fields.Length];
                for (int i = 0; i < Fields.Length; i++)
                {
                    values[i] = ChildText(eventNode, Fields[i]);
                }
                int index = grid.Rows.Add(values);
                // The Tag links the row to its element, so Apply updates that element in place
                // instead of adding a copy.
                grid.Rows[index].Tag = eventNode;
            }
        }

        /// <summary>The text of the first child whose name matches, ignoring case; empty when there is none.</summary>
        public static string ChildText(XmlNode parent, string name)
        {
            // Matching ignores case, so a child named "eventid" fills the EventID column.
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return child.InnerText;
                }
            }
            return string.Empty;
        }

        /// <summary>The first blank or repeated name, or null when all names are usable.</summary>
        public static string CheckNames(IEnumerable<string> names)
        {
            HashSet<string> seen = new HashSet<string>();
            foreach (string name in names)
            {
                // Names are trimmed before comparison, so " A" and "A" clash; after trimming the
                // comparison is case-sensitive, so "a" and "A" are both accepted.
                string trimmed = (name ?? string.Empty).Trim();
                if (trimmed.Length == 0)
                {
                    return "事件名称不能为空。";
                }
                if (!seen.Add(trimmed))
                {
                    return "事件名称 " + trimmed + " 重复。";
                }
            }
            return null;
        }

        private bool Apply()
        {
            // Commits a cell still being edited, so its text is included in the values read below.
            grid.EndEdit();
            if (ListNode == null)
            {
                MessageBox.Show(this, "当前布局没有 OutEventList 节点。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The empty placeholder row for new entries is skipped; it is neither checked nor
                // written.
                if (!row.IsNewRow)
                {
                    rows.Add(row);
                    names.Add(Convert.ToString(row.Cells[0].Value));
                }
            }
            // Validation runs before any write, so refused input leaves the XML exactly as it was.
            string error = CheckNames(names);
            if (error != null)
            {
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            XmlHandler handler = XmlHandler.GetInstance4XML();
            HashSet<XmlNode> kept = new HashSet<XmlNode>();
            foreach (DataGridViewRow row in rows)
            {
                // A row without a node, meaning one typed in this session, gets a new Event
                // element appended to the list.
                XmlNode eventNode = row.Tag as XmlNode ?? handler.AppendXmlNode("Event", ListNode);
                kept.Add(eventNode);
                for (int i = 0; i < Fields.Length; i++)
                {
                    // Convert.ToString turns a null cell into "", so an empty cell becomes an
                    // empty value.
                    string value = Convert.ToString(row.Cells[i].Value).Trim();
                    XmlNode existing = FindChild(eventNode, Fields[i]);
                    if (existing != null)
                    {
                        // An existing child is overwritten even with an empty value, while a
                        // missing child is created only when there is text for it. Children whose
                        // names are not in Fields, such as FieldMap, are never changed.
                        existing.InnerText = value;
                    }
                    else if (value.Length > 0)
                    {
                        handler.AppendXmlNode(Fields[i], value, eventNode);
                    }
                }
            }
            List<XmlNode> removed = new List<XmlNode>();
            // Deleted rows are found by difference: any Event not reached through a remaining row.
            // They are collected first, because removing children while enumerating ChildNodes
            // would disturb the loop.
            foreach (XmlNode eventNode in ListNode.ChildNodes)
            {
                if (eventNode.Name == "Event" && !kept.Contains(eventNode))
                {
                    removed.Add(eventNode);
                }
            }
            foreach (XmlNode eventNode in removed)
            {
                ListNode.RemoveChild(eventNode);
            }
            return true;
        }

        private static XmlNode FindChild(XmlNode parent, string name)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                // Uses the same case-insensitive match as ChildText, so Apply writes into the same
                // child the grid was filled from.
                if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return child;
                }
            }
            return null;
        }
    }
}
