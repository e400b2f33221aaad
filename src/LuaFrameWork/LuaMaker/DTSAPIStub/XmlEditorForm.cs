/*
 * Edits an XML file as plain text. LoadXml remembers the path and reads the file as UTF-8 into a
 * multiline box. The toolbar button runs Save, which parses the text with XmlDocument and writes
 * it back as UTF-8 only when parsing succeeds.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace LuaMaker.DTSAPIStub
{
    /// <summary>
    /// Shows an XML file for editing; saving checks that the text is well-formed XML.
    /// </summary>
    public class XmlEditorForm : Form
    {
        private readonly TextBox txtXml = new TextBox();
        private readonly ToolStrip toolStrip = new ToolStrip();
        private string filePath;

        public XmlEditorForm()
        {
            Text = "XML";
            Width = 640;
            Height = 480;
            txtXml.Multiline = true;
            txtXml.ScrollBars = ScrollBars.Both;
            txtXml.WordWrap = false;
            txtXml.Dock = DockStyle.Fill;
            toolStrip.Items.Add("保存", null, delegate { Save(); });
            Controls.Add(txtXml);
            // The tool strip is added after the Fill-docked box, so it is docked first and the box
            // fills the space below it.
            Controls.Add(toolStrip);
        }

        public void LoadXml(string path)
        {
            filePath = path;
            Text = path;
            // A path that does not exist yet opens an empty box, and Save creates the file once
            // valid XML is entered.
            txtXml.Text = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : string.Empty;
        }

        private void Save()
        {
            // Before LoadXml is called there is no path, so saving does nothing.
            if (string.IsNullOrEmpty(filePath)) return;
            try
            {
                new XmlDocument().LoadXml(txtXml.Text);
            }
            catch (XmlException ex)
            {
                MessageBox.Show(this, ex.Message, "XML错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            File.WriteAllText(filePath, txtXml.Text, Encoding.UTF8);
        }
    }
}
