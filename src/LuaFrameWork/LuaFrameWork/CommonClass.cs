using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using log4net;

namespace LuaFrameWork
{
    /// <summary>
    /// Settings and helpers every program of the client shares: the edition and the server's
    /// database type, message-box titles, reject-reason texts, XML caches and the password cipher.
    /// </summary>
    public class CommonClass
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommonClass));
        public const int WM_COPYDATA = 0x4A;
        public static QuaveTro CurrentVersion = QuaveTro.DH_Client;
        public static ServerDataBaseType ServerDBType = ServerDataBaseType.SqlServer;
        /// <summary>
        /// The mode the launcher (DTSUpgrade) was started in (its -C switch).
        /// </summary>
        public static ClientMode ClientMode;
        public static string DtsMsgTitle = "DTS";
        public static string RalmedexMsgTitle = "DTS";
        public static string LoginTitle = "DTS";
        public static string LogoTitle = "DTS";
        /// <summary>
        /// "0" for a log-in with a DTS account, "1" with an investor account.
        /// </summary>
        public static string LoginRequestType = "0";
        /// <summary>
        /// The user's portfolios and strategies (DTSUserPortfolioStrategyTable), loaded once.
        /// </summary>
        public static DataTable PortfolioStrategyTable;

        /// <summary>
        /// Sets the titles of the edition this build is for (CurrentVersion).
        /// </summary>
        public static void InitVersion()
        {
            string edition = CurrentVersion.ToString();
            int separator = edition.IndexOf('_');
            string title = (separator > 0 ? edition.Substring(0, separator) : edition) + " DTS";
            DtsMsgTitle = title;
            RalmedexMsgTitle = title;
            LoginTitle = title;
            LogoTitle = title;
        }

        /// <summary>
        /// True for the index build of an edition (CommonConfig IndexVersion = 1).
        /// </summary>
        public static bool IsIndexVersion()
        {
            return GetCommonConfigMsg("IndexVersion") == "1";
        }

        /// <summary>
        /// The text for a reject reason the server sends (Language/String.resx), or the reason
        /// itself when it has none.
        /// </summary>
        public static string getMappingString(string rejectReason)
        {
            string mappedText = string.IsNullOrEmpty(rejectReason) ? null : Language.String.ResourceManager.GetString(rejectReason.Trim());
            return mappedText ?? rejectReason;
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
        /// The route a log-in went by, as written to Route.txt, kept in the log-in history and passed
        /// on with -LoginRoute: G49_50RoutesTools' "MacAddress=..;LocalIP=..;Route=..;HdID=.." once
        /// connected, before that the connection string the log-in dialog chose.
        /// </summary>
        public static string GetRouteInfo(string connectionStr)
        {
            string route = IPOperate.G49_50RoutesTools.GetRouteInfo();
            return route != "" ? route : (connectionStr ?? string.Empty).Trim();
        }

        public static int GetOverTimeSecond()
        {
            return CallBackClass.GetOverTimeSecond();
        }

        public static void SetFormIcon(Form form)
        {
            ResourceManager.Instance.SetFormIcon(form);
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
        /// The password as the client sends and the server keeps it (the key cipher of DTSTools).
        /// </summary>
        public static string EncryptPassward(string password)
        {
            return TestMonitor.Utils.DTSTools.EncryptPassward(password ?? string.Empty);
        }

        public static string DecryptPassword(string password)
        {
            return TestMonitor.Utils.DTSTools.DecryptPassword(password ?? string.Empty);
        }

        /// <summary>
        /// The MD5 of a file's bytes, lower-case hex; empty when the file is missing.
        /// </summary>
        public static string GetFileMD5(string path)
        {
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
            }
        }

        /// <summary>
        /// The first IPv4 address of this machine that is not the loopback one.
        /// </summary>
        public static string GetLocalIPV4IP()
        {
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address))
                {
                    return address.ToString();
                }
            }
            return IPAddress.Loopback.ToString();
        }

        /// <summary>
        /// True when the text holds no full-width (double-byte) character.
        /// </summary>
        public static bool IsBanJiao(string text)
        {
            foreach (char c in text ?? string.Empty)
            {
                if (c > 0xFF)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The round trip of one ping to the host in milliseconds; PingTimeout when it does not
        /// answer.
        /// </summary>
        public static int StartPing(IPAddress ip, string hostName)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(ip, PingTimeout);
                    if (reply.Status == IPStatus.Success)
                    {
                        return (int)reply.RoundtripTime;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InfoFormat("ping {0} ({1}): {2}", hostName, ip, ex.Message);
            }
            return PingTimeout;
        }

        public const int PingTimeout = 3000;

        /// <summary>
        /// Puts the servers of a connection ("ip:port:sslport;...|subjects") in order of their
        /// ping, the fastest first, so the log-in tries it first.
        /// </summary>
        public static string CheckLoginConnect(string hostName, string connectStr)
        {
            int bar = connectStr.IndexOf('|');
            string[] servers = (bar < 0 ? connectStr : connectStr.Substring(0, bar)).Split(';');
            if (servers.Length < 2)
            {
                return connectStr;
            }
            Dictionary<string, int> times = new Dictionary<string, int>();
            foreach (string server in servers)
            {
                int time = PingTimeout;
                try
                {
                    time = StartPing(Dns.GetHostAddresses(server.Split(':')[0])[0], hostName);
                }
                catch (Exception ex)
                {
                    log.InfoFormat("{0}: {1}", server, ex.Message);
                }
                times[server] = time;
            }
            List<string> ordered = new List<string>(servers);
            ordered.Sort((a, b) => times[a].CompareTo(times[b]));
            return string.Join(";", ordered.ToArray()) + (bar < 0 ? string.Empty : connectStr.Substring(bar));
        }

        public static void SetLoginImg(PictureBox pictureBox)
        {
            Image image = ResourceManager.Instance.GetImage("Login");
            if (image != null)
            {
                pictureBox.Image = image;
            }
        }

        public static void SetControlBarImg(SplitContainer splitContainer)
        {
            ResourceManager.Instance.SetControlBackgroundImage(splitContainer.Panel1, "ControlBar");
        }

        public static void GetDataFromXML(XmlDocument doc, string path)
        {
            doc.XmlResolver = null;
            doc.Load(path);
        }

        public static void SetDataToXml(DataTable table, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            DataAccess.Data.CommonData.SetDataToXml(table, path);   // the RecordList format GetDateTableData reads back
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
