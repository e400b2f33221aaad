/*
 * Reads and edits the XML file that describes one strategy: a DtsProject root holding a Strategy
 * element, whose children carry the name, GUID, current version, kind, description, author, file
 * lists and a VersionHistory of Version entries. WriteGdsFile builds that layout from scratch. The
 * Update, Delete and Upgrade methods each load the whole file, change one part and save it back.
 * GetStrategyInfoByGDSFile turns the file into a StrategyNode, with relative names made absolute
 * against the file's own directory. Every writing method holds one static ReaderWriterLock for
 * writing and the reader holds it for reading, so all instances in the process are serialized
 * whatever file they point at. The stored GUID is also the source of the AES key used for
 * platformConfig.xml, the web service entries and the Lua file check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Security.Cryptography;
using LuaFrameWork.SystemFile;
using System.Threading;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// An instance holds only a file path and some counters; nothing is cached between calls, so
    /// each method sees the file as it is on disk at that moment.
    /// </summary>
    public sealed class GDSFile
    {
        /// <summary>
        /// Logger named after the declaring type, found by reflection; used by the static platform
        /// and decrypt helpers to record failures they otherwise swallow.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The specified reader-writer lock
        /// </summary>
        private static ReaderWriterLock readWriteLock = new ReaderWriterLock();
        /// <summary>
        /// 用于设置写数据超时时间
        /// </summary>
        private static int timeOut = 2000;
        /// <summary>
        /// Per-instance count of reader lock acquisitions that failed, raised with Interlocked in
        /// GetStrategyInfoByGDSFile's ApplicationException handler.
        /// </summary>
        private int readerTimeouts;

        /// <summary>
        /// Per-instance count of writer lock acquisitions that failed, raised in each writing
        /// method's ApplicationException handler.
        /// </summary>
        private int writerTimeouts;

        /// <summary>
        /// Per-instance count of completed read attempts; it is raised in the finally block, so a
        /// read that failed after taking the lock still counts.
        /// </summary>
        private int reads;

        /// <summary>
        /// Per-instance count of write attempts that got the lock; raised in each finally block
        /// whether the write succeeded or threw.
        /// </summary>
        private int writes;
        /// <summary>
        /// 策略gds文件名称
        /// </summary>
        private string gdsFileName;
        /// <summary>
        /// 策略gds文件名称
        /// </summary>
        public string GDSFileName
        {
            // Every method reads this field at call time, so setting the property points all later
            // calls at another file without rebuilding the object.
            get { return gdsFileName; }
            // No check is made here; a missing file is detected only when a method runs.
            set { gdsFileName = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gdsFileName"></param>
        public GDSFile(string gdsFileName)
        {
            // The path is stored as given; existence is checked by each method, and WriteGdsFile
            // is the one method that works when the file does not exist yet.
            this.gdsFileName = gdsFileName;
        }
        /// <summary>
        /// 创造策略时写gds文件
        /// </summary>
        /// <param name="author">策略作者</param>
        /// <param name="xmlFileName">策略配置文件</param>
        /// <param name="luaFileNames">策略lua文件</param>
        /// <param name="strategyKind">策略类别</param>
        /// <param name="description">策略描述</param>
        /// <param name="imagePath">策略图片地址</param>
        public void WriteGdsFile(string author, string xmlFileName, string[] luaFileNames, string strategyKind,
            string description, string imagePath)
        {
            try
            {
                // The lock is taken before the document is built, so the delete-then-save sequence
                // below cannot interleave with another GDSFile read or write in this process.
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    // The strategy's name is taken from the target file name, so a path ending in
                    // "Alpha.gds" gives the Name "Alpha".
                    string strategyName = Path.GetFileNameWithoutExtension(gdsFileName);


                    XmlDocument xmlDoc = new XmlDocument();
                    // Declares UTF-8, which matches how XmlDocument.Save writes the file; the
                    // encrypted helpers below decode their own files differently.
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "");
                    xmlDoc.AppendChild(xmldecl);

                    // Root and Strategy element; every other method finds the data through the
                    // path "DtsProject/Strategy", so these two names and their nesting must stay
                    // as they are.
                    XmlElement rootNode = xmlDoc.CreateElement("", "DtsProject", "");
                    xmlDoc.AppendChild(rootNode);
                    XmlElement strategyNode = xmlDoc.CreateElement("", "Strategy", "");
                    rootNode.AppendChild(strategyNode);

                    XmlNode StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Name");
                    StrategyNameNode.InnerText = strategyName;
                    //生成一个guid的字符串
                    string guid = Guid.NewGuid().ToString("N");
                    //生成一个版本号
                    string version = "1.0." + DateTime.Now.ToString("MMdd");

                    // A fresh GUID is written on every call, so rewriting an existing strategy
                    // file gives it a new GUID, and with it a new key for anything the static
                    // decrypt helpers read.
                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "GUID");
                    StrategyNameNode.InnerText = guid;
                    // The same version string goes into CurrentVersion and into the Ver attribute
                    // of the first Version entry: "1.0." followed by month and day as four digits.
                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "CurrentVersion");
                    StrategyNameNode.InnerText = version;

                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "StrategyKind");
                    StrategyNameNode.InnerText = strategyKind;

                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Description");
                    StrategyNameNode.InnerText = description;

                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Author");
                    StrategyNameNode.InnerText = author;

                    // Only the short name is stored; GetStrategyInfoByGDSFile later prefixes the
                    // gds file's directory, so the XML and Lua files are expected to live beside
                    // the gds file.
                    string xmlFileShortName = CommonClass.ExtractShortFileName(xmlFileName);
                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "XMLFile");
                    StrategyNameNode.InnerText = xmlFileShortName;

                    string luaFileShortName;
                    // Each entry becomes its own LuaFile element, in array order; the reader takes
                    // only the first, while UpdateGdsFile and DeleteLuaFile match entries by their
                    // text. A null array throws here and nothing is saved.
                    foreach (string luaFileName in luaFileNames)
                    {
                        luaFileShortName = CommonClass.ExtractShortFileName(luaFileName);
                        StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "LuaFile");
                        StrategyNameNode.InnerText = luaFileShortName;
                    }                                      
                    //图片
                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Image");
                    // Stored as given; the reader treats it as relative to the gds directory when
                    // it is not empty.
                    StrategyNameNode.InnerText = imagePath;
                    // HtmlURL is created with no text; the reader leaves an empty HtmlURL as an
                    // empty string rather than prefixing a directory.
                    StrategyNameNode = CreateChildNode(xmlDoc, strategyNode, "HtmlURL");
                    // Empty placeholders that later updates fill: the list updaters clear and
                    // refill HtmlList, MFileList and RFileList in place.
                    CreateChildNode(xmlDoc, strategyNode, "RequriedModels");
                    CreateChildNode(xmlDoc, strategyNode, "HtmlList");
                    CreateChildNode(xmlDoc, strategyNode, "MFileList");
                    CreateChildNode(xmlDoc, strategyNode, "RFileList");

                    //添加版本历史
                    XmlElement versionHistoryNode = xmlDoc.CreateElement("", "VersionHistory", "");
                    // VersionHistory is appended last, after the list placeholders, and gets
                    // exactly one Version entry describing the creation.
                    strategyNode.AppendChild(versionHistoryNode);
                    XmlElement versionNode = xmlDoc.CreateElement("", "Version", "");
                    // CreateTime is the date only, as year.month.day with dots;
                    // GetStrategyInfoByGDSFile parses it back with DateTime.Parse.
                    versionNode.SetAttribute("CreateTime", System.DateTime.Now.ToString("yyyy.MM.dd"));

                    versionNode.SetAttribute("Ver", version);
                    versionHistoryNode.AppendChild(versionNode);
                    StrategyNameNode = CreateChildNode(xmlDoc, versionNode, "Description");
                    // The creation description is assembled from the author and the strategy name.
                    StrategyNameNode.InnerText = "用户" + author + "创建策略" + strategyName;
                    CreateChildNode(xmlDoc, versionNode, "TestReport");
                    CreateChildNode(xmlDoc, versionNode, "ScreenShotPath");
                    // Any existing file is removed before saving, so the new document replaces the
                    // old one entirely rather than being merged with it.
                    if (File.Exists(gdsFileName))
                    {
                        File.Delete(gdsFileName);
                    }
                    xmlDoc.Save(gdsFileName);
                }

                catch (Exception ex)
                {
                    // Failures while building or saving pass on to the outer handlers; an
                    // ApplicationException among them would also be reported there as the lock
                    // failure.
                    throw ex;
                }
                finally
                {
                    // This finally belongs to the inner try, which is entered only after the lock
                    // was acquired, so the release always matches a successful acquire and runs
                    // even when saving throws.
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                // Reached when AcquireWriterLock times out; the count is kept and the caller sees
                // FileLoadException instead of ApplicationException.
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                // Any other exception, including one rethrown from the inner block, reaches the
                // caller from here.
                throw e;
            }
        }
        /// <summary>
        /// 修改gds文件的策略名称，注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="newName">策略名称</param>
        public bool UpdateGDSFileStrategyName(string newName)
        {
            // Existence is checked before the lock is taken, so another thread could still delete
            // the file before Load runs; Load would then throw inside the locked block.
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            try
            {
                // Same lock pattern as WriteGdsFile: two seconds to get exclusive access, then the
                // inner try guarantees the release.
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    // A file without DtsProject/Strategy is rejected with a NullReferenceException
                    // carrying the path; nothing is saved in that case.
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    if (strategyNode == null)
                    {
                        throw new NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    XmlNode strategyNameNode = strategyNode.SelectSingleNode("Name");
                    // Null is stored as an empty Name rather than removing the element.
                    if (newName == null)
                    {
                        newName = string.Empty;
                    }
                    // A missing Name element is created as the last child of Strategy, so its
                    // position can differ from files written by WriteGdsFile.
                    if (strategyNameNode == null)
                    {
                        strategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Name");
                    }
                    strategyNameNode.InnerText = newName;

                    // The whole document is rewritten even though only one element changed; true
                    // is returned only after the save succeeds.
                    xmlDoc.Save(gdsFileName);
                    return true;

                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// 修改gds文件的作者姓名，注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="author">作者</param>
        public bool UpdateGDSFileAuthor(string author)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    // The fast path updates an existing Author element and saves without touching
                    // anything else.
                    XmlNode authorNode = xmlDoc.SelectSingleNode("DtsProject/Strategy/Author");
                    if (authorNode != null)
                    {
                        authorNode.InnerText = author;
                        xmlDoc.Save(gdsFileName);
                        return true;
                    }
                    //如果没有该节点，则创建
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    authorNode = CreateChildNode(xmlDoc, strategyNode, "Author");
                    authorNode.InnerText = author;
                    xmlDoc.Save(gdsFileName);
                    return true;

                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 更新第一次创建策略时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool UpdateGDSFileStrategyCreateTime(string time)
        {            
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("策略gds文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(gdsFileName);

                    // Three cases follow: no VersionHistory, a VersionHistory with at least one
                    // Version, and an empty VersionHistory.
                    XmlNode versionHistoryNode = xmlDocument.SelectSingleNode("DtsProject/Strategy/VersionHistory");
                    // With no history, a whole VersionHistory holding one Version with the given
                    // time and a "1.0."+MMdd version is built and appended to Strategy.
                    if (versionHistoryNode == null)
                    {
                        XmlNode strategyNode = xmlDocument.SelectSingleNode("DtsProject/Strategy");
                        XmlElement versionHistoryElement = xmlDocument.CreateElement("VersionHistory");
                        XmlElement versionElement = xmlDocument.CreateElement("Version");
                        versionElement.SetAttribute("CreateTime", time);
                        versionElement.SetAttribute("Ver", "1.0." + DateTime.Now.ToString("MMdd"));

                        XmlElement versionDescriptionElement = xmlDocument.CreateElement("Description");
                        versionDescriptionElement.InnerText = "创建策略";
                        XmlElement versionTestReportElement = xmlDocument.CreateElement("TestReport");
                        versionTestReportElement.InnerText = "";
                        XmlElement versionScreenShotElement = xmlDocument.CreateElement("ScreenShotPath");
                        versionScreenShotElement.InnerText = string.Empty;
                        versionElement.AppendChild(versionDescriptionElement);
                        versionElement.AppendChild(versionTestReportElement);
                        versionElement.AppendChild(versionScreenShotElement);

                        versionHistoryElement.AppendChild(versionElement);
                        // InsertAfter with the last child as reference appends at the end, the
                        // same position WriteGdsFile uses.
                        strategyNode.InsertAfter(versionHistoryElement, strategyNode.LastChild);

                        xmlDocument.Save(gdsFileName);

                        return true;
                    }

                    // The first Version in document order is the one updated;
                    // UpgradeStrategyVersionHistory inserts new versions at the front, so after an
                    // upgrade this is the latest entry rather than the oldest.
                    XmlNode versionNode = xmlDocument.SelectSingleNode("DtsProject/Strategy/VersionHistory/Version");
                    if (versionNode != null)
                    {
                        // An existing CreateTime is overwritten in place; otherwise the attribute
                        // is added. The time string is stored exactly as passed, without the
                        // year.month.day formatting other methods use.
                        if (versionNode.Attributes["CreateTime"] != null)
                        {
                            versionNode.Attributes["CreateTime"].Value = time;
                        }
                        else
                        {
                            XmlAttribute createTime = xmlDocument.CreateAttribute("CreateTime");
                            createTime.Value = time;
                            versionNode.Attributes.Append(createTime);                            
                        }
                        xmlDocument.Save(gdsFileName);
                        return true;
                    }

                    // Reached only when VersionHistory exists but has no Version child; a new
                    // entry is built with the given time.
                    XmlElement firstVersionElement = xmlDocument.CreateElement("Version");

                    firstVersionElement.SetAttribute("CreateTime", time);
                    firstVersionElement.SetAttribute("Ver", "1.0." + DateTime.Now.ToString("MMdd"));

                    XmlElement firstDescriptionElement = xmlDocument.CreateElement("Description");
                    firstDescriptionElement.InnerText = "创建策略。";
                    XmlElement firstTestReportElement = xmlDocument.CreateElement("TestReport");
                    firstTestReportElement.InnerText = "";
                    XmlElement firstScreenShotElement = xmlDocument.CreateElement("ScreenShotPath");
                    firstScreenShotElement.InnerText = string.Empty;
                    firstVersionElement.AppendChild(firstDescriptionElement);
                    firstVersionElement.AppendChild(firstTestReportElement);
                    firstVersionElement.AppendChild(firstScreenShotElement);


                    // On an empty VersionHistory FirstChild is null, and InsertBefore with a null
                    // reference appends, so the new Version becomes the only child.
                    versionHistoryNode.InsertBefore(firstVersionElement, versionHistoryNode.FirstChild);

                    xmlDocument.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // Counted as a write on every path, including the three early returns above,
                    // because finally runs after each return.
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 增加GDS文件中策略的Guid信息
        /// </summary>
        /// <param name="strategyGUID">策略Guid</param>
        public bool UpdateGDSFileStrategyGuid(string strategyGUID)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("gds文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(gdsFileName);

                    // Strategy is looked up once and used only when a new GUID element must be
                    // inserted; if it is missing that insert throws.
                    XmlNode strategyNode = xmlDocument.SelectSingleNode("DtsProject/Strategy");

                    XmlNode currentVersionNode = xmlDocument.SelectSingleNode("DtsProject/Strategy/GUID");
                    // If no GUID element exists, the new one goes right after Strategy's first
                    // child, which in files from WriteGdsFile is Name.
                    if (currentVersionNode == null)
                    {
                        XmlElement versionElement = xmlDocument.CreateElement("GUID");
                        versionElement.InnerText = strategyGUID;
                        strategyNode.InsertAfter(versionElement, strategyNode.FirstChild);
                    }
                    else
                    {
                        // The new GUID replaces the stored one; because keys are derived from it,
                        // encrypted content tied to the old GUID will no longer decrypt with the
                        // new value.
                        currentVersionNode.InnerText = strategyGUID;
                    }

                    xmlDocument.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 增加GDS文件中策略的类别信息
        /// </summary>
        /// <param name="strategyKind">策略类别</param>
        public bool UpdateGDSFileStrategyKind(string strategyKind)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("gds文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(gdsFileName);

                    // Strategy is needed only for the insert branch below.
                    XmlNode strategyNode = xmlDocument.SelectSingleNode("DtsProject/Strategy");

                    XmlNode currentVersionNode = xmlDocument.SelectSingleNode("DtsProject/Strategy/StrategyKind");
                    // A missing StrategyKind is inserted right after Strategy's first child, so in
                    // a file that has Name then GUID it lands between them.
                    if (currentVersionNode == null)
                    {
                        XmlElement versionElement = xmlDocument.CreateElement("StrategyKind");
                        versionElement.InnerText = strategyKind;
                        strategyNode.InsertAfter(versionElement, strategyNode.FirstChild);
                    }
                    else
                    {
                        // An existing element is overwritten; null input is passed straight to
                        // InnerText, with no empty-string substitution as in the name updater.
                        currentVersionNode.InnerText = strategyKind;
                    }

                    xmlDocument.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改gds文件中策略当前版本
        /// </summary>
        /// <param name="currentVersion">策略当前版本</param>
        public bool UpdateStrategyGDSCurrentVersion(string currentVersion)
        {
            if (!File.Exists(gdsFileName))
            {
                // A missing file here raises a plain Exception, not FileNotFoundException, so
                // callers catching FileNotFoundException will not catch it.
                throw new Exception("文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    // Only CurrentVersion changes; the VersionHistory is left alone, unlike
                    // UpgradeStrategyVersionHistory, which updates both.
                    XmlNode currentVersionNode = xmlDoc.SelectSingleNode("DtsProject/Strategy/CurrentVersion");
                    if (currentVersionNode == null)
                    {
                        XmlElement currentVersionElement = xmlDoc.CreateElement("CurrentVersion");
                        currentVersionElement.InnerText = currentVersion;
                        // A missing CurrentVersion is appended at the end of Strategy; this
                        // requires the Strategy element to exist.
                        xmlDoc.SelectSingleNode("DtsProject/Strategy").AppendChild(currentVersionElement);

                        xmlDoc.Save(gdsFileName);
                        return true;
                    }

                    currentVersionNode.InnerText = currentVersion;
                    xmlDoc.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改gds文件的描述，注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="newDescription">策略描述</param>
        public bool UpdateGDSFileDescription(string newDescription)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    if (strategyNode == null)
                    {
                        throw new NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    // Looked up relative to Strategy, so a Description inside a Version entry is
                    // never matched.
                    XmlNode strategyNameNode = strategyNode.SelectSingleNode("Description");
                    // Null becomes an empty description, keeping the element present.
                    if (newDescription == null)
                    {
                        newDescription = string.Empty;
                    }
                    if (strategyNameNode == null)
                    {
                        strategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Description");
                    }
                    strategyNameNode.InnerText = newDescription;

                    xmlDoc.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改gds文件的图片Image节点，注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="imagePath">策略图片路径</param>
        public bool UpdateGDSFileImage(string imagePath)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    if (strategyNode == null)
                    {
                        throw new NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    // The image path is stored as given; GetStrategyInfoByGDSFile later prefixes
                    // the gds directory whenever the text is not empty.
                    XmlNode strategyImageNode = strategyNode.SelectSingleNode("Image");
                    if (imagePath == null)
                    {
                        imagePath = string.Empty;
                    }
                    if (strategyImageNode == null)
                    {
                        strategyImageNode = CreateChildNode(xmlDoc, strategyNode, "Image");
                    }
                    strategyImageNode.InnerText = imagePath;

                    xmlDoc.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改gds文件的html文件列表，注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="htmlList">html文件路径集合</param>
        public bool UpdateGDSFileHtmlList(List<string> htmlList)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    if (strategyNode == null)
                    {
                        throw new NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    XmlNode htmlListNode = strategyNode.SelectSingleNode("HtmlList");

                    if (htmlListNode == null)
                    {
                        htmlListNode = CreateChildNode(xmlDoc, strategyNode, "HtmlList");
                    }
                    // RemoveAll drops every existing child and attribute of HtmlList, so the call
                    // replaces the list rather than adding to it.
                    htmlListNode.RemoveAll();
                    // A null list is accepted and leaves HtmlList empty; a list of two strings
                    // produces two Html children in list order.
                    if (htmlList != null)
                    {
                        foreach (string html in htmlList)
                        {
                            XmlNode htmlNode = CreateChildNode(xmlDoc, htmlListNode, "Html");
                            htmlNode.InnerText = html;
                        }
                    }

                    xmlDoc.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改gds文件的m文件列表，注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="mFileList">m文件路径集合</param>
        public bool UpdateGDSMFiles(List<string> mFileList)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            // The document object is created before the lock; only loading, editing and saving
            // happen under it.
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    xmlDoc.Load(gdsFileName);
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    if (strategyNode == null)
                    {
                        throw new NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    XmlNode mFileListNode = strategyNode.SelectSingleNode("MFileList");

                    if (mFileListNode == null)
                    {
                        mFileListNode = CreateChildNode(xmlDoc, strategyNode, "MFileList");
                    }
                    // As with HtmlList, the old MFile entries are cleared first, so the stored
                    // list ends up exactly equal to the argument.
                    mFileListNode.RemoveAll();
                    // Null clears the list rather than failing.
                    if (mFileList != null)
                    {
                        foreach (string m in mFileList)
                        {
                            XmlNode mFileNode = CreateChildNode(xmlDoc, mFileListNode, "MFile");
                            mFileNode.InnerText = m;
                        }
                    }

                    xmlDoc.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改gds文件的策略的名字、策略描述、图片地址和html文件列表,注意操作gds文件时使用的写文件锁
        /// </summary>
        /// <param name="strategyName">策略名字</param>
        /// <param name="description">策略描述</param>
        /// <param name="imagePath">策略图片地址</param>
        /// <param name="htmlList">Html列表</param>
        /// <param name="mFileList">M文件列表</param>
        /// <param name="rFileList">R文件列表</param>
        public bool UpdateGDSFileInfo(string strategyName, string description,
            string imagePath, List<string> htmlList, List<string> mFileList, List<string> rFileList)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            // Updates six parts of the file in one load and one save under a single lock, so
            // readers never see a partly updated state from this call.
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    xmlDoc.Load(gdsFileName);
                    XmlNode strategyNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");
                    if (strategyNode == null)
                    {
                        throw new NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    // Name is handled like UpdateGDSFileStrategyName: null becomes empty and a
                    // missing element is created.
                    XmlNode strategyNameNode = strategyNode.SelectSingleNode("Name");
                    if (strategyName == null)
                    {
                        strategyName = string.Empty;
                    }
                    if (strategyNameNode == null)
                    {
                        strategyNameNode = CreateChildNode(xmlDoc, strategyNode, "Name");
                    }
                    strategyNameNode.InnerText = strategyName;


                    XmlNode strategyDescriptionNode = strategyNode.SelectSingleNode("Description");
                    if (strategyDescriptionNode == null)
                    {
                        strategyDescriptionNode = CreateChildNode(xmlDoc, strategyNode, "Description");
                    }
                    // Description and image are written without the null check used for Name.
                    strategyDescriptionNode.InnerText = description;


                    XmlNode strategyImageNode = strategyNode.SelectSingleNode("Image");
                    if (strategyImageNode == null)
                    {
                        strategyImageNode = CreateChildNode(xmlDoc, strategyNode, "Image");
                    }
                    strategyImageNode.InnerText = imagePath;

                    XmlNode htmlListNode = strategyNode.SelectSingleNode("HtmlList");
                    if (htmlListNode == null)
                    {
                        htmlListNode = CreateChildNode(xmlDoc, strategyNode, "HtmlList");
                    }
                    // Each list is cleared and rebuilt; unlike the single-list updaters, the three
                    // lists here must be non-null, or foreach throws and nothing is saved.
                    htmlListNode.RemoveAll();
                    foreach (string html in htmlList)
                    {
                        XmlNode htmlNode = CreateChildNode(xmlDoc, htmlListNode, "Html");
                        htmlNode.InnerText = html;
                    }

                    XmlNode mFileListNode = strategyNode.SelectSingleNode("MFileList");
                    if (mFileListNode == null)
                    {
                        mFileListNode = CreateChildNode(xmlDoc, strategyNode, "MFileList");
                    }
                    mFileListNode.RemoveAll();
                    foreach (string m in mFileList)
                    {
                        XmlNode mFileNode = CreateChildNode(xmlDoc, mFileListNode, "MFile");
                        mFileNode.InnerText = m;
                    }

                    // RFileList has no dedicated updater, so this method is the only one here that
                    // refills it.
                    XmlNode rFileListNode = strategyNode.SelectSingleNode("RFileList");
                    if (rFileListNode == null)
                    {
                        rFileListNode = CreateChildNode(xmlDoc, strategyNode, "RFileList");

                    }
                    rFileListNode.RemoveAll();
                    foreach (string r in rFileList)
                    {
                        XmlNode rFileNode = CreateChildNode(xmlDoc, rFileListNode, "RFile");
                        rFileNode.InnerText = r;
                    }
                    // One save at the end, so a failure anywhere above leaves the file on disk
                    // unchanged.
                    xmlDoc.Save(gdsFileName);
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取括号里的策略类型
        /// </summary>
        public StrategyNode GetStrategyInfoByGDSFile(string StrategyType)
        {
            // Reads the file through the parameterless overload, then sets StrategyType on the
            // returned node; this also happens when the file is missing and the node is empty.
            StrategyNode node = GetStrategyInfoByGDSFile();
            node.StrategyType = StrategyType;
            return node;
        }

        /// <summary>
        /// 读取gds文件，返回StrategyNode结构体，
        /// </summary>        
        public StrategyNode GetStrategyInfoByGDSFile()
        {
            // A missing file is not an error here: the caller gets a default StrategyNode and no
            // lock is taken.
            StrategyNode node = new StrategyNode();

            if (!File.Exists(gdsFileName))
            {
                return node;
            }
            try
            {
                // A reader lock lets several reads run together while excluding any writer; a
                // timeout surfaces as FileLoadException below.
                readWriteLock.AcquireReaderLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);

                    XmlNode rootNode = xmlDoc.SelectSingleNode("DtsProject/Strategy");

                    // A file without DtsProject/Strategy also yields the default node.
                    if (rootNode == null)
                    {
                        return node;
                    }
                    // The empty catch below swallows any failure while filling the node, so a
                    // malformed file returns the fields set before the failing step and leaves the
                    // rest at their defaults.
                    try
                    {
                        bool blFound = false;
                        // Base directory with a trailing backslash; for "dir\A.gds" it is "dir\",
                        // and XMLFile "A.xml" becomes "dir\A.xml".
                        string gdsFileDire = Path.GetDirectoryName(this.gdsFileName) + "\\";
                        string platformConfigFile = gdsFileDire + "platformConfig.xml";
                        // Name, GUID, StrategyKind, CurrentVersion, XMLFile, LuaFile, Author and
                        // Description are read without null checks; the first missing one throws
                        // and stops the filling at that point.
                        node.StrategyName = rootNode.SelectSingleNode("Name").InnerText;
                        node.StrategyGuid = (rootNode.SelectSingleNode("GUID").InnerText);
                        node.FullPath = this.gdsFileName;
                        node.StrategyPath = (this.gdsFileName);
                        node.StrategyKind = (rootNode.SelectSingleNode("StrategyKind").InnerText);
                        node.Version = (rootNode.SelectSingleNode("CurrentVersion").InnerText);
                        node.XmlFileName = (gdsFileDire + rootNode.SelectSingleNode("XMLFile").InnerText);
                        // SelectSingleNode returns only the first LuaFile, so a strategy listing
                        // several Lua files exposes just one here.
                        node.LuaFileName = (gdsFileDire + rootNode.SelectSingleNode("LuaFile").InnerText);
                        node.Author = (rootNode.SelectSingleNode("Author").InnerText);
                        node.Description = (rootNode.SelectSingleNode("Description").InnerText);
                        // The creation time comes from the first child of VersionHistory, which
                        // after UpgradeStrategyVersionHistory is the most recently prepended
                        // entry.
                        node.CreateTime = (rootNode.SelectSingleNode("VersionHistory").FirstChild.Attributes["CreateTime"].Value);
                        node.NodeType = ("Strategys");
                        // Image and HtmlURL are optional; a missing element becomes an empty
                        // string instead of throwing.
                        node.Image = (rootNode.SelectSingleNode("Image") == null ? string.Empty : rootNode.SelectSingleNode("Image").InnerText);
                        node.HtmlURL = (rootNode.SelectSingleNode("HtmlURL") == null ? string.Empty : rootNode.SelectSingleNode("HtmlURL").InnerText);
                        // Only non-empty values are made absolute, so an empty Image or HtmlURL
                        // stays empty rather than becoming just the directory.
                        if (!string.IsNullOrEmpty(node.Image))
                        {
                            node.Image = gdsFileDire + node.Image;
                        }
                        if (!string.IsNullOrEmpty(node.HtmlURL))
                        {
                            node.HtmlURL = (gdsFileDire + node.HtmlURL);
                        }
                        PlatformInfo strategyPlatformInfo = new PlatformInfo();
                        // The platform file is looked for next to the gds file; only its presence
                        // decides which of the two routes below sets the platform info.
                        if (File.Exists(platformConfigFile))
                        {
                            // The callee uses only the directory part of the path, so
                            // "dir\A.gdsplatformConfig.xml" still leads to
                            // "dir\platformConfig.xml", the file checked above.
                            strategyPlatformInfo = GetStrategyPlatformInfo(this.gdsFileName + "platformConfig.xml", node.StrategyGuid);
                            blFound = true;
                        }
                        //能解密lua文件，视为黑匣子
                        if (!blFound)
                        {
                            // Without a platform file, the first Lua file is tried with the GUID
                            // as key.
                            strategyPlatformInfo.blOverdue = IsAESEncryption(node.LuaFileName, node.StrategyGuid);
                            if (strategyPlatformInfo.blOverdue)
                            {
                                strategyPlatformInfo.platformType = PlatformType.BlackBox;
                            }

                        }
                        node.PlatformInfo = strategyPlatformInfo;
                        // Every Version child must have CreateTime, Ver, Description, TestReport
                        // and ScreenShotPath; a missing one throws and ends the filling.
                        XmlNode historyNode = rootNode.SelectSingleNode("VersionHistory");
                        foreach (XmlNode tempNode in historyNode.ChildNodes)
                        {
                            VersionHistory version = new VersionHistory();
                            // DateTime.Parse reads the stored text, such as the year.month.day
                            // form written by this class; text it cannot parse throws and ends the
                            // filling.
                            version.CreateTime = (DateTime.Parse(tempNode.Attributes["CreateTime"].Value));
                            version.Ver = (tempNode.Attributes["Ver"].Value);
                            version.Description = (tempNode.SelectSingleNode("Description").InnerText);
                            version.TestReport = (tempNode.SelectSingleNode("TestReport").InnerText);
                            version.ScreenShotPath = (tempNode.SelectSingleNode("ScreenShotPath").InnerText);
                            //历史版本列表
                            if (node.HistoryVersion == null)
                            {
                                // HistoryVersion is created only when the first Version is read,
                                // so a file with an empty VersionHistory leaves it null.
                                node.HistoryVersion = new List<VersionHistory>();
                            }
                            node.HistoryVersion.Add(version);
                        }

                        // List entries are optional; when present, each child's text is prefixed
                        // with the gds directory and appended to the node's list in file order.
                        XmlNode tempListNode = rootNode.SelectSingleNode("HtmlList");
                        if (tempListNode != null)
                        {
                            foreach (XmlNode htmlNode in tempListNode.ChildNodes)
                            {
                                node.HtmlList.Add(gdsFileDire + htmlNode.InnerText);
                            }
                        }
                        tempListNode = rootNode.SelectSingleNode("MFileList");
                        if (tempListNode != null)
                        {
                            foreach (XmlNode mFileNode in tempListNode.ChildNodes)
                            {
                                node.MFileList.Add(gdsFileDire + mFileNode.InnerText);
                            }
                        }

                        tempListNode = rootNode.SelectSingleNode("RFileList");
                        if (tempListNode != null)
                        {
                            foreach (XmlNode rFileNode in tempListNode.ChildNodes)
                            {
                                node.RFileList.Add(gdsFileDire + rFileNode.InnerText);
                            }
                        }

                        // IsEncode becomes "1" only for the exact text "1"; any other text gives
                        // "0", and a missing Encode element leaves the node's default untouched.
                        tempListNode = rootNode.SelectSingleNode("Encode");
                        if (tempListNode != null)
                        {
                            node.IsEncode = tempListNode.InnerText == "1" ? "1" : "0";
                        }

                        // WebServiceList is optional; only children whose name equals WEBSERVICE,
                        // compared case-insensitively, are read, and each must contain
                        // WebServiceUrl and DTSUserID.
                        tempListNode = rootNode.SelectSingleNode("WebServiceList");
                        if (tempListNode != null)
                        {
                            foreach (XmlNode rWebServiceNode in tempListNode.ChildNodes)
                            {
                                string webNodeName = string.IsNullOrEmpty(rWebServiceNode.Name) ? string.Empty : rWebServiceNode.Name.ToUpper();
                                if (webNodeName == "WEBSERVICE")
                                {
                                    WebServiceInfo webservice = new WebServiceInfo();
                                    webservice.WebServiceUrl = rWebServiceNode.SelectSingleNode("WebServiceUrl").InnerText;
                                    webservice.DTSUserID = rWebServiceNode.SelectSingleNode("DTSUserID").InnerText;
                                    // These two log lines record the stored values before
                                    // decryption.
                                    log.Debug(string.Format("WEBSERVICE url {0}", webservice.WebServiceUrl));
                                    log.Debug(string.Format("WEBSERVICE userid {0}", webservice.DTSUserID));

                                    // The password comes from the strategy GUID through AESHelper,
                                    // so this block depends on GUID having been read successfully
                                    // above.
                                    string aespwd = LuaFrameWork.SystemFile.AESHelper.GetPwdFromGuid(node.StrategyGuid);

                                    // Empty values are not passed to decryption and stay empty;
                                    // non-empty ones are replaced by the AESHelper result.
                                    if (!string.IsNullOrEmpty(webservice.WebServiceUrl))
                                    {
                                        webservice.WebServiceUrl = LuaFrameWork.SystemFile.AESHelper.AESBase64Decrypt(webservice.WebServiceUrl, aespwd);
                                    }

                                    if (!string.IsNullOrEmpty(webservice.DTSUserID))
                                    {
                                        webservice.DTSUserID = LuaFrameWork.SystemFile.AESHelper.AESBase64Decrypt(webservice.DTSUserID, aespwd);
                                    }
                                    node.WebServerInfoList.Add(webservice);
                                }
                            }

                        }
                    }
                    catch
                    {
                    }
                    // This return is reached both after a full read and after the empty catch, so
                    // callers cannot tell a complete node from a partial one.
                    return node;
                }
                finally
                {
                    // Counted as a read whether or not the fields were filled; the reader lock
                    // taken above is released on every path, including the early return for a
                    // missing Strategy.
                    Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (ApplicationException)
            {
                // Only a reader lock timeout, or another ApplicationException leaving the locked
                // block, reaches here; other exceptions propagate unchanged.
                Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
        }

        /// <summary>
        /// 获取Gds文件的平台信息
        /// </summary>
        /// <param name="strategyPath"></param>
        /// <param name="strategyGUID"></param>
        /// <returns></returns>
        public static PlatformInfo GetStrategyPlatformInfo(string strategyPath, string strategyGUID)
        {
            // Returned as-is when the file is missing or its XML cannot be read, so callers get
            // the PlatformInfo defaults in those cases.
            PlatformInfo platformInfo = new PlatformInfo();
            // Only the directory of strategyPath is used, so any file path in the strategy folder
            // points to the same platformConfig.xml.
            string platformTempPath = Path.GetDirectoryName(strategyPath) + "\\" + "platformConfig.xml";
            if (!File.Exists(platformTempPath))
            {
                return platformInfo;
            }
            // The file holds Base64 text: it is decoded with the system default encoding, then
            // Base64-decoded and decrypted using the GUID as key.
            byte[] readBuffer = File.ReadAllBytes(platformTempPath);
            string temp = Encoding.Default.GetString(readBuffer);
            // This call sits outside the try: text that is not valid Base64 throws FormatException
            // to the caller, while a failed decryption returns an empty string, which makes Load
            // below fail and be logged.
            temp = AESBase64Decrypt(temp, strategyGUID);
            try
            {
                using (MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(temp)))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(mStream);
                    XmlNode xmlUseEndTime = xmlDoc.SelectSingleNode("PlatformConfig/UseEndTime");
                    //解密出来的试用时间为空,是加密文件
                    if (xmlUseEndTime == null || string.IsNullOrEmpty(xmlUseEndTime.InnerText))
                    {
                        // A missing or empty UseEndTime marks the strategy overdue.
                        platformInfo.blOverdue = true;
                    }
                    else
                    {
                        DateTime endTime = DateTime.MinValue;
                        // TryParse leaves DateTime.MinValue when the text cannot be parsed, and
                        // MinValue is never later than now, so an unreadable end time also counts
                        // as overdue.
                        DateTime.TryParse(xmlUseEndTime.InnerText, out endTime);
                        // The end time must be strictly after the current local time; an end time
                        // equal to now is already overdue.
                        if (endTime > DateTime.Now)
                        {
                            platformInfo.blOverdue = false;
                        }
                        else
                        {
                            platformInfo.blOverdue = true;
                        }
                    }
                    XmlNode xmlSource = xmlDoc.SelectSingleNode("PlatformConfig/SourceType");
                    //没有源码配置节，表示是黑箱子
                    if (xmlSource == null)
                    {
                        platformInfo.platformType = PlatformType.BlackBox;
                    }
                    else
                    {
                        // Only "1" gives WhiteBox; "0", any other text and a missing SourceType
                        // all give BlackBox.
                        switch (xmlSource.InnerText)
                        {
                            //黑箱子
                            case "0":
                                platformInfo.platformType = PlatformType.BlackBox;
                                break;
                            //白箱子
                            case "1":
                                platformInfo.platformType = PlatformType.WhiteBox;
                                break;
                            default:
                                //理论上应当不会到这里来
                                platformInfo.platformType = PlatformType.BlackBox;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while parsing the decrypted XML is logged and the platformInfo built
                // so far is returned; fields set before the failure keep their values.
                log.Error("读取控件文件plateformconfig文件失败，具体信息如下：" + ex.Message);
                return platformInfo;
            }
            return platformInfo;
        }

        /// <summary>
        /// 修改gds文件中xml相应nodePrefix节点值
        /// </summary>
        /// <returns></returns>
        public bool UpdateGdsFile(string oldFileName, string newFileName, string nodePrefix)
        {
            if (!File.Exists(gdsFileName))
            {

                throw new FileNotFoundException(gdsFileName);
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    //更新strategyName节点
                    switch (nodePrefix.ToLower())
                    {
                        // The prefix is lowercased before matching, so "XmlFile" and "XMLFILE"
                        // both select the XMLFile case; a null prefix throws inside the lock.
                        case "strategys":
                            // Name and XMLFile are set without a null check, so a file lacking the
                            // element throws and is not saved; oldFileName is ignored in these two
                            // cases.
                            xmlDoc.SelectSingleNode("DtsProject/Strategy/Name").InnerText = newFileName;
                            xmlDoc.Save(gdsFileName);
                            return true;

                        //更新xmlFileName节点
                        case "xmlfile":
                            xmlDoc.SelectSingleNode("DtsProject/Strategy/XMLFile").InnerText = newFileName;
                            xmlDoc.Save(gdsFileName);
                            return true;
                        //更新luaFile节点
                        case "luafile":
                            // Only the first LuaFile whose text equals oldFileName exactly is
                            // renamed and saved; matching is case-sensitive and uses the stored
                            // short name.
                            XmlNodeList luaFileList = xmlDoc.SelectNodes("DtsProject/Strategy/LuaFile");
                            foreach (XmlNode luaFileNode in luaFileList)
                            {
                                //查找lua名称对应的文件节点,即使查不到也返回false
                                if (luaFileNode.InnerText == oldFileName)
                                {
                                    luaFileNode.InnerText = newFileName;
                                    xmlDoc.Save(gdsFileName);
                                    return true;
                                }
                            }
                            // No match leaves the file untouched and returns false.
                            return false;
                        default:
                            break;
                    }
                    // An unknown prefix also returns false without saving.
                    return false;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }


            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 删除策略gds文件中Lua节点对应的文件
        /// </summary>
        /// <param name="luaFullFileName">Lua文件名</param>
        /// <returns></returns>
        public bool DeleteLuaFile(string luaFullFileName)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("文件" + gdsFileName + "不存在！");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(gdsFileName);
                    // The absolute path from the root finds every LuaFile under Strategy.
                    XmlNodeList luaList = xml.SelectNodes("/DtsProject/Strategy/LuaFile");
                    // Only the file name part is compared, so "dir\sub\b.lua" matches a stored
                    // "b.lua"; the full path is still what gets deleted from disk.
                    string pureLuaFileName = System.IO.Path.GetFileName(luaFullFileName);
                    foreach (XmlNode node in luaList)
                    {
                        if (node.InnerText == pureLuaFileName)
                        {
                            // Only the first matching entry is removed, even if the same name is
                            // listed more than once.
                            node.ParentNode.RemoveChild(node);
                            xml.Save(gdsFileName);
                            // The disk file is deleted after the XML is saved; if the delete
                            // throws, the entry is already gone from the gds file and the
                            // exception reaches the caller.
                            File.Delete(luaFullFileName);
                            return true;
                        }
                    }
                    // No match means neither the XML nor any file is changed.
                    return false;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }

            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        ///修改策略的当前版本号和版本历史信息
        /// </summary>
        /// <param name="versionHistory">策略当前版本的版本历史</param>
        /// <param name="currentVersion">策略当前版本</param>
        public void UpgradeStrategyVersionHistory(VersionHistory versionHistory, string currentVersion)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new Exception("文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(gdsFileName);
                    // CurrentVersion is updated or appended first, so the version number and the
                    // history entry are saved together by the single Save below.
                    XmlNode currentVersionNode = xmlDoc.SelectSingleNode("DtsProject/Strategy/CurrentVersion");
                    if (currentVersionNode == null)
                    {
                        XmlElement currentVersionElement = xmlDoc.CreateElement("CurrentVersion");
                        currentVersionElement.InnerText = currentVersion;
                        xmlDoc.SelectSingleNode("DtsProject/Strategy").AppendChild(currentVersionElement);

                    }
                    else
                    {
                        currentVersionNode.InnerText = currentVersion;
                    }
                    XmlNode versionHistoryNode = xmlDoc.SelectSingleNode("DtsProject/Strategy/VersionHistory");
                    //如果没有VersionHistory节点，则先创建
                    if (versionHistoryNode == null)
                    {
                        // A missing VersionHistory is appended at the end of Strategy and gets
                        // this version as its only entry.
                        XmlElement versionHistoryElement = xmlDoc.CreateElement("VersionHistory");
                        xmlDoc.SelectSingleNode("DtsProject/Strategy").AppendChild(versionHistoryElement);
                        //添加一个Version节点
                        XmlElement versionNode = xmlDoc.CreateElement("Version");
                        // Only the date part of CreateTime is stored, in the same year.month.day
                        // form WriteGdsFile uses; the time of day is dropped.
                        versionNode.SetAttribute("CreateTime", versionHistory.CreateTime.ToString("yyyy.MM.dd"));
                        versionNode.SetAttribute("Ver", versionHistory.Ver);
                        versionHistoryElement.AppendChild(versionNode);
                        //Version的Description子节点
                        XmlElement versionDescriptionElement = xmlDoc.CreateElement("Description");
                        versionDescriptionElement.InnerText = versionHistory.Description;
                        versionNode.AppendChild(versionDescriptionElement);
                        //Version的TestReport子节点
                        XmlElement versionTestReportElement = xmlDoc.CreateElement("TestReport");
                        versionTestReportElement.InnerText = versionHistory.TestReport;
                        versionNode.AppendChild(versionTestReportElement);
                        //version的ScreenShotPath子节点
                        XmlElement versionScreenShotElement = xmlDoc.CreateElement("ScreenShotPath");
                        versionScreenShotElement.InnerText = versionHistory.ScreenShotPath;
                        versionNode.AppendChild(versionScreenShotElement);
                    }
                    else//存在versionHistory,直接添加version
                    {
                        XmlElement versionNode = xmlDoc.CreateElement("Version");
                        versionNode.SetAttribute("CreateTime", versionHistory.CreateTime.ToString("yyyy.MM.dd"));
                        versionNode.SetAttribute("Ver", versionHistory.Ver);
                        // In an existing history the new entry is inserted first, keeping the
                        // newest version at the front; GetStrategyInfoByGDSFile reads its creation
                        // time from that first child.
                        versionHistoryNode.InsertBefore(versionNode, versionHistoryNode.FirstChild);
                        //Version的Description子节点
                        XmlElement versionDescriptionElement = xmlDoc.CreateElement("Description");
                        versionDescriptionElement.InnerText = versionHistory.Description;
                        versionNode.AppendChild(versionDescriptionElement);
                        //Version的TestReport子节点
                        XmlElement versionTestReportElement = xmlDoc.CreateElement("TestReport");
                        versionTestReportElement.InnerText = versionHistory.TestReport;
                        versionNode.AppendChild(versionTestReportElement);
                        //version的ScreenShotPath子节点
                        XmlElement versionScreenShotElement = xmlDoc.CreateElement("ScreenShotPath");
                        versionScreenShotElement.InnerText = versionHistory.ScreenShotPath;
                        versionNode.AppendChild(versionScreenShotElement);
                    }
                    // No return value: success is silent, and failures surface as exceptions after
                    // the lock is released.
                    xmlDoc.Save(gdsFileName);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改策略的回测报告；版本历史中不存在策略版本对应信息时，添加节点以存储信息
        /// </summary>
        /// <param name="version">策略版本</param>
        /// <param name="testReportPath">回测报告地址</param>
        /// <returns>是否成功</returns>
        public bool UpdateStrategyTestReport(string version, string testReportPath)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("策略gds文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(gdsFileName);

                    // Three cases follow: no history, a history with a Version whose Ver matches,
                    // and a history without one.
                    XmlNode versionHistoryNode = xmlDocument.SelectSingleNode("DtsProject/Strategy/VersionHistory");
                    if (versionHistoryNode == null)//如果策略没有版本历史，先创建版本历史节点；然后创建存储回测报告一个版本节点
                    {
                        XmlNode strategyNode = xmlDocument.SelectSingleNode("DtsProject/Strategy");
                        XmlElement versionHistoryElement = xmlDocument.CreateElement("VersionHistory");
                        XmlElement versionElement = xmlDocument.CreateElement("Version");
                        // With no history, the report is stored on a newly built Version stamped
                        // with today's date and a "1.0."+MMdd version, not with the version
                        // argument.
                        versionElement.SetAttribute("CreateTime", System.DateTime.Now.ToString("yyyy.MM.dd"));
                        versionElement.SetAttribute("Ver", "1.0." + System.DateTime.Now.ToString("MMdd"));

                        XmlElement versionDescriptionElement = xmlDocument.CreateElement("Description");
                        versionDescriptionElement.InnerText = "存储回测报告。";
                        XmlElement versionTestReportElement = xmlDocument.CreateElement("TestReport");
                        versionTestReportElement.InnerText = testReportPath;
                        XmlElement versionScreenShotElement = xmlDocument.CreateElement("ScreenShotPath");
                        versionScreenShotElement.InnerText = string.Empty;
                        versionElement.AppendChild(versionDescriptionElement);
                        versionElement.AppendChild(versionTestReportElement);
                        versionElement.AppendChild(versionScreenShotElement);

                        versionHistoryElement.AppendChild(versionElement);
                        // Appended at the end of Strategy, as WriteGdsFile places it.
                        strategyNode.InsertAfter(versionHistoryElement, strategyNode.LastChild);

                        xmlDocument.Save(gdsFileName);
                        //结束
                        return true;
                    }
                    //存在版本历史，查找该版本对应节点
                    XmlNode versionNode = null;
                    // Versions are searched in document order and the first whose Ver attribute
                    // equals the argument exactly is used; entries without Ver are skipped.
                    foreach (XmlNode candidateNode in xmlDocument.SelectNodes("DtsProject/Strategy/VersionHistory/Version"))
                    {
                        if (candidateNode.Attributes["Ver"] != null && candidateNode.Attributes["Ver"].Value == version)
                        {
                            versionNode = candidateNode;
                            break;
                        }
                    }
                    if (versionNode != null)
                    {
                        // An existing TestReport is overwritten; otherwise one is appended to that
                        // Version, after whatever children it already has.
                        XmlNode symmaryNode = versionNode.SelectSingleNode("TestReport");
                        if (symmaryNode != null)
                        {
                            symmaryNode.InnerText = testReportPath;
                        }
                        else
                        {
                            XmlElement versionTestReportElement = xmlDocument.CreateElement("TestReport");
                            versionTestReportElement.InnerText = testReportPath;
                            versionNode.AppendChild(versionTestReportElement);
                        }
                        xmlDocument.Save(gdsFileName);
                        //结束
                        return true;
                    }
                    //不存在该版本对应节点，添加一个节点存储回测报告
                    XmlElement firstVersionElement = xmlDocument.CreateElement("Version");
                    // No Version matched, so a new entry dated today is inserted at the front of
                    // the history; its Ver is built from today's date, so it need not equal the
                    // requested version.
                    firstVersionElement.SetAttribute("CreateTime", System.DateTime.Now.ToString("yyyy.MM.dd"));
                    firstVersionElement.SetAttribute("Ver", "1.0." + System.DateTime.Now.ToString("MMdd"));

                    XmlElement firstDescriptionElement = xmlDocument.CreateElement("Description");
                    firstDescriptionElement.InnerText = "存储回测报告。";
                    XmlElement firstTestReportElement = xmlDocument.CreateElement("TestReport");
                    firstTestReportElement.InnerText = testReportPath;
                    XmlElement firstScreenShotElement = xmlDocument.CreateElement("ScreenShotPath");
                    firstScreenShotElement.InnerText = string.Empty;
                    firstVersionElement.AppendChild(firstDescriptionElement);
                    firstVersionElement.AppendChild(firstTestReportElement);
                    firstVersionElement.AppendChild(firstScreenShotElement);

                    // Placing it first makes it the entry GetStrategyInfoByGDSFile uses for the
                    // creation time.
                    versionHistoryNode.InsertBefore(firstVersionElement, versionHistoryNode.FirstChild);

                    xmlDocument.Save(gdsFileName);

                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (Exception e)
            {
                throw e;
            }

        }


        /// <summary>        
        /// 创建XmlNode节点，并将其添加到指定节点后，注意该函数非线程安全
        /// </summary>        
        private static XmlNode CreateChildNode(XmlDocument doc, XmlNode parentNode, string nodeName)
        {
            // Null doc or parent yields null rather than an exception, so callers that use the
            // result directly throw only when they set its text.
            if (doc == null || parentNode == null)
            {
                return null;
            }
            // The element has no namespace and is appended as the parent's last child, so repeated
            // calls keep call order.
            XmlNode newNode = doc.CreateNode(XmlNodeType.Element, nodeName, "");
            parentNode.AppendChild(newNode);
            return newNode;
        }        

        /// <summary>
        /// Reports whether the file's text decodes as Base64 and decrypts with the given key
        /// without an exception; the decrypted bytes are discarded and any failure, including a
        /// missing file, gives false.
        /// </summary>
        public static bool IsAESEncryption(string filePath, string key)
        {

            // The key is forced to 16 characters: "abc" becomes "abc" plus thirteen '0'
            // characters, and a 32-character GUID in "N" form keeps its first 16.
            if (string.IsNullOrEmpty(key) || (key.Length <= 16))
            {
                key = key.PadRight(16, '0');
            }
            else
            {
                key = key.Remove(16);
            }
            RijndaelManaged objCrypt = new RijndaelManaged();
            objCrypt.Mode = CipherMode.ECB;
            objCrypt.KeySize = 128;
            // Sixteen ASCII characters give 16 bytes, matching the 128-bit key size set above; ECB
            // mode does not use the IV.
            objCrypt.Key = objCrypt.IV = Encoding.UTF8.GetBytes(key);
            try
            {
                // The file is read as text in the system default encoding and Base64-decoded; text
                // that is not Base64 throws and gives false.
                byte[] readBuffer = File.ReadAllBytes(filePath);
                string temp = Encoding.Default.GetString(readBuffer);
                readBuffer = System.Convert.FromBase64String(temp);
                using (ICryptoTransform ict = objCrypt.CreateDecryptor())
                {
                    // Decryption uses the default padding of RijndaelManaged; a padding mismatch
                    // throws and is reported as false.
                    ict.TransformFinalBlock(readBuffer, 0, readBuffer.Length);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// AES解密Base64字符串，密码取前16位，不足16位时以'0'补齐
        /// </summary>
        /// <param name="stringToDecrypt">解密串</param>
        /// <param name="key">密码</param>
        /// <returns></returns>
        public static string AESBase64Decrypt(string stringToDecrypt, string key)
        {
            // Keys are normalised as in IsAESEncryption: up to 16 characters padded with '0',
            // longer ones cut to the first 16.
            if (key.Length <= 16)
            {
                key = key.PadRight(16, '0');
            }
            else
            {
                key = key.Remove(16);
            }
            Byte[] byteKey = Encoding.UTF8.GetBytes(key);
            // Base64 decoding happens before the try, so malformed input throws FormatException to
            // the caller instead of being logged.
            Byte[] byteRijn = Convert.FromBase64String(stringToDecrypt);

            try
            {
                RijndaelManaged aes = new RijndaelManaged();
                aes.Key = byteKey;
                aes.Mode = CipherMode.ECB;
                // Decryption expects ECB with PKCS7 padding; a wrong key usually breaks the
                // padding check, which lands in the catch.
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decrypt = aes.CreateDecryptor())
                {
                    Byte[] byteNew = decrypt.TransformFinalBlock(byteRijn, 0, byteRijn.Length);
                    return Encoding.UTF8.GetString(byteNew);
                }
            }
            catch (Exception ex)
            {
                // Decryption errors are logged and an empty string is returned, which callers
                // receive as ordinary text.
                log.Error(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <param name="destFilePath"></param>
        /// <param name="key"></param>
        public static void AESBase64DecryptFile(string sourceFilePath, string destFilePath, string key)
        {
            // Same 16-character key rule as the other helpers, so a file encrypted under a GUID
            // can be read back with that GUID.
            if (string.IsNullOrEmpty(key) || (key.Length <= 16))
            {
                key = key.PadRight(16, '0');
            }
            else
            {
                key = key.Remove(16);
            }
            RijndaelManaged objCrypt = new RijndaelManaged();
            objCrypt.Mode = CipherMode.ECB;
            objCrypt.KeySize = 128;
            // Key and IV get the same bytes; in ECB mode only the key matters.
            objCrypt.Key = objCrypt.IV = Encoding.UTF8.GetBytes(key);
            // The source is Base64 text in the system default encoding; invalid Base64 throws
            // before the destination is opened.
            byte[] readBuffer = File.ReadAllBytes(sourceFilePath);
            string temp = Encoding.Default.GetString(readBuffer);
            readBuffer = System.Convert.FromBase64String(temp);
            // FileMode.Create creates or truncates the destination before decryption, so if
            // decryption throws, the destination is left empty.
            using (FileStream encryptFileStream = new FileStream(destFilePath, FileMode.Create, FileAccess.Write))
            {
                using (ICryptoTransform ict = objCrypt.CreateDecryptor())
                {
                    //解密内容
                    byte[] decryptBytes = ict.TransformFinalBlock(readBuffer, 0, readBuffer.Length);
                    // The whole plaintext is written in one call; nothing here catches errors, so
                    // any failure reaches the caller.
                    encryptFileStream.Write(decryptBytes, 0, decryptBytes.Length);
                }
            }
        }
    }
}
