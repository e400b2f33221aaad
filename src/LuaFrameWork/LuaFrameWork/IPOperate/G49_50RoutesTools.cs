/*
 * Builds and sends the client's network identity for a connected session. GetRouteInfo combines
 * the local IPv4 address from the native helper, that address's MAC, an ICMP route trace toward
 * CallBackClass.HostIp and a hardware serial number into one semicolon-separated string. It caches
 * that string in static fields and records whether ping judged client and server to be on one
 * network. routesFilePath, DeleteRoute and WriteRoute manage a local route file whose location
 * ClientConfig.xml may override, and readRoutesFile joins that file's lines. sendReceiveMsg posts
 * a route string as a G49 message and reports whether the reply accepted it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using log4net;
using System.Reflection;
using System.Net;
using System.IO;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.IPOperate
{
    public class G49_50RoutesTools
    {
        /// <summary>
        /// XPath evaluated against ClientConfig.xml; only the text of the first matching node is
        /// read.
        /// </summary>
        private const string ROUTES_INFO = "SOHS/Routes_Info";

        /// <summary>
        /// Returns Route.txt beside the executable unless the first SOHS/Routes_Info node holds
        /// non-empty text, in which case that text is used as given. XmlDocument.Load throws when
        /// ClientConfig.xml is missing, so callers get an exception rather than the default path.
        /// </summary>
        public string routesFilePath()
        {
            //判断ClientConfig.xml是否赋值路由文件路径
            //获得文件路径
            string filePath = Application.StartupPath + "\\Route.txt";
            XmlDocument xml = new XmlDocument();
            // With no resolver the document loads without fetching external entities or DTDs.
            xml.XmlResolver = null;
            xml.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList route = xml.SelectNodes(ROUTES_INFO);
            if (route.Count > 0)
            {
                filePath = route[0].InnerText;
            }
            // An empty Routes_Info element yields "", so the default path is restored here.
            if (filePath == null || filePath.Length < 1)
            {
                filePath = Application.StartupPath + "\\Route.txt";
            }

            return filePath;
        }

        /// <summary>
        /// Removes the file if present and does nothing when it is absent. A read-only file is
        /// first reset to Normal because File.Delete refuses read-only files. The check looks for
        /// the text "ReadOnly" in the string form of the attribute flags, e.g. "ReadOnly, Archive".
        /// </summary>
        public void DeleteRoute(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);

            if (fileInfo.Exists == true)
            {
                if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                {
                    fileInfo.Attributes = FileAttributes.Normal;
                }
                File.Delete(filePath);
            }
        }

        //新增routes到本地
        public bool WriteRoute(string constr)
        {
            //获得文件路径
            string filePath = routesFilePath();                        

            //删除现有路由文件
            DeleteRoute(filePath);
            // The old file was deleted first, so the new file holds only the single line returned
            // by CommonClass.GetRouteInfo. The method returns true on every path that does not
            // throw; IO errors propagate to the caller.
            string sendRoute=CommonClass.GetRouteInfo(constr); //发送的路由字符串
            using (StreamWriter fileInfo = new StreamWriter(filePath))
            {
                fileInfo.WriteLine(sendRoute);
            }
            return true;

        }


        #region 取得路由包设置的路由信息和计算机信息
        /// <summary>
        /// 取得路由信息
        /// </summary>
        volatile static string m_RouteInfoStr = string.Empty;
        /// <summary>
        /// Overwritten from ping.ClientAndServerIsInOneNet each time the route string is rebuilt;
        /// stays true until the first rebuild.
        /// </summary>
        volatile static bool m_ClientAndServerIsInOneNet = true; //客户端服务器端是否在一个网内
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Serializes rebuilding of the route string across threads.
        /// </summary>
        static volatile object m_objLock4GetRouteInfo = new object();
        public static string GetRouteInfo()
        {
            log.Info("Call GetRouteInfo");
            if (!string.IsNullOrEmpty(m_RouteInfoStr)) return m_RouteInfoStr;
            lock (m_objLock4GetRouteInfo)
            {
                log.Info("Call GetRouteInfo, get route info");
                if (CallBackClass.IsConnectState && CallBackClass.HostIp != null && CallBackClass.HostIp.Length > 0)
                {
                    string localIPStr = GetLocalIPV4IP();
                    // An empty string from the native lookup falls back to the first address DNS
                    // returns for this machine's host name.
                    if (localIPStr == "")
                    {
                        localIPStr = Dns.GetHostAddresses(Dns.GetHostName())[0].ToString();
                    }

                    string macAdd = IPOperation.GetMac(localIPStr);
                    ICMPPing ping = new ICMPPing();
                    CallBackClass.HostIp.Trim();

                    IPAddress hostIP = null;
                    log.InfoFormat("to parse ip:{0}", CallBackClass.HostIp);
                    // HostIp may be a literal address or a host name. A parse failure leads to a
                    // DNS lookup, and the first resolved address is used. If DNS returns no
                    // addresses, hostIP stays null and is passed to Ping as is; a DNS exception
                    // propagates out of this method.
                    try
                    {
                        hostIP = IPAddress.Parse(CallBackClass.HostIp.Trim());
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        log.InfoFormat("CallBackClass.HostIp:{0}",CallBackClass.HostIp.Trim());
                        //如果输入的是域名的话，则转换IP
                        IPAddress[] ips = Dns.GetHostAddresses(CallBackClass.HostIp.Trim());
                        if (ips.Length > 0)
                        {
                            hostIP = ips[0];
                            log.Info("new dest ip addr" + hostIP.ToString());
                            string tmpip = hostIP.ToString();
                        }
                        else
                        {
                            log.Info("can not parse ipaddress");
                        }
                    }
                    // Ping also sets ClientAndServerIsInOneNet, which is copied right after this
                    // call.
                    ArrayList routeList = ping.Ping(hostIP, localIPStr);
                    



                    m_ClientAndServerIsInOneNet = ping.ClientAndServerIsInOneNet;

                    
                    // A trace whose last entry equals the configured server address has that entry
                    // removed, because the server is appended separately through allipstr.
                    // ArrayList.Remove drops the first equal entry.
                    if (routeList.Count > 0 && routeList[routeList.Count - 1].ToString() == CallBackClass.HostIp)
                    {
                        routeList.Remove(CallBackClass.HostIp);
                    }

                    SystemInfo systemInfo = new SystemInfo();
                    string hardID = SystemFile.DeviceID.GetSerialNumber(0);

                    // Suffix placed after all route entries: a comma, the server address as
                    // configured, then the hardware id.
                    string allipstr = string.Format(",{0};HdID={1}", CallBackClass.HostIp, hardID);	//所有ip地址 路由一个字段xx;yy的格式

                    StringBuilder sb = new StringBuilder();
                    //如果都丢包则客户端地址为=本机IP	本机的mac地址
                    sb.Append(string.Format("MacAddress={0};", macAdd));


                    //1.路由包 客户端自己的ip地址     mac地址
                    //2.路由包 倒数第2个ip地址        mac地址
                    if (routeList.Count == 0)
                    {
                        sb.Append(string.Format("LocalIP={0};", localIPStr));
                    }
                    else if (routeList.Count > 0)
                    {
                        string LocalIp = routeList[routeList.Count - 1].ToString();
                        if (LocalIp == ",")
                        {
                            if (routeList.Count > 1)
                            {
                                LocalIp = routeList[routeList.Count - 2].ToString();
                            }
                            else
                            {
                                LocalIp = localIPStr;
                            }
                        }

                        if (ping.IsLocalNetAddr(LocalIp))
                        {
                            //如果客户端的计算机ip地址为自己网内的一个ip地址,则其本地地址需要使用本机的一个地址(发送时一个公网的地址),而不是该网内的内网IP地址
                            sb.Append(string.Format("LocalIP={0};", localIPStr));
                        }
                        else
                        {
                            sb.Append(string.Format("LocalIP={0};", LocalIp));
                        }
                    }

                    int sendRouteCount = 2;	//发送的路由list长度
                    sb.Append("Route=");



                    // With an empty trace, the machine's own address becomes the only route entry.
                    if (routeList.Count == 0)
                    {
                        //如果路由都丢包
                        //发送服务器的地址
                        routeList.Add(localIPStr);
                    }
                    foreach (string route in routeList)
                    {
                        sendRouteCount++;
                        // Entries containing '*' are skipped. An entry is appended only while the
                        // built length plus the entry plus twice the suffix length stays under
                        // 1000 characters. Entries are concatenated with no separator added here.
                        if (route.Contains("*") == false && sb.Length + route.Length + allipstr.Length + allipstr.Length < 1000)
                        {
                            string address = route;

                            //计算机的路由地址 = 路由包内某一个ip地址 + mac地址

                            //一台计算机的mac地址（一块网卡只有一个mac地址）
                            //	字符串形式为： aa-bb-cc-dd-ee-ff
                            sb.Append(address);
                        }
                    }
                    sb.Append(allipstr);
                    log.InfoFormat("RouteInfo:{0}", sb.ToString());
                    // Cached only on this path; once non-empty, the early return keeps it for the
                    // life of the process.
                    m_RouteInfoStr = sb.ToString();
                    return m_RouteInfoStr;
                }
            }
            m_RouteInfoStr = "";

            return m_RouteInfoStr;
        }

        /// <summary>
        /// Delegates to the native helper and logs the result; GetRouteInfo treats an empty string
        /// as "not found".
        /// </summary>
        public static string GetLocalIPV4IP()
        {
            string ipStr = MethodFormCppDll.GetLocalIPAddress();
            log.InfoFormat("LocalIp :{0}", ipStr);
            return ipStr;
        }
        #endregion


        /// <summary>
        /// 判断路由是否连通
        /// </summary>
        /// <returns></returns>
        public static bool IsClientAndServerIsInOneNet()
        {
            log.Info("Call IsClientAndServerIsInOneNet");
            // Building the route string runs the ping that sets the flag. If the session is not
            // connected, the flag keeps its previous value, initially true.
            if (string.IsNullOrEmpty(m_RouteInfoStr))
            {
                GetRouteInfo();
            }
            return m_ClientAndServerIsInOneNet;
        }

        /// <summary>
        /// Returns "" when the file is missing; otherwise returns every line followed by ';'. For
        /// example, lines "a" and "b" give "a;b;".
        /// </summary>
        public string readRoutesFile(string filePath)
        {
            string fromFileString = "";
            //如果该文件存在则读取
            if (File.Exists(filePath))
            {
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                //使用StreamReader类来读取文件
                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                string strLine = sr.ReadLine();
                while (strLine != null)
                {
                    fromFileString = fromFileString + strLine + ";";

                    strLine = sr.ReadLine();
                }
                sr.Close();
            }
            return fromFileString;
        }

        /// <summary>
        /// Returns true only when connected and the G49 reply has ResponseType "1". A null reply,
        /// any other response type or an exception yields false.
        /// </summary>
        public bool sendReceiveMsg(IntPtr session, string routes)
        {
            if (!CallBackClass.IsConnectState)
            {
                return false;
            }
            bool isSuccess = false;
            try
            {
                G49 sendMsg = new G49();
                sendMsg.MessageType = "G49";

                sendMsg.Details = routes;

                sendMsg.SendMsg();
                //收到响应数据
                sendMsg = sendMsg.GetResponse() as G49;
                if (sendMsg == null)
                {
                    return false;
                }
                if (sendMsg.ResponseType != "1")
                {
                    //取得命令执行结果
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
                isSuccess = false;
            }
            return isSuccess;
        }
    }
}
