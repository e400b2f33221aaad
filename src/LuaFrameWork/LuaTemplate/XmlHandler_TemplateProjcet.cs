using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LuaTemplate
{
    /// <summary>
    /// A group of templates offered in the new-project dialog. Category is the dialog's key
    /// (TemplateProjectType, TemplateFileType, TemplateStrategyType); Type is what is created
    /// (project, sample, strategy, lua); Target is the Type of the templates listed under it.
    /// </summary>
    public class TemplateProjectType
    {
        public string Category { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string Target { get; set; }

        public string Description { get; set; }

        public string ImagePath { get; set; }
    }

    /// <summary>
    /// Reads the template groups (TemplateProjectType elements) of Template\Template.xml.
    /// </summary>
    public class XmlHandler_TemplateProjectType
    {
        private static readonly XmlHandler_TemplateProjectType instance = new XmlHandler_TemplateProjectType();

        public static XmlHandler_TemplateProjectType GetInstance()
        {
            return instance;
        }

        public List<TemplateProjectType> FindAll()
        {
            return FindAll(null);
        }

        public List<TemplateProjectType> FindAll(string category)
        {
            List<TemplateProjectType> result = new List<TemplateProjectType>();
            XmlNodeList nodes = XmlHandler_TemplateProjcet.GetInstance().GetXmlNodes(XmlHandler_TemplateProjcet.TemplateFile, "Template/TemplateProjectType");
            if (nodes == null) return result;
            foreach (XmlElement e in nodes)
            {
                if (category != null && e.GetAttribute("Category") != category) continue;
                result.Add(new TemplateProjectType
                {
                    Category = e.GetAttribute("Category"),
                    Name = e.GetAttribute("Name"),
                    Type = e.GetAttribute("Type"),
                    Target = e.GetAttribute("Target"),
                    Description = e.GetAttribute("Description"),
                    ImagePath = e.GetAttribute("ImagePath")
                });
            }
            return result;
        }

        public TemplateProjectType Find(string name)
        {
            return FindAll().Find(t => t.Name == name);
        }

        /// <summary>
        /// Adds the group, or updates the group of the same name.
        /// </summary>
        public void Save(TemplateProjectType type)
        {
            XmlHandler_TemplateProjcet.GetInstance().SaveElement("TemplateProjectType", type.Name, new Dictionary<string, string>
            {
                { "Category", type.Category }, { "Name", type.Name }, { "Type", type.Type }, { "Target", type.Target },
                { "Description", type.Description }, { "ImagePath", type.ImagePath ?? string.Empty }
            });
        }

        /// <summary>
        /// Removes the group of this name and its templates.
        /// </summary>
        public void Delete(string name)
        {
            XmlHandler_TemplateProjcet.GetInstance().Delete(name);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlHandler_TemplateProjcet.TemplateFile);
            foreach (XmlElement e in doc.SelectNodes("Template/TemplateProjectType"))
            {
                if (e.GetAttribute("Name") == name) e.ParentNode.RemoveChild(e);
            }
            doc.Save(XmlHandler_TemplateProjcet.TemplateFile);
        }
    }

    /// <summary>
    /// Reads and edits the templates (TemplateProject elements) of Template\Template.xml; also
    /// reads nodes of any XML file.
    /// </summary>
    public class XmlHandler_TemplateProjcet
    {
        private static readonly XmlHandler_TemplateProjcet instance = new XmlHandler_TemplateProjcet();

        public static string TemplateFile
        {
            get { return Application.StartupPath + "\\Template\\Template.xml"; }
        }

        public static XmlHandler_TemplateProjcet GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Nodes of the file matching the path; null when the file is missing.
        /// </summary>
        public XmlNodeList GetXmlNodes(string filePath, string nodePath)
        {
            if (!File.Exists(filePath)) return null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filePath);
            return doc.SelectNodes(nodePath);
        }

        /// <summary>
        /// Templates of one group (by the group's name).
        /// </summary>
        public List<TemplateProject> FindByType(string typeName)
        {
            return Find(e => e.GetAttribute("Group") == typeName);
        }

        /// <summary>
        /// Templates of the given Type in the named group.
        /// </summary>
        public List<TemplateProject> FindByType(string type, string typeName)
        {
            return Find(e => e.GetAttribute("Type") == type && e.GetAttribute("Group") == typeName);
        }

        public TemplateProject FindByName(string name)
        {
            List<TemplateProject> found = Find(e => e.GetAttribute("Name") == name);
            return found.Count > 0 ? found[0] : null;
        }

        /// <summary>
        /// The group (type name) of the named template; empty when there is none.
        /// </summary>
        public string GroupOf(string name)
        {
            XmlNodeList nodes = GetXmlNodes(TemplateFile, "Template/TemplateProject");
            if (nodes == null) return string.Empty;
            foreach (XmlElement e in nodes)
            {
                if (e.GetAttribute("Name") == name) return e.GetAttribute("Group");
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds the template to a group, or updates the template of the same name.
        /// </summary>
        public void Save(TemplateProject project, string group)
        {
            SaveElement("TemplateProject", project.Name, new Dictionary<string, string>
            {
                { "Group", group }, { "Type", project.Type }, { "Name", project.Name }, { "Folder", project.Folder },
                { "TemplateFile", project.TemplateFile }, { "Description", project.Description }, { "ImagePath", project.ImagePath ?? string.Empty }
            });
        }

        /// <summary>
        /// Sets the attributes of the element with this Name, appended when there is none.
        /// </summary>
        internal void SaveElement(string elementName, string name, Dictionary<string, string> attributes)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(TemplateFile);
            XmlElement element = null;
            foreach (XmlElement e in doc.SelectNodes("Template/" + elementName))
            {
                if (e.GetAttribute("Name") == name) element = e;
            }
            if (element == null)
            {
                element = doc.CreateElement(elementName);
                doc.DocumentElement.AppendChild(element);
            }
            foreach (KeyValuePair<string, string> attribute in attributes)
            {
                element.SetAttribute(attribute.Key, attribute.Value ?? string.Empty);
            }
            doc.Save(TemplateFile);
        }

        /// <summary>
        /// Removes the templates of a group, or the template, with this name.
        /// </summary>
        public void Delete(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(TemplateFile);
            foreach (XmlElement e in doc.SelectNodes("Template/TemplateProject"))
            {
                if (e.GetAttribute("Group") == name || e.GetAttribute("Name") == name) e.ParentNode.RemoveChild(e);
            }
            doc.Save(TemplateFile);
        }

        private List<TemplateProject> Find(System.Predicate<XmlElement> match)
        {
            List<TemplateProject> result = new List<TemplateProject>();
            XmlNodeList nodes = GetXmlNodes(TemplateFile, "Template/TemplateProject");
            if (nodes == null) return result;
            foreach (XmlElement e in nodes)
            {
                if (!match(e)) continue;
                result.Add(new TemplateProject
                {
                    Type = e.GetAttribute("Type"),
                    Name = e.GetAttribute("Name"),
                    Description = e.GetAttribute("Description"),
                    Folder = e.GetAttribute("Folder"),
                    TemplateFile = e.GetAttribute("TemplateFile"),
                    ImagePath = e.GetAttribute("ImagePath")
                });
            }
            return result;
        }
    }
}
