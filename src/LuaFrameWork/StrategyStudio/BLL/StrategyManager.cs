/*
 * Reads and edits the XML catalogue files that list strategy projects, strategy categories and Lua
 * module entries, each call doing one load, change and save on its own XmlDocument. Every method
 * shares one static ReaderWriterLock: queries hold a reader lock only around Load, and edits hold
 * the writer lock across the whole Load, change and Save. Local catalogues that are missing are
 * rebuilt from a default template by CreateInvestmentStrategy, while system catalogues that are
 * missing cause a FileNotFoundException. Catalogue entries are gDTSFile elements whose text is a
 * project path; GDSFile turns each path into a StrategyNode. Lua entries hold either
 * "display$file" or a bare file name, and lookups compare the file part after the first '$'.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.IO;
using log4net;
using System.Reflection;
using StrategyStudio.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using DesignView.Util;

namespace StrategyStudio.BLL
{
    /// <summary>
    /// 负责对策略管理文件XML进行管理
    /// </summary>
    internal sealed class StrategyManager
    {
        /// <summary>
        /// Logger for this class; only the paths that swallow an error write to it: skipped
        /// gDTSFile entries, reader time-outs in the two DataTable queries, and failures inside
        /// UpdateStrategyRequiredModels.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static, so every StrategyManager instance in the process uses this one lock. Readers can
        /// overlap, and a writer excludes all others. It orders threads of this process only, so it
        /// has no effect on another process that opens the same XML files.
        /// </summary>
        private static System.Threading.ReaderWriterLock readWriteLock = new System.Threading.ReaderWriterLock();

        /// <summary>
        /// Wait limit in milliseconds for every Acquire call. When the wait runs out,
        /// ReaderWriterLock throws ApplicationException, and the outer catch blocks turn that into
        /// a FileLoadException or an empty result. The field is static, so a change here applies to
        /// all instances.
        /// </summary>
        private static int timeOut = 2000;
        /// <summary>
        /// Count of failed lock waits, kept per instance even though the lock is static. Each catch
        /// of ApplicationException increments the matching counter with Interlocked.Increment, so
        /// these counts stay correct when several threads call into one instance.
        /// </summary>
        private int readerTimeouts = 0;
        private int writerTimeouts = 0;
        /// <summary>
        /// Count of lock sessions that were actually entered. The increment sits in each finally
        /// block, so an attempt that took the lock and then threw still counts.
        /// </summary>
        private int reads = 0;
        private int writes = 0;

        /// <summary>
        /// No setup is needed: the lock and the time-out are static, and the counters start at
        /// zero.
        /// </summary>
        public StrategyManager()
        {

        }

        #region 公共方法

        /// <summary>
        /// 根据特定策略ID获取所有的策略信息
        /// </summary>
        /// <param name="strategyGuid"></param>
        /// <returns></returns>
        public StrategyNode GetStrategyInfoByStrategyGuid(string strategyGuid, bool blContainsSystemStrategy)
        {
            // The path is plain string concatenation, so the directory separator has to come from
            // Strings.StrategyConfigPath itself.
            string strFilePath = Application.StartupPath + Strings.StrategyConfigPath;
            // GetLocalStrategys creates the catalogue when it is missing and throws
            // FileLoadException on a reader time-out, so this lookup can write a file and can
            // throw.
            List<StrategyNode> localDtsFileList = this.GetLocalStrategys(strFilePath);

            // Local entries are searched first and the first match is returned, so a GUID listed
            // in both catalogues, or listed twice, resolves to the first local occurrence.
            foreach (StrategyNode strategyNode in localDtsFileList)
            {
                if (strategyNode.StrategyGuid == strategyGuid)
                {
                    return strategyNode;
                }
            }

            // The system catalogue is searched only when the caller asks for it and only if its
            // file exists. A missing system file is treated as no match here, whereas
            // GetSystemStrategys itself throws for it.
            if (blContainsSystemStrategy)
            {
                string strSysFilePath = Application.StartupPath + Strings.SysStrategyConfigPath;
                if (System.IO.File.Exists(strSysFilePath))
                {
                    // System entries are stored relative to the startup folder; GetSystemStrategys
                    // adds that prefix before it reads each project.
                    List<StrategyNode> sysDtsFileList = this.GetSystemStrategys(strSysFilePath);

                    foreach (StrategyNode strategyNode in sysDtsFileList)
                    {
                        if (strategyNode.StrategyGuid == strategyGuid)
                        {
                            return strategyNode;
                        }
                    }
                }
            }
            // An empty node (IsNUll) means no match in either catalogue; callers must check for it.
            return default(StrategyNode);
        }


        /// <summary>
        /// 重写供外部调用的方法
        /// </summary>
        /// <param name="xmlFile">本地dts文件路径XML</param>
        /// <param name="type">类别名称</param>
        /// <param name="strateName">策略方案路径</param>
        public bool WirteLocalSolutionConfig(string xmlFile, string type, string strateName)
        {
            // CreateInvestmentStrategy takes and releases the same writer lock on its own, so the
            // file exists before this method asks for the lock.
            if (!System.IO.File.Exists(xmlFile))
            {
                this.CreateInvestmentStrategy(xmlFile);
            }

            try
            {
                // Holding the writer lock from Load through Save means no other thread in the
                // process can load the file between this read and this write and then overwrite
                // the change.
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument investManagerXmlDoc = new XmlDocument();
                    investManagerXmlDoc.Load(xmlFile);
                    // The insertion root is the first Strategy element under the first Strategys
                    // element, in document order. Uncategorised entries and new categories are
                    // both placed under it.
                    XmlNode rootNode = investManagerXmlDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                    // A null or empty type means the strategy goes directly under the Strategy
                    // root, outside any category.
                    if (string.IsNullOrEmpty(type))
                    {
                        XmlNodeList xmlNodeList = rootNode.ChildNodes;

                        // Only direct children of the root are compared, so the same path stored
                        // inside some category is not treated as a duplicate here. On a match the
                        // method returns true without saving.
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            if (xmlNode.Name == "gDTSFile" && xmlNode.InnerText == strateName)
                            {
                                return true;
                            }
                        }
                        // Local entries are appended at the end, while the system-catalogue
                        // writers insert new entries at the front.
                        XmlElement xmlElemenet = investManagerXmlDoc.CreateElement("gDTSFile");
                        xmlElemenet.InnerText = strateName;
                        rootNode.AppendChild(xmlElemenet);
                        investManagerXmlDoc.Save(xmlFile);
                        return true;
                    }
                    // The category is looked up only among Category children directly under a
                    // Strategy. SelectSingleNode returns the first match in document order, and
                    // nested categories are not searched.
                    XmlNode node = investManagerXmlDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + type + "']");

                    // For an existing category the method runs the same exact-name duplicate
                    // check, then appends the entry and saves.
                    if (node != null)
                    {
                        foreach (XmlNode nodeSub in node.ChildNodes)
                        {
                            if (nodeSub.Name == "gDTSFile" && nodeSub.InnerText == strateName)
                            {
                                return true;
                            }
                        }
                        XmlElement xmlElemenetSub = investManagerXmlDoc.CreateElement("gDTSFile");
                        xmlElemenetSub.InnerText = strateName;
                        node.AppendChild(xmlElemenetSub);
                        investManagerXmlDoc.Save(xmlFile);
                        return true;
                    }
                    else
                    {
                        //处理这种情况：当"我的策略栏"下有个类别时，向该类别下保存一个策略，找不到保存位置，此时再私有栏里保存一个类别
                        XmlElement xmlElemenetSecond = investManagerXmlDoc.CreateElement("Category");//写元素
                        xmlElemenetSecond.SetAttribute("name", type);
                        xmlElemenetSecond.SetAttribute("Image", string.Empty);
                        XmlElement GDtsFileElement = investManagerXmlDoc.CreateElement("gDTSFile");
                        GDtsFileElement.InnerText = strateName;
                        xmlElemenetSecond.AppendChild(GDtsFileElement);
                        // The new Category, with its single gDTSFile child, is added at the end of
                        // rootNode. The file is saved before true is returned.
                        rootNode.AppendChild(xmlElemenetSecond);
                        investManagerXmlDoc.Save(xmlFile);
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    // An exception raised while the lock is held leaves through the finally block
                    // below, which releases the writer lock before the exception reaches the
                    // caller.
                    throw ex;
                }
                finally
                {
                    // Being in finally, this runs on every exit path, including the early returns
                    // for duplicates. That is what keeps an exception or a return from leaving the
                    // writer lock held.
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                // ReaderWriterLock throws ApplicationException when the 2000 ms wait expires, and
                // this is reported as FileLoadException. An ApplicationException of any kind
                // thrown inside the inner block also ends up here.
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 把系统策略方案添加到系统策略管理文件中。
        /// </summary>
        /// <param name="filePath">系统策略管理文件的路径</param>
        /// <param name="type">添加方案的类别名称</param>
        /// <param name="gdsFileName">方案操作xml的路径</param>
        public bool WriteSystemSolutionConfig(string filePath, string type, string gdsFileName)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                // Unlike the local catalogue, the system catalogue is never created on demand.
                // Without it, nothing is locked or written.
                throw new FileNotFoundException("系统策略配置文件不存在。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    //在策略管理文件的第一个分支下添加方案路径
                    XmlDocument systemManagerXmlDoc = new XmlDocument();
                    systemManagerXmlDoc.Load(filePath);
                    // The category is first looked up among top-level categories, that is,
                    // Category elements directly under Strategy.
                    XmlNode categoryNode = systemManagerXmlDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + type + "']");
                    if (categoryNode != null)
                    {
                        foreach (XmlNode solutionNode in categoryNode.ChildNodes)
                        {
                            // The element name is compared in lower case here, so gDTSFile
                            // elements spelled in any letter case count as duplicates. The text
                            // must still match exactly, and a match returns true without saving.
                            if (solutionNode.Name.ToLower() == "gdtsfile" && solutionNode.InnerText == gdsFileName)
                            {
                                return true;
                            }
                        }

                        XmlElement solutionElemenet = systemManagerXmlDoc.CreateElement("gDTSFile");
                        solutionElemenet.InnerText = gdsFileName;
                        // New entries go in front of the first child so they come first in
                        // document order. An empty category simply receives the entry as its only
                        // child.
                        if (categoryNode.ChildNodes.Count > 0)
                        {
                            categoryNode.InsertBefore(solutionElemenet, categoryNode.FirstChild);
                        }
                        else
                        {
                            categoryNode.AppendChild(solutionElemenet);
                        }
                        systemManagerXmlDoc.Save(filePath);
                        return true;
                    }

                    // Next the method tries second-level categories (a Category inside a
                    // Category). Deeper levels are not searched, and no category is ever created
                    // by this method.
                    XmlNode categoryChildNode = systemManagerXmlDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + type + "']");
                    if (categoryChildNode != null)
                    {
                        // In this branch any child whose inner text equals the path counts as
                        // present, whatever the element's name.
                        foreach (XmlNode solutionNode in categoryChildNode)
                        {
                            if (solutionNode.InnerText == gdsFileName)
                            {
                                return true;
                            }
                        }

                        XmlElement solutionElemenet = systemManagerXmlDoc.CreateElement("gDTSFile");
                        solutionElemenet.InnerText = gdsFileName;
                        if (categoryChildNode.ChildNodes.Count > 0)
                        {
                            categoryChildNode.InsertBefore(solutionElemenet, categoryChildNode.FirstChild);
                        }
                        else
                        {
                            categoryChildNode.AppendChild(solutionElemenet);
                        }
                        systemManagerXmlDoc.Save(filePath);
                        return true;
                    }
                    else
                    {
                        // false means the category was found at neither level; the file is left
                        // untouched.
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加策略信息到策略中
        /// </summary>
        /// <param name="prjname">策略管理XML文件的名称</param>
        /// <param name="strategyName">策略名称</param>
        /// <param name="xmlFileName">策略运行时XML文件名，可以是绝对路径</param>
        /// <param name="LuaFileName">策略主函数所在LUA文件的列表，可以是绝对路径</param>
        /// <param name="strategyKind">策略类型</param>
        public void AddStrategy(string prjname, string strategyName, string xmlFileName, List<string> LuaFileName, string strategyKind, string description)
        {
            // The project file must already exist and have a DtsProject root. This method only
            // appends to it and never creates it.
            if (!File.Exists(prjname))
            {
                throw new FileNotFoundException("文件" + prjname + "不存在！");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    //写XML
                    XmlDocument doc = new XmlDocument();
                    doc.Load(prjname);
                    // A new Strategy element is appended on every call, so calling twice on the
                    // same project leaves two Strategy elements with different GUIDs.
                    XmlNode root = doc.SelectSingleNode("DtsProject");
                    XmlElement xmlElemenet = doc.CreateElement("", "Strategy", "");
                    root.AppendChild(xmlElemenet);

                    // AppendXmlNode creates an element with no namespace and sets its text only
                    // when the value is not null. A null strategyName or description therefore
                    // gives an empty element rather than an error.
                    AppendXmlNode(doc, "Name", strategyName, xmlElemenet);

                    // The "N" format writes the GUID as 32 hex digits without hyphens, and a new
                    // one is generated on each call. This value is what
                    // GetStrategyInfoByStrategyGuid later compares against, through StrategyNode.
                    string strGuid = Guid.NewGuid().ToString("N");
                    // The version is "1.0." followed by the month and day, each padded to two
                    // digits; month 3 day 7 gives "1.0.0307". The same text becomes the first
                    // Version history entry.
                    string strVersion = "1.0." + DateTime.Now.ToString("MMdd");
                    AppendXmlNode(doc, "GUID", strGuid, xmlElemenet);
                    AppendXmlNode(doc, "CurrentVersion", strVersion, xmlElemenet);
                    AppendXmlNode(doc, "StrategyKind", strategyKind, xmlElemenet);
                    AppendXmlNode(doc, "Description", description, xmlElemenet);

                    // Only the value returned by Tools.ExtractShortFileName is stored.
                    // GetAllStrategy rebuilds full paths by putting the project file's directory
                    // in front of the XMLFile and LuaFile text.
                    string xmlShortFileName = Tools.ExtractShortFileName(xmlFileName);
                    AppendXmlNode(doc, "XMLFile", xmlShortFileName, xmlElemenet);

                    string luaShortFileName;
                    // One LuaFile element is written per list item, in list order, and an empty
                    // list writes none. GetAllStrategy reads only the first of them.
                    foreach (string eachName in LuaFileName)
                    {
                        luaShortFileName = Tools.ExtractShortFileName(eachName);
                        AppendXmlNode(doc, "LuaFile", luaShortFileName, xmlElemenet);
                    }

                    // VersionHistory starts with one Version element. GetAllStrategy takes
                    // CreateTime from the first child of this element.
                    XmlElement versionHistoryElement = doc.CreateElement("", "VersionHistory", "");
                    xmlElemenet.AppendChild(versionHistoryElement);

                    XmlElement versionElement = doc.CreateElement("", "Version", "");
                    // "yyyy.M.d" writes the month and day without zero padding, unlike the MMdd
                    // used in the version text.
                    versionElement.SetAttribute("CreateTime", DateTime.Now.ToString("yyyy.M.d"));
                    versionElement.SetAttribute("Description", description);
                    versionElement.InnerText = strVersion;
                    versionHistoryElement.AppendChild(versionElement);

                    doc.Save(prjname);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取分类下的所有策略
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <param name="categoryFullXmlNode">策略分类的XML节点的Xpath路径</param>
        /// <param name="categoryName">策略分类名称</param>
        /// <param name="relativePath">策略方案的相对路径，该路径需要加入到策略分类下每个方案绝对路径之前</param>
        /// <returns>获取的策略方案的DataTable</returns>
        public DataTable GetCategoryStrategy(string filePath, string categoryFullXmlNode, 
            string categoryName, string relativePath, List<string> noPermissionPathList)
        {
            // Reading a category never creates the catalogue: a missing file throws.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件" + filePath + "不存在！");
            }

            // Columns added by name only default to string type. Callers read these exact names,
            // which differ from GetAllStrategy's column names ("StrateyName" there, plus an Image
            // column).
            DataTable dtNodeList = new DataTable("Strategy");
            dtNodeList.Columns.Add("GUID");
            dtNodeList.Columns.Add("Name");
            dtNodeList.Columns.Add("Author");
            dtNodeList.Columns.Add("CreateTime");
            dtNodeList.Columns.Add("Category");
            dtNodeList.Columns.Add("LuaFile");
            dtNodeList.Columns.Add("XMLFile");
            dtNodeList.Columns.Add("CurrentVersion");
            dtNodeList.Columns.Add("FullPath");
            dtNodeList.Columns.Add("Description");

            // Only Load runs under the reader lock. Everything after it (removing nodes, reloading
            // a subtree) changes this private in-memory copy and never the file, so it needs no
            // lock.
            XmlDocument investmentMPrjManager = new XmlDocument();
            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    investmentMPrjManager.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                // On a reader time-out this method logs and returns the empty table instead of
                // throwing, so to the caller a busy file looks like an empty category.
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                log.Error("文件正在被其它线程访问，获取读锁失败。");
                return dtNodeList;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            //查找没有权限的节点，然后将该节点剔除掉
            if (noPermissionPathList != null)
            {
                // Each string in noPermissionPathList is an XPath run against the whole document.
                // Only the first node it selects is removed, and only from this in-memory copy.
                // This happens before the category is selected, so a removed category, or removed
                // entries inside it, cannot appear in the result.
                XmlNode noUserGiftNode = null;
                foreach (string path in noPermissionPathList)
                {
                    noUserGiftNode = investmentMPrjManager.SelectSingleNode(path);
                    if (noUserGiftNode != null)
                    {
                        noUserGiftNode.ParentNode.RemoveChild(noUserGiftNode);
                    }
                }
            }

            // The category is found by adding a name predicate to the caller's XPath. For example,
            // "InvestmentDatabase/Strategys/Strategy/Category" with name "A" becomes
            // "InvestmentDatabase/Strategys/Strategy/Category[@name='A']", and the first match in
            // document order is used.
            XmlNode categoryNode = investmentMPrjManager.SelectSingleNode(categoryFullXmlNode + "[@name='" + categoryName + "']");

            // Filled by Tools.GetHideStrategyList from every Strategys element, but only when
            // GlobalVariables.CanOperatorSystemStrategy is false and the file's name without
            // extension is "systemstrategy" in any letter case. In all other cases it stays empty
            // and no row is filtered out.
            List<string> allHideStrategyList = new List<string>();
            //处理隐藏策略,隐藏策略的分类节点中无gDTSFile子节点
            if (!GlobalVariables.CanOperatorSystemStrategy
                && Path.GetFileNameWithoutExtension(filePath).ToLower() == "systemstrategy")
            {
                XmlNodeList xmlNodeList = investmentMPrjManager.SelectNodes("InvestmentDatabase/Strategys");
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    Tools.GetHideStrategyList(xmlNode, false, ref allHideStrategyList);
                }
            }

            // A missing category gives an empty table. The hidden list above has already been
            // built by this point, but it is not used.
            if (categoryNode == null)
            {
                return dtNodeList;
            }

            // The document is reloaded with a copy of the category alone, so the tag search below
            // finds gDTSFile entries at any depth inside the category, including subcategories,
            // and none outside it. categoryNode still comes from the earlier tree, so its
            // ancestors remain reachable through ParentNode for GetNodeFullPathAtrributeInfo.
            investmentMPrjManager.LoadXml(categoryNode.OuterXml);

            //获取所有GDtsFile的内容
            XmlNodeList gDtsFileNodes = investmentMPrjManager.GetElementsByTagName("gDTSFile");
            // One GDSFile object is reused for every entry: it is created on the first pass and
            // after that only its GDSFileName is reset.
            GDSFile gDts = null;
            string fileName;
            foreach (XmlNode node in gDtsFileNodes)
            {
                try
                {
                    // relativePath is joined by plain concatenation, so it needs its own trailing
                    // separator. For example, "Sys\" and "Alpha\a.gds" give "Sys\Alpha\a.gds".
                    if (string.IsNullOrEmpty(relativePath))
                    {
                        fileName = node.InnerText;
                    }
                    else
                    {
                        fileName = relativePath + node.InnerText;
                    }

                    if (gDts == null)
                    {
                        gDts = new GDSFile(fileName);
                    }
                    else
                    {
                        gDts.GDSFileName = fileName;
                    }

                    // The row's data comes from reading the project file, not from the catalogue.
                    // If that read throws, the catch below logs the error and skips the entry.
                    StrategyNode dataSourceStrategyNode = gDts.GetStrategyInfoByGDSFile();

                    // Entries whose resolved FullPath is not on disk are left out silently,
                    // without any log.
                    if (!File.Exists(dataSourceStrategyNode.FullPath))
                    {
                        continue;
                    }

                    // The Category column holds the slash-joined chain of name attributes from
                    // above the category down to the entry's parent element, worked out by
                    // GetNodeFullPathAtrributeInfo from the two trees.
                    DataRow row = dtNodeList.NewRow();
                    row["GUID"] = dataSourceStrategyNode.StrategyGuid;
                    row["Name"] = dataSourceStrategyNode.StrategyName;
                    row["Author"] = dataSourceStrategyNode.Author;
                    row["CreateTime"] = dataSourceStrategyNode.CreateTime;
                    //设置分类名称
                    row["Category"] = this.GetNodeFullPathAtrributeInfo(node, "name", categoryNode);
                    row["LuaFile"] = dataSourceStrategyNode.LuaFileName;
                    row["XMLFile"] = dataSourceStrategyNode.XmlFileName;
                    row["CurrentVersion"] = dataSourceStrategyNode.Version;
                    row["FullPath"] = dataSourceStrategyNode.FullPath;
                    row["Description"] = dataSourceStrategyNode.Description;
                    //如果是隐藏的策略，则将其从原来的策略列表中去除
                    if (allHideStrategyList.Count > 0 && allHideStrategyList.Contains(node.InnerText))
                    {
                        // The hidden test compares the raw catalogue text (node.InnerText), not
                        // fileName with relativePath added, so the hidden list has to hold entries
                        // in the stored form. The row has already been built at this point and is
                        // simply discarded.
                        continue;
                    }
                    dtNodeList.Rows.Add(row);
                }
                catch (Exception ex)
                {
                    // A failure on one entry is logged and the loop goes on, so one unreadable
                    // project does not empty the whole table.
                    log.Error(ex);
                    continue;
                }
            }
            // Row order follows document order inside the category copy, with nested entries in
            // the place where they occur.
            return dtNodeList;
        }

        /// <summary>
        /// Builds a slash-separated path from the name attributes of two chains: the ancestors of
        /// parentNode (the category in the original tree), then the ancestors of node (the entry in
        /// the copied category). Example: Strategy name S, then Category A, then Category B, then
        /// the gDTSFile, with parentNode = A. The first loop gives "S/", the second gives "A/B/",
        /// and the result is "S/A/B".
        /// </summary>
        private string GetNodeFullPathAtrributeInfo(XmlNode node, string attributeName, XmlNode parentNode)
        {
            // A null entry node gives an empty string. parentNode is not checked, so passing null
            // for it throws.
            if (node == null)
            {
                return string.Empty;
            }

            string fullPath = string.Empty;
            // The walk starts above parentNode because the category's own name is collected by the
            // second loop, through the copied category element that is the entry's ancestor.
            XmlNode tempNode = parentNode.ParentNode;
            // The loop stops at a node that has no parent, so the topmost node reached (the
            // document, or a root that has no parent) is never read. Nodes without the attribute,
            // such as Strategys, add no segment.
            while (tempNode != null && tempNode.ParentNode != null)
            {
                if (tempNode.Attributes != null && tempNode.Attributes[attributeName] != null)
                {
                    fullPath = tempNode.Attributes[attributeName].Value + "/" + fullPath;
                }
                tempNode = tempNode.ParentNode;
            }
            // In the copied tree, the parent chain of an entry ends at the copied category and
            // then the document, so this loop covers only the levels inside the category.
            tempNode = node.ParentNode;

            string otherPath = string.Empty;

            while (tempNode != null && tempNode.ParentNode != null)
            {
                if (tempNode.Attributes != null && tempNode.Attributes[attributeName] != null)
                {
                    otherPath = tempNode.Attributes[attributeName].Value + "/" + otherPath;
                }
                tempNode = tempNode.ParentNode;
            }

            fullPath = fullPath + otherPath;
            // Each segment was added with a trailing "/", so only the final slash is cut; "S/A/B/"
            // becomes "S/A/B". If no level has the attribute, the result is empty.
            fullPath = fullPath.TrimEnd('/');

            return fullPath;
        }

        /// <summary>
        /// 获取策略管理文件中配置的所有的策略信息
        /// </summary>
        /// <param name="filePath">策略管理文件的绝对路径</param>
        /// <returns>所有的策略信息</returns>
        public DataTable GetAllStrategy(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件" + filePath + "不存在！");
            }
            // This table adds an Image column, and its name column is "StrateyName", not "Name" as
            // in GetCategoryStrategy. Callers must use these exact names.
            DataTable dtStrateyList = new DataTable("Strategy");
            dtStrateyList.Columns.Add("GUID");
            dtStrateyList.Columns.Add("StrateyName");
            dtStrateyList.Columns.Add("Author");
            dtStrateyList.Columns.Add("CreateTime");
            dtStrateyList.Columns.Add("Category");
            dtStrateyList.Columns.Add("LuaFile");
            dtStrateyList.Columns.Add("XMLFile");
            dtStrateyList.Columns.Add("CurrentVersion");
            dtStrateyList.Columns.Add("FullPath");
            dtStrateyList.Columns.Add("Description");
            dtStrateyList.Columns.Add("Image");

            XmlDocument investmentMPrjManager = new XmlDocument();
            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    investmentMPrjManager.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                log.Error("文件正在被其它线程访问，获取读锁失败。");
                // A reader time-out is logged and gives an empty table, as in GetCategoryStrategy.
                return dtStrateyList;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            #region 获取文件中保存的分类中的策略信息

            // Only Strategys elements whose type attribute is LocalStrategy are read. The first
            // pass takes entries directly inside top-level Category elements; entries in nested
            // categories are not listed by either pass.
            XmlNodeList xnlStrategyNode = investmentMPrjManager.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/Category");
            // One XmlDocument is reused for every project file, and each Load replaces its
            // previous content.
            XmlDocument dataSourcefile = new XmlDocument();
            foreach (XmlNode xmlNode in xnlStrategyNode)
            {
                XmlNodeList xmlNodeList = xmlNode.SelectNodes("gDTSFile");
                foreach (XmlNode node in xmlNodeList)
                {
                    try
                    {
                        // The catalogue text is used as an absolute path here, with no prefix.
                        // Entries that are not on disk are skipped without a log.
                        if (!File.Exists(node.InnerText))
                        {
                            continue;
                        }
                        dataSourcefile.Load(node.InnerText);
                        // The project stores short names for its Lua, XML and image files, so full
                        // paths are built as the project's directory plus a backslash plus that
                        // name.
                        string parentDir = Path.GetDirectoryName(node.InnerText) + "\\";
                        XmlNode dataSourceNode = dataSourcefile.SelectSingleNode("DtsProject/Strategy");
                        DataRow row = dtStrateyList.NewRow();
                        // Every child read here except Image must exist. If one is missing,
                        // SelectSingleNode returns null, the call throws NullReferenceException,
                        // and the catch logs it and skips the whole row.
                        row["GUID"] = dataSourceNode.SelectSingleNode("GUID").InnerText;
                        row["StrateyName"] = dataSourceNode.SelectSingleNode("Name").InnerText;
                        row["Author"] = dataSourceNode.SelectSingleNode("Author").InnerText;
                        // CreateTime comes from the first child of VersionHistory, which is the
                        // first Version element AddStrategy wrote.
                        row["CreateTime"] = dataSourceNode.SelectSingleNode("VersionHistory").FirstChild.Attributes["CreateTime"].Value;
                        // Category holds only this category's own name attribute, not a
                        // slash-joined path as in GetCategoryStrategy.
                        row["Category"] = xmlNode.Attributes["name"].Value;
                        // Only the first LuaFile element of the project is read, even when
                        // AddStrategy wrote several.
                        row["LuaFile"] = parentDir + dataSourceNode.SelectSingleNode("LuaFile").InnerText;
                        row["XMLFile"] = parentDir + dataSourceNode.SelectSingleNode("XMLFile").InnerText;
                        row["CurrentVersion"] = dataSourceNode.SelectSingleNode("CurrentVersion").InnerText;
                        row["FullPath"] = node.InnerText;
                        row["Description"] = dataSourceNode.SelectSingleNode("Description").InnerText;
                        row["Image"] = dataSourceNode.SelectSingleNode("Image") == null ? string.Empty :
                            parentDir + dataSourceNode.SelectSingleNode("Image").InnerText;
                        dtStrateyList.Rows.Add(row);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        continue;
                    }
                }
            }
            #endregion

            #region 获取 >>>位于根节点下，且不属于任何分类的<<< 策略信息，主要是无子类别的"我的策略"

            // The second pass lists entries placed directly under the local Strategy element.
            // Their rows follow all categorised rows and have an empty Category.
            XmlNodeList xnlStrategyNodeOutCategory = investmentMPrjManager.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/gDTSFile");
            foreach (XmlNode node in xnlStrategyNodeOutCategory)
            {
                try
                {
                    if (!File.Exists(node.InnerText))
                    {
                        continue;
                    }
                    dataSourcefile.Load(node.InnerText);
                    string parentDir = Path.GetDirectoryName(node.InnerText) + "\\";
                    XmlNode dataSourceNode = dataSourcefile.SelectSingleNode("DtsProject/Strategy");
                    DataRow row = dtStrateyList.NewRow();
                    row["GUID"] = dataSourceNode.SelectSingleNode("GUID").InnerText;
                    row["StrateyName"] = dataSourceNode.SelectSingleNode("Name").InnerText;
                    row["Author"] = dataSourceNode.SelectSingleNode("Author").InnerText;
                    row["CreateTime"] = dataSourceNode.SelectSingleNode("VersionHistory").FirstChild.Attributes["CreateTime"].Value;
                    // An empty Category marks an uncategorised entry; DeleteStrategy expects this
                    // same empty value when it removes such an entry.
                    row["Category"] = string.Empty;
                    row["LuaFile"] = parentDir + dataSourceNode.SelectSingleNode("LuaFile").InnerText;
                    row["XMLFile"] = parentDir + dataSourceNode.SelectSingleNode("XMLFile").InnerText;
                    row["CurrentVersion"] = dataSourceNode.SelectSingleNode("CurrentVersion").InnerText;
                    row["FullPath"] = node.InnerText;
                    row["Description"] = dataSourceNode.SelectSingleNode("Description").InnerText;
                    row["Image"] = dataSourceNode.SelectSingleNode("Image") == null ? string.Empty :
                        parentDir + dataSourceNode.SelectSingleNode("Image").InnerText;
                    dtStrateyList.Rows.Add(row);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    continue;
                }
            }
            #endregion

            return dtStrateyList;
        }

        /// <summary>
        /// 删除策略信息
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <param name="category">策略的分类名称</param>
        /// <param name="strategyPath">策略方案的绝对路径</param>
        /// <returns>如果删除成功返回true，否则返回false</returns>
        public bool DeleteStrategy(string filePath, string category, string strategyPath)
        {
            // Passing null for the XPath skips the step that searches a caller-given category
            // path.
            return this.DeleteStrategy(filePath, category, strategyPath, null);
        }


        /// <summary>
        /// 删除策略信息
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <param name="category">策略的分类名称</param>
        /// <param name="strategyPath">策略方案的绝对路径</param>
        /// <param name="categoryFullXmlPath">策略分类的节点XML路径</param>
        /// <returns>如果删除成功返回true，否则返回false</returns>
        public bool DeleteStrategy(string filePath, string category, string strategyPath, string categoryFullXmlPath)
        {

            // A missing catalogue is first created from the template. That template has no
            // gDTSFile entries, so the search then finds nothing and the method returns false.
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    //在策略管理文件的第一个分支下删除方案信息
                    XmlDocument myStrategyDoc = new XmlDocument();
                    myStrategyDoc.Load(filePath);

                    //根据分类的XML节点路径查找节点，然后再添加的节点的xml节点+'[@Name=]'
                    if (!string.IsNullOrEmpty(categoryFullXmlPath))
                    {
                        // With a caller XPath, entries in the named category at that exact path
                        // are tried first. The first entry whose text matches is removed and the
                        // file is saved.
                        XmlNodeList gFilFileListAll = myStrategyDoc.SelectNodes(categoryFullXmlPath + "[@name='" + category + "']/gDTSFile");
                        foreach (XmlNode solutionNode in gFilFileListAll)
                        {
                            if (solutionNode.InnerText == strategyPath)
                            {
                                solutionNode.ParentNode.RemoveChild(solutionNode);
                                myStrategyDoc.Save(filePath);
                                return true;
                            }
                        }
                    }

                    // A null or empty category means the entry sits directly under the local
                    // Strategy element. Only gDTSFile children there are compared.
                    if (string.IsNullOrEmpty(category))
                    {
                        XmlNode noCategoryNode = myStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy");
                        // Only direct gDTSFile children are compared by inner text.
                        foreach (XmlNode xmlNode in noCategoryNode.ChildNodes)
                        {
                            if (xmlNode.Name == "gDTSFile" && xmlNode.InnerText == strategyPath)
                            {
                                noCategoryNode.RemoveChild(xmlNode);
                                // The catalogue is saved first, and then the whole directory that
                                // contains strategyPath is deleted recursively from disk. Only
                                // this branch touches the disk. If the directory delete throws,
                                // the entry is already gone from the saved file and the exception
                                // reaches the caller.
                                myStrategyDoc.Save(filePath);
                                //删除文件夹
                                Directory.Delete(Path.GetDirectoryName(strategyPath), true);
                                return true;
                            }
                        }
                    }

                    // Next the method tries a top-level category with this name under the local
                    // Strategys. The first matching entry is removed and saved.
                    XmlNodeList gFilFileList = myStrategyDoc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/Category[@name='" + category + "']/gDTSFile");
                    foreach (XmlNode solutionNode in gFilFileList)
                    {
                        if (solutionNode.InnerText == strategyPath)
                        {
                            solutionNode.ParentNode.RemoveChild(solutionNode);
                            myStrategyDoc.Save(filePath);
                            return true;
                        }
                    }

                    //查询不到指定的目录的时候，删选所有的，如果找到抱着保存，请注意有覆盖的危险。
                    bool blExist = false;
                    // As a last resort, every gDTSFile anywhere in the document with matching text
                    // is removed, whatever its category or Strategys. The nodes are collected
                    // first and removed after the scan, because GetElementsByTagName returns a
                    // live list that would shift if it were changed during the loop.
                    List<XmlNode> xmlNodeList = new List<XmlNode>();
                    gFilFileList = myStrategyDoc.GetElementsByTagName("gDTSFile");
                    foreach (XmlNode xmlNode in gFilFileList)
                    {
                        if (xmlNode.InnerText == strategyPath)
                        {
                            xmlNodeList.Add(xmlNode);
                            if (!blExist)
                            {
                                // blExist ends up true exactly when xmlNodeList has at least one
                                // node.
                                blExist = true;
                            }
                        }
                    }
                    if (blExist)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            xmlNode.ParentNode.RemoveChild(xmlNode);
                        }
                        myStrategyDoc.Save(filePath);
                        return true;
                    }
                    // false means no gDTSFile anywhere in the file had this text; the file is left
                    // untouched.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 删除系统策略管理文件中对应的策略信息。
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <param name="category">所在分支的名字</param>
        /// <param name="gdsFileFullPath">策略方案的路径</param>
        /// <returns>如果删除成功则返回true，否则返回false</returns>
        public bool DeleteSystemStrategy(string filePath, string category, string gdsFileFullPath)
        {
            // Passing null for the XPath skips the step that searches a caller-given category
            // path.
            return this.DeleteSystemStrategy(filePath, category, gdsFileFullPath, null);
        }

        /// <summary>
        /// 删除系统策略管理文件中对应的策略信息。
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <param name="category">所在分支的名字</param>
        /// <param name="gdsFileFullPath">策略方案的路径</param>
        /// <param name="categoryFullXmlPath">策略的分类节点的Xml全路径</param>
        /// <returns>如果删除成功则返回true，否则返回false</returns>
        public bool DeleteSystemStrategy(string filePath, string category, string gdsFileFullPath, string categoryFullXmlPath)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件" + filePath + "不存在！");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    string parentPath = Path.GetDirectoryName(gdsFileFullPath);
                    string path = Path.GetFileName(parentPath) + "\\" + Path.GetFileName(gdsFileFullPath);
                    if (!string.IsNullOrEmpty(categoryFullXmlPath))
                    {
                        // With a caller XPath, the category at that path is tried first. Any
                        // child, whatever its element name, whose text equals the relative path is
                        // removed.
                        XmlNode categoryNode = systemStrategyDoc.SelectSingleNode(categoryFullXmlPath + "[@name='" + category + "']");
                        if (categoryNode != null)
                        {
                            foreach (XmlNode childNode in categoryNode.ChildNodes)
                            {
                                if (childNode.InnerText == path)
                                {
                                    categoryNode.RemoveChild(childNode);
                                    systemStrategyDoc.Save(filePath);
                                    return true;
                                }
                            }
                        }
                    }

                    // Then the top-level category with this name. Only its direct children are
                    // compared, and the first match is removed.
                    XmlNode childCategoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + category + "']");
                    if (childCategoryNode != null)
                    {
                        foreach (XmlNode childNode in childCategoryNode.ChildNodes)
                        {
                            if (childNode.InnerText == path)
                            {
                                childCategoryNode.RemoveChild(childNode);
                                systemStrategyDoc.Save(filePath);
                                return true;
                            }
                        }
                    }

                    // Then a second-level category (a Category inside a Category) with this name,
                    // checked the same way.
                    XmlNode subChildCategoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + category + "']");
                    if (subChildCategoryNode != null)
                    {
                        foreach (XmlNode childNode in subChildCategoryNode.ChildNodes)
                        {
                            if (childNode.InnerText == path)
                            {
                                subChildCategoryNode.RemoveChild(childNode);
                                systemStrategyDoc.Save(filePath);
                                return true;
                            }
                        }
                    }

                    //查询不到指定的目录的时候，删选所有的，如果找到抱着保存，请注意有覆盖的危险。
                    bool blExist = false;
                    // Last resort: every gDTSFile in the document whose text equals the relative
                    // path is removed in a single save. The nodes are collected before removal
                    // because the tag list is live.
                    List<XmlNode> xmlNodeList = new List<XmlNode>();
                    XmlNodeList gFilFileList = systemStrategyDoc.GetElementsByTagName("gDTSFile");
                    foreach (XmlNode xmlNode in gFilFileList)
                    {
                        if (xmlNode.InnerText == path)
                        {
                            xmlNodeList.Add(xmlNode);
                            if (!blExist)
                            {
                                blExist = true;
                            }
                        }
                    }
                    if (blExist)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            xmlNode.ParentNode.RemoveChild(xmlNode);
                        }
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    // false means no matching entry was found anywhere; the file is unchanged.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取本地策略列表
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <returns>本地策略列表</returns>
        public List<StrategyNode> GetLocalStrategys(string filePath)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                // A missing catalogue is created from the template, which has no entries, so the
                // first call on a new install returns an empty list.
                this.CreateInvestmentStrategy(filePath);
            }

            XmlDocument myStrategyDoc = new XmlDocument();
            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    myStrategyDoc.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                // Unlike the DataTable queries, this method throws FileLoadException on a reader
                // time-out.
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            //数据文件列表
            List<StrategyNode> dtsFileList = new List<StrategyNode>();
            // Every gDTSFile in the document is taken, across all Strategys elements and all
            // category depths, in document order. A path listed twice gives two list items.
            XmlNodeList xmlNodeList = myStrategyDoc.GetElementsByTagName("gDTSFile");

            GDSFile gds = null;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // The entry text is treated as an absolute path, and entries not on disk are
                // skipped. There is no try/catch around this loop, so if GDSFile throws, the whole
                // call fails.
                if (File.Exists(xmlNode.InnerText))
                {
                    if (gds == null)
                    {
                        gds = new GDSFile(xmlNode.InnerText);
                    }
                    else
                    {
                        gds.GDSFileName = xmlNode.InnerText;
                    }

                    dtsFileList.Add(gds.GetStrategyInfoByGDSFile());
                }
            }
            return dtsFileList;
        }

        /// <summary>
        /// 获取系统策略列表
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <returns>系统策略列表</returns>
        public List<StrategyNode> GetSystemStrategys(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件" + filePath + "不存在，可能已经损坏。");
            }

            XmlDocument sysStrategyDoc = new XmlDocument();
            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    sysStrategyDoc.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // System entries are relative to the startup folder plus Strings.sysssPath, joined by
            // plain concatenation.
            string startDirectoryPath = Application.StartupPath + Strings.sysssPath;
            List<string> fileList = new List<string>();
            XmlNodeList xmlNodeList = sysStrategyDoc.GetElementsByTagName("gDTSFile");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                fileList.Add(startDirectoryPath + xmlNode.InnerText);
            }

            List<StrategyNode> dtsFileList = new List<StrategyNode>();
            GDSFile gds = null;
            // Each listed entry is passed to GDSFile without the File.Exists filter that
            // GetLocalStrategys applies. The list follows document order over every gDTSFile in
            // the system file.
            foreach (string file in fileList)
            {
                if (gds == null)
                {
                    gds = new GDSFile(file);
                }
                else
                {
                    gds.GDSFileName = file;
                }

                dtsFileList.Add(gds.GetStrategyInfoByGDSFile());
            }
            return dtsFileList;
        }


        /// <summary>
        /// 删除自定义的策略分类
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="categoryFullXmlPath">策略分类节点的路径XPath</param>
        /// <param name="categoryName">策略分类的名称</param>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool DeleteUserCategory(string filePath, string categoryFullXmlPath, string categoryName, ref List<string> categoryFiles)
        {
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument investmentDoc = new XmlDocument();
                    investmentDoc.Load(filePath);

                    // The caller passes the category XPath without a name predicate; only the
                    // first category that matches is removed.
                    XmlNode categoryNode = investmentDoc.SelectSingleNode(categoryFullXmlPath + "[@name='" + categoryName + "']");
                    if (categoryNode == null)
                    {
                        // A missing category counts as success: the file and categoryFiles are
                        // both left unchanged.
                        return true;
                    }
                    //不管节点下是否有子节点直接删除
                    categoryNode.ParentNode.RemoveChild(categoryNode);
                    // The removal is saved before the project files are read. If a GDSFile read
                    // throws later, the category is already gone from the file.
                    investmentDoc.Save(filePath);
                    // The same XmlDocument is reused for the removed subtree, so the tag search
                    // covers only entries inside the deleted category, at any depth.
                    investmentDoc.LoadXml(categoryNode.OuterXml);
                    XmlNodeList gDtsFileNodeList = investmentDoc.GetElementsByTagName("gDTSFile");
                    GDSFile gDts = null;
                    StrategyNode sn;
                    foreach (XmlNode xmlNode in gDtsFileNodeList)
                    {
                        if (gDts == null)
                        {
                            gDts = new GDSFile(xmlNode.InnerText);
                        }
                        else
                        {
                            gDts.GDSFileName = xmlNode.InnerText;
                        }
                        sn = gDts.GetStrategyInfoByGDSFile();
                        // Each project adds two items to the caller's list, the XML file name and
                        // then the Lua file name, as given by StrategyNode. The list is not
                        // cleared first and must not be null. This method deletes neither of those
                        // files.
                        categoryFiles.Add(sn.XmlFileName);
                        categoryFiles.Add(sn.LuaFileName);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 检查策略分类是否已经存在
        /// </summary>
        /// <param name="filePath">策略管理配置文件</param>
        /// <param name="categoryFullPath">策略分类的路径</param>
        /// <returns>不存在返回true，否则返回false</returns>
        public bool IsExistStrategyCategory(string filePath, string categoryFullPath)
        {
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            XmlDocument investmentDoc = new XmlDocument();
            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    investmentDoc.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // categoryFullPath is used as a complete XPath, including any predicate; no name
            // predicate is added here.
            XmlNode categoryNode = investmentDoc.SelectSingleNode(categoryFullPath);
            // true means the XPath selected nothing.
            return categoryNode == null;
        }

        /// <summary>
        /// 删除配置文件中指定的用户模型信息
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="category">模型分类名称</param>
        /// <param name="strategyPath">策略方案路径</param>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool DeleteUserModel(string filePath, string category, string strategyPath)
        {
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    //在策略管理文件的第一个分支下删除方案信息
                    XmlDocument myStrategyDoc = new XmlDocument();
                    myStrategyDoc.Load(filePath);

                    XmlNodeList xmlNodeList = null;
                    // Here strategyPath is not a path but a selector that takes one of three fixed
                    // values. Any other value leaves xmlNodeList null, and the method returns
                    // false without saving.
                    if (strategyPath == "UserModel")
                    {
                        xmlNodeList = myStrategyDoc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/UserModel/UserModelCategory[@name='" + category + "']");
                    }
                    if (strategyPath == "Category")
                    {
                        xmlNodeList = myStrategyDoc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/Category[@name='" + category + "']");
                    }
                    if (strategyPath == "StrategyMeasureCategory")
                    {
                        // The StrategyResearchs branch matches on a capitalised "Name" attribute,
                        // which is the attribute AddStrategyResearch writes on its new elements.
                        xmlNodeList = myStrategyDoc.SelectNodes("StrategyResearchs/StrategyMeasure/StrategyMeasureCategory[@Name='" + category + "']");
                    }
                    if (xmlNodeList != null)
                    {
                        // The loop returns on its first pass, so only the first matching node is
                        // removed even if several share the name.
                        foreach (XmlNode solutionNode in xmlNodeList)
                        {
                            solutionNode.ParentNode.RemoveChild(solutionNode);
                            myStrategyDoc.Save(filePath);
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除自定义模型信息
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="luaType">类别节点类型</param>
        /// <param name="luaTypeName">类别名称</param>
        /// <param name="luaInnerText">Lua文件名或类中文</param>
        /// <param name="isDeleteAll">是否全部删除,true全部删除</param>
        /// <returns>删除成功返回true,否则返回false</returns>
        public bool DeleteUserModel(string filePath, string luaType, string luaTypeName, string luaInnerText, bool isDeleteAll)
        {
            //当前自定义模块下没有指定类别节点
            if (!File.Exists(filePath))
            {
                // A missing file is created from the template and false is returned at once. The
                // template has no user Lua entries, so there is nothing to delete.
                this.CreateInvestmentStrategy(filePath);
                return false;
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    // Only the file-name part is kept, so callers may pass either a full path or a
                    // bare name.
                    luaInnerText = Path.GetFileName(luaInnerText);
                    // The selector is compared case-insensitively. The "usermodel" branch searches
                    // only Lua entries directly under UserModel, not those inside categories, and
                    // removes the first match.
                    if (luaType.ToLower() == "usermodel")
                    {
                        XmlNodeList luaFileList = systemStrategyDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelLuaFile");
                        foreach (XmlNode child in luaFileList)
                        {
                            // Entries take the form "display$file" or "file". For example,
                            // "Alpha$a.lua" gives "a.lua", and "b.lua" stays "b.lua". If the text
                            // has more than one '$', the part between the first two is used.
                            string[] str = child.InnerText.Split('$');
                            string luaFile = string.Empty;
                            if (str.Length > 1)
                            {
                                luaFile = str[1];
                            }
                            else
                            {
                                luaFile = str[0];
                            }

                            if (luaFile == Path.GetFileName(luaInnerText))
                            {
                                child.ParentNode.RemoveChild(child);
                                systemStrategyDoc.Save(filePath);
                                return true;
                            }
                        }
                        return false;
                    }

                    //判断是否全部删除
                    if (isDeleteAll)
                    {
                        // Delete-all mode removes every matching entry under UserModel, both the
                        // direct ones and those inside categories. It returns false only when
                        // UserModel is missing.
                        XmlNode usermodelNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                        if (usermodelNode == null)
                        {
                            return false;
                        }
                        List<XmlNode> deleteList = new List<XmlNode>();
                        XmlDocument usermodelDoc = new XmlDocument();
                        // The removal is done on a separate copy of UserModel, so the tag search
                        // cannot reach anything outside it. Nodes are collected first and removed
                        // afterwards because the tag list is live.
                        usermodelDoc.LoadXml(usermodelNode.OuterXml);
                        XmlNodeList luaFileList = usermodelDoc.GetElementsByTagName("UserModelLuaFile");
                        foreach (XmlNode nodeChild in luaFileList)
                        {
                            string dllFileName = nodeChild.InnerText;
                            if (dllFileName.Contains("$"))
                            {
                                if (dllFileName.Split('$')[1] == luaInnerText)
                                {
                                    deleteList.Add(nodeChild);
                                }
                            }
                            else if (dllFileName == luaInnerText)
                            {
                                deleteList.Add(nodeChild);
                            }
                        }

                        foreach (var child in deleteList)
                        {
                            child.ParentNode.RemoveChild(child);
                        }
                        // FirstChild of the copy is the copied UserModel element. Writing its
                        // InnerXml back replaces the original element's children and keeps its own
                        // attributes. The file is saved and true is returned even when nothing
                        // matched.
                        usermodelNode.InnerXml = usermodelDoc.FirstChild.InnerXml;
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    // Otherwise the named category is searched first. If that gives no nodes (the
                    // category is missing or has no Lua entries), the search falls back to entries
                    // directly under UserModel, and the first match is removed.
                    XmlNodeList xmlNodeList = systemStrategyDoc.SelectNodes(
                        "InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory[@name='" + luaTypeName + "']/UserModelLuaFile");
                    if (xmlNodeList.Count == 0)
                    {
                        xmlNodeList = systemStrategyDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelLuaFile");
                    }

                    foreach (XmlNode child in xmlNodeList)
                    {
                        string[] str = child.InnerText.Split('$');
                        string luaFile = string.Empty;
                        if (str.Length > 1)
                        {
                            luaFile = str[1];
                        }
                        else
                        {
                            luaFile = str[0];
                        }

                        if (luaFile == luaInnerText)
                        {
                            child.ParentNode.RemoveChild(child);
                            systemStrategyDoc.Save(filePath);
                            return true;
                        }
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除系统模块Lua文件
        /// </summary>
        /// <param name="filePath">系统策略配置文件路径</param>
        /// <param name="xmlFullPath">类别的XPath全路径</param>
        /// <param name="categoryName">类别的名称</param>
        /// <param name="luaFileName">Lua文件名</param>
        /// <returns>删除成功返回true,否则返回false</returns>
        public bool DeleteSystemModeLuaByFullName(string filePath, string xmlFullPath, string categoryName, string luaFileName)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);
                    // The last XPath step is dropped and replaced with a name predicate. For
                    // example, ".../SystemModel/SystemModelCategory/SystemModelLuaFile" with name
                    // "X" becomes ".../SystemModel/SystemModelCategory[@name='X']". A path with no
                    // "/" makes Substring throw ArgumentOutOfRangeException.
                    xmlFullPath = xmlFullPath.Substring(0, xmlFullPath.LastIndexOf("/"));
                    xmlFullPath = xmlFullPath + "[@name='" + categoryName + "']";
                    XmlNode categoryNode = systemStrategyDoc.SelectSingleNode(xmlFullPath);
                    if (categoryNode != null)
                    {
                        // Only direct SystemModelLuaFile children of that category are compared,
                        // by their file part, and the first match is removed. luaFileName is
                        // compared as given, without Path.GetFileName.
                        XmlNodeList luaFileList = categoryNode.SelectNodes("SystemModelLuaFile");
                        foreach (XmlNode child in luaFileList)
                        {
                            string[] str = child.InnerText.Split('$');
                            if (str.Length > 1)
                            {
                                if (str[1] == luaFileName)
                                {
                                    child.ParentNode.RemoveChild(child);
                                    systemStrategyDoc.Save(filePath);
                                    return true;
                                }
                            }
                            else
                            {
                                if (str[0] == luaFileName)
                                {
                                    child.ParentNode.RemoveChild(child);
                                    systemStrategyDoc.Save(filePath);
                                    return true;
                                }
                            }
                        }
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除系统隐藏的函数类别
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="categoryName">类别名称</param>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool DeleteSyseteModel(string filePath, string categoryName)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    // The whole SystemModelCategory is removed together with every Lua entry under
                    // it. A missing category counts as success, and nothing is saved.
                    XmlNode categoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory[@name='" + categoryName + "']");
                    if (categoryNode == null)
                    {
                        return true;
                    }

                    categoryNode.ParentNode.RemoveChild(categoryNode);
                    systemStrategyDoc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除系统自定义策略分类
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="categoryFullXmlPath">策略分类节点的路径XPath</param>
        /// <param name="categoryName">策略分类的名称</param>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool DeleteSystemStrategyCategory(string filePath, string categoryFullXmlPath, string categoryName, ref List<string> categoryFiles)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    // The category is removed and the file saved before its entries are read. A
                    // missing category returns true and leaves categoryFiles unchanged.
                    XmlNode categoryNode = systemStrategyDoc.SelectSingleNode(categoryFullXmlPath + "[@name='" + categoryName + "']");
                    if (categoryNode == null)
                    {
                        return true;
                    }

                    // Removing the node leaves it with its children still attached, so its
                    // OuterXml can be reloaded below to list what it held.
                    categoryNode.ParentNode.RemoveChild(categoryNode);
                    systemStrategyDoc.Save(filePath);
                    systemStrategyDoc.LoadXml(categoryNode.OuterXml);

                    XmlNodeList gDtsFileNodeList = systemStrategyDoc.GetElementsByTagName("gDTSFile");
                    // System entries are relative, so the same startup-folder prefix that
                    // GetSystemStrategys uses is added before GDSFile reads each project. Two
                    // items, the XML name then the Lua name, are added per project.
                    string startDirectoryPath = Application.StartupPath + Strings.sysssPath;
                    GDSFile gDts = null;
                    StrategyNode sn;
                    foreach (XmlNode xmlNode in gDtsFileNodeList)
                    {
                        if (gDts == null)
                        {
                            gDts = new GDSFile(startDirectoryPath + xmlNode.InnerText);
                        }
                        else
                        {
                            gDts.GDSFileName = startDirectoryPath + xmlNode.InnerText;
                        }

                        sn = gDts.GetStrategyInfoByGDSFile();
                        categoryFiles.Add(sn.XmlFileName);
                        categoryFiles.Add(sn.LuaFileName);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改本地策略，自定义分类等节点名称
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="oldCategoryName">原来的节点名</param>
        /// <param name="newCategoryName">新的节点名</param>
        /// <returns>成功返回true，否则返回false</returns>
        public bool RenameLocalStrategyCategory(string filePath, string oldCategoryName, string newCategoryName)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument myStrategyDoc = new XmlDocument();
                    myStrategyDoc.Load(filePath);

                    //根据名称查找节点
                    XmlNode rootNode = myStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy");
                    // Only direct children of the first local Strategy element are checked. Any
                    // child whose name attribute matches is renamed, whether it is a Category or
                    // the UserModel element. Nested categories are not reached, and only the first
                    // match changes.
                    foreach (XmlNode node in rootNode.ChildNodes)
                    {
                        if (node.Attributes != null && node.Attributes["name"] != null
                            && node.Attributes["name"].Value == oldCategoryName)
                        {
                            node.Attributes["name"].Value = newCategoryName;
                            myStrategyDoc.Save(filePath);
                            return true;
                        }
                    }
                    // false means no direct child had the old name, and the file is not saved.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 修改系统隐藏方案分类
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="oldCategoryName">原来的类别名</param>
        /// <param name="newCategoryName">新的类别名</param>
        /// <returns>成功返回true，否则返回false</returns>
        public bool RenameSystemStrategyCategory(string filePath, string oldCategoryName, string newCategoryName)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    //根据名称查找节点
                    XmlNode categoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + oldCategoryName + "']");
                    // Only the first top-level system category with the old name is renamed;
                    // second-level categories are not searched.
                    if (categoryNode != null)
                    {
                        //修改分类名
                        categoryNode.Attributes["name"].Value = newCategoryName;
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改自定义模型类别节点
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="categoryName">类别的名称</param>
        /// <param name="newName">类别的新名称</param>
        /// <returns>修改成功返回true,否则返回false</returns>
        public bool RenameUserModelCategory(string filePath, string categoryName, string newName)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    //根据名称查找节点
                    XmlNode categoryNode = systemModelDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory[@name='" + categoryName + "']");

                    // A missing user category gives false without saving. The first match under
                    // UserModel is renamed.
                    if (categoryNode == null)
                    {
                        return false;
                    }
                    //修改分类名
                    categoryNode.Attributes["name"].Value = newName;
                    systemModelDoc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改自定义模型LUA文件名称
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="luaFileName">Lua文件名</param>
        /// <param name="newName">新的名称</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool RenameUserModelLuaFile(string filePath, string luaFileName, string newName)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    XmlNodeList xmlNodeList = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelLuaFile");
                    //移动出来的文件不会有中文名节点
                    XmlNodeList xmlNodeListMove = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory/UserModelLuaFile");

                    // Unlike the other Lua rename methods, every matching entry in both lists is
                    // renamed, not just the first. The display part is kept: renaming "a.lua" to
                    // "b.lua" turns "Alpha$a.lua" into "Alpha$b.lua".
                    bool isContinueRename = false;
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        string[] str = xmlNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            if (str[1] == luaFileName)
                            {
                                xmlNode.InnerText = str[0] + "$" + newName;
                                isContinueRename = true;
                            }
                        }
                        else
                        {
                            if (str[0] == luaFileName)
                            {
                                xmlNode.InnerText = newName;
                                isContinueRename = true;
                            }
                        }
                    }

                    foreach (XmlNode xmlNode in xmlNodeListMove)
                    {
                        string[] str = xmlNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            if (str[1] == luaFileName)
                            {
                                xmlNode.InnerText = str[0] + "$" + newName;
                                isContinueRename = true;
                            }
                        }
                        else
                        {
                            if (str[0] == luaFileName)
                            {
                                xmlNode.InnerText = newName;
                                isContinueRename = true;
                            }
                        }
                    }
                    // The file is saved only when at least one entry changed, and the return value
                    // tells the caller whether any entry matched.
                    if (isContinueRename)
                    {
                        systemModelDoc.Save(filePath);
                    }
                    return isContinueRename;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改系统模块Lua文件名
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="luaFileName">Lua文件名</param>
        /// <param name="newName">新的名称</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool RenameSystemModelLuaFile(string filePath, string luaFileName, string newName)
        {
            // 检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件不存在。");
            }

            // 列表中第一个是文件名，第二个是中文名
            List<string> luaFileNameList = new List<string>();

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    XmlNodeList xmlNodeList = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        // Builds the list of names already in use from every SystemModel Lua
                        // entry. "display$file" entries add both the display text and the file
                        // stem, and plain entries add only the stem. For example, "Alpha$a.lua"
                        // and "b.lua" give [Alpha, a, b].
                        string[] str = xmlNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            luaFileNameList.Add(str[0]);
                            luaFileNameList.Add(Path.GetFileNameWithoutExtension(str[1]));
                        }
                        else
                        {
                            luaFileNameList.Add(Path.GetFileNameWithoutExtension(str[0]));
                        }
                    }

                    xmlNodeList = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory/SystemModelLuaFile");
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        string[] str = xmlNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            luaFileNameList.Add(str[0]);
                            luaFileNameList.Add(Path.GetFileNameWithoutExtension(str[1]));
                        }
                        else
                        {
                            luaFileNameList.Add(Path.GetFileNameWithoutExtension(str[0]));
                        }
                    }

                    // A rename that clashes with any name in use returns false without saving.
                    // This includes renaming an entry to its own current stem, because that stem
                    // is already in the list.
                    if (luaFileNameList.Contains(newName))
                    {
                        return false;
                    }

                    // Direct SystemModel entries are searched first, then those inside categories.
                    // Only the first entry whose file stem equals luaFileName is renamed.
                    xmlNodeList = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        string[] str = xmlNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            // A matched entry is rewritten as "<new>.lua$<new>.lua" whatever its
                            // earlier form. For example, "Alpha$a.lua" renamed with "c" becomes
                            // "c.lua$c.lua", so the old display text is lost and a plain entry
                            // gains a display part.
                            if (Path.GetFileNameWithoutExtension(str[1]) == luaFileName)
                            {
                                xmlNode.InnerText = newName + ".lua$" + newName + ".lua";
                                systemModelDoc.Save(filePath);
                                return true;
                            }
                        }
                        else
                        {
                            if (Path.GetFileNameWithoutExtension(str[0]) == luaFileName)
                            {
                                xmlNode.InnerText = newName + ".lua$" + newName + ".lua";
                                systemModelDoc.Save(filePath);
                                return true;
                            }
                        }
                    }

                    // The same rewrite rule applies inside categories; false means no entry
                    // anywhere had the old stem.
                    XmlNodeList xmlNodeListCategory = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory/SystemModelLuaFile");
                    foreach (XmlNode xmlNode in xmlNodeListCategory)
                    {
                        string[] str = xmlNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            if (Path.GetFileNameWithoutExtension(str[1]) == luaFileName)
                            {
                                xmlNode.InnerText = newName + ".lua$" + newName + ".lua";
                                systemModelDoc.Save(filePath);
                                return true;
                            }
                        }
                        else
                        {
                            if (Path.GetFileNameWithoutExtension(str[0]) == luaFileName)
                            {
                                xmlNode.InnerText = newName + ".lua$" + newName + ".lua";
                                systemModelDoc.Save(filePath);
                                return true;
                            }
                        }
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改系统模块分类节点名称
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="xmlFullPath">类别的XPath全路径</param>
        /// <param name="categoryName">类别的名称</param>
        /// <param name="newName">新的名称</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool RenameSystemModelCategory(string filePath, string xmlFullPath, string categoryName, string newName)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件不存在。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    //根据名称查找节点
                    XmlNode categoryNode = systemModelDoc.SelectSingleNode(xmlFullPath + "[@name='" + categoryName + "']");
                    // A missing category gives false without saving. The XPath is the caller's
                    // path with a name predicate added, and the first match is used.
                    if (categoryNode == null)
                    {
                        return false;
                    }
                    //修改分类名
                    if (categoryNode.Attributes["name"] != null)
                    {
                        // Only the name attribute changes; the category's other attributes and its
                        // children stay as they were.
                        categoryNode.Attributes["name"].Value = newName;
                    }
                    else
                    {
                        XmlAttribute attribute = systemModelDoc.CreateAttribute("name");
                        attribute.Value = newName;
                        categoryNode.Attributes.SetNamedItem(attribute);
                    }
                    systemModelDoc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改本地策略的引用模型
        /// </summary>
        /// <param name="filePath">策略工程文件的路径，绝对路径。</param>
        /// <param name="requriedModels">策略引用模型的绝对路径列表</param>
        public void UpdateStrategyRequiredModels(string filePath, string[] requriedModels)
        {
            if (!File.Exists(filePath))
            {
                // A missing project raises a plain Exception here, not FileNotFoundException.
                throw new System.Exception("文件" + filePath + "不存在。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument doc = new XmlDocument();
                    //儲存XML文件
                    doc = new XmlDocument();
                    doc.Load(filePath);
                    // If DtsProject/Strategy has no RequriedModels element (spelled as stored),
                    // one is created empty and then selected again. A project without a Strategy
                    // element makes AppendXmlNode throw, and the catch below logs that.
                    XmlNode rootNode = doc.SelectSingleNode("DtsProject/Strategy/RequriedModels");
                    if (rootNode == null)
                    {
                        this.AppendXmlNode(doc, "RequriedModels", string.Empty, doc.SelectSingleNode("DtsProject/Strategy"));
                        rootNode = doc.SelectSingleNode("DtsProject/Strategy/RequriedModels");
                    }
                    // RemoveAll clears both the children and the attributes, so each call replaces
                    // the whole list. An empty array leaves an empty element.
                    rootNode.RemoveAll();
                    // 向XML文件中写入依赖模型信息
                    foreach (string strModelPath in requriedModels)
                    {
                        XmlElement xmlElemenet = doc.CreateElement("Model");

                        // Only the file name of each model path is stored, so models in different
                        // folders that share a name end up as identical entries.
                        xmlElemenet.InnerText = Path.GetFileName(strModelPath);

                        rootNode.AppendChild(xmlElemenet);
                    }

                    doc.Save(filePath);
                }
                catch (Exception ex)
                {
                    // Failures inside the locked block are logged and not rethrown, so the caller
                    // cannot tell whether the save happened. Only a lock time-out reaches the
                    // caller.
                    log.Error(ex);
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建本地策略创建导航文件
        /// </summary>
        public void CreateNavigations(string filePath)
        {
            // Writes a new navigation file and overwrites any existing file at filePath without
            // checking. The file has a Navigator root and three sections, each naming its own XML
            // file.
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(xmldecl);
                    XmlElement rootNode = doc.CreateElement("Navigator");
                    doc.AppendChild(rootNode);

                    // The two XmlFileName entries carry type attributes. The system one names
                    // SystemStrategy.xml, whose stem is what GetCategoryStrategy compares against,
                    // case-insensitively, when it turns on hidden-strategy filtering.
                    XmlElement investmentNode = doc.CreateElement("InvestmentDatabase");
                    investmentNode.SetAttribute("Title", "策略投资库");
                    XmlElement localNode = doc.CreateElement("XmlFileName");
                    localNode.SetAttribute("type", "LocalStrategy");
                    localNode.InnerText = "LocalStrategy.xml";

                    XmlElement systemNode = doc.CreateElement("XmlFileName");
                    systemNode.SetAttribute("type", "SystemStrategy");
                    systemNode.InnerText = "SystemStrategy.xml";
                    investmentNode.AppendChild(localNode);
                    investmentNode.AppendChild(systemNode);
                    rootNode.AppendChild(investmentNode);

                    XmlElement studyNode = doc.CreateElement("StrategyResearch");
                    studyNode.SetAttribute("Title", "策略研究");
                    XmlElement studyRsXml = doc.CreateElement("XmlFileName");
                    studyRsXml.InnerText = "StrategyResearch.xml";
                    studyNode.AppendChild(studyRsXml);
                    rootNode.AppendChild(studyNode);

                    XmlElement dataNode = doc.CreateElement("DataExtraction");
                    dataNode.SetAttribute("Title", "数据提取");
                    XmlElement dataExtractXml = doc.CreateElement("XmlFileName");
                    dataExtractXml.InnerText = "DataExtraction.xml";
                    dataNode.AppendChild(dataExtractXml);
                    rootNode.AppendChild(dataNode);

                    // The folder is created if needed. For a bare file name, Path.GetDirectoryName
                    // returns an empty string and CreateDirectory throws ArgumentException.
                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    }

                    doc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建投资管理配置文件
        /// </summary>
        public void CreateInvestmentStrategy(string filePath)
        {
            // Writes the blank local catalogue: InvestmentDatabase, then one Strategys with type
            // LocalStrategy, then one Strategy holding a UserModel and a default Category, with no
            // gDTSFile entries. Any existing file is overwritten. Inside this class it is called
            // only after File.Exists has returned false, and before the caller takes its own
            // writer lock.
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(xmldecl);
                    // Other methods in this class rely on this shape: the first child of
                    // InvestmentDatabase is the Strategys element, and the first Strategy element
                    // is where uncategorised entries, categories and UserModel live.
                    XmlElement rootNode = doc.CreateElement("InvestmentDatabase");
                    doc.AppendChild(rootNode);

                    XmlElement ioste = doc.CreateElement("Strategys");
                    ioste.SetAttribute("type", "LocalStrategy");
                    rootNode.AppendChild(ioste);
                    XmlElement ste = doc.CreateElement("Strategy");
                    ste.SetAttribute("name", "用户");
                    ste.SetAttribute("Image", "N_LocalStrategy.png");
                    XmlElement um = doc.CreateElement("UserModel");
                    um.SetAttribute("name", "自定义函数");
                    um.SetAttribute("Image", "N_UserModel.png");
                    ste.AppendChild(um);
                    XmlElement ic = doc.CreateElement("Category");
                    ic.SetAttribute("name", "策略收藏夹");
                    ic.SetAttribute("Image", "N_Category.png");
                    ste.AppendChild(ic);
                    ioste.AppendChild(ste);

                    // The folder is created if it is missing, so a first run can write into a
                    // directory that does not yet exist.
                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    }
                    doc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新我的策略的策略投资库XMl文件
        /// </summary>
        /// <param name="filePath">策略投资库XML文件的路径</param>
        /// <param name="categoryType">添加的节点策略分类名称</param>
        /// <param name="gdsFlieName">添加的策略方案文件</param>
        public bool UpdateInvestmentStrategy(string filePath, string categoryType, string gdsFlieName)
        {
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument dicprmanager = new XmlDocument();
                    dicprmanager.Load(filePath);

                    // If the path is already listed in a top-level category with this name, the
                    // method returns true without saving. SelectNodes never returns null, so the
                    // null test always passes.
                    XmlNodeList gFilFileListAll = dicprmanager.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category[@name='" + categoryType + "']/gDTSFile");
                    if (gFilFileListAll != null)
                    {
                        foreach (XmlNode solutionNode in gFilFileListAll)
                        {
                            if (solutionNode.InnerText == gdsFlieName)
                            {
                                return true;
                            }
                        }
                    }

                    // The target is a top-level category with this name. If there is none, the
                    // target becomes the Strategy root when categoryType is empty, or otherwise a
                    // second-level category with this name.
                    XmlNode node = dicprmanager.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + categoryType + "']");
                    if (node == null)
                    {
                        // An empty categoryType is tried as a category name first, so a Category
                        // whose name attribute is empty is used before the root.
                        if (string.IsNullOrEmpty(categoryType))
                        {
                            node = dicprmanager.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                        }
                        else
                        {
                            node = dicprmanager.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + categoryType + "']");
                        }
                    }

                    if (node == null)
                    {
                        return false;
                    }

                    XmlElement gdtsFileElement = dicprmanager.CreateElement("gDTSFile");
                    gdtsFileElement.InnerText = gdsFlieName;
                    // The new entry goes in front of the first child; for an empty node it becomes
                    // the only child.
                    node.InsertBefore(gdtsFileElement, node.FirstChild);
                    dicprmanager.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新系统策略配置文件
        /// </summary>
        /// <param name="filePath">系统策略配置文件绝对路径</param>
        /// <param name="version">系统策略配置文件xml内当前版本号</param>
        /// <returns>修改成功，返回true，否则返回false</returns>
        public bool UpdateSystemStrategyVersion(string filePath, string version)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略配置管理文件不存在，可能已经损坏。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    // Only the first Strategys element carries the version. The method returns
                    // false only when there is no Strategys element.
                    XmlNode xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys");
                    if (xmlNode == null)
                    {
                        return false;
                    }

                    // The currentVersion attribute is created when it is missing and overwritten
                    // when present; both paths save and return true.
                    XmlAttribute xmlAttribute = xmlNode.Attributes["currentVersion"];
                    if (xmlAttribute == null)
                    {
                        xmlAttribute = doc.CreateAttribute("currentVersion");
                        xmlAttribute.Value = version;
                        xmlNode.Attributes.Append(xmlAttribute);
                        doc.Save(filePath);
                        return true;
                    }
                    else
                    {
                        xmlNode.Attributes["currentVersion"].Value = version;
                        doc.Save(filePath);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新系统策略配置文件
        /// </summary>
        /// <param name="filePath">系统策略文件配置文件全路径</param>
        /// <param name="gdsFileFullName">策略信息策略方案文件</param>
        /// <returns>更新成功返回true,否则返回false</returns>
        public bool UpdateSystemStrategy(string filePath, string categoryType, string gdsFileFullName)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件" + filePath + "不存在！");
            }

            //修改gDtsFileName为相对路径
            DirectoryInfo parentDir = new DirectoryInfo(Path.GetDirectoryName(gdsFileFullName));
            // The stored path is made relative to the file's grandparent folder, before the lock
            // is taken. For example, "X:\root\Alpha\a.gds" becomes "Alpha\a.gds". A file whose
            // folder is a drive root has no grandparent, so Parent is null and the line throws.
            gdsFileFullName = gdsFileFullName.Substring(parentDir.Parent.FullName.Length + 1);

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    //将数据写入xml文件
                    XmlDocument doc = new XmlDocument();

                    doc.Load(filePath);

                    // If the top-level category already has entries, the method checks them for
                    // duplicates and inserts the new path at the front of the first entry's
                    // parent.
                    XmlNodeList xmlNodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category[@name='" + categoryType + "']/gDTSFile");
                    if (xmlNodeList.Count > 0)
                    {
                        foreach (XmlNode node in xmlNodeList)
                        {
                            if (node.InnerText == gdsFileFullName)
                            {
                                return true;
                            }
                        }

                        XmlElement gdtsFileElement = doc.CreateElement("gDTSFile");
                        gdtsFileElement.InnerText = gdsFileFullName;
                        // The entry is placed as the first child of the category, so the newest
                        // entry comes first.
                        xmlNodeList[0].ParentNode.InsertBefore(gdtsFileElement, xmlNodeList[0].ParentNode.FirstChild);
                        doc.Save(filePath);
                        return true;
                    }

                    // If the category has no entries at the top level, second-level categories
                    // with this name are checked the same way.
                    XmlNodeList xmlNodeSubList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + categoryType + "']/gDTSFile");
                    if (xmlNodeSubList.Count > 0)
                    {
                        foreach (XmlNode node in xmlNodeSubList)
                        {
                            if (node.InnerText == gdsFileFullName)
                            {
                                return true;
                            }
                        }

                        XmlElement gdtsFileElement = doc.CreateElement("gDTSFile");
                        gdtsFileElement.InnerText = gdsFileFullName;
                        xmlNodeSubList[0].ParentNode.InsertBefore(gdtsFileElement, xmlNodeSubList[0].ParentNode.FirstChild);
                        doc.Save(filePath);
                        return true;
                    }

                    // When the category exists but has no entries yet, it is found directly (top
                    // level first) and receives the entry as its first child. false means no
                    // category with this name exists at either level.
                    XmlNode node2 = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + categoryType + "']");
                    if (node2 == null)
                    {
                        node2 = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + categoryType + "']");
                    }

                    if (node2 == null)
                    {
                        return false;
                    }

                    XmlElement gdtsFileElement1 = doc.CreateElement("gDTSFile");
                    gdtsFileElement1.InnerText = gdsFileFullName;
                    //为了将新加入的项放置到前端，使用insertBefore方法 
                    node2.InsertBefore(gdtsFileElement1, node2.FirstChild);
                    doc.Save(filePath);

                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加自定义模块用户类型
        /// </summary>
        /// <param name="filePath">插入的用户类型放到哪个文件里面</param>
        /// <param name="luaType">自定义类型名</param>
        /// <param name="luaName">自定义模块名</param>
        /// <param name="chineseName">自定义模块中文名</param>
        public void AddUserModelLuaFile(string filePath, string luaType, string luaName, string chineseName)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemModleDoc = new XmlDocument();
                    systemModleDoc.Load(filePath);

                    XmlNode userModelNode = systemModleDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                    // If UserModel is missing, it is created under the first Strategy element. The
                    // entry is then placed either directly inside it or in a new category, and the
                    // method saves and returns.
                    if (userModelNode == null)
                    {
                        XmlNode rootNode = systemModleDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                        XmlElement usermodelElement = systemModleDoc.CreateElement("UserModel");
                        usermodelElement.SetAttribute("name", "用户模块");
                        usermodelElement.SetAttribute("Image", string.Empty);
                        rootNode.AppendChild(usermodelElement);

                        // The stored text is "chineseName$luaName" when a display name is given,
                        // and otherwise just luaName, which is the form the delete and rename
                        // methods split on '$'.
                        if (string.IsNullOrEmpty(luaType))
                        {
                            XmlElement luaFileElement = systemModleDoc.CreateElement("UserModelLuaFile");
                            if (string.IsNullOrEmpty(chineseName))
                            {
                                luaFileElement.InnerText = luaName;
                            }
                            else
                            {
                                luaFileElement.InnerText = chineseName + "$" + luaName;
                            }
                            usermodelElement.AppendChild(luaFileElement);
                        }
                        else
                        {
                            XmlElement categoryElement = systemModleDoc.CreateElement("UserModelCategory");
                            categoryElement.SetAttribute("name", luaType);
                            categoryElement.SetAttribute("Image", string.Empty);
                            XmlElement luaFileElement = systemModleDoc.CreateElement("UserModelLuaFile");
                            if (string.IsNullOrEmpty(chineseName))
                            {
                                luaFileElement.InnerText = luaName;
                            }
                            else
                            {
                                luaFileElement.InnerText = chineseName + "$" + luaName;
                            }
                            categoryElement.AppendChild(luaFileElement);
                            usermodelElement.AppendChild(categoryElement);
                        }

                        systemModleDoc.Save(filePath);
                        return;
                    }
                    // With no type, the entry is appended directly under UserModel without a
                    // duplicate check.
                    if (string.IsNullOrEmpty(luaType))
                    {
                        XmlNode usernNode = systemModleDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                        XmlElement luaFileElement = systemModleDoc.CreateElement("UserModelLuaFile");
                        if (string.IsNullOrEmpty(chineseName))
                        {
                            luaFileElement.InnerText = luaName;
                        }
                        else
                        {
                            luaFileElement.InnerText = chineseName + "$" + luaName;
                        }
                        usernNode.AppendChild(luaFileElement);
                    }
                    else
                    {
                        // The type is looked up first as a UserModelCategory name, then as the
                        // name of UserModel itself. Passing UserModel's own name therefore adds
                        // the entry directly under UserModel, with the duplicate check below.
                        XmlNode categoryNode = systemModleDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory[@name='" + luaType + "']");
                        if (categoryNode == null)
                        {
                            categoryNode = systemModleDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel[@name='" + luaType + "']");
                        }
                        // An unknown type creates a new category at the end of UserModel. An entry
                        // is added only when luaName or chineseName is non-empty, so two empty
                        // names create just the category.
                        if (categoryNode == null)
                        {
                            categoryNode = systemModleDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                            XmlElement categoryElement = systemModleDoc.CreateElement("UserModelCategory");
                            categoryElement.SetAttribute("name", luaType);
                            categoryElement.SetAttribute("Image", string.Empty);
                            categoryNode.AppendChild(categoryElement);
                            if (!string.IsNullOrEmpty(luaName) || !string.IsNullOrEmpty(chineseName))
                            {
                                XmlElement luaFileElement = systemModleDoc.CreateElement("UserModelLuaFile");
                                if (!string.IsNullOrEmpty(chineseName))
                                {
                                    luaFileElement.InnerText = chineseName + "$" + luaName;
                                }
                                else
                                {
                                    luaFileElement.InnerText = luaName;
                                }
                                categoryElement.AppendChild(luaFileElement);
                            }
                        }
                        else
                        {
                            // When the category exists and both names are empty, the method shows
                            // a modal warning and returns without saving. The writer lock stays
                            // held until the finally block runs, after the box is closed.
                            if (string.IsNullOrEmpty(luaName) && string.IsNullOrEmpty(chineseName))
                            {
                                string message = "新建的类别[" + luaType + "] 已经存在！";
                                MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            XmlDocument sysModelDoc = new XmlDocument();
                            // The duplicate check runs on a copy of the category so that the tag
                            // search covers only its descendants. A matching file part returns
                            // without saving, and the finally block still releases the lock.
                            sysModelDoc.LoadXml(categoryNode.OuterXml);
                            XmlNodeList luaFileList = sysModelDoc.GetElementsByTagName("UserModelLuaFile");
                            foreach (XmlNode nodeChild in luaFileList)
                            {
                                string dllFileName = nodeChild.InnerText;
                                if (dllFileName.Contains("$"))
                                {
                                    if (dllFileName.Split('$')[1] == luaName)
                                    {
                                        return;
                                    }
                                }
                                else if (dllFileName == luaName)
                                {
                                    return;
                                }
                            }

                            XmlElement luaFileElement = systemModleDoc.CreateElement("UserModelLuaFile");
                            if (string.IsNullOrEmpty(chineseName))
                            {
                                luaFileElement.InnerText = luaName;
                            }
                            else
                            {
                                luaFileElement.InnerText = chineseName + "$" + luaName;
                            }
                            // A new entry in an existing category is appended at the end, unlike
                            // the system-module writers, which insert at the front.
                            categoryNode.AppendChild(luaFileElement);
                        }
                    }

                    systemModleDoc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取所有的系统策略文件类别
        /// </summary>
        /// <param name="filePath">系统策略配置文件全路径</param>
        /// <returns>所有系统策略类别</returns>
        public List<string> GetSystemModelTypes(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，请检查文件" + filePath + "是否存在。");
            }

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    List<string> systemModelTypes = new List<string>();
                    // Returns the name attribute of each SystemModelCategory directly under
                    // SystemModel, in document order. A category without a name attribute throws
                    // NullReferenceException.
                    XmlNodeList xmlNodeList = systemModelDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory");
                    foreach (XmlNode node in xmlNodeList)
                    {
                        systemModelTypes.Add(node.Attributes["name"].Value);
                    }

                    return systemModelTypes;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取所有的系统策略文件类别
        /// </summary>
        /// <param name="filePath">系统策略配置文件全路径</param>
        /// <returns>所有系统策略类别</returns>
        public XmlNodeList GetAllSystemModelTypes(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，请检查文件" + filePath + "是否存在。");
            }

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    // The result is a live list over a document created only for this call, so its
                    // nodes stay usable after the lock is released. It includes
                    // SystemModelCategory elements at any depth.
                    XmlNodeList xmlNodeList = systemModelDoc.GetElementsByTagName("SystemModelCategory");
                    return xmlNodeList;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取所有的Lua文件
        /// </summary>
        /// <param name="filePath">系统策略配置文件全路径</param>
        /// <param name="luaFileNodeType">Lua文件类型节点类型，该节点是策略管理文件配置的Lua文件类型</param>
        /// <returns>系统策略文件列表</returns>
        public List<string> GetStrategyModelLuaFiles(string filePath, string parentFullXmlPath, string functionCategoryName, string relativePath, string luaFileNodeType)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，请检查文件" + filePath + "是否存在。");
            }

            List<string> strategyModelLuaFiles = new List<string>();

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);
                try
                {
                    XmlDocument systemModelDoc = new XmlDocument();
                    systemModelDoc.Load(filePath);

                    // The category is found by adding a name predicate to the parent XPath. A
                    // missing category gives an empty list.
                    XmlNode node = systemModelDoc.SelectSingleNode(parentFullXmlPath + "[@name='" + functionCategoryName + "']");
                    if (node != null)
                    {
                        // The category alone is reloaded, so luaFileNodeType, which is an element
                        // name such as SystemModelLuaFile, is searched at any depth inside it and
                        // nowhere else.
                        systemModelDoc.LoadXml(node.OuterXml);
                        XmlNodeList luaFileNodeList = systemModelDoc.GetElementsByTagName(luaFileNodeType);

                        foreach (XmlNode luaNode in luaFileNodeList)
                        {
                            // Each entry is reduced to its file part and prefixed with
                            // relativePath if one is given. For example, "Alpha$a.lua" with
                            // relativePath "Lua\" gives "Lua\a.lua".
                            string[] str = luaNode.InnerText.Split('$');
                            string systemModelLuaFile = string.Empty;
                            if (str.Length > 1)
                            {
                                systemModelLuaFile = str[1];
                            }
                            else
                            {
                                systemModelLuaFile = str[0];
                            }

                            if (string.IsNullOrEmpty(relativePath))
                            {
                                strategyModelLuaFiles.Add(systemModelLuaFile);
                            }
                            else
                            {
                                strategyModelLuaFiles.Add(relativePath + systemModelLuaFile);
                            }
                        }
                    }

                    return strategyModelLuaFiles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写读失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 添加系统隐藏的Lua函数
        /// </summary>
        /// <param name="filePath">系统隐藏策略配置文件</param>
        /// <param name="xmlFullPath">类别的XPath全路径</param>
        /// <param name="categoryName">类别名称</param>
        /// <param name="luaName">Lua的文件名</param>
        /// <param name="chineseName">Lua的中文名称</param>
        /// <returns>添加成功返回true,否则返回false</returns>
        public bool AddSystemModeLuaFileByFullName(string filePath, string xmlFullPath, string categoryName, string luaName, string chineseName)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    // The stored text is "chineseName$luaName" when a display name is given, and
                    // otherwise luaName.
                    string luaText = luaName;
                    if (!string.IsNullOrEmpty(chineseName))
                    {
                        luaText = chineseName + "$" + luaText;
                    }

                    // When xmlFullPath selects a node, that node is the target: if any child's
                    // file part equals luaName the method returns, otherwise the entry is inserted
                    // first. If the path selects nothing, the method goes on to the categoryName
                    // logic below.
                    if (!string.IsNullOrEmpty(xmlFullPath))
                    {
                        // xmlFullPath is used exactly as given here, whereas
                        // DeleteSystemModeLuaByFullName drops its last step.
                        XmlNode categoryNode = systemStrategyDoc.SelectSingleNode(xmlFullPath);
                        if (categoryNode != null)
                        {
                            foreach (XmlNode childNode in categoryNode.ChildNodes)
                            {
                                string[] str = childNode.InnerText.Split('$');
                                if (str.Length > 1)
                                {
                                    if (str[1] == luaName)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    if (str[0] == luaName)
                                    {
                                        return true;
                                    }
                                }
                            }

                            XmlElement xmlElemenet = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                            xmlElemenet.InnerText = luaText;
                            categoryNode.InsertBefore(xmlElemenet, categoryNode.FirstChild);
                            systemStrategyDoc.Save(filePath);
                            return true;
                        }
                    }

                    // Without a category, the entry goes at the front of SystemModel itself after
                    // a duplicate check of the direct Lua entries. Every path of this method
                    // returns true, so true does not prove anything was written.
                    XmlNode rootNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel");
                    if (string.IsNullOrEmpty(categoryName))
                    {
                        XmlNodeList categoryChildList = systemStrategyDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                        foreach (XmlNode childNode in categoryChildList)
                        {
                            string[] str = childNode.InnerText.Split('$');
                            if (str.Length > 1)
                            {
                                if (str[1] == luaName)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (str[0] == luaName)
                                {
                                    return true;
                                }
                            }
                        }

                        XmlElement xmlElemenet = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                        xmlElemenet.InnerText = luaText;
                        rootNode.InsertBefore(xmlElemenet, rootNode.FirstChild);
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    // A missing category is created at the end of SystemModel with an empty type
                    // and the function.png image, and the new entry is its only child.
                    XmlNode categoryNode2 = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory[@name='" + categoryName + "']");
                    if (categoryNode2 == null)
                    {
                        XmlElement systemCategory = systemStrategyDoc.CreateElement("SystemModelCategory");
                        systemCategory.SetAttribute("name", categoryName);
                        systemCategory.SetAttribute("type", string.Empty);
                        systemCategory.SetAttribute("Image", "function.png");
                        XmlElement luaElement = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                        luaElement.InnerText = luaText;
                        systemCategory.AppendChild(luaElement);
                        rootNode.AppendChild(systemCategory);
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    // For an existing category, a duplicate by file part returns true without
                    // saving. Otherwise the entry is inserted in front.
                    foreach (XmlNode childNode in categoryNode2.ChildNodes)
                    {
                        string[] str = childNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            if (str[1] == luaName)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (str[0] == luaName)
                            {
                                return true;
                            }
                        }
                    }

                    XmlElement xmlElementSecond = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                    xmlElementSecond.InnerText = luaText;
                    categoryNode2.InsertBefore(xmlElementSecond, categoryNode2.FirstChild);

                    systemStrategyDoc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加系统隐藏的Lua函数
        /// </summary>
        /// <param name="filePath">系统隐藏策略配置文件</param>
        /// <param name="luaType">系统隐藏的Lua函数类别名称</param>
        /// <param name="luaName">Lua的文件名</param>
        /// <param name="chineseName">Lua的中文名称</param>
        /// <returns>添加成功返回true,否则返回false</returns>
        public bool AddSystemModelLuaFile(string filePath, string luaType, string categoryTyep, string luaName, string chineseName)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    string luaText = luaName;
                    if (!string.IsNullOrEmpty(chineseName))
                    {
                        luaText = chineseName + "$" + luaText;
                    }

                    XmlNode rootNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel");
                    // Same flow as AddSystemModeLuaFileByFullName without the XPath step: with no
                    // type the entry goes directly under SystemModel, at the front, after a
                    // duplicate check.
                    if (string.IsNullOrEmpty(luaType))
                    {
                        XmlNodeList categoryChildList = systemStrategyDoc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                        foreach (XmlNode childNode in categoryChildList)
                        {
                            string[] str = childNode.InnerText.Split('$');
                            if (str.Length > 1)
                            {
                                if (str[1] == luaName)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (str[0] == luaName)
                                {
                                    return true;
                                }
                            }
                        }

                        XmlElement xmlElemenet = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                        xmlElemenet.InnerText = luaText;
                        rootNode.InsertBefore(xmlElemenet, rootNode.FirstChild);
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    // Only top-level SystemModelCategory elements are matched by name.
                    XmlNode categoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory[@name='" + luaType + "']");
                    if (categoryNode == null)
                    {
                        XmlElement systemCategory = systemStrategyDoc.CreateElement("SystemModelCategory");
                        systemCategory.SetAttribute("name", luaType);
                        // A new category takes its type attribute from categoryTyep. Existing
                        // categories keep their type, even if a different value is passed.
                        systemCategory.SetAttribute("type", categoryTyep);
                        systemCategory.SetAttribute("Image", "function.png");
                        XmlElement luaElement = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                        luaElement.InnerText = luaText;
                        systemCategory.AppendChild(luaElement);
                        rootNode.AppendChild(systemCategory);
                        systemStrategyDoc.Save(filePath);
                        return true;
                    }

                    foreach (XmlNode childNode in categoryNode.ChildNodes)
                    {
                        string[] str = childNode.InnerText.Split('$');
                        if (str.Length > 1)
                        {
                            if (str[1] == luaName)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (str[0] == luaName)
                            {
                                return true;
                            }
                        }
                    }

                    XmlElement xmlElementSecond = systemStrategyDoc.CreateElement("SystemModelLuaFile");
                    xmlElementSecond.InnerText = luaText;
                    categoryNode.InsertBefore(xmlElementSecond, categoryNode.FirstChild);

                    systemStrategyDoc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加用户策略方案分类
        /// </summary>
        /// <param name="filePath">系统策略配置文件路径</param>
        /// <param name="categoryName">类别名称</param>
        public void AddUserStrategyCategory(string filePath, string categoryName)
        {
            if (!File.Exists(filePath))
            {
                this.CreateInvestmentStrategy(filePath);
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    XmlNode rootNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                    // If the Strategy element is missing, nothing is added, but the file is still
                    // saved below.
                    if (rootNode != null)
                    {
                        XmlNode categoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + categoryName + "']");
                        if (categoryNode == null)
                        {
                            rootNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");

                            XmlElement systemCategory = systemStrategyDoc.CreateElement("Category");
                            systemCategory.SetAttribute("name", categoryName);
                            systemCategory.SetAttribute("Image", string.Empty);
                            rootNode.AppendChild(systemCategory);
                        }
                        else
                        {
                            // A duplicate name shows a modal warning while the writer lock is
                            // held; the unchanged document is then saved anyway.
                            string message = "新建的类别[" + categoryName + "] 已经存在！";
                            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    // Save runs on every path through this method, including the duplicate and
                    // missing-root cases.
                    systemStrategyDoc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加系统策略分类
        /// </summary>
        /// <param name="filePath">系统策略配置文件路径</param>
        /// <param name="categoryName">类别名称</param>
        public bool AddSystemStrategyCategory(string filePath, string categoryName, bool ishidesystem)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏。");
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument systemStrategyDoc = new XmlDocument();
                    systemStrategyDoc.Load(filePath);

                    // An existing top-level category with this name gives true with no change,
                    // even if its hidden flag differs from the requested one.
                    XmlNode categoryNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + categoryName + "']");
                    if (categoryNode != null)
                    {
                        return true;
                    }

                    XmlNode rootNode = systemStrategyDoc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                    XmlElement systemCategory = systemStrategyDoc.CreateElement("Category");
                    systemCategory.SetAttribute("name", categoryName);
                    // Visible categories get an empty type and TestStrategy.png.
                    if (!ishidesystem)
                    {
                        systemCategory.SetAttribute("type", string.Empty);
                        systemCategory.SetAttribute("Image", "TestStrategy.png");
                    }
                    else
                    {
                        // Hidden categories are marked with type HideStrategy and visible "0".
                        systemCategory.SetAttribute("type", "HideStrategy");
                        systemCategory.SetAttribute("Image", "Key.ico");
                        systemCategory.SetAttribute("visible", "0");
                    }
                    // New system categories are inserted first under Strategy, so they come before
                    // older ones in document order.
                    rootNode.InsertBefore(systemCategory, rootNode.FirstChild);

                    systemStrategyDoc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overload that always adds a visible category.
        /// </summary>
        public bool AddSystemStrategyCategory(string filePath, string categoryName)
        {
            return AddSystemStrategyCategory(filePath, categoryName, false);
        }

        /// <summary>
        /// 添加策略研究方案分类。
        /// </summary>
        /// <param name="filePath">策略研究管理文件的路径</param>
        /// <param name="luaType">研究方案类别名称</param>
        /// <param name="luaName">研究XML文件名（Lua文件）</param>
        /// <param name="chineseName">研究方案类别中文名称</param>
        public void AddStrategyResearch(string filePath, string luaType, string luaName, string chineseName)
        {
            // A missing research file is not created and no error is raised; the call does
            // nothing.
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument strategyReseachDoc = new XmlDocument();
                    strategyReseachDoc.Load(filePath);

                    // luaType is used as an element name and as a prefix for one. For example,
                    // luaType "StrategyMeasure" selects StrategyResearchs/StrategyMeasure, and any
                    // new element is named StrategyMeasureCategory.
                    XmlNode rootNode = strategyReseachDoc.SelectSingleNode("StrategyResearchs/" + luaType);
                    if (rootNode != null)
                    {
                        // The existence test looks for a child of that category element type whose
                        // lowercase name attribute equals luaType.
                        XmlNode categoryNode = strategyReseachDoc.SelectSingleNode("StrategyResearchs/" + luaType + "/" + luaType + "Category[@name='" + luaType + "']");
                        if (categoryNode == null)
                        {
                            rootNode = strategyReseachDoc.SelectSingleNode("StrategyResearchs/" + luaType);

                            // The new element gets a capitalised Name attribute holding luaName,
                            // which is the attribute DeleteUserModel's StrategyMeasureCategory
                            // selector matches. chineseName is not stored.
                            XmlElement systemCategory = strategyReseachDoc.CreateElement(luaType + "Category");
                            systemCategory.SetAttribute("Name", luaName);
                            systemCategory.SetAttribute("Image", string.Empty);
                            rootNode.AppendChild(systemCategory);
                        }
                    }

                    // Save runs whether or not anything was added, including when the luaType
                    // element is missing.
                    strategyReseachDoc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加系统模块分类
        /// </summary>
        /// <param name="filePath">系统策略配置文件路径</param>
        /// <param name="type">系统模块名称</param>
        public bool AddSystemModelCategory(string filePath, string categryName, string type)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件" + filePath + "不存在！");
            }

            // The name check uses GetSystemModelTypes, which takes and releases its own reader
            // lock before this method asks for the writer lock. Only top-level SystemModelCategory
            // names are compared, and an existing one gives true without changes.
            List<string> systemTypes = this.GetSystemModelTypes(filePath);
            if (systemTypes.Contains(categryName))
            {
                return true;
            }

            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument categoryFilepathManager = new XmlDocument();
                    categoryFilepathManager.Load(filePath);

                    XmlNode rootNode = categoryFilepathManager.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel");

                    // The new category is appended at the end of SystemModel with the given type
                    // and the function.png image. A file without a SystemModel element makes
                    // AppendChild throw on null.
                    XmlElement systemCategory = categoryFilepathManager.CreateElement("SystemModelCategory");
                    systemCategory.SetAttribute("name", categryName);
                    systemCategory.SetAttribute("type", type);
                    systemCategory.SetAttribute("Image", "function.png");
                    rootNode.AppendChild(systemCategory);
                    categoryFilepathManager.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据指定的XML节点字段，返回其子节点信息。
        /// </summary>
        /// <param name="fileName">查询的XML文件名，可以是绝对路径</param>
        /// <param name="fullPath">查询的XML节点的xpath，节点可以是多个，满足上边的xpath表达式的都会被返回。</param>
        /// <returns>符合要求的节点的子节点信息</returns>
        public XmlNodeList GetXmlNodes(string fileName, string fullPath)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("文件" + fileName + "不存在！");
            }

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument investmentManagerXmlDoc = new XmlDocument();
                    investmentManagerXmlDoc.Load(fileName);
                    // Every node the XPath selects is returned, from a document private to this
                    // call, so the caller may read it after the lock is released.
                    return investmentManagerXmlDoc.SelectNodes(fullPath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取XML节点的子节点列表
        /// </summary>
        /// <param name="fileName">XML绝对路径</param>
        /// <param name="node">XML节点名称</param>
        /// <returns>子节点列表</returns>
        public XmlNodeList GetSingleNodeChildNodes(string fileName, string node)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("文件" + fileName + "不存在！");
            }

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument investmentManagerXmlDoc = new XmlDocument();
                    investmentManagerXmlDoc.Load(fileName);
                    // If the XPath selects nothing, SelectSingleNode returns null and this line
                    // throws NullReferenceException. That is not an ApplicationException, so it
                    // reaches the caller as is.
                    return investmentManagerXmlDoc.SelectSingleNode(node).ChildNodes;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取我的策略节点下的各个类别信息
        /// </summary>
        /// <param name="filepPath">策略管理配置文件路径</param>
        /// <returns>策略方案列表</returns>
        public XmlNodeList GetLocalStrategyTypes(string filepPath)
        {
            //检测策略管理文件是否存在
            if (!File.Exists(filepPath))
            {
                this.CreateInvestmentStrategy(filepPath);
            }

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(filepPath);
                    // This relies on the first child of InvestmentDatabase being the Strategys
                    // element, as in the template. It returns the Category elements directly under
                    // that element's Strategy children.
                    return xmlDoc.SelectSingleNode("InvestmentDatabase").FirstChild.SelectNodes("Strategy/Category");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取系统策略所有类别的名称
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <returns>当前策略管理文件下所有的类别名称列表</returns>
        public List<string> GetSystemStrategyTypes(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略配置文件不存在，可能已经损坏！");
            }

            try
            {
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument fileManager = new XmlDocument();
                    fileManager.Load(filePath);

                    List<string> list = new List<string>();
                    // Top-level category names are listed first and then second-level ones, with
                    // duplicates kept. A category without a name attribute throws
                    // NullReferenceException.
                    XmlNodeList xmlNodeList = fileManager.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category");
                    XmlNodeList xmlNodeSubList = fileManager.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category/Category");
                    foreach (XmlNode node in xmlNodeList)
                    {
                        list.Add(node.Attributes["name"].Value);
                    }
                    foreach (XmlNode node in xmlNodeSubList)
                    {
                        list.Add(node.Attributes["name"].Value);
                    }
                    return list;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Creates an element with no namespace and appends it to parentNode. A null parentNode
        /// throws.
        /// </summary>
        private XmlNode AppendXmlNode(XmlDocument doc, string name, string value, XmlNode parentNode)
        {
            XmlNode child = doc.CreateNode(XmlNodeType.Element, name, "");
            parentNode.AppendChild(child);
            // A null value leaves the element empty; an empty string gives the same result.
            if (value != null)
                child.InnerText = value;
            return child;
        }

        #endregion
    }
}
