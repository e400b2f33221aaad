/*
 * Loads XML files tolerantly, serves filtered rows from six static data tables once they exist,
 * and looks up strategy descriptors by name or GUID across three stores: the local and system
 * catalog XML files and the DTSSYSSS folder of .gds files. The catalog readers share one
 * reader-writer lock with the method that creates an empty local catalog. Reads, writes and lock
 * timeouts are counted in shared counters. Each strategy lookup tries its sources in a fixed order
 * and returns the first node whose name or GUID matches, or an empty StrategyNode if none does. It
 * also shows a connection-loss message one box at a time, and finds a running process started from
 * the same folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui.Utils;
using System.Diagnostics;
using StrategyStudio.Common;
using StrategyNode = LuaFrameWork.SMGui.Utils.StrategyNode;

namespace StrategyMonitor.SMGui.Utils
{
    public partial class DTSTools
    {
        /// <summary>
        /// 从xml文件中获取XML文件对象
        /// </summary>
        /// <param name="xmlDoc">XML文件对象</param>
        /// <param name="filePath">文件路径</param>
        public static void GetDataFromXML(System.Xml.XmlDocument xmlDoc, string filePath)
        {
            // Loading falls back in stages: a direct load first, and if the XML is malformed, the
            // raw text is reread and repaired, first by stripping control characters and then by
            // escaping bare ampersands. Only XmlException triggers the fallback, so a missing file
            // or an I/O error from this first load reaches the caller.
            try
            {
                xmlDoc.Load(filePath);
            }
            catch(System.Xml.XmlException)
            {
                try
                {
                    // The file is reread as UTF-8 text because the repair works on strings;
                    // FileShare.Read lets other readers keep the file open meanwhile.
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.UTF8))
                        {
                            string data = streamReader.ReadToEnd();
                            // Removes control characters that XML 1.0 forbids, so a stray 0x01
                            // inside a value no longer stops the parse.
                            data = RemoveInvalidCharFromXML(data);
                            System.IO.StringReader strReader = new System.IO.StringReader(data);
                            xmlDoc.Load(strReader);
                            strReader.Dispose();
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Getting here means stripping control characters was not enough. The third
                    // attempt rereads the raw text and only escapes ampersands, so the stripping
                    // does not carry over into it.
                    log.Error(ex);
                    try
                    {
                        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            using (StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.UTF8))
                            {
                                string data = streamReader.ReadToEnd();
                                // Turns bare ampersands into entity references, e.g. "A&B" becomes
                                // "A&amp;B".
                                data = Encode4XML(data);
                                System.IO.StringReader strReader = new System.IO.StringReader(data);
                                xmlDoc.Load(strReader);
                                strReader.Dispose();
                                log.Info("Encode success,get data");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure of the last attempt is only logged and the caller gets no
                        // exception, so callers should not assume xmlDoc now holds the file's
                        // content.
                        log.Error(e);
                    }
                }
            }
        }

        private static string RemoveInvalidCharFromXML(string xmlStr)
        {
            // The class covers 0x00–0x08, 0x0B, 0x0C and 0x0E–0x1F, so tab (0x09), line feed
            // (0x0A) and carriage return (0x0D) survive; e.g. "a\x01b\tc" becomes "ab\tc".
            string filteredXml = System.Text.RegularExpressions.Regex.Replace(xmlStr, @"[\x00-\x08\x0B-\x0C\x0E-\x1F]", "");
            
            return filteredXml;
        }

        private static string Encode4XML(string xmlStr)
        {
            //解决含有&符号的警告
            Regex re = new Regex("&(?![a-zA-Z]{2,6};|#[0-9]{2,4};)");

            string result = re.Replace(xmlStr, "&amp;");

            return result;
        }

        #region 搜索SM数据

        /// <summary>
        /// 搜索SM数据
        /// </summary>
        /// <param name="tableName">指定代码表IssueCode、热点板块表ProductMaster、品种代码表IssueMarket</param>
        /// <param name="condition">搜索条件</param>
        /// <returns></returns>
        public static DataRow[] QuerySMData(string tableName, string condition)
        {
            // The table name is matched without regard to case. The condition goes unchanged to
            // DataTable.Select, so it must be written in DataTable filter-expression syntax.
            log.InfoFormat("QuerySMData,{0},{1}", tableName, condition);
            DataRow[] res = null;
            string upperName = tableName.ToUpper();
            // Only these six names are served; any other name shows a message box and returns
            // null. A known name first blocks for up to 60 seconds until its table exists, and on
            // timeout a message box is shown and null is returned.
            if (upperName == "ISSUEMASTERTABLE" || upperName == "ISSUEMARKETTABLE" || upperName == "MARKETCODETABLE" || upperName == "INDEXHEADERTABLE" || upperName == "PRODUCTMASTERTABLE" || upperName == "PRICETICKTABLE")
            {
                if (!WaitForQuerySMData(60, DateTime.Now, tableName))
                {
                    BaseMessageBox.Show(string.Format("取{0}数据超时！", tableName));
                    return res;
                }
            }
            else
            {
                BaseMessageBox.Show(string.Format("{0}不支持查询！", tableName));
                return res;
            }

            // Select throws for a malformed expression or an unknown column. That is logged and
            // null is returned, so callers must handle null in three cases: an unsupported name, a
            // timeout and a bad condition. An empty array means a valid query with no matches.
            try
            {
                switch (tableName.ToUpper())
                {
                    case "ISSUEMASTERTABLE":
                        res = DtIssueCode.Select(condition);
                        break;
                    case "ISSUEMARKETTABLE":
                        res = DtIssueMarket.Select(condition);
                        break;
                    case "MARKETCODETABLE":
                        res = DtMarketCode.Select(condition);
                        break;
                    case "INDEXHEADERTABLE":
                        res = DtIndexHeadData.Select(condition);
                        break;
                    case "PRODUCTMASTERTABLE":
                        res = DtProductMaster.Select(condition);
                        break;
                    case "PRICETICKTABLE":
                        res = DtPriceTick.Select(condition);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error("QuerySMData 搜索异常", ex);
                return res;
            }

            // Every accepted name assigns res from its table, so here res holds the matches and
            // its Length is the count that is logged.
            log.InfoFormat("QuerySMData result:{0}",res.Length);
            return res;
        }

        /// <summary>
        /// 检测SMData数据表内容
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns>所需数据表是否已经填充</returns>
        private static bool CheckSMData(string tableName)
        {
            // Readiness means only that the table reference is non-null, so a table that exists
            // but has no rows yet counts as ready. Unknown names return false, which would make a
            // wait run until its timeout.
            switch (tableName.ToUpper())
            {
                case "ISSUEMASTERTABLE":
                    return (DtIssueCode != null);
                case "ISSUEMARKETTABLE":
                    return (DtIssueMarket != null);
                case "MARKETCODETABLE":
                    return (DtMarketCode != null);
                case "INDEXHEADERTABLE":
                    return (DtIndexHeadData != null);
                case "PRODUCTMASTERTABLE":
                    return (DtProductMaster != null);
                case "PRICETICKTABLE":
                    return (DtPriceTick != null);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 等待获取SM数据
        /// </summary>
        /// <param name="s">超时时间</param>
        /// <param name="dtStart">开始时间</param>
        /// <param name="tableName">需要等待填充的数据表</param>
        /// <returns></returns>
        private static bool WaitForQuerySMData(int s, DateTime dtStart, string tableName)
        {
            // Polls every 20 ms until the table is ready or more than s seconds have passed since
            // dtStart. Readiness is checked before the timeout, so a table that appears on the
            // last poll still counts. With s = 60 this is at most about 3000 polls.
            while (true)
            {   
                TimeSpan tsStop = DateTime.Now - dtStart;

                if (CheckSMData(tableName))
                {
                    break;
                }
                if (tsStop.TotalSeconds > s)
                {
                    return false;
                }
                Thread.Sleep(20);
                // On the thread named "UI" the loop pumps window messages, which keeps the window
                // responsive during the wait and lets message-driven work run. On other threads it
                // only sleeps.
                if (Thread.CurrentThread.Name == "UI")
                {
                    Application.DoEvents();
                }
            }
            return true;
        }
                
        #endregion

        /// <summary>
        /// 根据策略名称获取策略信息;优先返回系统策略
        /// </summary>
        /// <param name="strategyName"></param>
        /// <returns></returns>
        public static StrategyNode GetStrategyInfoByStrategyNameFirstSystem(string strategyName, bool blContainsSystemStrategy, bool isCheckDTSSS)
        {
            // Search order is the system catalog, then the local catalog, then the DTSSYSSS
            // folder; the two flags skip the first and last of these. When nothing matches, a new
            // empty StrategyNode is returned rather than null, so callers must test its fields.
            // Exceptions from the catalog readers, such as a lock timeout, propagate.
            if (blContainsSystemStrategy)
            {
                string systemStrategyPath = Application.StartupPath + "\\Data\\Navigator\\SystemStrategy.xml";
                // GetSystemStrategys throws when the system catalog is missing, so this existence
                // check turns that case into simply skipping this source.
                if (File.Exists(systemStrategyPath))
                {
                    List<StrategyNode> systemStrategyNode = null;

                    systemStrategyNode = GetSystemStrategys(systemStrategyPath, strategyName, "0");

                    foreach (StrategyNode node in systemStrategyNode)
                    {
                        // The readers' shortcut returns the node of a file whose file name
                        // matches, and that node may carry a different StrategyName. This
                        // comparison rejects such a node, and the search moves on to the next
                        // source.
                        if (node.StrategyName == strategyName)
                        {
                            return node;
                        }
                    }
                }
            }
            // 从本地策略文件获取策略

            string filePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\LocalStrategy.xml";
            // GetLocalStrategys creates an empty LocalStrategy.xml when it is absent, so even a
            // failed lookup can leave that file on disk.
            List<StrategyNode> srategyNodes = GetLocalStrategys(filePath, strategyName, "0");
            foreach (StrategyNode node in srategyNodes)
            {
                if (node.StrategyName == strategyName)
                {
                    return node;
                }
            }
            // 在系统策略里面查找(公式编辑器里面的策略)

            if (isCheckDTSSS)
            {
                string sysssFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\DTSSYSSS";
                // DTSSYSSS is a folder of loose .gds files and is scanned directly, with no
                // catalog file.
                List<StrategyNode> sysssNodes = GetDTSSysss(sysssFilePath, strategyName, "0");
                foreach (StrategyNode node in sysssNodes)
                {
                    if (node.StrategyName == strategyName)
                    {
                        return node;
                    }
                }
            }
            return new StrategyNode();
        }




        /// <summary>
        /// 根据策略名称获取策略信息；返回系统策略
        /// </summary>
        /// <param name="strategyName"></param>
        /// <returns></returns>
        public static StrategyNode GetStrategyInfoByStrategyName(string strategyName,bool blContainsSystemStrategy,bool isCheckDTSSS)
        {
            // Uses the same sources as GetStrategyInfoByStrategyNameFirstSystem, but the local
            // catalog wins: local first, then system (if blContainsSystemStrategy is set and the
            // file exists), then DTSSYSSS (if isCheckDTSSS is set). Each hit is logged with the
            // source it came from.
            log.InfoFormat("try to find strategy {0}",strategyName);
            // 从本地策略文件获取策略

            string filePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\LocalStrategy.xml";
            List<StrategyNode> srategyNodes = GetLocalStrategys(filePath, strategyName, "0");
            foreach (StrategyNode node in srategyNodes)
            {
                if (node.StrategyName == strategyName)
                {
                    log.Info("find strategy in local strategy base");
                    return node;
                }
            }

            // 在系统策略里面查找(公式编辑器里面的策略)

            if (blContainsSystemStrategy)
            {
                string systemFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\SystemStrategy.xml";
                if (File.Exists(systemFilePath))
                {
                    List<StrategyNode> sysssNodes = GetSystemStrategys(systemFilePath, strategyName, "0");
                    foreach (StrategyNode node in sysssNodes)
                    {
                        if (node.StrategyName == strategyName)
                        {
                            log.Info("find strategy in system strategy base");
                            return node;
                        }
                    }
                }
            }

            if (isCheckDTSSS)
            {
                string sysssFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\DTSSYSSS";
                List<StrategyNode> sysssNodes = GetDTSSysss(sysssFilePath, strategyName, "0");
                foreach (StrategyNode node in sysssNodes)
                {
                    if (node.StrategyName == strategyName)
                    {
                        log.Info("find strategy in \\DATA\\DTSSYSSS ");
                        return node;
                    }
                }
            }
            log.Info("can not find strategy");
            // An empty StrategyNode, not null, signals that no searched source held the name.
            return new StrategyNode();
        }

        /// <summary>
        /// 根据策略Guid获取策略信息;优先返回系统策略
        /// </summary>
        /// <param name="strategyGuid"></param>
        /// <returns></returns>
        public static StrategyNode GetStrategyInfoByStrategyGuidFirstSystem(string strategyGuid, bool blContainsSystemStrategy, bool isCheckDTSSS)
        {
            // 在系统策略里面查找(公式编辑器里面的策略)

            if (blContainsSystemStrategy)
            {
                // A GUID lookup with the system catalog first. compareType "1" skips the readers'
                // file-name shortcut, so listed files are parsed one by one until a StrategyGuid
                // equals strategyGuid.
                string systemFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\SystemStrategy.xml";
                if (File.Exists(systemFilePath))
                {
                    List<StrategyNode> sysssNodes = GetSystemStrategys(systemFilePath, strategyGuid, "1");
                    foreach (StrategyNode node in sysssNodes)
                    {
                        if (node.StrategyGuid == strategyGuid)
                        {
                            return node;
                        }
                    }
                }
            }
            // 从本地策略文件获取策略

            string filePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\LocalStrategy.xml";
            List<StrategyNode> srategyNodes = GetLocalStrategys(filePath, strategyGuid, "1");
            foreach (StrategyNode node in srategyNodes)
            {
                if (node.StrategyGuid == strategyGuid)
                {
                    return node;
                }
            }

            if (isCheckDTSSS)
            {
                string sysssFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\DTSSYSSS";
                List<StrategyNode> sysssNodes = GetDTSSysss(sysssFilePath, strategyGuid, "1");
                foreach (StrategyNode node in sysssNodes)
                {
                    if (node.StrategyGuid == strategyGuid)
                    {
                        return node;
                    }
                }
            }
            return new StrategyNode();
        }


        /// <summary>
        /// 根据策略Guid获取策略信息
        /// </summary>
        /// <param name="strategyGuid"></param>
        /// <returns></returns>
        public static StrategyNode GetStrategyInfoByStrategyGuid(string strategyGuid, bool blContainsSystemStrategy, bool isCheckDTSSS)
        {
            // 从本地策略文件获取策略

            string filePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\LocalStrategy.xml";
            // A GUID lookup with local first, then system, then DTSSYSSS. If the same GUID is in
            // both catalogs, this returns the local node, while
            // GetStrategyInfoByStrategyGuidFirstSystem returns the system one.
            List<StrategyNode> srategyNodes = GetLocalStrategys(filePath, strategyGuid, "1");
            foreach (StrategyNode node in srategyNodes)
            {
                if (node.StrategyGuid == strategyGuid)
                {
                    return node;
                }
            }

            // 在系统策略里面查找(公式编辑器里面的策略)

            if (blContainsSystemStrategy)
            {
                string systemFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\Navigator\\SystemStrategy.xml";
                if (File.Exists(systemFilePath))
                {
                    List<StrategyNode> sysssNodes = GetSystemStrategys(systemFilePath, strategyGuid, "1");
                    foreach (StrategyNode node in sysssNodes)
                    {
                        if (node.StrategyGuid == strategyGuid)
                        {
                            return node;
                        }
                    }
                }
            }

            if (isCheckDTSSS)
            {
                string sysssFilePath = System.Windows.Forms.Application.StartupPath + "\\Data\\DTSSYSSS";
                List<StrategyNode> sysssNodes = GetDTSSysss(sysssFilePath, strategyGuid, "1");
                foreach (StrategyNode node in sysssNodes)
                {
                    if (node.StrategyGuid == strategyGuid)
                    {
                        return node;
                    }
                }
            }
            return new StrategyNode();
        }

        /// <summary>
        /// 获得本地策略信息
        /// </summary>
        /// <param name="filePath">策略文件的位置信息</param>
        /// <param name="strategyInfo"></param>
        /// <param name="compareType"></param>
        /// <returns></returns>
        public static List<StrategyNode> GetLocalStrategys(string filePath, string strategyInfo, string compareType)
        {
            // The missing file is created before the reader lock is taken.
            // CreateInvestmentStrategy takes the writer lock, so it asks for it while this thread
            // holds no reader lock.
            if (!File.Exists(filePath))
            {
                CreateInvestmentStrategy(filePath);
            }

            XmlDocument xmlDoc = new XmlDocument();
            //获得读锁
            try
            {
                // The lock covers only loading the file into memory; all matching below runs on
                // the in-memory copy.
                readWriteLock.AcquireReaderLock(timeOut);
                // The finally block counts the read and releases the lock whether or not Load
                // succeeds, so a parse error cannot leave the lock held.
                try
                {
                    xmlDoc.Load(filePath);
                }
                catch (Exception ex)
                {
                    // If you get an exception, release the lock and rethrow the exception.
                    throw ex;
                }
                finally
                {
                    // update user metrics
                    Interlocked.Increment(ref reads);
                    //释放读锁
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (ApplicationException) // could not get the lock
            {
                // update user metrics
                Interlocked.Increment(ref readerTimeouts);

                // A timeout in AcquireReaderLock surfaces as ApplicationException; it is counted
                // in readerTimeouts and rethrown as FileLoadException, so callers see a
                // file-access failure.
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            List<StrategyNode> nodes = new List<StrategyNode>();
            // Each gDTSFile element holds a .gds file path that is used as is, unlike the system
            // catalog, whose entries are joined to a folder.
            XmlNodeList list = xmlDoc.GetElementsByTagName("gDTSFile");

            // One GDSFile instance is reused for every file by assigning GDSFileName, instead of
            // constructing one per entry.
            GDSFile gds = null;

            // 最快的判断策略类型方法；查找文件中路径
            bool isFound = false;

            // Name lookups try a shortcut first: the first existing entry whose file name without
            // extension equals strategyInfo is parsed and returned without reading the others.
            // E.g. strategyInfo "Trend" matches an entry ending in "Trend.gds".
            if (compareType == "0") // 通过策略名称比较
            {
                foreach (XmlNode item in list)
                {
                    if (File.Exists(item.InnerText))
                    {
                        string nameExt = Path.GetFileNameWithoutExtension(item.InnerText);

                        if (nameExt == strategyInfo)
                        {
                            if (gds == null)
                            {
                                gds = new GDSFile(item.InnerText);
                            }
                            else
                            {
                                gds.GDSFileName = item.InnerText;
                            }
                            nodes.Add(gds.GetStrategyInfoByGDSFile());
                            isFound = true;
                            break;
                        }
                    }
                }
            }

            // 查找失败,查找整个文件
            if (!isFound)
            {
                // The full scan parses each existing entry in document order. It returns on the
                // first node whose StrategyName (compareType "0") or StrategyGuid ("1") equals
                // strategyInfo. For any other compareType no node can match, yet every file is
                // still parsed.
                foreach (XmlNode item in list)
                {
                    if (File.Exists(item.InnerText))
                    {
                        if (gds == null)
                        {
                            gds = new GDSFile(item.InnerText);
                        }
                        else
                        {
                            gds.GDSFileName = item.InnerText;
                        }
                        StrategyNode node = gds.GetStrategyInfoByGDSFile();
                        switch (compareType)
                        {
                            case "0":
                                if (strategyInfo == node.StrategyName)
                                {
                                    nodes.Add(node);
                                    return nodes;
                                }
                                break;
                            case "1":
                                if (strategyInfo == node.StrategyGuid)
                                {
                                    nodes.Add(node);
                                    return nodes;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            


            // The result holds at most one node. It is empty when nothing matched or the catalog
            // has no gDTSFile entries, as in a newly created catalog.
            return nodes;
        }

        /// <summary>
        /// 根据策略名称获取指定位置系统策略信息
        /// </summary>
        /// <param name="filePath">策略文件的位置信息</param>
        /// <param name="compareType">策略比较方式：按名称"0";按GUID"1"</param>
        ///  <param name="strategyInfo">策略信息</param>
        /// <returns></returns>
        public static List<StrategyNode> GetSystemStrategys(string filePath, string strategyInfo, string compareType)
        {
            // Unlike the local catalog, a missing system catalog is an error and is not created.
            if (!File.Exists(filePath)) throw new FileNotFoundException("系统策略管理文件" + filePath + "不存在，可能已经损坏。");
            XmlDocument xmlDoc = new XmlDocument();
            //获得读锁
            try
            {
                readWriteLock.AcquireReaderLock(timeOut);
                try
                {
                    xmlDoc.Load(filePath);
                }
                catch (Exception ex)
                {
                    // If you get an exception, release the lock and rethrow the exception.
                    throw ex;
                }
                finally
                {
                    // update user metrics
                    Interlocked.Increment(ref reads);
                    //释放读锁
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (ApplicationException) // could not get the lock
            {
                // update user metrics
                Interlocked.Increment(ref readerTimeouts);

                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // System entries are bare file names under the lua\sysss folder; e.g. an entry
            // "Trend.gds" becomes "<StartupPath>\lua\sysss\Trend.gds".
            string strategyDir = Application.StartupPath + "\\lua\\sysss\\";

            List<string> filenames = new List<string>();
            // 获取文件名列表
            XmlNodeList list = xmlDoc.GetElementsByTagName("gDTSFile");
            foreach (XmlNode item in list)
            {
                filenames.Add(strategyDir + item.InnerText);
            }

            //优先从系统策略中查找,查找成功所以直接返回
            List<StrategyNode> nodes = new List<StrategyNode>();

            GDSFile gds = null;

            // 最快的判断策略类型方法；查找文件中路径
            bool isFound = false;

            // 通过策略名称比较
            if (compareType == "0") 
            {
                // The same shortcut as GetLocalStrategys: a file-name match on the first existing
                // path wins and ends the search.
                foreach (string gsdFile in filenames)
                {
                    if (File.Exists(gsdFile))
                    {
                        string nameExt = Path.GetFileNameWithoutExtension(gsdFile);

                        if (nameExt == strategyInfo)
                        {
                            if (gds == null)
                            {
                                gds = new GDSFile(gsdFile);
                            }
                            else
                            {
                                gds.GDSFileName = gsdFile;
                            }
                            nodes.Add(gds.GetStrategyInfoByGDSFile());
                            isFound = true;
                            break;
                        }
                    }
                }
            }

            // 查找失败,查找整个文件
            if (!isFound)
            {
                // Each listed path is parsed in order, and the first node whose name or GUID
                // matches is returned alone.
                foreach (string gsdFile in filenames)
                {
                    if (gds == null)
                    {
                        gds = new GDSFile(gsdFile);
                    }
                    else
                    {
                        gds.GDSFileName = gsdFile;
                    }
                    StrategyNode node = gds.GetStrategyInfoByGDSFile();
                    switch (compareType)
                    {
                        case "0":
                            if (strategyInfo == node.StrategyName)
                            {
                                nodes.Add(node);
                                return nodes;
                            }
                            break;
                        case "1":
                            if (strategyInfo == node.StrategyGuid)
                            {
                                nodes.Add(node);
                                return nodes;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
           

            return nodes;
        }

        /// <summary>
        /// 根据策略名称获取指定位置系统策略信息
        /// </summary>
        /// <param name="directoryPath">策略文件目录</param>
        /// <param name="compareType">策略比较方式：按名称"0";按GUID"1"</param>
        ///  <param name="strategyInfo">策略信息</param>
        /// <returns></returns>
        public static List<StrategyNode> GetDTSSysss(string directoryPath, string strategyInfo, string compareType)
        {
            // A missing DTSSYSSS folder is not an error and yields an empty list.
            if(!Directory.Exists(directoryPath))
            {
                return new List<StrategyNode>();
            }
            GDSFile gds = null;

            List<StrategyNode> nodes = new List<StrategyNode>();

            DirectoryInfo TheFolder = new DirectoryInfo(directoryPath);

            // Only .gds files directly in the folder are considered and subfolders are not
            // searched. GetFiles does not guarantee an order, so when two files match, which one
            // wins is not fixed.
            FileInfo[] fileInfos = TheFolder.GetFiles("*.gds");

            // 最快的判断策略类型方法；查找文件中路径
            bool isFound = false;

            // Uses the same two-stage search as the catalog readers: a file-name shortcut for
            // names, then a full parse.
            if (compareType == "0") // 通过策略名称比较
            {
                foreach (FileInfo item in fileInfos)
                {
                    if (File.Exists(item.FullName))
                    {
                        string nameExt = Path.GetFileNameWithoutExtension(item.FullName);

                        if (nameExt == strategyInfo)
                        {
                            if (gds == null)
                            {
                                gds = new GDSFile(item.FullName);
                            }
                            else
                            {
                                gds.GDSFileName = item.FullName;
                            }
                            nodes.Add(gds.GetStrategyInfoByGDSFile());
                            isFound = true;
                            break;
                        }
                    }
                }
            }

            // 查找失败,查找整个文件
            if (!isFound)
            {
                // Every .gds file is parsed until one matches by StrategyName or StrategyGuid,
                // depending on compareType.
                foreach (FileInfo item in fileInfos)
                {
                    if (gds == null)
                    {
                        gds = new GDSFile(item.FullName);
                    }
                    else
                    {
                        gds.GDSFileName = item.FullName;
                    }
                    StrategyNode node = gds.GetStrategyInfoByGDSFile();
                    switch (compareType)
                    {
                        case "0":
                            if (strategyInfo == node.StrategyName)
                            {
                                nodes.Add(node);
                                return nodes;
                            }
                            break;
                        case "1":
                            if (strategyInfo == node.StrategyGuid)
                            {
                                nodes.Add(node);
                                return nodes;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
           

            return nodes;
        }

        /// <summary>
        /// 创建一个空的策略文件
        /// </summary>
        /// <param name="filePath">要创建的策略的位置信息</param>
        public static void CreateInvestmentStrategy(string filePath)
        {
            try
            {
                // The writer lock keeps the catalog readers out while the skeleton is saved.
                // writes counts every attempt, and a lock timeout increments writerTimeouts and
                // becomes FileLoadException.
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    // Only one thread at a time can write.
                    XmlDocument xmlDoc = new XmlDocument();
                    // Builds the minimal catalog: an InvestmentDatabase root with one Strategys
                    // group of type LocalStrategy, holding a Strategy node with UserModel and
                    // Category children. It has no gDTSFile entries, so lookups against a new file
                    // return nothing.
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));

                    XmlElement rootEle = xmlDoc.CreateElement("InvestmentDatabase");
                    xmlDoc.AppendChild(rootEle);

                    //local strategy
                    XmlElement localStrategys = xmlDoc.CreateElement("Strategys");
                    localStrategys.SetAttribute("type", "LocalStrategy");
                    rootEle.AppendChild(localStrategys);

                    XmlElement localStrategy = xmlDoc.CreateElement("Strategy");
                    localStrategy.SetAttribute("name", "用户");
                    localStrategy.SetAttribute("Image", "N_LocalStrategy.png");
                    XmlElement localUserFunc = xmlDoc.CreateElement("UserModel");
                    localUserFunc.SetAttribute("name", "自定义函数");
                    localUserFunc.SetAttribute("Image", "N_UserModel.png");
                    localStrategy.AppendChild(localUserFunc);
                    XmlElement localCategory = xmlDoc.CreateElement("Category");
                    localCategory.SetAttribute("name", "策略收藏夹");
                    localCategory.SetAttribute("Image", "N_Category.png");
                    localStrategy.AppendChild(localCategory);
                    localStrategys.AppendChild(localStrategy);
                    // The folder is created first because XmlDocument.Save fails when the target
                    // directory does not exist.
                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    }
                    xmlDoc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // update user metrics
                    Interlocked.Increment(ref writes);

                    // Ensure that the lock is released.
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException) // could not get the lock
            {
                // update user metrics
                Interlocked.Increment(ref writerTimeouts);

                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Caches a non-empty custom text read from the configuration, so later calls reuse it
        /// without reading the file again.
        /// </summary>
        private static string m_WebDisconMessageText = null;

        /// <summary>
        /// 显示WebServie切断提示框
        /// </summary>
        public static void ShowWebDisconMessage()
        {
            // Built-in text used until CommonConfig.xml provides a non-empty
            // WebServiceDisconMessage element.
            string strMsg = "登录环境连接不上，请联系券商。";
            if (m_WebDisconMessageText != null) strMsg = m_WebDisconMessageText;

            //每次只读一次配置文件
            try
            {
                // The file is read at most once after it has been found and loaded. If it does not
                // exist, or loading fails, the flag stays false and the next call tries again.
                // Errors are logged, and the default or cached text is used.
                if (!m_IsReadWebDisconMessage)
                {
                    string filePath = System.Windows.Forms.Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml";
                    if (File.Exists(filePath))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(filePath);

                        XmlNode node = xmlDoc.SelectSingleNode("CommonConfig/WebServiceDisconMessage");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            strMsg = node.InnerText;
                            m_WebDisconMessageText = strMsg;
                        }
                        m_IsReadWebDisconMessage = true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Info(ex);
            }

            // Show blocks until the box is dismissed. This flag makes any call that arrives
            // meanwhile return without opening a second box, and it is cleared once the box
            // closes.
            if (m_WebDisconMessageShowing) return;
            m_WebDisconMessageShowing = true;

            BaseMessageBox.Show(strMsg, CallBackClass.HostName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

            m_WebDisconMessageShowing = false;
        }

        /// <summary>
        /// 获取DTSStudio进程的ID
        /// </summary>
        /// <returns></returns>
        public static int GetStudioProcessID()
        {
            try
            {
                // Finds processes by name and returns the Id of the first whose executable folder
                // equals this application's StartupPath, compared without case. This ties the
                // match to the installation the code runs from. Returns 0 when no process matches.
                Process[] studios = Process.GetProcessesByName("StrategyStudio");
                if (studios.Length > 0)
                {
                    foreach (var item in studios)
                    {
                        // Reading MainModule can throw for processes this one cannot inspect, e.g.
                        // on access denied or a 32/64-bit mismatch. Any exception ends the whole
                        // search; it is logged at Debug level and 0 is returned.
                        string loadProcessPath = CommonClass.ExtractDirFromFileName(item.MainModule.FileName);
                        string currentProcessPath = Application.StartupPath;

                        if (loadProcessPath.ToLower() == currentProcessPath.ToLower())
                        {
                            log.Info("DTS-示例策略交易平台已启动!");
                            return item.Id;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }

            return 0;
        }
    }
}
