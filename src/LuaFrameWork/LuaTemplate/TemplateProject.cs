/*
 * Plain data holder for one project template: its type, name, description, folder, template file
 * and image path. Each value has a get/set property over a private field, and a setter stores the
 * value as given.
 */
using System;

namespace LuaTemplate
{
    public class TemplateProject
    {
        private string type = string.Empty;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private string name = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string description = string.Empty;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string folder = string.Empty;

        public string Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        private string templateFile = string.Empty;

        public string TemplateFile
        {
            get { return templateFile; }
            set { templateFile = value; }
        }

        /// <summary>
        /// Unlike the other fields, imagePath has no initializer, so ImagePath returns null until
        /// it is set, while the rest start as empty strings.
        /// </summary>
        private string imagePath;

        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }
    }
}
