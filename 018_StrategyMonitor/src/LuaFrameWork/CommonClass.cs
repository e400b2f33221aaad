using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace LuaFrameWork
{
    /// <summary>
    /// Settings and helpers every program of the client shares: the edition and the server's
    /// database type, message-box titles, reject-reason texts, XML caches and the password hash.
    /// </summary>
    public class CommonClass
    {
        public static QuaveTro CurrentVersion = QuaveTro.DH_Client;
        public static ServerDataBaseType ServerDBType = ServerDataBaseType.SqlServer;
        public static string DtsMsgTitle = "DTS";

        /// <summary>
        /// The text for a reject reason the server sends (Language/String.resx), or the reason
        /// itself when it has none.
        /// </summary>
        public static string getMappingString(string rejectReason)
        {
            string text = string.IsNullOrEmpty(rejectReason) ? null : Language.String.ResourceManager.GetString(rejectReason.Trim());
            return text ?? rejectReason;
        }

        /// <summary>
        /// True when the client runs without the DZH quote terminal (CommonConfig NoDZHMode = 1).
        /// </summary>
        public static bool IsNoDZHMode()
        {
            return GetCommonConfigMsg("NoDZHMode") == "1";
        }

        /// <summary>
        /// A value of Data\CommonConfig\CommonConfig.xml: the text of the element named key under
        /// its root; empty when the file or the element is missing.
        /// </summary>
        public static string GetCommonConfigMsg(string key)
        {
            string path = Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "Data"), "CommonConfig"), "CommonConfig.xml");
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(key);
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        /// <summary>
        /// The route a log-in went by, as written to Route.txt and passed on with -LoginRoute: the
        /// connection string the log-in dialog chose.
        /// </summary>
        public static string GetRouteInfo(string connectionStr)
        {
            return (connectionStr ?? string.Empty).Trim();
        }

        public static int GetOverTimeSecond()
        {
            return CallBackClass.GetOverTimeSecond();
        }

        public static void SetFormIcon(Form form)
        {
            Icon icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            if (icon != null)
            {
                form.Icon = icon;
            }
        }

        /// <summary>
        /// Closes the modal message box that another window opened over this one, if any.
        /// </summary>
        public static void CloseModelMessageBox(IntPtr owner)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal && form.Owner != null && form.Owner.Handle == owner)
                {
                    form.Close();
                    return;
                }
            }
        }

        /// <summary>
        /// The password as the server's user table keeps it: MD5, upper-case hex.
        /// </summary>
        public static string EncryptPassward(string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        public static void GetDataFromXML(XmlDocument doc, string path)
        {
            doc.XmlResolver = null;
            doc.Load(path);
        }

        public static void SetDataToXml(DataTable table, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            if (string.IsNullOrEmpty(table.TableName))
            {
                table.TableName = Path.GetFileNameWithoutExtension(path);
            }
            table.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// One row per node, one string column per attribute or child element name.
        /// </summary>
        public static DataTable parseXMLNodeList(XmlNodeList nodeList)
        {
            DataTable table = new DataTable();
            foreach (XmlNode node in nodeList)
            {
                DataRow row = table.NewRow();
                if (node.Attributes != null)
                {
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        SetCell(table, row, attribute.Name, attribute.Value);
                    }
                }
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        SetCell(table, row, child.Name, child.InnerText);
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private static void SetCell(DataTable table, DataRow row, string column, string value)
        {
            if (!table.Columns.Contains(column))
            {
                table.Columns.Add(column, typeof(string));
            }
            row[column] = value;
        }

        public static string ExtractShortFileName(string fileName)
        {
            return Path.GetFileName(fileName.Replace('\\', '/'));
        }

        public static string ExtractDirFromFileName(string fileName)
        {
            return Path.GetDirectoryName(fileName);
        }
    }
}
