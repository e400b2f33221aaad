/*
 * Keeps a set of XML catalogue files in step with the strategies, modules and research categories
 * on disk, and reads them back as tables, name lists or node lists. The catalogues list strategies
 * as gDTSFile elements under Category nodes; local entries hold full paths, while system entries
 * hold a "folder\file" tail. Modules are SystemModelLuaFile or UserModelLuaFile elements whose
 * text is either "file" or "display$file". Nearly every method follows the same pattern: load the
 * whole file into an XmlDocument under DTSTools' shared reader/writer lock, change or query the
 * nodes, save the whole file, then release the lock in a finally block and bump a shared counter.
 * A lock timeout is counted and turned into a FileLoadException, except in the two table readers,
 * which return an empty table. The class keeps no state of its own apart from a static logger; all
 * coordination between threads runs through the static lock, timeout and counters in DTSTools.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.Utils;
using System.IO;
using System.Data;
using System.Windows.Forms;
using LuaFrameWork;

namespace VELRITOR.Common
{
    /// <summary>
    /// 策略管理类，此类是对策略管理文件进行操作的类(本地和系统)
    /// </summary>
    internal sealed class StrategyManager
    {
        /// <summary>
        /// 此方法将策略文件写入本地策略配置文件
        /// </summary>
        /// <param name="xmlFile">要写入的文件的路径</param>
        /// <param name="type">策略类型</param>
        /// <param name="strateName">策略文件名称</param>
        public bool WirteLocalSolutionConfig(string xmlFile,string type, string strateName)
        {
            // A missing local catalogue is created with its default structure before it is opened.
            if (!File.Exists(xmlFile))
            {
                // The existence check and this call both run before the writer lock below is
                // acquired, so neither is covered by it.
                DTSTools.CreateInvestmentStrategy(xmlFile);
            }

            // The outer try exists only to translate a lock timeout. Acquiring the lock throws
            // ApplicationException when DTSTools.timeOut elapses, and the catch below counts that
            // in writerTimeouts and rethrows it as a FileLoadException.
            try
            {
                // This is acquired before the inner try, so a timeout never reaches the inner
                // finally. That finally would otherwise try to release a writer lock the thread
                // does not hold.
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    // The whole file is parsed, changed in memory and written back with Save, so
                    // every write rewrites the entire file. All of it happens while the writer
                    // lock is held, so other lock users never see a partly written catalogue.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlFile);
                    // Root is the first Strategy element under the first matching Strategys, in
                    // document order. If the path matches nothing, root is null and the empty-type
                    // branch fails with a NullReferenceException, which reaches the caller after
                    // the lock is released.
                    XmlNode root = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                    // An empty type puts the strategy directly under Strategy without a category.
                    if (string.IsNullOrEmpty(type))
                    {
                        // Only direct children of Strategy are scanned. A gDTSFile with the same
                        // text inside a Category therefore does not count as a duplicate here, so
                        // one strategy can be listed both without a category and in a category.
                        XmlNodeList nodeList = root.ChildNodes;
                        foreach (XmlNode node in nodeList)
                        {
                            // A strategy already listed returns true without writing, so calls are
                            // idempotent.
                            if (node.Name == "gDTSFile" && node.InnerText == strateName)
                            {
                                return true;
                            }
                        }
                        // The entry is appended after existing children, so uncategorised
                        // strategies keep the order in which they were added. The system-side
                        // writers in this class insert new entries first instead.
                        XmlElement noneNode = doc.CreateElement("gDTSFile");
                        noneNode.InnerText = strateName;
                        root.AppendChild(noneNode);
                        doc.Save(xmlFile);
                        return true;
                    }
                    // Only direct Category children of Strategy are searched. A name that exists
                    // only as a nested Category/Category therefore falls through to the code
                    // below, which creates a new top-level category with that name.
                    XmlNode gDTSNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + type + "']");
                    if (gDTSNode != null)
                    {
                        foreach (XmlNode node in gDTSNode.ChildNodes)
                        {
                            // Both the element name and the text are compared exactly and
                            // case-sensitively, so "a.gds" and "A.gds" are treated as two
                            // different entries.
                            if (node.Name == "gDTSFile" && node.InnerText == strateName)
                            {
                                return true;
                            }
                        }
                        XmlElement gDTSFile = doc.CreateElement("gDTSFile");
                        gDTSFile.InnerText = strateName;
                        gDTSNode.AppendChild(gDTSFile);
                        doc.Save(xmlFile);
                        return true;
                    }

                    // A category that does not exist yet is created along with the first strategy
                    // in it.
                    XmlElement categoryElement = doc.CreateElement("Category");
                    // The new category gets the same two attributes, name and an empty Image, that
                    // AddUserStrategyCategory gives local categories.
                    categoryElement.SetAttribute("name", type);
                    categoryElement.SetAttribute("Image", "");
                    XmlElement gDTSFile2 = doc.CreateElement("gDTSFile");
                    gDTSFile2.InnerText = strateName;
                    categoryElement.AppendChild(gDTSFile2);
                    // The category is appended after all existing children of Strategy, so a
                    // category created this way appears last.
                    root.AppendChild(categoryElement);
                    doc.Save(xmlFile);
                    return true;
                }
                catch (Exception ex)
                {
                    // Any XML or IO failure inside the locked block reaches the caller only after
                    // the finally below has run, so the lock is never left held.
                    throw ex;
                }
                finally
                {
                    // Counts the write even when the operation fails.
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    // This sits in finally so that every way out of the inner block frees the
                    // lock, including the early returns for duplicates and thrown exceptions.
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                // Interlocked keeps the shared timeout counter exact even when several threads
                // time out at the same moment.
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                // Callers see a FileLoadException instead of the lock's ApplicationException, so a
                // busy file can be handled like any other file loading error.
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 此方法将策略文件写入系统策略配置文件
        /// </summary>
        /// <param name="filePath">要写入的文件的路径</param>
        /// <param name="type">策略类型</param>
        /// <param name="gdsFileName">策略文件名称，此文件名称不包含路径</param>
        public bool WriteSystemSolutionConfig(string filePath, string type, string gdsFileName)
        {
            // Unlike the local catalogue, a missing system catalogue is never created. The
            // exception is thrown before any lock is taken, so no counter changes.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略配置文件不存在。");
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // Top-level categories are searched first. Second-level ones are tried only
                    // when no top-level category has this name, so a name used at both levels
                    // always resolves to the top-level one.
                    XmlNode gDTSNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + type + "']");
                    if (gDTSNode != null)
                    {
                        foreach (XmlNode node in gDTSNode.ChildNodes)
                        {
                            // The element name is lowercased before comparing, so "gdtsfile" or
                            // "GDTSFILE" entries also count as duplicates. The file-name text is
                            // still compared case-sensitively.
                            if (node.Name.ToLower() == "gdtsfile" && node.InnerText == gdsFileName)
                            {
                                return true;
                            }
                        }
                        XmlElement gDTSFile = doc.CreateElement("gDTSFile");
                        gDTSFile.InnerText = gdsFileName;
                        // An empty category has no FirstChild to insert before, so the entry is
                        // appended instead. Either way it becomes the category's first child.
                        if (gDTSNode.ChildNodes.Count > 0)
                        {
                            // Inserted before the first child so the newest strategy is listed
                            // first.
                            gDTSNode.InsertBefore(gDTSFile, gDTSNode.FirstChild);
                        }
                        else
                        {
                            gDTSNode.AppendChild(gDTSFile);
                        }

                        doc.Save(filePath);
                        return true;
                    }
                    // If no top-level category matches, a second-level category with the same name
                    // is tried.
                    XmlNode gDTSNode2 = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + type + "']");
                    if (gDTSNode2 != null)
                    {
                        // Enumerating an XmlNode directly yields its child nodes. Unlike the
                        // top-level branch, the element name is not checked here, so any child
                        // whose combined text equals the file name counts as already present.
                        foreach (var node in gDTSNode2)
                        {
                            if (((XmlNode)node).InnerText == gdsFileName)
                            {
                                return true;
                            }
                        }
                        XmlElement gDTSFile = doc.CreateElement("gDTSFile");
                        gDTSFile.InnerText = gdsFileName;
                        if (gDTSNode2.ChildNodes.Count > 0)
                        {
                            gDTSNode2.InsertBefore(gDTSFile, gDTSNode2.FirstChild);
                        }
                        else
                        {
                            gDTSNode2.AppendChild(gDTSFile);
                        }
                        // True is returned both when the entry was added and when it was already
                        // there, so the caller cannot tell these cases apart.
                        doc.Save(filePath);
                        return true;
                    }
                    // False means neither a top-level nor a second-level category with this name
                    // exists; nothing is saved.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 向本地策略管理文件中添加策略投资文档
        /// </summary>
        /// <param name="prjname">投资文档路径</param>
        /// <param name="strategyName">要添加的策略名称</param>
        /// <param name="xmlFileName">策略XML文件</param>
        /// <param name="LuaFileName">策略Lua文件</param>
        /// <param name="strategyKind">策略类别</param>
        /// <param name="description">描述</param>
        public void AddStrategy(string prjname, string strategyName, string xmlFileName, List<string> LuaFileName, string strategyKind, string description)
        {
            // The project file must already exist; unlike the catalogue it is never created here,
            // and the exception comes before the lock is taken.
            if (!File.Exists(prjname))
            {
                throw new FileNotFoundException("文件" + prjname + "不存在！");
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument docTemplate = new XmlDocument();
                    docTemplate.Load(prjname);

                    // The project's root element must be DtsProject. If it is missing, root is
                    // null, the AppendChild below throws, and nothing is saved.
                    XmlNode root = docTemplate.SelectSingleNode("DtsProject");
                    //创建Strategy节点
                    XmlElement strategyNode = docTemplate.CreateElement("", "Strategy", "");
                    // A new Strategy node is appended on each call; existing Strategy nodes are
                    // not checked for duplicates.
                    root.AppendChild(strategyNode);

                    //创建Name节点
                    AppendXmlNode(docTemplate, "Name", strategyName, strategyNode);
                    //创建GUID节点
                    string strategyGuid = Guid.NewGuid().ToString("N");
                    // The version is "1.0." plus month and day, for example "1.0.0315" on 15
                    // March.
                    string versionNumber = "1.0." + DateTime.Now.ToString("MMdd");
                    // Guid format "N" gives 32 hexadecimal digits with no hyphens or braces, so
                    // every strategy added gets a fresh identifier even when the name repeats.
                    AppendXmlNode(docTemplate, "GUID", strategyGuid, strategyNode);
                    AppendXmlNode(docTemplate, "CurrentVersion", versionNumber, strategyNode);
                    AppendXmlNode(docTemplate, "StrategyKind", strategyKind, strategyNode);
                    AppendXmlNode(docTemplate, "Description", description, strategyNode);



                    // The value stored is what CommonClass.ExtractShortFileName returns.
                    // GetAllStrategy later prefixes LuaFile, XMLFile and Image with the project
                    // file's folder, so the stored value is expected to be relative to that
                    // folder.
                    string shortXmlFileName = LuaFrameWork.CommonClass.ExtractShortFileName(xmlFileName);
                    //创建配置文件节点
                    AppendXmlNode(docTemplate, "XMLFile", shortXmlFileName, strategyNode);
                    // One LuaFile element is written for each list entry, in list order.
                    // GetAllStrategy reads only the first LuaFile, and an empty list writes none,
                    // which makes that reader skip the strategy with a logged error.
                    foreach (string luaFile in LuaFileName)
                    {
                        string shortluaName = LuaFrameWork.CommonClass.ExtractShortFileName(luaFile);
                        //创建脚本节点
                        AppendXmlNode(docTemplate, "LuaFile", shortluaName, strategyNode);
                    }

                    //创建版本节点
                    XmlElement versionNode = docTemplate.CreateElement("", "VersionHistory", "");
                    // VersionHistory starts with a single Version child. GetAllStrategy takes
                    // CreateTime from the first child of this node, so later versions must not be
                    // inserted before it.
                    strategyNode.AppendChild(versionNode);
                    XmlElement version = docTemplate.CreateElement("", "Version", "");
                    // The format "yyyy.M.d" does not zero-pad month or day, unlike the "MMdd" used
                    // in the version number, so the two dates are formatted differently.
                    version.SetAttribute("CreateTime", DateTime.Now.ToString("yyyy.M.d"));
                    version.SetAttribute("Description", description);
                    // The first history entry carries the same text as CurrentVersion, so a new
                    // strategy's current version always matches its only history entry.
                    version.InnerText = versionNumber;
                    versionNode.AppendChild(version);

                    // The project is saved once, after every element has been built, so a failure
                    // part way through leaves the file on disk unchanged.
                    docTemplate.Save(prjname);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据分类节点路径和name属性获取策略
        /// </summary>
        /// <param name="filePath">策略管理文件路径</param>
        /// <param name="categoryFullXmlNode">分类节点的完整XML路径</param>
        /// <param name="categoryName">分类名称</param>
        /// <param name="relativePath">策略文件的相对路径</param>
        /// <param name="noPermissionPathList">无权限的节点路径</param>
        public DataTable GetCategoryStrategy(string filePath, string categoryFullXmlNode, string categoryName, string relativePath
            ,List<string> noPermissionPathList)
        {
            // A missing catalogue throws before any table is built. Only a lock timeout produces
            // the empty table.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件" + filePath + "不存在！");
            }

            // Columns.Add with only a name creates string columns, so every value is stored as
            // text. Callers bind to these exact column names, which differ from GetAllStrategy's
            // in the name column.
            DataTable dt = new DataTable("Strategy");

            //创建结构
            dt.Columns.Add("GUID");
            dt.Columns.Add("Name");
            dt.Columns.Add("Author");
            dt.Columns.Add("CreateTime");
            dt.Columns.Add("Category");
            dt.Columns.Add("LuaFile");
            dt.Columns.Add("XMLFile");
            dt.Columns.Add("CurrentVersion");
            dt.Columns.Add("FullPath");
            dt.Columns.Add("Description");

            XmlDocument doc = new XmlDocument();
            try
            {
                // Only the Load runs under the reader lock. Filtering and reading each strategy
                // file work on the private in-memory copy, so the lock is held only briefly.
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    doc.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }

            }
            catch (System.ApplicationException)
            {
                // Unlike the writers, a reader timeout does not throw. The caller gets the table
                // with its columns and no rows, and the timeout is logged and counted.
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                log.Error("文件正在被其它线程访问，获取读锁失败。");
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Nodes the user may not see are removed from the in-memory copy only; the file on
            // disk is not changed because no save follows.
            if (noPermissionPathList!= null)
            {
                // Each path is an XPath evaluated against the whole document, and only its first
                // match is removed. Removal happens before the category lookup, so a hidden
                // category yields an empty table and hidden entries inside a visible category
                // produce no rows.
                foreach (var path in noPermissionPathList)
                {
                    var node = doc.SelectSingleNode(path);
                    if (node != null)
                    {
                        // A path that matches nothing is skipped. If it matches, removing it also
                        // removes everything below it, so all nested categories and entries
                        // disappear from the result.
                        node.ParentNode.RemoveChild(node);
                    }
                }
            }
            //获取节点
            XmlNode categoryXmlNode = doc.SelectSingleNode(categoryFullXmlNode + "[@name='" + categoryName + "']");
            // The name is added as a [@name='...'] predicate to the caller's full path, so
            // categoryFullXmlNode must end at the Category step and carry no predicate of its own.
            // A missing or hidden category gives an empty table.
            if (categoryXmlNode == null)
            {
                return dt;
            }
            // The document is replaced by a copy of the category subtree, so the gDTSFile search
            // below only sees that category and its nested categories.
            doc.LoadXml(categoryXmlNode.OuterXml);
            // GetElementsByTagName searches at any depth, so strategies in nested sub-categories
            // are listed along with the chosen category's own entries.
            XmlNodeList gDTSNodeList = doc.GetElementsByTagName("gDTSFile");
            //策略文件地址
            string strategyFile;
            // A single GDSFile object serves every entry. Its file name is changed before each
            // read, so entries are processed strictly one after another.
            GDSFile gdsFile = null;
            //该变量系统策略和本地策略字段不一样需要特殊处理
            StrategyNode strategyNode;
            foreach (XmlNode gDTSNode in gDTSNodeList)
            {
                try
                {
                    //判断节点类型，如果是系统类型，则拼全途径；如果是本地类型，则不拼全路径
                    if (string.IsNullOrEmpty(relativePath))
                    {
                        // An empty relativePath uses the stored text as it is, which suits local
                        // entries that hold full paths. Otherwise the text is appended with no
                        // separator, so relativePath must end with one, e.g. "D:\lib\" +
                        // "s01\a.gds".
                        strategyFile = gDTSNode.InnerText;
                    }
                    else
                    {
                        strategyFile = relativePath + gDTSNode.InnerText;
                    }
                    // One GDSFile instance is reused for every entry by changing its file name,
                    // rather than building a new one per entry.
                    if (gdsFile == null)
                    {
                        gdsFile = new GDSFile(strategyFile);
                    }
                    else
                    {
                        gdsFile.GDSFileName = strategyFile;
                    }
                    // A failure while reading one strategy file is caught below and logged, and
                    // the loop moves on, so one unreadable project does not empty the whole table.
                    strategyNode = gdsFile.GetStrategyInfoByGDSFile();

                    // Entries whose strategy file no longer exists on disk are skipped and do not
                    // appear in the table.
                    if (!File.Exists(strategyNode.FullPath))//策略文件不存在则不显示
                    {
                        continue;
                    }
                    //向表中添加一行数据
                    DataRow dr = dt.NewRow();
                    // Every row value comes from the StrategyNode that GDSFile returns for this
                    // entry, except Category, which is rebuilt from the XML ancestors.
                    dr["GUID"] = strategyNode.StrategyGuid;
                    dr["Name"] = strategyNode.StrategyName;
                    dr["Author"] = strategyNode.Author;
                    dr["CreateTime"] = strategyNode.CreateTime;
                    // The category path is built from the original subtree's ancestors plus the
                    // node's ancestors inside the copied document, joined with "/".
                    dr["Category"] = GetNodeFullPathAtrributeInfo(gDTSNode, "name", categoryXmlNode);
                    dr["LuaFile"] = strategyNode.LuaFileName;
                    dr["XMLFile"] = strategyNode.XmlFileName;
                    dr["CurrentVersion"] = strategyNode.Version;
                    dr["FullPath"] = strategyNode.FullPath;
                    dr["Description"] = strategyNode.Description;
                    // Rows are added in the document order of the gDTSFile elements inside the
                    // chosen subtree, with nested categories appearing where they sit in the XML.
                    dt.Rows.Add(dr);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            // Errors from individual entries never reach the caller. The table holds only the
            // entries that could be read and whose file exists.
            return dt;
        }
        /// <summary>
        /// 获取节点所有祖先节点的属性值，以“/”连接
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="attributeName">属性名称</param>
        /// <param name="parentNode">查找完成祖先节点后基于此节点找到所有的子节点</param>
        private string GetNodeFullPathAtrributeInfo(XmlNode node, string attributeName, XmlNode parentNode)
        {
            // A null node yields an empty string. parentNode has no null check, so callers must
            // always pass the category node itself.
            if (node == null)
            {
                return string.Empty;
            }


            // The first walk starts above parentNode and gathers the names of the categories that
            // contain it. Its own name and those of nested categories come from the second walk,
            // which runs over the copied subtree that starts at parentNode.
            string attributeValue = string.Empty;
            //父节点路径
            XmlNode pNode = parentNode.ParentNode;
            // The walk stops before the document element, whose parent is the document itself, so
            // the root's attributes are never included.
            while(pNode != null && pNode.ParentNode != null)//根节点的父节点为空
            {
                if (pNode.Attributes != null && pNode.Attributes[attributeName] != null)
                {
                    // Each ancestor's name is put in front of the text gathered so far, so walking
                    // up from "Trend" to "Stocks" gives "Trend/" and then "Stocks/Trend/",
                    // outermost name first.
                    attributeValue = pNode.Attributes[attributeName].Value + "/" + attributeValue;
                }
                pNode= pNode.ParentNode;
            }

            pNode = node.ParentNode;
            string attributeValue2 = string.Empty;
            // The second walk runs over the copied subtree in which node lives. Ancestors without
            // a name attribute, such as Strategy or UserModel nodes lacking it, are passed over
            // without adding anything.
            while (pNode != null && pNode.ParentNode != null)//根节点的父节点为空
            {
                if (pNode.Attributes != null && pNode.Attributes[attributeName] != null)
                {
                    attributeValue2 = pNode.Attributes[attributeName].Value + "/" + attributeValue2;
                }
                pNode = pNode.ParentNode;
            }
            // The outer prefix from the first walk is joined in front of the inner path from the
            // second, giving a path from the outermost named ancestor down to the entry's own
            // category.
            attributeValue += attributeValue2;
            // Both walks leave a trailing "/", for example "Stocks/" + "Trend/" becomes
            // "Stocks/Trend/" and is trimmed to "Stocks/Trend".
            attributeValue = attributeValue.TrimEnd(new char[] { '/' });
            return attributeValue;
        }
        /// <summary>
        /// 获取全部策略 
        /// </summary>
        /// <param name="filePath">策略管理文件路径</param>
        public DataTable GetAllStrategy(string filePath)
        {
            // A missing catalogue throws at once, while a lock timeout below returns an empty
            // table instead.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件" + filePath + "不存在！");
            }

            DataTable dt = new DataTable("Strategy");

            //创建结构
            dt.Columns.Add("GUID");
            // The name column is "StrateyName", spelled as it stands, unlike "Name" in
            // GetCategoryStrategy, and this table has an extra Image column. Code that reads these
            // rows must use these exact names.
            dt.Columns.Add("StrateyName");
            dt.Columns.Add("Author");
            dt.Columns.Add("CreateTime");
            dt.Columns.Add("Category");
            dt.Columns.Add("LuaFile");
            dt.Columns.Add("XMLFile");
            dt.Columns.Add("CurrentVersion");
            dt.Columns.Add("FullPath");
            dt.Columns.Add("Description");
            dt.Columns.Add("Image");

            XmlDocument doc = new XmlDocument();
            try
            {
                // The reader lock covers only the catalogue Load. The project files read further
                // down are opened with no lock held.
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    doc.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                log.Error("文件正在被其它线程访问，获取读锁失败。");
                // On a lock timeout the caller gets the empty table with its eleven columns, and
                // the event is only logged and counted.
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            //策略管理文件子节点列表-一层类别节点
            XmlNodeList sgsNodeList = doc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/Category");
            // One XmlDocument is reused for every project file. Each Load replaces its previous
            // content, so values must be copied into the row before the next entry is read.
            XmlDocument docTemplate = new XmlDocument();
            string baseFilePath;
            foreach (XmlNode sgNode in sgsNodeList)
            {
                // Only direct gDTSFile children of each category are read, in document order.
                XmlNodeList gDTSNodeList = sgNode.SelectNodes("gDTSFile");
                foreach (XmlNode gDTSNode in gDTSNodeList)
                {
                    try
                    {
                        // Only entries that point to an existing project file are read; missing
                        // files are silently left out.
                        if (File.Exists(gDTSNode.InnerText))
                        {
                            // The entry text is used as a full path to the project file, so local
                            // entries must hold absolute paths.
                            docTemplate.Load(gDTSNode.InnerText);
                            // Lua, XML and image names in the project are stored without a folder
                            // and are resolved against the project file's folder.
                            baseFilePath = Path.GetDirectoryName(gDTSNode.InnerText) + "\\";
                            // The first Strategy element in the project is used. A project with
                            // several Strategy nodes contributes only its first one.
                            XmlNode nodeStrategy = docTemplate.SelectSingleNode("DtsProject/Strategy");
                            //向表中添加一行数据
                            DataRow dr = dt.NewRow();

                            // GUID, Name, Author, VersionHistory, LuaFile, XMLFile, CurrentVersion
                            // and Description must all exist. If any is missing, a
                            // NullReferenceException is caught below and that strategy is left out
                            // of the table.
                            dr["GUID"] = nodeStrategy.SelectSingleNode("GUID").InnerText;
                            dr["StrateyName"] = nodeStrategy.SelectSingleNode("Name").InnerText;
                            dr["Author"] = nodeStrategy.SelectSingleNode("Author").InnerText;
                            // The creation time is taken from the first entry of the version
                            // history.
                            dr["CreateTime"] = nodeStrategy.SelectSingleNode("VersionHistory").FirstChild.Attributes["CreateTime"].Value;
                            // Category here is just the direct category's name, not a slash-joined
                            // path as GetCategoryStrategy builds it.
                            dr["Category"] = sgNode.Attributes["name"].Value;
                            dr["LuaFile"] = baseFilePath + nodeStrategy.SelectSingleNode("LuaFile").InnerText;
                            dr["XMLFile"] = baseFilePath + nodeStrategy.SelectSingleNode("XMLFile").InnerText;
                            dr["CurrentVersion"] = nodeStrategy.SelectSingleNode("CurrentVersion").InnerText;
                            dr["FullPath"] = gDTSNode.InnerText;
                            dr["Description"] = nodeStrategy.SelectSingleNode("Description").InnerText;
                            // Image is optional. When present it is resolved against the project's
                            // folder like the Lua and XML files; otherwise the column holds an
                            // empty string.
                            dr["Image"] = nodeStrategy.SelectSingleNode("Image") == null ? string.Empty :
                                baseFilePath + nodeStrategy.SelectSingleNode("Image").InnerText;
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged per entry so that one broken project does not stop the
                        // rest of the table from loading.
                        log.Error(ex);
                    }
                }
            }
            //获取gdtsfile节点
            XmlNodeList gdtsNodeList = doc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/gDTSFile");
            // Entries without a category are handled in this second pass, so their rows always
            // come after all categorised rows, with an empty Category value.
            foreach (XmlNode gDTSNode in gdtsNodeList)
            {
                try
                {
                    if (File.Exists(gDTSNode.InnerText))
                    {
                        docTemplate.Load(gDTSNode.InnerText);
                        baseFilePath = Path.GetDirectoryName(gDTSNode.InnerText) + "\\";
                        XmlNode nodeStrategy = docTemplate.SelectSingleNode("DtsProject/Strategy");
                        //向表中添加一行数据
                        DataRow dr = dt.NewRow();

                        dr["GUID"] = nodeStrategy.SelectSingleNode("GUID").InnerText;
                        dr["StrateyName"] = nodeStrategy.SelectSingleNode("Name").InnerText;
                        dr["Author"] = nodeStrategy.SelectSingleNode("Author").InnerText;
                        dr["CreateTime"] = nodeStrategy.SelectSingleNode("VersionHistory").FirstChild.Attributes["CreateTime"].Value;
                        dr["Category"] = string.Empty;
                        dr["LuaFile"] = baseFilePath + nodeStrategy.SelectSingleNode("LuaFile").InnerText;
                        dr["XMLFile"] = baseFilePath + nodeStrategy.SelectSingleNode("XMLFile").InnerText;
                        dr["CurrentVersion"] = nodeStrategy.SelectSingleNode("CurrentVersion").InnerText;
                        dr["FullPath"] = gDTSNode.InnerText;
                        dr["Description"] = nodeStrategy.SelectSingleNode("Description").InnerText;
                        dr["Image"] = nodeStrategy.SelectSingleNode("Image") == null ? string.Empty :
                            baseFilePath + nodeStrategy.SelectSingleNode("Image").InnerText;
                        dt.Rows.Add(dr);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

            }
            // The table can be empty without any error if no entry points to an existing, complete
            // project file.
            return dt;
        }

        /// <summary>
        /// 删除本地策略文件（Lua、策略配置文件）
        /// </summary>
        /// <param name="filePath">策略管理文件路径</param>
        /// <param name="category">策略的类型</param>
        /// <param name="strategyPath">策略文件所在的路径(绝对路径)</param>
        public bool DeleteStrategy(string filePath, string category, string strategyPath)
        {
            // Passing null for the category path skips the first lookup in the full overload and
            // starts with the general searches.
            return DeleteStrategy(filePath, category, strategyPath,null);
        }
        /// <summary>
        /// 删除本地策略文件（Lua、策略配置文件）
        /// </summary>
        /// <param name="filePath">策略管理文件路径</param>
        /// <param name="category">策略的类型</param>
        /// <param name="strategyPath">策略文件所在的路径(绝对路径)</param>
        /// <param name="categoryFullXmlPath">类别节点的完整XML路径</param>
        public bool DeleteStrategy(string filePath, string category, string strategyPath,string categoryFullXmlPath)
        {
            // A missing catalogue is handed to DTSTools.CreateInvestmentStrategy first, so the
            // Load below has a file to read even when the deletion then finds nothing.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }

            try
            {
                // The whole search and removal sequence runs under one writer lock, so no other
                // lock user sees the catalogue between the tries.
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // When a full category path is given it is tried first; if nothing matches
                    // there the general searches below still run.
                    if (!string.IsNullOrEmpty(categoryFullXmlPath))
                    {
                        // The category name is added as a predicate to the caller's path, then the
                        // category's direct gDTSFile children are selected.
                        XmlNodeList gDTSNodeList = doc.SelectNodes(categoryFullXmlPath + "[@name='" + category + "']/gDTSFile");
                        foreach (XmlNode node in gDTSNodeList)
                        {
                            // strategyPath is compared with the stored text exactly, so it must be
                            // given in the same absolute form the entry was written with.
                            if (node.InnerText == strategyPath)
                            {
                                // Only the first match in the category is removed, and the method
                                // returns at once, so a second copy in the same category stays.
                                node.ParentNode.RemoveChild(node);
                                doc.Save(filePath);
                                return true;
                            }
                        }
                    }

                    // Only strategies with no category have their whole folder deleted from disk;
                    // removals from a category change just the catalogue.
                    if (string.IsNullOrEmpty(category))
                    {
                        //直接删除用户策略库
                        XmlNode strategysNode = doc.SelectSingleNode("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy");
                        // The LocalStrategy section and its Strategy node must exist; otherwise
                        // strategysNode is null and the method throws. The return right after
                        // RemoveChild ends the loop over ChildNodes as soon as it has changed.
                        foreach (XmlNode node in strategysNode.ChildNodes)
                        {
                            if (node.Name == "gDTSFile" && node.InnerText == strategyPath)
                            {
                                strategysNode.RemoveChild(node);
                                doc.Save(filePath);
                                // The folder holding the strategy file is deleted recursively with
                                // everything in it, after the catalogue has already been saved. If
                                // the deletion throws, the catalogue entry is already gone and the
                                // exception reaches the caller.
                                Directory.Delete(Path.GetDirectoryName(strategyPath), true);
                                return true;
                            }
                        }
                    }
                    // With an empty category that had no top-level match, this query looks for a
                    // category whose name is empty, and usually finds nothing before the final
                    // search.
                    XmlNodeList gDTSNodeList2 = doc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/Category[@name='"
                        + category + "']/gDTSFile");
                    foreach (XmlNode node in gDTSNodeList2)
                    {
                        if (node.InnerText == strategyPath)
                        {
                            node.ParentNode.RemoveChild(node);
                            doc.Save(filePath);
                            return true;
                        }
                    }

                    // Last resort: every gDTSFile anywhere in the file with this path is removed,
                    // including duplicates in several categories.
                    bool foundMatch = false;
                    List<XmlNode> tmpNodeList = new List<XmlNode>();
                    // GetElementsByTagName covers the whole document, including every Strategys
                    // section and any module nodes, so this last search is not limited to the
                    // LocalStrategy section.
                    gDTSNodeList2 = doc.GetElementsByTagName("gDTSFile");
                    foreach (XmlNode node in gDTSNodeList2)
                    {
                        if (node.InnerText == strategyPath)
                        {
                            // Matches are collected first and removed afterwards, because the list
                            // from GetElementsByTagName follows changes to the document and would
                            // skip entries if nodes were removed during the loop.
                            tmpNodeList.Add(node);
                            if (!foundMatch)
                            {
                                foundMatch = true;
                            }
                        }
                    }

                    if (foundMatch)
                    {
                        foreach (XmlNode node in tmpNodeList)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                        doc.Save(filePath);
                        return true;
                    }
                    // False means no gDTSFile anywhere in the file had this text. The file is not
                    // saved in that case.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除系统策略文件
        /// </summary>
        /// <param name="filePath">策略管理文件路径</param>
        /// <param name="category">策略的类型</param>
        /// <param name="gdsFileFullPath">策略文件所在的路径(绝对路径)</param>
        public bool DeleteSystemStrategy(string filePath, string category, string gdsFileFullPath)
        {
            // Passing null for the category path skips the caller-given lookup and starts with the
            // top-level category search.
            return DeleteSystemStrategy(filePath, category, gdsFileFullPath, null);
        }
        /// <summary>
        /// 删除系统策略文件
        /// </summary>
        /// <param name="filePath">策略管理文件路径</param>
        /// <param name="category">策略的类型</param>
        /// <param name="gdsFileFullPath">策略文件所在的路径(绝对路径)</param>
        /// <param name="categoryFullXmlPath">类别节点的完整XML路径</param>
        public bool DeleteSystemStrategy(string filePath, string category, string gdsFileFullPath,string categoryFullXmlPath)
        {
            // The system catalogue must already exist; it is never created here, and the exception
            // comes before the lock is taken.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件" + filePath + "不存在！");
            }
            try
            {

                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    //用户存放的目录为strategyXX目录，所以需要获得完整路径的最后两个
                    string rootPath = Path.GetDirectoryName(gdsFileFullPath);
                    // System entries store only the last folder and the file name. For
                    // "D:\Dts\strategySystem\s01\a.gds", rootPath is "D:\Dts\strategySystem\s01"
                    // and fileName becomes "s01\a.gds", the same form UpdateSystemStrategy writes.
                    string fileName = Path.GetFileName(rootPath) + "\\" + Path.GetFileName(gdsFileFullPath);

                    if (!string.IsNullOrEmpty(categoryFullXmlPath))
                    {
                        //特殊类别从create中查询出来的，通过该途径查询断定该策略属于哪个类别
                        XmlNode categorNode = doc.SelectSingleNode(categoryFullXmlPath + "[@name='" + category + "']");
                        if (categorNode != null)
                        {
                            // Direct children are compared by their text alone, without checking
                            // the element name. A nested category whose combined text equals the
                            // file name would match as well.
                            foreach (XmlNode nd in categorNode.ChildNodes)
                            {
                                if (nd.InnerText == fileName)
                                {
                                    // The method returns right after the removal and save, so the
                                    // loop never continues over the changed child list.
                                    categorNode.RemoveChild(nd);
                                    doc.Save(filePath);
                                    return true;
                                }
                            }
                        }
                    }
                    //本地策略文件-用户策略库
                    XmlNode categoryNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + category + "']");
                    // Top-level categories are tried before second-level ones, so an entry in a
                    // same-named top-level category is removed first.
                    if (categoryNode != null)
                    {
                        foreach (XmlNode node in categoryNode.ChildNodes)
                        {
                            if (node.InnerText == fileName)
                            {
                                categoryNode.RemoveChild(node);
                                doc.Save(filePath);
                                return true;
                            }
                        }
                    }
                    //系统策略文件-系统策略库
                    categoryNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='" + category + "']");
                    // This second-level search runs only when the top-level search found no
                    // matching entry.
                    if (categoryNode != null)
                    {
                        foreach (XmlNode node in categoryNode.ChildNodes)
                        {

                            if (node.InnerText == fileName)
                            {
                                categoryNode.RemoveChild(node);
                                doc.Save(filePath);
                                return true;
                            }
                        }
                    }
                    // Last resort: removes every matching entry across all categories, so a
                    // strategy listed twice disappears from both.
                    bool foundMatch = false;
                    List<XmlNode> tmpNodeList = new List<XmlNode>();
                    // The last resort scans every gDTSFile in the document, not only those under
                    // Category nodes, comparing the same "folder\file" text.
                    XmlNodeList nodeList = doc.GetElementsByTagName("gDTSFile");
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.InnerText == fileName)
                        {
                            tmpNodeList.Add(node);
                            if (!foundMatch)
                            {
                                foundMatch = true;
                            }
                        }
                    }

                    // The document is saved once after all matches are removed, so the file never
                    // holds a partly cleaned state.
                    if (foundMatch)
                    {
                        foreach (XmlNode node in tmpNodeList)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                        doc.Save(filePath);
                        return true;
                    }
                    // False means no entry anywhere had the derived "folder\file" text. The file
                    // is not saved.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 删除用户策略类别
        /// </summary>
        /// <param name="filePath">用户策略管理文件路径</param>
        /// <param name="categoryFullXmlPath">类别节点的完整XML路径</param>
        /// <param name="categoryName">策略类别名称</param>
        /// <param name="categoryFiles">策略类型下面的所有文件包含Lua和配置文件</param>
        public static bool DeleteUserCategory(string filePath, string categoryFullXmlPath, string categoryName, ref List<string> categoryFiles)
        {
            // A missing catalogue is handed to DTSTools.CreateInvestmentStrategy, after which the
            // category lookup normally finds nothing and the method returns true.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }
            try
            {
                
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // The category name is added as a predicate to the caller's full path, so
                    // categoryFullXmlPath must end at the category step.
                    XmlNode categoryNode = doc.SelectSingleNode(categoryFullXmlPath + "[@name='" + categoryName + "']");
                    if (categoryNode == null)
                    {
                        // A missing category counts as success, so deleting twice does not fail.
                        return true;
                    }
                    // The category is removed and the catalogue saved before the file list is
                    // built. If reading a strategy file then fails, the category is already gone
                    // from disk and the exception still reaches the caller.
                    categoryNode.ParentNode.RemoveChild(categoryNode);
                    doc.Save(filePath);

                    //获取指定类型下的所有策略
                    doc.LoadXml(categoryNode.OuterXml);
                    // categoryNode still holds its subtree after being removed, so its markup,
                    // once loaded as a document, lets GetElementsByTagName find entries in nested
                    // sub-categories too.
                    XmlNodeList nodeList = doc.GetElementsByTagName("gDTSFile");
                    GDSFile gdsFile = null;
                    StrategyNode strategyNode;
                    // The entry text is passed to GDSFile as it is, with no folder prefix, unlike
                    // DeleteSystemStrategyCategory, which puts the system library folder in front.
                    foreach (XmlNode node in nodeList)
                    {
                        // A single GDSFile object is reused; its file name is changed before each
                        // read.
                        if (gdsFile == null)
                        {
                            gdsFile = new GDSFile(node.InnerText);
                        }
                        else
                        {
                            gdsFile.GDSFileName = node.InnerText;
                        }
                        strategyNode = gdsFile.GetStrategyInfoByGDSFile();
                        // Both the XML and Lua names of each strategy in the removed category are
                        // handed back so the caller can delete the files.
                        categoryFiles.Add(strategyNode.XmlFileName);
                        categoryFiles.Add(strategyNode.LuaFileName);
                    }
                    // Names are added to the caller's list without clearing it, so the list grows
                    // across calls. It stays untouched when the category had no entries.
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断指定的策略类别节点是否不存在
        /// </summary>
        /// <param name="filePath">策略管理文件</param>
        /// <param name="categoryFullPath">策略类别节点路径</param>
        /// <returns>节点不存在时返回true</returns>
        public static bool IsExistStrategyCategory(string filePath, string categoryFullPath)
        {
            // Even this read-only check hands a missing file to DTSTools.CreateInvestmentStrategy,
            // so it can write a file before any lock is taken.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }

            XmlDocument doc = new XmlDocument();
            try
            {
                // Only the Load runs under the reader lock; the XPath lookup afterwards works on
                // the private copy.
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    doc.Load(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                // Unlike GetCategoryStrategy and GetAllStrategy, a reader timeout here is raised
                // as a FileLoadException instead of returning a default answer.
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            //获取节点
            XmlNode node = doc.SelectSingleNode(categoryFullPath);
            // Returns true when the node is missing, which is the reverse of what the method name
            // suggests.
            return node == null;
        }

        /// <summary>
        /// 删除用户模块
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="category">类别</param>
        /// <param name="strategyPath">模块类别；UserModel/Category为用户模块</param>
        public static bool DeleteUserModel(string filePath, string category, string strategyPath)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy, so the search below
            // usually finds nothing and the method returns false.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // The list stays null unless strategyPath is one of the three exact,
                    // case-sensitive values tested below.
                    XmlNodeList nodeList = null;
                    // strategyPath selects which kind of node is removed; any other value leaves
                    // nodeList null and the method returns false.
                    if (strategyPath == "UserModel")
                    {
                        // "UserModel" removes a module category, found by its name attribute, from
                        // the LocalStrategy section's UserModel node.
                        nodeList = doc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/UserModel/UserModelCategory[@name='"
                        + category + "']");
                    }
                    // "Category" removes a whole local strategy category, entries included, but
                    // only when it sits directly under Strategy.
                    if (strategyPath == "Category")
                    {
                        nodeList = doc.SelectNodes("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy/Category[@name='"
                        + category + "']");
                    }
                    // "StrategyMeasureCategory" works on a research file rooted at
                    // StrategyResearchs and matches a capitalised Name attribute, the form
                    // AddStrategyResearch writes.
                    if (strategyPath == "StrategyMeasureCategory")
                    {
                        nodeList = doc.SelectNodes("StrategyResearchs/StrategyMeasure/StrategyMeasureCategory[@Name='"
                        + category + "']");
                    }
                    if (nodeList != null)
                    {
                        // Only the first matching node is removed and saved, even if several share
                        // the name.
                        foreach (XmlNode node in nodeList)
                        {
                            // The return inside the loop ends it after the first removal and save,
                            // so later matches are never visited.
                            node.ParentNode.RemoveChild(node);
                            doc.Save(filePath);
                            return true;
                        }
                    }
                    // False means strategyPath was not recognised or no node matched; the file is
                    // not saved.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除用户模块中的指定Lua文件
        /// </summary>
        /// <param name="filePath">管理文件路径</param>
        /// <param name="luaType">Lua</param>
        /// <param name="luaTypeName">类型</param>
        /// <param name="luaInnerText">文件名称</param>
        /// <param name="isDeleteAll">是否删除用户模块中的所有指定的文件</param>
        public static bool DeleteUserModel(string filePath, string luaType, string luaTypeName, string luaInnerText, bool isDeleteAll)
        {
            // When the file has to be created there is nothing to delete, so the method returns
            // before taking any lock.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
                // When the file had to be created it holds no modules, so there is nothing to
                // delete.
                return false;
            }

            try
            {
                // All three deletion modes below run under this single writer lock.
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // Only the file name part is compared, so a caller may pass a full path.
                    luaInnerText = Path.GetFileName(luaInnerText);
                    #region 删除单个用户模块文件
                    // luaType is compared case-insensitively, and any value other than "usermodel"
                    // goes to the category branch. A null luaType throws on ToLower.
                    if (luaType.ToLower() == "usermodel")//删除模块
                    {
                        // Only modules placed directly under UserModel are searched in this
                        // branch; modules inside a UserModelCategory are not.
                        XmlNodeList nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelLuaFile");
                        foreach (XmlNode node in nodeList)
                        {
                            // Entries have the form "display$file" or just "file"; the part after
                            // the first '$' is the file name used for matching.
                            string[] tmpArray = node.InnerText.Split(new char[] { '$' });
                            string filename = string.Empty;
                            // For "Moving average$ma.lua" the split gives two parts and "ma.lua"
                            // is compared; for a plain "ma.lua" the single part is compared.
                            if (tmpArray.Length > 1)
                            {
                                filename = tmpArray[1];
                            }
                            else
                            {
                                filename = tmpArray[0];
                            }
                            if (filename == Path.GetFileName(luaInnerText))
                            {
                                node.ParentNode.RemoveChild(node);
                                doc.Save(filePath);
                                // Only the first matching module is removed, and the file is saved
                                // right away.
                                return true;
                            }
                        }
                    }
                    #endregion
                    #region 从当前类别删除该模块
                    else //删除该类别
                    {
                        // With isDeleteAll, every module with this file name under UserModel is
                        // removed, whether it sits directly under UserModel or inside any
                        // category.
                        if (isDeleteAll)//删除所有
                        {
                            XmlNode root = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                            // A file without a UserModel node returns false without saving.
                            if (root == null) return false;

                            List<XmlNode> delNodes = new List<XmlNode>();
                            XmlDocument docTmp = new XmlDocument();
                            docTmp.LoadXml(root.OuterXml);
                            // GetElementsByTagName on the copy finds module entries at any depth
                            // below UserModel.
                            XmlNodeList nodeList = docTmp.GetElementsByTagName("UserModelLuaFile");
                            foreach (XmlNode node in nodeList)
                            {
                                string filename = node.InnerText;
                                if (filename.Contains("$"))
                                {
                                    // Index 1 is the text between the first and second '$', the
                                    // same part the other branches compare.
                                    if (filename.Split(new char[] { '$' })[1] == luaInnerText)
                                    {
                                        delNodes.Add(node);
                                    }
                                }
                                else
                                {
                                    if (filename == luaInnerText)
                                    {
                                        delNodes.Add(node);
                                    }
                                }
                            }
                            // Removal is done after the scan so the live list from
                            // GetElementsByTagName is not changed while it is being walked.
                            foreach (var node in delNodes)
                            {
                                node.ParentNode.RemoveChild(node);
                            }
                            // Removals happened in a detached copy, so the copy's contents are
                            // written back over the UserModel node to make them part of the saved
                            // document.
                            root.InnerXml = docTmp.FirstChild.InnerXml;
                            // The method returns true after saving even when no module matched,
                            // since the rewritten UserModel content is saved either way.
                            doc.Save(filePath);
                            return true;
                        }
                        else//删除某个类别下的单个模块
                        {
                            // Without isDeleteAll, only the named category's direct module entries
                            // are searched first.
                            XmlNodeList nodeList = doc.SelectNodes(
                                "InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory[@name='"
                                + luaTypeName + "']/UserModelLuaFile");
                            // If the category has no matching modules, the search falls back to
                            // modules placed directly under UserModel.
                            if (nodeList.Count == 0)
                            {
                                // The fallback runs only when the category has no module entries
                                // at all, not when it has entries that merely fail to match.
                                nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelLuaFile");
                            }

                            foreach (XmlNode node in nodeList)
                            {
                                string[] tmpArray = node.InnerText.Split(new char[] { '$' });
                                string filename = string.Empty;
                                if (tmpArray.Length > 1)
                                {
                                    filename = tmpArray[1];
                                }
                                else
                                {
                                    filename = tmpArray[0];
                                }
                                // Only the first match is removed, and the file is saved right
                                // away.
                                if (filename == luaInnerText)
                                {
                                    node.ParentNode.RemoveChild(node);
                                    doc.Save(filePath);
                                    return true;
                                }
                            }
                        }
                    }
                    // False means no module matched in the chosen branch, and the file was not
                    // saved.
                    return false;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes one SystemModelLuaFile entry from a category whose path is built from
        /// xmlFullPath and categoryName. luaFileName is compared with the part after '$', or with
        /// the whole text when there is no '$'.
        /// </summary>
        public static bool DeleteSystemModeLuaByFullName(string filePath, string xmlFullPath, string categoryName, string luaFileName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // The last path segment is dropped and replaced by a name filter, so
                    // xmlFullPath must name a child of the category; for "A/B/C" and categoryName
                    // "x" the query becomes "A/B[@name='x']".
                    xmlFullPath = xmlFullPath.Substring(0, xmlFullPath.LastIndexOf("/"));
                    // xmlFullPath must contain at least one '/', otherwise LastIndexOf returns -1
                    // and Substring throws before any search.
                    xmlFullPath = xmlFullPath + "[@name='" + categoryName + "']";
                    XmlNode node = doc.SelectSingleNode(xmlFullPath);
                    if (node != null)
                    {
                        // Only direct SystemModelLuaFile children of the category are searched;
                        // nested categories are not.
                        XmlNodeList nodeList = node.SelectNodes("SystemModelLuaFile");
                        foreach (XmlNode tmpNode in nodeList)
                        {
                            // For "Moving average$ma.lua" the split gives two parts and "ma.lua"
                            // is compared; a plain "ma.lua" is compared whole.
                            string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                            if (tmpArray.Length > 1)
                            {
                                if (tmpArray[1] == luaFileName)
                                {
                                    // The first match is removed and saved, and the method returns
                                    // right away.
                                    tmpNode.ParentNode.RemoveChild(tmpNode);
                                    doc.Save(filePath);
                                    return true;
                                }
                            }
                            else
                            {
                                if (tmpArray[0] == luaFileName)
                                {
                                    tmpNode.ParentNode.RemoveChild(tmpNode);
                                    doc.Save(filePath);
                                    return true;
                                }
                            }
                        }
                    }
                    // False covers both a missing category and a category without a matching
                    // module; the file is not saved.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除系统模块
        /// </summary>
        /// <param name="filePath">策略管理文件的路径</param>
        /// <param name="categoryName">删除的类别名称</param>
        public static bool DeleteSyseteModel(string filePath, string categoryName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    // Only module categories directly under SystemModel are searched.
                    XmlNode node = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory[@name='"
                        + categoryName + "']");
                    if (node == null)
                    {
                        // A missing category is reported as success.
                        return true;//不存在
                    }
                    // Removing the category also drops every module entry listed inside it.
                    node.ParentNode.RemoveChild(node);
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除系统策略类别
        /// </summary>
        /// <param name="filePath">系统策略管理文件路径</param>
        /// <param name="categoryFullXmlPath">类别节点的完整XML路径</param>
        /// <param name="categoryName">策略类别名称</param>
        /// <param name="categoryFiles">策略类型下面的所有文件包含Lua和配置文件</param>
        public static bool DeleteSystemStrategyCategory(string filePath, string categoryFullXmlPath, string categoryName, ref List<string> categoryFiles)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏。");
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // The category name is added as a predicate to the caller's full path, so
                    // categoryFullXmlPath must end at the Category step.
                    XmlNode categoryNode = doc.SelectSingleNode(categoryFullXmlPath + "[@name='" + categoryName + "']");
                    if (categoryNode == null)
                    {
                        return true;
                    }
                    // The category is removed and saved before the file list is built, so a
                    // failure while reading strategy files leaves the category already deleted.
                    categoryNode.ParentNode.RemoveChild(categoryNode);
                    doc.Save(filePath);

                    //获取指定类型下的所有策略
                    doc.LoadXml(categoryNode.OuterXml);
                    XmlNodeList nodeList = doc.GetElementsByTagName("gDTSFile");
                    // System entries hold "folder\file" tails, so each is prefixed with the
                    // startup folder's lua\sysss\ path. For example, "s01\a.gds" becomes
                    // StartupPath + "\lua\sysss\s01\a.gds".
                    string xmlBasePath = Application.StartupPath + "\\lua\\sysss\\";
                    GDSFile gdsFile = null;
                    StrategyNode strategyNode;
                    foreach (XmlNode node in nodeList)
                    {
                        if (gdsFile == null)
                        {
                            gdsFile = new GDSFile(xmlBasePath + node.InnerText);
                        }
                        else
                        {
                            gdsFile.GDSFileName = xmlBasePath + node.InnerText;
                        }
                        strategyNode = gdsFile.GetStrategyInfoByGDSFile();
                        // Both names for every strategy in the removed subtree are added to the
                        // caller's list, nested categories included, without clearing it first.
                        categoryFiles.Add(strategyNode.XmlFileName);
                        categoryFiles.Add(strategyNode.LuaFileName);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 重命名本地目录的策略类别
        /// </summary>
        /// <param name="filePath">策略路径文件的路径</param>
        /// <param name="oldCategoryName">要重命名的策略类别</param>
        /// <param name="newCategoryName">新名称</param>
        public static bool RenameLocalStrategyCategory(string filePath, string oldCategoryName, string newCategoryName)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy, so the rename below
            // usually finds nothing and returns false.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // Only the LocalStrategy section's Strategy node is searched. It must exist,
                    // or the foreach on its children throws.
                    XmlNode node = doc.SelectSingleNode("InvestmentDatabase/Strategys[@type='LocalStrategy']/Strategy");
                    foreach (XmlNode cateNode in node.ChildNodes)
                    {
                        // Any direct child with a matching name attribute qualifies, not only
                        // Category elements; the UserModel node that AddUserModelLuaFile creates
                        // also has a name attribute.
                        if (cateNode.Attributes != null && cateNode.Attributes["name"] != null
                            && cateNode.Attributes["name"].Value == oldCategoryName)
                        {
                            // Only the first direct child with the old name is renamed; children
                            // of Strategy without a name attribute are skipped.
                            cateNode.Attributes["name"].Value = newCategoryName;
                            doc.Save(filePath);
                            return true;
                        }
                    }
                    // False means no direct child had the old name. The new name is not checked
                    // against existing names, so two categories can end up sharing one.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 重命名系统策略类别
        /// </summary>
        /// <param name="filePath">系统策略管理文件路径</param>
        /// <param name="oldCategoryName">要被重命名的原类别名称</param>
        /// <param name="newCategoryName">要重命名成的新类别名称</param>
        public static bool RenameSystemStrategyCategory(string filePath, string oldCategoryName, string newCategoryName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏。");
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // Only top-level categories are renamed. A second-level category with this
                    // name is not found and the method returns false.
                    XmlNode cateNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='" + oldCategoryName
                        + "']");
                    if (cateNode != null)
                    {
                        // Only the name attribute changes; the entries inside the category are
                        // untouched.
                        cateNode.Attributes["name"].Value = newCategoryName;
                        doc.Save(filePath);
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
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 重命名用户模块中的类别
        /// </summary>
        /// <param name="filePath">管理文件的路径</param>
        /// <param name="categoryName">类别</param>
        /// <param name="newName">新名称</param>
        public static bool RenameUserModelCategory(string filePath, string categoryName, string newName)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy, so the rename then
            // finds no category and returns false.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    // Only direct UserModelCategory children of UserModel are searched, and the
                    // first match is used.
                    XmlNode cateNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory[@name='"
                        + categoryName + "']");
                    if (cateNode == null)
                    {
                        return false;
                    }
                    // The new name is not checked against other module categories, so duplicates
                    // are possible.
                    cateNode.Attributes["name"].Value = newName;
                    doc.Save(filePath);
                    return true;

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 重命名用户模块中的Lua文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="luaFileName">lua文件名称</param>
        /// <param name="newName">新名称</param>
        public static bool RenameUserModelLuaFile(string filePath, string luaFileName, string newName)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy, so the rename then
            // matches nothing and returns false.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    // Modules placed directly under UserModel are collected here.
                    XmlNodeList tmpNodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelLuaFile");
                    // Modules one category level down are collected here; deeper nesting is not
                    // searched.
                    XmlNodeList cateNodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory/UserModelLuaFile");
                    // Every match in both lists is renamed before one save, so a module listed in
                    // several categories stays consistent.
                    bool renamedAny = false;
                    foreach (XmlNode tmpNode in tmpNodeList)
                    {
                        string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            if (tmpArray[1] == luaFileName)
                            {
                                // The display part before '$' is kept. For example, "Moving
                                // average$ma.lua" renamed from "ma.lua" to "ema.lua" becomes
                                // "Moving average$ema.lua".
                                tmpNode.InnerText = tmpArray[0] + "$" + newName;
                                renamedAny = true;
                            }
                        }
                        else
                        {
                            if (tmpArray[0] == luaFileName)
                            {
                                // Entries without a '$' are replaced whole, so newName must be
                                // given in the same form, extension included, as the stored file
                                // name.
                                tmpNode.InnerText = newName;
                                renamedAny = true;
                            }
                        }
                    }

                    foreach (XmlNode cateNode in cateNodeList)
                    {
                        string[] tmpArray = cateNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            if (tmpArray[1] == luaFileName)
                            {
                                cateNode.InnerText = tmpArray[0] + "$" + newName;
                                renamedAny = true;
                            }
                        }
                        else
                        {
                            if (tmpArray[0] == luaFileName)
                            {
                                cateNode.InnerText = newName;
                                renamedAny = true;
                            }
                        }
                    }
                    if (renamedAny)
                    {
                        doc.Save(filePath);
                    }
                    // False means no entry matched; the file is not saved in that case.
                    return renamedAny;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Renames a system module after making sure newName is not already used. Names are
        /// compared without extension, and ".lua" is added to newName when it is written.
        /// </summary>
        public bool RenameSystemModelLuaFile(string filePath, string luaFileName, string newName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件不存在。");
            }
            // Collects every name already in use before any rename is made.
            List<string> luaFiles = new List<string>();
            try
            {
                // The whole check-then-rename sequence runs under one writer lock, so no other
                // lock user can add a clashing name in between.
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    //先获取所有Lua文件，再避免lua文件重名
                    XmlNodeList tmpNodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                    // Modules placed directly under SystemModel are scanned first.
                    foreach (XmlNode tmpNode in tmpNodeList)
                    {
                        string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            // Both the display part and the file name without extension are
                            // recorded, so newName may match neither.
                            luaFiles.Add(tmpArray[0]);
                            luaFiles.Add(Path.GetFileNameWithoutExtension(tmpArray[1]));
                        }
                        else
                        {
                            luaFiles.Add(Path.GetFileNameWithoutExtension(tmpArray[0]));
                        }
                    }
                    // Modules one category level down are scanned next; deeper nesting is not
                    // included.
                    XmlNodeList gDTSNodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory/SystemModelLuaFile");
                    foreach (XmlNode gDTSNode in gDTSNodeList)
                    {
                        string[] tmpArray = gDTSNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            luaFiles.Add(tmpArray[0]);
                            luaFiles.Add(Path.GetFileNameWithoutExtension(tmpArray[1]));
                        }
                        else
                        {
                            luaFiles.Add(Path.GetFileNameWithoutExtension(tmpArray[0]));
                        }
                    }
                    // The new name is checked against display names and file names without
                    // extension from both the top level and all categories, so no two system
                    // modules end up with the same name.
                    if (luaFiles.Contains(newName))//重名
                    {
                        // A name clash returns false, the same value as a module that is not
                        // found, so callers cannot tell these cases apart. The module's own
                        // current name also counts, so renaming to the same name returns false.
                        return false;
                    }

                    //查询并更改对应的xml文件
                    foreach (XmlNode tmpNode in tmpNodeList)
                    {
                        string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            // luaFileName is compared without extension. For "Trend$ma.lua", "ma"
                            // matches.
                            if (Path.GetFileNameWithoutExtension(tmpArray[1]) == luaFileName)
                            {
                                // Both halves are set to the new name, so any display name before
                                // '$' is replaced; renaming "Trend$ma.lua" to "ema" stores
                                // "ema.lua$ema.lua".
                                tmpNode.InnerText = newName + ".lua" + "$" + newName + ".lua";
                                // Top-level modules are tried before category modules, and only
                                // the first match is renamed and saved.
                                doc.Save(filePath);
                                return true;
                            }
                        }
                        else
                        {
                            if (Path.GetFileNameWithoutExtension(tmpArray[0]) == luaFileName)
                            {
                                tmpNode.InnerText = newName + ".lua" + "$" + newName + ".lua";
                                doc.Save(filePath);
                                return true;
                            }
                        }
                    }
                    foreach (XmlNode gDTSNode in gDTSNodeList)
                    {
                        string[] tmpArray = gDTSNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            if (Path.GetFileNameWithoutExtension(tmpArray[1]) == luaFileName)
                            {
                                gDTSNode.InnerText = newName + ".lua" + "$" + newName + ".lua";
                                doc.Save(filePath);
                                return true;
                            }
                        }
                        else
                        {
                            if (Path.GetFileNameWithoutExtension(tmpArray[0]) == luaFileName)
                            {
                                gDTSNode.InnerText = newName + ".lua" + "$" + newName + ".lua";
                                doc.Save(filePath);
                                return true;
                            }
                        }
                    }
                    // False here means no module, at top level or one category down, had the given
                    // name; the file is not saved.
                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 重命名系统模块
        /// </summary>
        /// <param name="filePath">管理文件路径</param>
        /// <param name="xmlFullPath">完整类别的xml路径</param>
        /// <param name="categoryName">类别名称</param>
        /// <param name="newName">新名称</param>
        public bool RenameSystemModelCategory(string filePath, string xmlFullPath, string categoryName, string newName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件不存在。");
            }

            try
            {

                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // The whole element path comes from the caller, so any element carrying a
                    // matching name attribute can be renamed, at whatever depth.
                    XmlNode node = doc.SelectSingleNode(xmlFullPath + "[@name='" + categoryName + "']");
                    if (node == null)
                    {
                        return false;
                    }
                    // The name attribute is added when the matched node lacks one.
                    if (node.Attributes["name"] != null)
                    {
                        node.Attributes["name"].Value = newName;
                    }
                    else
                    {
                        XmlAttribute Attribute = doc.CreateAttribute("name");
                        Attribute.Value = newName;
                        node.Attributes.SetNamedItem(Attribute);
                    }
                    // The new name is not checked against other categories before saving.
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新策略文件中的投资策略依赖的模块文件
        /// </summary>
        /// <param name="filePath">策略文件路径</param>
        /// <param name="requriedModels">模块依赖列表(只保存模块的名称，不保存路径)</param>
        public void UpdateStrategyRequiredModels(string filePath, string[] requriedModels)
        {
            // A missing project file throws a plain Exception here, not a FileNotFoundException as
            // the other methods do.
            if (!File.Exists(filePath))
            {
                throw new Exception("文件" + filePath + "不存在。");
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();

                    doc.Load(filePath);
                    // RequriedModels is looked up under the first Strategy of the project.
                    XmlNode modelNode = doc.SelectSingleNode("DtsProject/Strategy/RequriedModels");
                    if (modelNode == null)
                    {
                        // The RequriedModels node is created on first use and then selected again
                        // so the code below works in both cases.
                        AppendXmlNode(doc, "RequriedModels", "", doc.SelectSingleNode("DtsProject/Strategy"));
                    }
                    // If DtsProject/Strategy is missing, the node could not be created, modelNode
                    // is null, and the error is only logged below.
                    modelNode = doc.SelectSingleNode("DtsProject/Strategy/RequriedModels");
                    // Existing model entries are cleared so the list written is exactly the one
                    // passed in.
                    modelNode.RemoveAll();
                    XmlElement node;
                    // An empty array leaves an empty RequriedModels element. Entries are written
                    // in array order, and repeated names are not merged.
                    foreach (string model in requriedModels)
                    {
                        node = doc.CreateElement("Model");
                        // Only the file name is stored, so "D:\mods\ma.lua" is written as
                        // "ma.lua".
                        node.InnerText = Path.GetFileName(model);
                        modelNode.AppendChild(node);
                    }
                    // The project is saved once, after the full list is built.
                    doc.Save(filePath);
                }
                catch (Exception ex)
                {
                    // Unlike the other writers, failures here are logged and not rethrown, so the
                    // method returns normally even when the project was not updated.
                    log.Error(ex);
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 创建导航
        /// </summary>
        /// <param name="filePath">导航文件的路径(完整路径)</param>
        public void CreateNavigations(string filePath)
        {
            // No existence check is made; any existing file at filePath is replaced by this fixed
            // structure.
            try
            {
                // The writer lock is taken although nothing is read, so this save cannot overlap
                // with other catalogue reads or writes.
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();

                    XmlDeclaration xmldecl;
                    // The declaration names UTF-8, which XmlDocument.Save also uses to encode the
                    // file.
                    xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(xmldecl);

                    XmlElement root = doc.CreateElement("Navigator");
                    doc.AppendChild(root);

                    XmlElement subRoot1 = doc.CreateElement("InvestmentDatabase");
                    subRoot1.SetAttribute("Title", "策略投资库");

                    XmlElement subNode1_1 = doc.CreateElement("XmlFileName");
                    // The two type values match the ones used in Strategys[@type=...] filters
                    // elsewhere in this class, pairing each catalogue file with its section type.
                    subNode1_1.SetAttribute("type", "LocalStrategy");
                    subNode1_1.InnerText = "LocalStrategy.xml";

                    XmlElement subNode1_2 = doc.CreateElement("XmlFileName");
                    subNode1_2.SetAttribute("type", "SystemStrategy");
                    subNode1_2.InnerText = "SystemStrategy.xml";

                    subRoot1.AppendChild(subNode1_1);
                    subRoot1.AppendChild(subNode1_2);

                    root.AppendChild(subRoot1);

                    XmlElement subRoot2 = doc.CreateElement("StrategyResearch");
                    subRoot2.SetAttribute("Title", "策略研究");

                    XmlElement subNode2_1 = doc.CreateElement("XmlFileName");
                    // Research and data extraction each get one XmlFileName child with no type
                    // attribute.
                    subNode2_1.InnerText = "StrategyResearch.xml";
                    subRoot2.AppendChild(subNode2_1);

                    root.AppendChild(subRoot2);

                    XmlElement subNode3 = doc.CreateElement("DataExtraction");
                    subNode3.SetAttribute("Title", "数据提取");

                    XmlElement subNode3_1 = doc.CreateElement("XmlFileName");
                    subNode3_1.InnerText = "DataExtraction.xml";
                    subNode3.AppendChild(subNode3_1);
					root.AppendChild(subNode3);
                    // The target folder is created first so the save does not fail on a fresh
                    // install.
                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    {
                        // CreateDirectory also creates any missing parent folders.
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    }
                    // Save writes the declaration first, then the Navigator root with its three
                    // sections in the order they were appended.
                    doc.Save(filePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新本地策略管理文件
        /// </summary>
        /// <param name="filePath">路径文件的完整路径</param>
        /// <param name="categoryType">类别</param>
        /// <param name="gdsFlieName">gds文档</param>
        public static bool UpdateInvestmentStrategy(string filePath, string categoryType, string gdsFlieName)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy before the lock is
            // taken.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // Duplicates are checked only among the top-level category's direct entries.
                    // An entry already in a same-named second-level category is not detected, so
                    // it may be added again.
                    XmlNodeList nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category[@name='"
                        + categoryType + "']/gDTSFile");
                    //存储已经存在的节点
                    if (nodeList != null)
                    {
                        foreach (XmlNode node in nodeList)
                        {
                            if (node.InnerText == gdsFlieName)
                            {
                                return true;
                            }
                        }
                    }

                    //添加到节点
                    XmlNode xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='"
                        + categoryType + "']");
                    // The second lookup runs only when no top-level category has this name.
                    if (xmlNode == null)
                    {
                        // An empty category means the entry goes directly under Strategy;
                        // otherwise a second-level category is tried.
                        if (string.IsNullOrEmpty(categoryType))
                        {
                            // The entry then goes under the first Strategy element, without a
                            // category.
                            xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                        }
                        else
                        {
                            xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='"
                                + categoryType + "']");
                        }

                    }
                    if (xmlNode == null)
                    {
                        // False means no category with this name exists at either level and the
                        // name was not empty; nothing is saved.
                        return false;
                    }
                    XmlElement gDTSNode = doc.CreateElement("gDTSFile");
                    // The text is stored exactly as passed, with no shortening of the path.
                    gDTSNode.InnerText = gdsFlieName;
                    // New entries are put first so the latest strategy shows at the top of its
                    // category.
                    xmlNode.InsertBefore(gDTSNode, xmlNode.FirstChild);
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新系统策略配置文件的版本号
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="version">版本号</param>
        public bool UpdateSystemStrategyVersion(string filePath, string version)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略配置管理文件不存在，可能已经损坏。");
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();

                    doc.Load(filePath);
                    //获取节点
                    XmlNode node = doc.SelectSingleNode("InvestmentDatabase/Strategys");
                    // A file without a Strategys element returns false and is not saved.
                    if (node == null)
                    {
                        return false;
                    }
                    // The version is kept on the first Strategys element only.
                    XmlAttribute currentVersion = node.Attributes["currentVersion"];
                    if (currentVersion == null)
                    {
                        currentVersion = doc.CreateAttribute("currentVersion");
                        currentVersion.Value = version;
                        // A missing attribute is added with the given value, so after any
                        // successful call the attribute exists.
                        node.Attributes.Append(currentVersion);
                        doc.Save(filePath);
                        return true;
                    }
                    // An existing value is overwritten without comparing old and new versions.
                    node.Attributes["currentVersion"].Value = version;

                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将策略配置添加到类别的最前面
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <param name="categoryType">策略类型</param>
        /// <param name="gdsFileFullName">策略文件的完整路径</param>
        public bool UpdateSystemStrategy(string filePath, string categoryType, string gdsFileFullName)
        {
            // The catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件" + filePath + "不存在！");
            }
            //去除地址头Dts/strategySystem,假如是个本地策略，那么就去除StrategiesLocal
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(gdsFileFullName));
            // Cuts everything up to and including the grandparent directory and its separator; for
            // "D:\Dts\strategySystem\s01\a.gds" the stored text becomes "s01\a.gds".
            gdsFileFullName = gdsFileFullName.Substring(dir.Parent.FullName.Length + 1);

            // The path is shortened before the lock is taken. A file that sits directly in a drive
            // root has no grandparent folder, so dir.Parent is null and the shortening throws.
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();

                    doc.Load(filePath);
                    // Direct entries of the top-level category are checked for a duplicate first.
                    XmlNodeList nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category[@name='"
                        + categoryType + "']/gDTSFile");
                    // An existing entry list is used to find the category node; an empty category
                    // is handled further below.
                    if (nodeList.Count > 0)
                    {
                        // A matching entry returns true without saving.
                        foreach (XmlNode node in nodeList)
                        {
                            if (node.InnerText == gdsFileFullName)
                            {
                                return true;
                            }
                        }
                        XmlElement gDTSNode = doc.CreateElement("gDTSFile");
                        gDTSNode.InnerText = gdsFileFullName;
                        // The new entry goes before the category's first child so it is listed
                        // first.
                        nodeList[0].ParentNode.InsertBefore(gDTSNode, nodeList[0].ParentNode.FirstChild);
                        // The document is saved after the new entry is inserted before the
                        // category's first child.
                        doc.Save(filePath);
                        return true;
                    }

                    // Second-level categories are tried next, in the same way.
                    nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='"
                       + categoryType + "']/gDTSFile");
                    if (nodeList.Count > 0)
                    {
                        foreach (XmlNode node in nodeList)
                        {
                            if (node.InnerText == gdsFileFullName)
                            {
                                return true;
                            }
                        }
                        XmlElement gDTSNode = doc.CreateElement("gDTSFile");
                        gDTSNode.InnerText = gdsFileFullName;
                        nodeList[0].ParentNode.InsertBefore(gDTSNode, nodeList[0].ParentNode.FirstChild);
                        doc.Save(filePath);
                        return true;
                    }

                    // This path handles a category that exists but has no gDTSFile entries yet, at
                    // either level.
                    XmlNode xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='"
                        + categoryType + "']");
                    if (xmlNode == null)
                    {
                        xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category/Category[@name='"
                            + categoryType + "']");
                    }
                    if (xmlNode == null)
                    {
                        // False means no category with this name exists at either level; nothing
                        // is saved.
                        return false;
                    }
                    XmlElement gDTSNode2 = doc.CreateElement("gDTSFile");
                    gDTSNode2.InnerText = gdsFileFullName;
                    // For an empty category FirstChild is null, and InsertBefore with a null
                    // reference appends, which still leaves the new entry first.
                    xmlNode.InsertBefore(gDTSNode2, xmlNode.FirstChild);
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 添加用户模块文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="luaType">模块类型</param>
        /// <param name="luaName">模块名称</param>
        /// <param name="chineseName">模块中文名称</param>
        public void AddUserModelLuaFile(string filePath, string luaType, string luaName, string chineseName)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy before the lock is
            // taken.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }

            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();

                    doc.Load(filePath);
                    // UserModel is looked up under the first Strategy of the first Strategys
                    // section.
                    XmlNode xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                    #region 之前不存在模块节点
                    // The first module added to a file without a UserModel node creates that node,
                    // placed after Strategy's existing children.
                    if (xmlNode == null)
                    {
                        XmlNode gDTSNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                        XmlElement moduleNode = doc.CreateElement("UserModel");
                        // The UserModel node gets its own name attribute, which
                        // GetNodeFullPathAtrributeInfo includes in category paths and the lookup
                        // below can match against luaType.
                        moduleNode.SetAttribute("name", "用户模块");
                        moduleNode.SetAttribute("Image", string.Empty);
                        gDTSNode.AppendChild(moduleNode);

                        // An empty type puts the module directly under UserModel instead of in a
                        // category.
                        if (string.IsNullOrEmpty(luaType))
                        {
                            XmlElement subNode = doc.CreateElement("UserModelLuaFile");
                            if (string.IsNullOrEmpty(chineseName))
                            {
                                subNode.InnerText = luaName;
                            }
                            else
                            {
                                // A display name is stored in front of the file name, separated by
                                // '$'. The deletion and rename methods split on '$' and compare
                                // the second part.
                                subNode.InnerText = chineseName + "$" + luaName;
                            }

                            moduleNode.AppendChild(subNode);
                        }
                        else
                        {
                            // The category is created together with its first module entry.
                            XmlElement category = doc.CreateElement("UserModelCategory");
                            category.SetAttribute("name", luaType);
                            category.SetAttribute("Image", "");
                            XmlElement subNode = doc.CreateElement("UserModelLuaFile");
                            if (string.IsNullOrEmpty(chineseName))
                            {
                                subNode.InnerText = luaName;
                            }
                            else
                            {
                                subNode.InnerText = chineseName + "$" + luaName;
                            }
                            category.AppendChild(subNode);
                            moduleNode.AppendChild(category);
                        }
                        // This save covers the first module added to the file, whichever branch
                        // built it.
                        doc.Save(filePath);
                        return;
                    }
                    #endregion

                    #region 存在模块节点
                    // An empty type adds the module directly under the existing UserModel node.
                    if (string.IsNullOrEmpty(luaType))
                    {
                        XmlNode gDTSNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/UserModel");
                        XmlElement subNode = doc.CreateElement("UserModelLuaFile");
                        if (string.IsNullOrEmpty(chineseName))
                        {
                            subNode.InnerText = luaName;
                        }
                        else
                        {
                            subNode.InnerText = chineseName + "$" + luaName;
                        }
                        // Modules without a category are appended without a duplicate check,
                        // unlike the category branch below.
                        gDTSNode.AppendChild(subNode);

                    }
                    else
                    {
                        // The category is looked up among UserModel's direct UserModelCategory
                        // children.
                        XmlNode gDTSNode = doc.SelectSingleNode(
                            "InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory[@name='"
                            + luaType + "']");
                        // Falls back to a UserModel node whose own name equals the type before
                        // creating a new category.
                        if (gDTSNode == null)
                        {
                            // When UserModel's own name equals luaType, the module is added
                            // straight into UserModel, with the duplicate check below run over its
                            // whole subtree.
                            gDTSNode = doc.SelectSingleNode(
                                "InvestmentDatabase/Strategys/Strategy/UserModel[@name='"
                               + luaType + "']");
                        }
                        if (gDTSNode == null)
                        {
                            //添加一个类型
                            gDTSNode = doc.SelectSingleNode(
                                "InvestmentDatabase/Strategys/Strategy/UserModel");
                            // A new category is appended last under UserModel.
                            XmlElement category = doc.CreateElement("UserModelCategory");
                            category.SetAttribute("name", luaType);
                            category.SetAttribute("Image", "");
                            gDTSNode.AppendChild(category);

                            // A category can be created without any module when both names are
                            // empty.
                            if (!string.IsNullOrEmpty(luaName) || !string.IsNullOrEmpty(chineseName))
                            {
                                // A module entry is added only when at least one of the two names
                                // is given.
                                XmlElement subNode = doc.CreateElement("UserModelLuaFile");
                                if (!string.IsNullOrEmpty(chineseName))
                                {
                                    subNode.InnerText = chineseName + "$" + luaName;
                                }
                                else
                                {
                                    subNode.InnerText = luaName;
                                }
                                category.AppendChild(subNode);
                            }
                        }
                        else
                        {
                            //先判断指定的Lua是否存在，存在则弹出提示
                            if (string.IsNullOrEmpty(luaName) && string.IsNullOrEmpty(chineseName))
                            {
                                // With both names empty, the call was asking to create this
                                // category, and it already exists.
                                string msg = @"新建的类别[" + luaType + "] 已经存在！";
                                // The message box is modal and appears before the finally block
                                // runs, so the writer lock stays held until the user closes it.
                                // The return means nothing is saved.
                                MessageBox.Show(msg, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                XmlDocument docTmp = new XmlDocument();
                                // The duplicate check works on a copy of the category subtree, so
                                // entries in nested categories also block the add.
                                docTmp.LoadXml(gDTSNode.OuterXml);
                                XmlNodeList nodeList = docTmp.GetElementsByTagName("UserModelLuaFile");
                                foreach (XmlNode node in nodeList)
                                {
                                    string filename = node.InnerText;
                                    if (filename.Contains("$"))
                                    {
                                        // A module with the same file name already exists in this
                                        // category, so nothing is added or saved.
                                        if (filename.Split(new char[] { '$' })[1] == luaName)
                                        {
                                            // The comparison is on the file-name part alone, so a
                                            // module with the same file but a different display
                                            // name still counts as present.
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (filename == luaName)
                                        {
                                            return;
                                        }
                                    }
                                }

                                XmlElement subNode = doc.CreateElement("UserModelLuaFile");
                                if (string.IsNullOrEmpty(chineseName))
                                {
                                    subNode.InnerText = luaName;
                                }
                                else
                                {
                                    subNode.InnerText = chineseName + "$" + luaName;
                                }
                                // The new entry is appended last in the category.
                                gDTSNode.AppendChild(subNode);
                            }
                        }

                    }
                    // This one save covers every branch that added a category or module; the early
                    // returns above skip it.
                    doc.Save(filePath);
                    #endregion

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取系统模块的所有类别名称
        /// </summary>
        /// <param name="filePath">系统模块管理文件的路径</param>
        public List<string> GetSystemModelTypes(string filePath)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，请检查文件" + filePath + "是否存在。");
            }

            try
            {
                // The list is built inside the reader lock and returned after the finally releases
                // it.
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    List<string> ret = new List<string>();
                    // Only categories directly under SystemModel are listed, in document order.
                    XmlNodeList nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory");
                    foreach (XmlNode node in nodeList)
                    {
                        // Each category must carry a name attribute; one without it throws and no
                        // list is returned.
                        ret.Add(node.Attributes["name"].Value);
                    }
                    return ret;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns every SystemModelCategory element at any depth of the system catalogue, read
        /// under the reader lock.
        /// </summary>
        public XmlNodeList GetAllSystemModelTypes(string filePath)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，请检查文件" + filePath + "是否存在。");
            }
            try
            {
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // GetElementsByTagName finds categories at any depth, unlike
                    // GetSystemModelTypes, which lists only the direct children of SystemModel.
                    XmlNodeList nodeList = doc.GetElementsByTagName("SystemModelCategory");
                    // The list is returned after the lock is released; it belongs to a document
                    // that is no longer guarded by the lock.
                    return nodeList;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取指定类型下的Lua模块文件
        /// </summary>
        /// <param name="filePath">管理文件的路径</param>
        /// <param name="parentFullXmlPath">类别父节点的路径</param>
        /// <param name="functionCategoryName">功能类别的名称</param>
        /// <param name="relativePath">模块的相对路径(相对于本地策略库或是系统策略库)</param>
        /// <param name="luaFileNodeType">文件类型</param>
        public List<string> GetStrategyModelLuaFiles(string filePath, string parentFullXmlPath, string functionCategoryName,
            string relativePath, string luaFileNodeType)
        {
            // The catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，请检查文件" + filePath + "是否存在。");
            }
            // An unknown category gives this list back empty.
            List<string> ret = new List<string>();

            try
            {
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    // The category name is added as a predicate to the parent path, so
                    // parentFullXmlPath must end at the category element step.
                    XmlNode node = doc.SelectSingleNode(parentFullXmlPath + "[@name='" + functionCategoryName + "']");
                    if (node != null)
                    {
                        // Only the subtree of the chosen category is searched, including nested
                        // categories.
                        doc.LoadXml(node.OuterXml);
                        // luaFileNodeType names the entry elements to collect, such as
                        // SystemModelLuaFile or UserModelLuaFile, and GetElementsByTagName finds
                        // them at any depth.
                        XmlNodeList nodeList = doc.GetElementsByTagName(luaFileNodeType);
                        foreach (XmlNode subNode in nodeList)
                        {
                            string[] tmpArray = subNode.InnerText.Split(new char[] { '$' });
                            string filename = string.Empty;
                            // The display part is dropped. For "Moving average$ma.lua" the list
                            // gets "ma.lua".
                            if (tmpArray.Length > 1)
                            {
                                filename = tmpArray[1];
                            }
                            else
                            {
                                filename = tmpArray[0];
                            }
                            if (string.IsNullOrEmpty(relativePath))
                            {
                                ret.Add(filename);
                            }
                            else
                            {
                                // No separator is added, so relativePath must end with one, for
                                // example "lua\sys\" + "ma.lua".
                                ret.Add(relativePath + filename);
                            }
                        }
                    }
                    // Names appear in document order, and duplicates from different sub-categories
                    // are kept.
                    return ret;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写读失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 新增系统模块的Lua文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="xmlFullPath">类别节点的完整XML路径</param>
        /// <param name="categoryName">类别</param>
        /// <param name="luaName">Lua文件名称</param>
        /// <param name="chineseName">中文名称</param>
        public bool AddSystemModeLuaFileByFullName(string filePath, string xmlFullPath, string categoryName, string luaName, string chineseName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // The stored form is "display$file" when a display name is given, or just the
                    // file name otherwise.
                    string luaReplacedName = luaName;
                    if (!string.IsNullOrEmpty(chineseName))
                    {
                        luaReplacedName = chineseName + "$" + luaReplacedName;
                    }
                    //外部关系
                    if (!string.IsNullOrEmpty(xmlFullPath))
                    {
                        // xmlFullPath is a complete XPath to the target node, with no name
                        // predicate added; when it matches nothing, the name-based paths below are
                        // used instead.
                        XmlNode node = doc.SelectSingleNode(xmlFullPath);
                        if (node != null)
                        {
                            // All direct children are compared on their file-name part, whatever
                            // their element name.
                            foreach (XmlNode tmpNode in node.ChildNodes)
                            {
                                string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                                if (tmpArray.Length > 1)
                                {
                                    if (tmpArray[1] == luaName)
                                    {
                                        // An existing module returns true without saving, so an
                                        // add can be repeated safely.
                                        return true;
                                    }
                                }
                                else
                                {
                                    if (tmpArray[0] == luaName)
                                    {
                                        return true;
                                    }
                                }
                            }
                            XmlElement luaNode = doc.CreateElement("SystemModelLuaFile");
                            luaNode.InnerText = luaReplacedName;
                            // New modules are placed first in the target node.
                            node.InsertBefore(luaNode, node.FirstChild);
                            doc.Save(filePath);
                            return true;
                        }
                    }
                    //根节点对应的下级模块
                    XmlNode sSMNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel");
                    // An empty category places the module at the top of SystemModel.
                    if (string.IsNullOrEmpty(categoryName))
                    {
                        // An empty category checks only modules directly under SystemModel for a
                        // duplicate.
                        XmlNodeList nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                        foreach (XmlNode tmpNode in nodeList)
                        {
                            string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                            if (tmpArray.Length > 1)
                            {
                                if (tmpArray[1] == luaName)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (tmpArray[0] == luaName)
                                {
                                    return true;
                                }
                            }
                        }
                        //不存在则只需要增加lua文件即可
                        XmlElement luaNode = doc.CreateElement("SystemModelLuaFile");
                        luaNode.InnerText = luaReplacedName;
                        // If the file has no SystemModel node, sSMNode is null and this throws.
                        sSMNode.InsertBefore(luaNode, sSMNode.FirstChild);
                        doc.Save(filePath);
                        return true;
                    }

                    //判断节点是否存在
                    XmlNode cSMNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory[@name='" + categoryName + "']");
                    //不存在则添加SystemmModelCategory节点
                    if (cSMNode == null)
                    {
                        // A category created here gets an empty type attribute, unlike
                        // AddSystemModelLuaFile, which stores the caller's type.
                        XmlElement node = doc.CreateElement("SystemModelCategory");
                        node.SetAttribute("name", categoryName);
                        node.SetAttribute("type", "");
                        node.SetAttribute("Image", "function.png");
                        XmlElement luaNode = doc.CreateElement("SystemModelLuaFile");
                        luaNode.InnerText = luaReplacedName;
                        node.AppendChild(luaNode);
                        // The new category is appended last under SystemModel, with the module as
                        // its only entry.
                        sSMNode.AppendChild(node);
                        doc.Save(filePath);
                        return true;
                    }
                    // Duplicates are checked only among the category's direct children.
                    foreach (XmlNode tmpNode in cSMNode.ChildNodes)
                    {
                        string[] tmpArray = tmpNode.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            if (tmpArray[1] == luaName)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (tmpArray[0] == luaName)
                            {
                                return true;
                            }
                        }
                    }
                    XmlElement luaNode2 = doc.CreateElement("SystemModelLuaFile");
                    luaNode2.InnerText = luaReplacedName;
                    // The new module becomes the category's first entry.
                    cSMNode.InsertBefore(luaNode2, cSMNode.FirstChild);
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 新增系统模块的Lua文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="luaType">类别</param>
        /// <param name="categoryTyep">类型</param>
        /// <param name="luaName">Lua文件名称</param>
        /// <param name="chineseName">中文名称</param>
        public bool AddSystemModelLuaFile(string filePath, string luaType, string categoryTyep, string luaName, string chineseName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏，无法完成此操作。");
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    string luaReplacedName = luaName;
                    if (!string.IsNullOrEmpty(chineseName))
                    {
                        luaReplacedName = chineseName + "$" + luaReplacedName;
                    }
                    // SystemModel must exist for any add to succeed; otherwise gDTSNode is null
                    // and the insert throws.
                    XmlNode gDTSNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel");
                    // An empty luaType adds the module directly under SystemModel.
                    if (string.IsNullOrEmpty(luaType))
                    {
                        XmlNodeList nodeList = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelLuaFile");
                        foreach (XmlNode node in nodeList)
                        {
                            string[] tmpArray = node.InnerText.Split(new char[] { '$' });
                            if (tmpArray.Length > 1)
                            {
                                if (tmpArray[1] == luaName)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (tmpArray[0] == luaName)
                                {
                                    return true;
                                }
                            }
                        }
                        //不存在则只需要增加lua文件即可
                        XmlElement subNode = doc.CreateElement("SystemModelLuaFile");
                        subNode.InnerText = luaReplacedName;
                        gDTSNode.InsertBefore(subNode, gDTSNode.FirstChild);
                        doc.Save(filePath);
                        return true;
                    }

                    //判断节点是否存在
                    XmlNode gDTSNode2 = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel/SystemModelCategory[@name='" + luaType + "']");
                    //不存在则添加SystemmModelCategory节点
                    if (gDTSNode2 == null)
                    {
                        XmlElement node = doc.CreateElement("SystemModelCategory");
                        node.SetAttribute("name", luaType);
                        // The category's type attribute takes the caller's categoryTyep value.
                        node.SetAttribute("type", categoryTyep);
                        node.SetAttribute("Image", "function.png");
                        XmlElement subNode = doc.CreateElement("SystemModelLuaFile");
                        subNode.InnerText = luaReplacedName;
                        node.AppendChild(subNode);
                        gDTSNode.AppendChild(node);
                        doc.Save(filePath);
                        return true;
                    }

                    // Duplicates are checked only among the category's direct children, on the
                    // file-name part.
                    foreach (XmlNode node in gDTSNode2.ChildNodes)
                    {
                        string[] tmpArray = node.InnerText.Split(new char[] { '$' });
                        if (tmpArray.Length > 1)
                        {
                            if (tmpArray[1] == luaName)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (tmpArray[0] == luaName)
                            {
                                return true;
                            }
                        }
                    }
                    XmlElement subNode2 = doc.CreateElement("SystemModelLuaFile");
                    subNode2.InnerText = luaReplacedName;
                    // The new module becomes the category's first entry.
                    gDTSNode2.InsertBefore(subNode2, gDTSNode2.FirstChild);
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 添加用户策略类别
        /// </summary>
        /// <param name="filePath">管理文件路径</param>
        /// <param name="categoryName">类别名称</param>
        public void AddUserStrategyCategory(string filePath, string categoryName)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy before the lock is
            // taken.
            if (!File.Exists(filePath))
            {
                DTSTools.CreateInvestmentStrategy(filePath);
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // A file without a Strategy node gets no category and is still saved.
                    XmlNode xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                    if (xmlNode != null)
                    {
                        // Only top-level categories are checked; a same-named nested category does
                        // not count as existing.
                        XmlNode xmlNode1 = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='"
                            + categoryName + "']");
                        // An existing category only shows a warning; the file is still saved
                        // unchanged.
                        if (xmlNode1 == null)//不存在则添加，否则提示已存在
                        {
                            xmlNode1 = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                            XmlElement newElement = doc.CreateElement("Category");
                            newElement.SetAttribute("name", categoryName);
                            // A new local category is appended last under Strategy.
                            newElement.SetAttribute("Image", "");
                            xmlNode1.AppendChild(newElement);
                        }
                        else
                        {
                            string msg = @"新建的类别[" + categoryName + "] 已经存在！";
                            // The modal warning is shown while the writer lock is still held, so
                            // other lock users wait until it is closed.
                            MessageBox.Show(msg, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    // The save runs in every case, including when nothing changed.
                    doc.Save(filePath);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加系统策略类别,类似与目录，而不是策略文档
        /// </summary>
        /// <param name="filePath">系统策略管理文件</param>
        /// <param name="categoryName">要添加的类别</param>
        public bool AddSystemStrategyCategory(string filePath, string categoryName)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件已损坏。");
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // Only top-level category names are checked, so a second-level category with
                    // this name does not prevent creating a top-level one.
                    XmlNode xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/Category[@name='"
                        + categoryName + "']");
                    // An existing category counts as success.
                    if (xmlNode != null)
                    {
                        return true;
                    }

                    xmlNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy");
                    XmlElement newElement = doc.CreateElement("Category");
                    newElement.SetAttribute("name", categoryName);
                    // System categories also get an empty type attribute, unlike the local ones
                    // AddUserStrategyCategory creates.
                    newElement.SetAttribute("type", string.Empty);
                    newElement.SetAttribute("Image", "TestStrategy.png");
                    // New system categories are put first in the list.
                    xmlNode.InsertBefore(newElement, xmlNode.FirstChild);
                    // The file is saved once with the new first category.
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Adds a named category to one section of a research catalogue, if that section exists and
        /// no category of that name is in it.
        /// </summary>
        public void AddStrategyResearch(string filePath, string luaType, string luaName, string chineseName)
        {
            if (!File.Exists(filePath))
            {
                // Nothing happens when the research file is missing; it is not created here.
                return;
            }
            try
            {
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    // luaType names the section element directly under StrategyResearchs, so it
                    // must be a valid element name.
                    XmlNode xmlNode = doc.SelectSingleNode("StrategyResearchs/" + luaType);
                    if (xmlNode != null)
                    {
                        // Categories are matched on a capitalised Name attribute, the form
                        // DeleteUserModel's StrategyMeasureCategory branch also uses.
                        XmlNode xmlNode1 = doc.SelectSingleNode("StrategyResearchs/" + luaType + "/" + luaType + "Category[@Name='" + luaName + "']");
                        if (xmlNode1 == null)//不存在则添加，否则直接返回
                        {
                            xmlNode1 = doc.SelectSingleNode("StrategyResearchs/" + luaType);
                            // Category elements are named after the section plus "Category", for
                            // example "StrategyMeasureCategory", and use a "Name" attribute.
                            XmlElement newElement = doc.CreateElement(luaType + "Category");
                            newElement.SetAttribute("Name", luaName);
                            newElement.SetAttribute("Image", "");
                            xmlNode1.AppendChild(newElement);
                        }
                    }
                    // The file is saved even when the section is missing or the category already
                    // exists.
                    doc.Save(filePath);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增系统模块的类型
        /// </summary>
        /// <param name="filePath">管理文件的路径</param>
        /// <param name="categryName">要添加的类型的名称</param>
        /// <param name="type">添加的类型的类型</param>
        public bool AddSystemModelCategory(string filePath, string categryName, string type)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略管理文件" + filePath + "不存在！");
            }
            //获取目前已经存在的类型
            List<string> types = GetSystemModelTypes(filePath);
            // The existence check took and released its own reader lock, so it runs before, not
            // inside, the writer lock below.
            if (types.Contains(categryName))
            {
                return true;
            }

            try
            {

                // Only the insertion runs under the writer lock.
                DTSTools.readWriteLock.AcquireWriterLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();

                    //读取策略管理文件
                    doc.Load(filePath);

                    // If SystemModel is missing, gDTSNode is null and AppendChild throws.
                    XmlNode gDTSNode = doc.SelectSingleNode("InvestmentDatabase/Strategys/Strategy/SystemModel");

                    XmlElement category = doc.CreateElement("SystemModelCategory");
                    category.SetAttribute("name", categryName);
                    category.SetAttribute("type", type);
                    category.SetAttribute("Image", "function.png");
                    // The new category is appended last and starts without module entries.
                    gDTSNode.AppendChild(category);
                    doc.Save(filePath);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {

                    System.Threading.Interlocked.Increment(ref DTSTools.writes);
                    DTSTools.readWriteLock.ReleaseWriterLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取xml文件中的指定节点内容
        /// </summary>
        /// <param name="fileName">完整文件路径</param>
        /// <param name="fullPath">节点路径</param>
        public XmlNodeList GetXmlNodes(string fileName, string fullPath)
        {
            // The file must exist; it is never created here.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("文件" + fileName + "不存在！");
            }
            try
            {
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fileName);

                    // The nodes belong to a document made only for this call, so changes to them
                    // are never saved.
                    return doc.SelectNodes(fullPath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取某个节点下的所有子节点
        /// </summary>
        /// <param name="fileName">完整文件路径</param>
        /// <param name="node">节点路径</param>
        public XmlNodeList GetSingleNodeChildNodes(string fileName, string node)
        {
            // The file must exist; it is never created here.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("文件" + fileName + "不存在！");
            }
            try
            {
                // Only the load and lookup run under the reader lock.
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fileName);

                    // Throws when the node path matches nothing.
                    return doc.SelectSingleNode(node).ChildNodes;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }

            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取本地策略管理文件的投资策略的所有类型
        /// </summary>
        /// <param name="filepPath">本地策略管理文件的路径</param>
        public XmlNodeList GetLocalStrategyTypes(string filepPath)
        {
            // A missing file is handed to DTSTools.CreateInvestmentStrategy before the reader lock
            // is taken.
            if (!File.Exists(filepPath))
            {
                DTSTools.CreateInvestmentStrategy(filepPath);
            }

            try
            {
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filepPath);
                    // The root must be InvestmentDatabase, or root is null and the next line
                    // throws.
                    XmlNode root = doc.SelectSingleNode("InvestmentDatabase");
                    // The first child of InvestmentDatabase is taken as the local strategy
                    // section.
                    XmlNode localNode = root.FirstChild;
                    // Only Category elements directly under Strategy in that first section are
                    // returned; nested categories are not.
                    return localNode.SelectNodes("Strategy/Category");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取系统策略管理文件中的系统策略的所有类型
        /// </summary>
        /// <param name="filePath">系统策略管理文件的路径</param>
        public List<string> GetSystemStrategyTypes(string filePath)
        {
            // The system catalogue must exist; it is never created here.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("系统策略配置文件不存在，可能已经损坏！");
            }
            try
            {
                DTSTools.readWriteLock.AcquireReaderLock(DTSTools.timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    List<string> ret = new List<string>();
                    //顶级目录下的
                    XmlNodeList nodeList1 = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category");
                    //次级目录
                    XmlNodeList nodeList2 = doc.SelectNodes("InvestmentDatabase/Strategys/Strategy/Category/Category");
                    // Top-level names come first, then second-level names, each group in document
                    // order. A name used at both levels appears twice.
                    foreach (XmlNode node in nodeList1)
                    {
                        // Each category must carry a name attribute, or the whole call throws.
                        ret.Add(node.Attributes["name"].Value);
                    }

                    foreach (XmlNode node in nodeList2)
                    {
                        ret.Add(node.Attributes["name"].Value);
                    }
                    return ret;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref DTSTools.reads);
                    DTSTools.readWriteLock.ReleaseReaderLock();
                }
            }
            catch (System.ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref DTSTools.readerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 将一个XmlNode添加到Xml文档中
        /// </summary>
        /// <param name="doc">Xml文档</param>
        /// <param name="name">标签名</param>
        /// <param name="value">标签内容</param>
        /// <param name="parentNode">父节点</param>
        /// <returns>创建的XmlNode</returns>
        private XmlNode AppendXmlNode(XmlDocument doc, string name, string value, XmlNode parentNode)
        {
            // The element is created with an empty namespace, so it has no prefix and no namespace
            // of its own.
            XmlNode node = doc.CreateNode(XmlNodeType.Element, name, "");
            // The node is attached before its text is set; the result is the same either way.
            parentNode.AppendChild(node);

            // A null value leaves the element empty.
            if (value != null)
            {
                node.InnerText = value;
            }
            // The callers in this class ignore the returned node.
            return node;
        }

        #region 成员变量
        /// <summary>
        /// One static logger serves every instance and static method. GetCategoryStrategy,
        /// GetAllStrategy and UpdateStrategyRequiredModels use it to record errors they do not
        /// rethrow.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

    }
}
