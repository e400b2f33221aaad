/*
 * Reads and rewrites strategy descriptor files (.gds). These are small XML documents rooted at
 * DtsProject/Strategy that hold a strategy's name and GUID, its XML and Lua file names, its
 * description and image, its document and attachment lists, encrypted web service entries and a
 * version history. WriteGdsFile builds a fresh document. Every Update, Delete and Upgrade method
 * loads the whole file, edits a few nodes and saves it again. GetStrategyInfoByGDSFile turns the
 * file into a StrategyNode and prefixes stored names with the descriptor's directory. Every call
 * acquires one static ReaderWriterLock with a 2000 ms timeout, a timeout reaches callers as
 * FileLoadException, and new child elements come from CreateChildNode, which appends them last.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using StrategyStudio.Common;
using StrategyStudio.Model;
namespace StrategyStudio.BLL
{
    /// <summary>
    /// Each instance is bound to one descriptor path, held in gdsFileName. No stream or document is
    /// kept between calls: every method reopens the file through XmlDocument.Load or writes it
    /// through Save. Two instances pointing at the same path therefore see each other's saved
    /// changes on their next call.
    /// </summary>
    internal sealed class GDSFile
    {
        /// <summary>
        /// The lock is static and shared by all instances, whatever file they point at. Writers to
        /// different descriptors therefore still wait on each other, with a 2000 ms timeout.
        /// </summary>
        private static ReaderWriterLock readWriteLock = new ReaderWriterLock();
        /// <summary>
        /// Milliseconds that every Acquire call waits. When the wait runs out, ReaderWriterLock
        /// throws ApplicationException, and each method turns that into FileLoadException. The
        /// value is static, so changing it affects every instance. A larger value makes callers
        /// block longer on a busy descriptor instead of failing.
        /// </summary>
        private static int timeOut = 2000;
        /// <summary>
        /// These counters are per instance and only ever incremented.
        /// </summary>
        private int readerTimeouts = 0;
        private int writerTimeouts = 0;
        /// <summary>
        /// Bumped once for each GetStrategyInfoByGDSFile call that obtained the reader lock. This
        /// includes calls that return early because DtsProject/Strategy is missing, and calls whose
        /// field reads failed partway.
        /// </summary>
        private int reads = 0;
        /// <summary>
        /// Bumped in the finally of each writer that got the lock. It therefore also counts calls
        /// that returned false, such as UpdateGdsFile with an unknown nodePrefix or DeleteLuaFile
        /// with no matching entry, and calls that threw after acquiring the lock.
        /// </summary>
        private int writes = 0;
        /// <summary>
        /// Setting this redirects every later call on the instance to another descriptor. The
        /// static lock is not tied to any path, so the same lock covers the new file as well.
        /// </summary>
        public string GDSFileName
        {
            get
            {
                return gdsFileName;
            }
            set
            {
                gdsFileName = value;
            }
        }
        private string gdsFileName;
        /// <summary>
        /// The path is not checked here. File.Exists returns false for null, so with a null or
        /// absent path the methods that edit an existing file throw before taking the lock:
        /// FileNotFoundException in most cases, and a plain Exception in
        /// UpdateStrategyGDSCurrentVersion and UpgradeStrategyVersionHistory.
        /// GetStrategyInfoByGDSFile returns an empty StrategyNode instead.
        /// </summary>
        public GDSFile(string gdsFileName)
        {
            this.gdsFileName = gdsFileName;
        }
        /// <summary>
        /// 保存gds文件
        /// </summary>
        /// <param name="author">策略创建者</param>
        /// <param name="strategyKind">策略类型</param>
        /// <param name="xmlFileName">策略xml路径</param>
        /// <param name="luaFileNames">策略lua文件的集合</param>
        /// <param name="description">策略描述</param>
        /// <param name="imagePath">策略图片路径</param>
        public void WriteGdsFile(string author, string xmlFileName, string[] luaFileNames, string strategyKind, string description, string imagePath)
        {
            // An existing file is deleted under the lock, just before the new descriptor is saved.
            try
            {
                // A timeout raises ApplicationException before the inner try is entered, so the
                // finally below only releases a lock that was actually acquired.
                readWriteLock.AcquireWriterLock(timeOut);
                // Everything from here to the save runs while this thread holds the writer lock.
                // Readers and other writers in the process wait, up to the timeout, until the
                // finally below releases it.
                try
                {
                    // The strategy name is the descriptor's file name without extension. For
                    // example, "Alpha.gds" gives "Alpha".
                    string name = System.IO.Path.GetFileNameWithoutExtension(gdsFileName);
                    // The document is built entirely in memory. The disk is touched only by the
                    // delete and save at the end, so an exception while building, such as a null
                    // luaFileNames, leaves any previous descriptor in place.
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xmldecl;
                    // The declaration names version 1.0 and utf-8 encoding. The empty standalone
                    // argument means no standalone attribute is written, and Save emits the
                    // declaration as the document's first line.
                    xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", "");
                    doc.AppendChild(xmldecl);
                    // DtsProject is the single root. Every other method here starts its lookups at
                    // DtsProject/Strategy, so renaming either element would make all of them treat
                    // the file as invalid or empty.
                    XmlElement DTSProject = doc.CreateElement("", "DtsProject", "");
                    doc.AppendChild(DTSProject);

                    XmlElement strategy = doc.CreateElement("", "Strategy", "");
                    DTSProject.AppendChild(strategy);
                    // Name is appended first. That makes it the FirstChild that
                    // UpdateGDSFileStrategyGuid and UpdateGDSFileStrategyKind insert after when
                    // their element is missing.
                    XmlNode node = CreateChildNode(doc, strategy, "Name");
                    node.InnerText = name;

                    // The GUID is 32 hex digits with no dashes ("N" format). Web service entries
                    // are encrypted with a key derived from it, so it must not change once such
                    // entries exist.
                    string guid = System.Guid.NewGuid().ToString("N");
                    // The initial version is "1.0." plus month and day. On the seventh of March
                    // this gives "1.0.0307", and the same value is used as the first history
                    // entry's Ver.
                    string currentVersion = "1.0." + System.DateTime.Now.ToString("MMdd");
                    // Element order is Name, GUID, CurrentVersion, StrategyKind, Description,
                    // Author, XMLFile, the LuaFile entries, Image, HtmlURL, four list elements and
                    // VersionHistory. The reader looks each one up by name, so the order matters
                    // only to the insert-after-first-child updates.
                    node = CreateChildNode(doc, strategy, "GUID");
                    node.InnerText = guid;
                    node = CreateChildNode(doc, strategy, "CurrentVersion");
                    node.InnerText = currentVersion;
                    node = CreateChildNode(doc, strategy, "StrategyKind");
                    node.InnerText = strategyKind;
                    node = CreateChildNode(doc, strategy, "Description");
                    node.InnerText = description;
                    node = CreateChildNode(doc, strategy, "Author");
                    node.InnerText = author;
                    // Only short file names are stored. The reader rebuilds full paths by
                    // prefixing the descriptor's directory, so the XML and Lua files must sit
                    // beside the .gds file.
                    string shortXmlFileName = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ExtractShortFileName(xmlFileName);
                    // XMLFile holds the short name, and GetStrategyInfoByGDSFile prefixes the
                    // descriptor directory. For a descriptor in D:\s\ with a stored XMLFile of
                    // Alpha.xml, the reader reports D:\s\Alpha.xml.
                    node = CreateChildNode(doc, strategy, "XMLFile");
                    node.InnerText = shortXmlFileName;
                    string shortLuaFileName;
                    // One LuaFile element is written per entry. A null luaFileNames array throws
                    // here and nothing is saved.
                    foreach (string strLuaFileName in luaFileNames)
                    {
                        // DeleteLuaFile matches these entries against a bare file name, and
                        // UpdateGdsFile matches them against oldFileName by exact text. Whatever
                        // ends up stored here is the string those methods must be given. Duplicate
                        // names in luaFileNames are written as separate elements.
                        shortLuaFileName = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ExtractShortFileName(strLuaFileName);
                        node = CreateChildNode(doc, strategy, "LuaFile");
                        node.InnerText = shortLuaFileName;
                    }
                    node = CreateChildNode(doc, strategy, "Image");
                    // imagePath is stored as passed. The reader prefixes the descriptor directory
                    // to any non-empty value, so a stored logo.png is reported as a path beside
                    // the descriptor.
                    node.InnerText = imagePath;
                    // HtmlURL is created empty. The reader turns empty text into an empty string
                    // rather than a path.
                    node = CreateChildNode(doc, strategy, "HtmlURL");
                    // These empty list elements exist so that later updates find them in place.
                    // The reader tolerates their absence.
                    CreateChildNode(doc, strategy, "RequriedModels");
                    // HtmlList, MFileList and RFileList start empty. UpdateGDSFileHtmlList,
                    // UpdateGDSMFiles and both UpdateGDSFileInfo overloads refill them, and would
                    // recreate them at the end of Strategy if they were absent.
                    CreateChildNode(doc, strategy, "HtmlList");
                    CreateChildNode(doc, strategy, "MFileList");
                    CreateChildNode(doc, strategy, "RFileList");
                    // VersionHistory and its first Version must exist, because the reader takes
                    // CreateTime from the first Version and stops there without it.
                    XmlElement vhNode = doc.CreateElement("", "VersionHistory", "");
                    strategy.AppendChild(vhNode);
                    XmlElement version = doc.CreateElement("", "Version", "");
                    // The reader copies this attribute as text into StrategyNode.CreateTime, but
                    // when building the history list it parses the same value with DateTime.Parse.
                    // A value written here must suit both uses.
                    version.SetAttribute("CreateTime", System.DateTime.Now.ToString("yyyy.MM.dd"));
                    version.SetAttribute("Ver", currentVersion);
                    vhNode.AppendChild(version);
                    node = CreateChildNode(doc, version, "Description");
                    // The first history description joins the author and the strategy name. A null
                    // author adds nothing to the concatenation, so the text then holds only the
                    // fixed words and the name.
                    node.InnerText = "用户" + author + "创建策略" + name;
                    // TestReport and ScreenShotPath are created even when empty. The reader's
                    // history loop reads InnerText of both for every Version, and a missing one
                    // stops the read at that point.
                    CreateChildNode(doc, version, "TestReport");
                    CreateChildNode(doc, version, "ScreenShotPath");
                    if (File.Exists(gdsFileName))
                    {
                        File.Delete(gdsFileName);
                    }
                    // Save writes to gdsFileName. If it throws after the delete above, the
                    // previous descriptor is already gone and no new one is in its place.
                    doc.Save(gdsFileName);

                }
                catch (System.Exception exp)
                {
                    // An exception from building or saving leaves through here. The finally then
                    // counts the write and releases the lock before the outer catches see the
                    // exception.
                    throw exp;
                }
                finally
                {
                    // Every attempt that got the lock is counted, whether or not the save
                    // succeeded.
                    Interlocked.Increment(ref writes);
                    // The release sits in a finally that is reached only after a successful
                    // acquire. ReleaseWriterLock on a thread that does not hold the writer lock
                    // throws ApplicationException.
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                // Reached when AcquireWriterLock times out. The match is by type, so any
                // ApplicationException thrown by the body and rethrown above also ends up here. It
                // too is counted as a writer timeout and reported as FileLoadException.
                Interlocked.Increment(ref writerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (System.Exception exp)
            {
                // Exceptions other than ApplicationException reach the caller with their own type,
                // for example an XmlException from Load or an IOException from Save.
                throw exp;
            }
        }
        /// <summary>
        /// 更改gds文件中策略的名称
        /// </summary>
        /// <param name="newName">新的Name节点名称</param>
        public bool UpdateGDSFileStrategyName(string newName)
        {
            // The existence check runs before the lock is taken. If the file disappears before
            // Load runs, Load throws and that exception reaches the caller through the catches
            // below.
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    // The whole file is loaded and saved back in full, so elements this method
                    // does not touch are carried over as loaded.
                    XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        // A file without DtsProject/Strategy fails with a NullReferenceException
                        // that carries the file name. The reader, by contrast, simply returns an
                        // empty node for such a file.
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    XmlNode nameNode = rootCtNode.SelectSingleNode("Name");
                    // A null name is stored as empty text. The reader then returns an empty
                    // StrategyName rather than null.
                    if (newName == null)
                    {
                        newName = string.Empty;
                    }
                    if (nameNode == null)
                    {
                        // A missing Name is appended at the end of Strategy. The reader finds it
                        // by name, so its position does not affect reading.
                        nameNode = CreateChildNode(doc, rootCtNode, "Name");
                    }
                    // Only the Name element changes. The .gds file keeps its own name on disk,
                    // even though WriteGdsFile originally derived Name from that file name.
                    nameNode.InnerText = newName;
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 更改gds文件中策略的创建者
        /// </summary>
        /// <param name="author">策略创建者</param>
        public bool UpdateGDSFileAuthor(string author)
        {
            if (!File.Exists(gdsFileName))
            {
                // Unlike UpdateGDSFileStrategyName, the path is built into the message text, and
                // the exception's FileName property is left unset.
                throw new FileNotFoundException("文件" + gdsFileName + "不存在。");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {                    
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    // The path finds the first Author under the first Strategy. Any later
                    // duplicate Author elements are left as they are.
                    XmlNode authorNode = doc.SelectSingleNode("DtsProject/Strategy/Author");
                    //判断是否存在Author节点,如果不存在就创建
                    if (authorNode != null)
                    {                    
                        authorNode.InnerText = author;
                        doc.Save(gdsFileName);
                        return true;
                    }
                    else
                    {
                        // If Strategy is missing, rootNode is null and CreateChildNode returns
                        // null. Setting InnerText then throws NullReferenceException, and nothing
                        // is saved.
                        XmlNode rootNode = doc.SelectSingleNode("DtsProject/Strategy");
                        authorNode = CreateChildNode(doc, rootNode, "Author");
                        authorNode.InnerText = author;
                        doc.Save(gdsFileName);
                        return true;
                    }
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 更改创建策略时间
        /// </summary>
        public bool UpdateGDSFileStrategyCreateTime(string time)
        {
            if (!File.Exists(gdsFileName))
                throw new FileNotFoundException("策略gds文件" + gdsFileName + "不存在。");
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {                    
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode vhNode = doc.SelectSingleNode("DtsProject/Strategy/VersionHistory");
                    if (vhNode == null)
                    {
                        // A file with no VersionHistory gets one appended at the end of Strategy,
                        // with a single version dated by the supplied time.
                        XmlNode rootNode = doc.SelectSingleNode("DtsProject/Strategy");
                        // CreateElement without namespace arguments gives the same no-namespace
                        // elements that CreateChildNode makes, so the unprefixed path lookups
                        // elsewhere still match them.
                        XmlElement vh = doc.CreateElement("VersionHistory");       
                        XmlElement version = doc.CreateElement("Version");
                        version.SetAttribute("CreateTime", time);
                        // Ver is taken from the current date, not from the supplied time.
                        version.SetAttribute("Ver", "1.0." + System.DateTime.Now.ToString("MMdd"));
                        XmlElement node = doc.CreateElement("Description");
                        node.InnerText = "创建策略";
                        XmlElement testReport = doc.CreateElement("TestReport");
                        testReport.InnerText = "";
                        XmlElement screenShotPath = doc.CreateElement("ScreenShotPath");
                        screenShotPath.InnerText = string.Empty;
                        version.AppendChild(node);
                        version.AppendChild(testReport);
                        version.AppendChild(screenShotPath);
                        vh.AppendChild(version);                        
                        // Inserting after the last child is an append. If Strategy has no
                        // children, LastChild is null and XmlNode.InsertAfter places the node at
                        // the beginning, which for an empty parent is the same position.
                        rootNode.InsertAfter(vh, rootNode.LastChild);
                        doc.Save(gdsFileName);
                        return true;
                    }
                    else
                    {
                        // Only the first Version is changed. Since new versions are inserted at
                        // the front, that is the newest entry, and it is the one the reader takes
                        // CreateTime from.
                        XmlNode node = doc.SelectSingleNode("DtsProject/Strategy/VersionHistory/Version");
                        if (node != null)
                        {
                            // A first Version that lacks CreateTime gets the attribute added
                            // rather than failing. After this the reader's lookup of the first
                            // version's CreateTime succeeds.
                            if (node.Attributes["CreateTime"] != null)
                            {
                                node.Attributes["CreateTime"].Value = time;
                            }
                            else
                            {
                                XmlAttribute tmpAttr = doc.CreateAttribute("CreateTime");
                                tmpAttr.Value = time;
                                node.Attributes.Append(tmpAttr);
                            }
                            doc.Save(gdsFileName);
                            return true;
                        }
                        else
                        {
                            // An empty VersionHistory gets a version at the front, so the reader's
                            // first-child lookup finds a CreateTime.
                            XmlElement version = doc.CreateElement("Version");
                            version.SetAttribute("CreateTime", time);
                            version.SetAttribute("Ver", "1.0." + System.DateTime.Now.ToString("MMdd"));
                            XmlElement des = doc.CreateElement("Description");
                            des.InnerText = "创建策略。";
                            XmlElement testReport = doc.CreateElement("TestReport");
                            testReport.InnerText = "";
                            XmlElement screenShotPath = doc.CreateElement("ScreenShotPath");
                            screenShotPath.InnerText = string.Empty;
                            version.AppendChild(des);
                            version.AppendChild(testReport);
                            version.AppendChild(screenShotPath);
                            // When VersionHistory has no children, FirstChild is null.
                            // InsertBefore with a null reference node appends, so the new version
                            // becomes the only child.
                            vhNode.InsertBefore(version, vhNode.FirstChild);
                            doc.Save(gdsFileName);
                            return true;
                        }       
                    }
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 更改gds文件中策略的GUID
        /// </summary>
        /// <param name="strategyGUID">新的GUID</param>
        public bool UpdateGDSFileStrategyGuid(string strategyGUID)
        {
            if (!File.Exists(gdsFileName))
                throw new FileNotFoundException("gds文件" + gdsFileName + "不存在。");
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {                   
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode rootNode = doc.SelectSingleNode("DtsProject/Strategy");
                    XmlNode node = doc.SelectSingleNode("DtsProject/Strategy/GUID");
                    if (node == null)
                    {
                        // If Strategy has no children, FirstChild is null and XmlNode.InsertAfter
                        // puts GUID at the start. If Strategy itself is missing, rootNode is null
                        // and the insert throws NullReferenceException.
                        XmlElement guidElement = doc.CreateElement("GUID");
                        guidElement.InnerText = strategyGUID;
                        // A new GUID element is placed right after the first child of Strategy,
                        // normally Name, so it stays near the top. If Strategy is empty or
                        // missing, this throws before saving.
                        rootNode.InsertAfter(guidElement, rootNode.FirstChild);
                    }
                    else
                    {
                        // Replacing the GUID does not re-encrypt existing WebService entries.
                        // Afterwards the reader derives its decryption key from the new value, and
                        // it also looks up platform info by the new GUID.
                        node.InnerText = strategyGUID;
                    }
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        public bool UpdateGDSFileStrategyKind(string strategyKind)
        {
            if (!File.Exists(gdsFileName))
                throw new FileNotFoundException("gds文件" + gdsFileName + "不存在。");
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode rootNode = doc.SelectSingleNode("DtsProject/Strategy");
                    XmlNode node = doc.SelectSingleNode("DtsProject/Strategy/StrategyKind");
                    if (node == null)
                    {
                        // If both GUID and StrategyKind were missing and are added in turn, the
                        // one added later sits directly after the first child, ahead of the other.
                        XmlElement nameElement = doc.CreateElement("StrategyKind");
                        nameElement.InnerText = strategyKind;
                        // A recreated StrategyKind element also goes right after the first child
                        // of Strategy.
                        rootNode.InsertAfter(nameElement, rootNode.FirstChild);
                    }
                    else
                    {
                        node.InnerText = strategyKind;
                    }
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 设置当前使用的策略版本
        /// </summary>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        public bool UpdateStrategyGDSCurrentVersion(string currentVersion)
        {
            // A missing file raises a plain Exception here, not FileNotFoundException. Callers
            // that catch only FileNotFoundException will not catch it.
            if (!File.Exists(gdsFileName))
                throw new System.Exception("文件" + gdsFileName + "不存在。");
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    // CurrentVersion is only the label the reader returns as StrategyNode.Version.
                    // No VersionHistory entry is added or checked, so the two can disagree.
                    XmlNode node = doc.SelectSingleNode("DtsProject/Strategy/CurrentVersion");
                    if (node == null)
                    {
                        XmlElement element = doc.CreateElement("CurrentVersion");
                        element.InnerText = currentVersion;
                        // If Strategy is missing, strategy is null and AppendChild throws
                        // NullReferenceException before any save.
                        XmlNode strategy= doc.SelectSingleNode("DtsProject/Strategy");
                        // A missing CurrentVersion element is appended at the end of Strategy. The
                        // reader finds it by name, so position does not matter.
                        strategy.AppendChild(element);
                        doc.Save(gdsFileName);
                        return true;
                    }
                    else
                    {
                        node.InnerText = currentVersion;
                        doc.Save(gdsFileName);
                        return true;
                    }
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 更改gds文件中策略的描述
        /// </summary>
        /// <param name="newDescription">新的策略描述</param>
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
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    // The lookup is relative to Strategy and matches direct children only. The
                    // Description elements inside Version entries are therefore never picked up
                    // here.
                    XmlNode desNode = rootCtNode.SelectSingleNode("Description");
                    if (newDescription == null)
                    {
                        newDescription = string.Empty;
                    }
                    if (desNode == null)
                    {
                        desNode = CreateChildNode(doc, rootCtNode, "Description");
                    }
                    desNode.InnerText = newDescription;
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 更改gds文件中策略的图片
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
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    // Only the stored text changes. No image file is copied, moved or checked for
                    // existence.
                    XmlNode imgNode = rootCtNode.SelectSingleNode("Image");
                    if (imagePath == null)
                    {
                        imagePath = string.Empty;
                    }
                    if (imgNode == null)
                    {
                        imgNode = CreateChildNode(doc, rootCtNode, "Image");
                    }
                    imgNode.InnerText = imagePath;
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 更改gds文件中策略的说明文档列表
        /// </summary>
        /// <param name="htmlList">策略说明文档列表</param>
        public bool UpdateGDSFileHtmlList(System.Collections.Generic.List<string> htmlList)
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
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    XmlNode htmlNode = rootCtNode.SelectSingleNode("HtmlList");
                    if (htmlNode == null)
                    {
                        htmlNode = CreateChildNode(doc, rootCtNode, "HtmlList");
                    }
                    // RemoveAll also drops attributes of HtmlList. A null list leaves an empty
                    // HtmlList in the file.
                    htmlNode.RemoveAll();
                    if (htmlList != null)
                    {                        
                        // Values are written in list order with no path handling and no duplicate
                        // removal. The reader prefixes the directory and drops duplicates, so two
                        // equal entries read back as one.
                        foreach (string value in htmlList)
                        {
                            XmlNode childNode = CreateChildNode(doc, htmlNode, "Html");
                            childNode.InnerText = value;
                        }
                    }
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 更改gds文件中策略的mlab文件列表
        /// </summary>
        /// <param name="mFileList">mlab文件列表</param>
        public bool UpdateGDSMFiles(System.Collections.Generic.List<string> mFileList)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new FileNotFoundException("不存在。", gdsFileName);
            }
            // The document is created before the lock is taken. It is local to this call, so
            // nothing is shared with other threads.
            XmlDocument doc = new XmlDocument();
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    doc.Load(gdsFileName);
                    XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    XmlNode mFileNode = rootCtNode.SelectSingleNode("MFileList");
                    if (mFileNode == null)
                    {
                        mFileNode = CreateChildNode(doc, rootCtNode, "MFileList");
                    }
                    // A null list clears all MFile entries but keeps the MFileList element.
                    mFileNode.RemoveAll();
                    if (mFileList != null)
                    {
                        // Entries are written as MFile children. The reader accepts any child of
                        // MFileList whatever its element name, so the name matters only for
                        // consistency with the rest of the file.
                        foreach (string value in mFileList)
                        {
                            XmlNode childNode = CreateChildNode(doc, mFileNode, "MFile");
                            childNode.InnerText = value;
                        }
                    }
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 更改gds文件中策略的信息
        /// </summary>
        public bool UpdateGDSFileInfo(string strategyName, string description, string imagePath, System.Collections.Generic.List<string> htmlList, System.Collections.Generic.List<string> mFileList, System.Collections.Generic.List<string> rFileList, System.Collections.Generic.List<WebserviceInfo> webserviceList, string fileGuid, bool canModifyWSList)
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
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    #region 策略名称
                    // Each section finds a direct child of Strategy, creates it at the end if it
                    // is missing, then overwrites it. Nothing is saved until every section has
                    // run.
                    XmlNode node = rootCtNode.SelectSingleNode("Name");
                    if (strategyName == null)
                    {
                        strategyName = string.Empty;
                    }
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "Name");
                    }
                    node.InnerText = strategyName;
                    #endregion
                    #region 策略描述
                    node = rootCtNode.SelectSingleNode("Description");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "Description");
                    }
                    // A null description or image clears the element text, because InnerText
                    // treats null as empty.
                    node.InnerText = description;
                    #endregion
                    #region 策略图片
                    node = rootCtNode.SelectSingleNode("Image");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "Image");
                    }
                    node.InnerText = imagePath;
                    #endregion
                    #region 策略说明文档Html
                    node = rootCtNode.SelectSingleNode("HtmlList");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "HtmlList");
                    }
                    node.RemoveAll();
                    // Unlike UpdateGDSFileHtmlList, a null list here throws before anything is
                    // saved, so the file stays unchanged.
                    foreach (string value in htmlList)
                    {
                        XmlNode childNode = CreateChildNode(doc, node, "Html");
                        childNode.InnerText = value;
                    }
                    #endregion 
                    #region 策略mlab包
                    node = rootCtNode.SelectSingleNode("MFileList");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "MFileList");
                    }
                    node.RemoveAll();
                    // A null mFileList or rFileList also throws, after the earlier lists have been
                    // rebuilt in memory. The save is skipped, so the file on disk keeps its old
                    // lists.
                    foreach (string value in mFileList)
                    {
                        XmlNode childNode = CreateChildNode(doc, node, "MFile");
                        childNode.InnerText = value;
                    }
                    #endregion 策略mlab包
                    #region 策略rlab包
                    node = rootCtNode.SelectSingleNode("RFileList");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "RFileList");
                    }
                    node.RemoveAll();
                    // RFile entries go in list order. The reader also merges .r entries from
                    // LuaAttachFileList into RFileList, and this method leaves LuaAttachFileList
                    // untouched.
                    foreach (string value in rFileList)
                    {
                        System.Xml.XmlNode childNode = CreateChildNode(doc, node, "RFile");
                        childNode.InnerText = value;
                    }
                    #endregion 策略rlab包
                    #region 策略WEBService
                    // When canModifyWSList is false, the stored WebServiceList is left exactly as
                    // it is. When it is true but the list is null or empty, the existing entries
                    // are cleared and the empty WebServiceList element is kept.
                    if (canModifyWSList)
                    {
                        if ((webserviceList != null) && (webserviceList.Count > 0))
                        {
                            node = rootCtNode.SelectSingleNode("WebServiceList");
                            if (node == null)
                            {
                                node = CreateChildNode(doc, rootCtNode, "WebServiceList");
                                // Each WebService holds WebServiceUrl and DTSUserID, both
                                // AES-encrypted and Base64-encoded. The key is derived from
                                // fileGuid, and the reader decrypts with the file's GUID element,
                                // so fileGuid must equal that GUID for the values to read back.
                                foreach (WebserviceInfo value in webserviceList)
                                {
                                    // Each WebService gets two children in a fixed order, URL then
                                    // user ID. The reader looks both up by name, so a reordered
                                    // file still reads.
                                    System.Xml.XmlNode childNode = CreateChildNode(doc, node, "WebService");
                                    System.Xml.XmlNode childNode2 = null;
                                    childNode2 = CreateChildNode(doc, childNode, "WebServiceUrl");
                                    // AES
                                    childNode2.InnerText = CommonFunction.AESBase64Encrypt(value.WebServiceUrl, ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetPwdFromGuid(fileGuid));
                                    // DTSUserID
                                    childNode2 = CreateChildNode(doc, childNode, "DTSUserID");
                                    // AES
                                    childNode2.InnerText = StrategyStudio.Common.CommonFunction.AESBase64Encrypt(value.DTSUserID, ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetPwdFromGuid(fileGuid));
                                }
                            }
                            else
                            {
                                // Old entries are removed first, so the stored list always matches
                                // webserviceList exactly, in the same order.
                                node.RemoveAll();
                                foreach (WebserviceInfo value in webserviceList)
                                {
                                    System.Xml.XmlNode childNode = CreateChildNode(doc, node, "WebService");
                                    System.Xml.XmlNode childNode2 = null;
                                    childNode2 = CreateChildNode(doc, childNode, "WebServiceUrl");
                                    // AES
                                    childNode2.InnerText = StrategyStudio.Common.CommonFunction.AESBase64Encrypt(value.WebServiceUrl, ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetPwdFromGuid(fileGuid));
                                    // DTSUserID
                                    childNode2 = CreateChildNode(doc, childNode, "DTSUserID");
                                    // AES
                                    childNode2.InnerText = StrategyStudio.Common.CommonFunction.AESBase64Encrypt(value.DTSUserID, ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetPwdFromGuid(fileGuid));
                                }
                            }
                        }
                        else
                        {
                            // When clearing, an absent WebServiceList is not created. The file
                            // then has no WebServiceList at all, and the reader returns an empty
                            // WebserviceList.
                            node = rootCtNode.SelectSingleNode("WebServiceList");
                            if (node != null)
                            {
                                node.RemoveAll();
                            }
                        }
                    }
                    #endregion
                    // One save covers all sections. An exception before this point leaves the file
                    // exactly as it was on disk.
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// This overload does the same as the one above, minus the web service section, and leaves
        /// any WebServiceList untouched.
        /// </summary>
        public bool UpdateGDSFileInfo(string strategyName, string description, string imagePath, System.Collections.Generic.List<string> htmlList, System.Collections.Generic.List<string> mFileList, System.Collections.Generic.List<string> rFileList)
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
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(gdsFileName);
                    System.Xml.XmlNode rootCtNode = doc.SelectSingleNode("DtsProject/Strategy");
                    if (rootCtNode == null)
                    {
                        throw new System.NullReferenceException("gds文件" + gdsFileName + "不合法，没有找到根节点Strategy。");
                    }
                    // 策略名称
                    System.Xml.XmlNode node = rootCtNode.SelectSingleNode("Name");
                    if (strategyName == null)
                    {
                        strategyName = string.Empty;
                    }
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "Name");
                    }
                    node.InnerText = strategyName;
                    // 策略描述
                    node = rootCtNode.SelectSingleNode("Description");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "Description");
                    }
                    node.InnerText = description;
                    // 策略图片
                    node = rootCtNode.SelectSingleNode("Image");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "Image");
                    }
                    node.InnerText = imagePath;
                    // 策略说明文档Html
                    node = rootCtNode.SelectSingleNode("HtmlList");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "HtmlList");
                    }
                    node.RemoveAll();
                    // htmlList, mFileList and rFileList must all be non-null. The first null one
                    // throws inside the lock, and the file is left as it was.
                    foreach (string value in htmlList)
                    {
                        System.Xml.XmlNode childNode = CreateChildNode(doc, node, "Html");
                        childNode.InnerText = value;
                    }
                    // 策略mlab包
                    node = rootCtNode.SelectSingleNode("MFileList");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "MFileList");
                    }
                    node.RemoveAll();
                    foreach (string value in mFileList)
                    {
                        System.Xml.XmlNode childNode = CreateChildNode(doc, node, "MFile");
                        childNode.InnerText = value;
                    }
                    // 策略rlab包
                    node = rootCtNode.SelectSingleNode("RFileList");
                    if (node == null)
                    {
                        node = CreateChildNode(doc, rootCtNode, "RFileList");
                    }
                    node.RemoveAll();
                    foreach (string value in rFileList)
                    {
                        System.Xml.XmlNode childNode = CreateChildNode(doc, node, "RFile");
                        childNode.InnerText = value;
                    }
                    doc.Save(gdsFileName);
                    return true;
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 获取gds文件对应的策略节点数据结构。
        /// </summary>
        /// <param name="StrategyType"></param>
        /// <returns>获取失败时返回结构体中StrategyName为null</returns>
        public StrategyNode GetStrategyInfoByGDSFile(string StrategyType)
        {
            // The type is set after loading, even when the load returned an empty node.
            StrategyNode node = GetStrategyInfoByGDSFile();
            node.StrategyType = StrategyType;
            return node;
        }

        public StrategyNode GetStrategyInfoByGDSFile()
        {
            StrategyNode node = new StrategyNode();
            if (!File.Exists(gdsFileName))
            {
                // 不存在文件时返回结构体中StrategyName为null
                return node;
            }
            try
            {
                // Readers can share the lock with each other but wait for any writer in this
                // process. A read therefore loads a file that is not in the middle of one of this
                // class's saves.
                readWriteLock.AcquireReaderLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // Load errors, such as malformed XML, fall outside both the swallowing catch
                    // below and the ApplicationException catch. They reach the caller after the
                    // finally has counted the read and released the lock.
                    doc.Load(gdsFileName);
                    XmlNode nodeCenter = doc.SelectSingleNode("DtsProject/Strategy");
                    if (nodeCenter == null)
                    {
                        // This early return still passes through the finally, so the read is
                        // counted and the reader lock is released.
                        return node;
                    }
                    // Any exception while reading fields is swallowed below, so the node comes
                    // back partly filled. Fields set before the failing line keep their values,
                    // and later ones keep their defaults.
                    try
                    {
                        // For D:\s\Alpha.gds this gives D:\s\. A bare name such as Alpha.gds has
                        // an empty directory part, so path is only the separator and prefixed
                        // names become rooted names such as \Alpha.xml.
                        string path = System.IO.Path.GetDirectoryName(gdsFileName) + System.IO.Path.DirectorySeparatorChar;
                        bool platformInfoExist = false;
                        // The platform config file is looked for in the same directory as the
                        // descriptor. Its file name comes from a shared constant.
                        string platformFilepath = path + DesignView.Util.Strings.platformConfig;
                        // Name, GUID, StrategyKind, CurrentVersion, XMLFile, LuaFile, Author,
                        // Description and VersionHistory are required. A missing one throws on
                        // InnerText and ends the read at that point.
                        node.StrategyName = nodeCenter.SelectSingleNode("Name").InnerText;
                        node.StrategyGuid = nodeCenter.SelectSingleNode("GUID").InnerText;
                        // FullPath and StrategyPath both get the descriptor path exactly as this
                        // instance holds it, without normalization.
                        node.FullPath = gdsFileName;
                        node.StrategyPath = gdsFileName;
                        node.StrategyKind = (nodeCenter.SelectSingleNode("StrategyKind").InnerText);
                        node.Version = nodeCenter.SelectSingleNode("CurrentVersion").InnerText;
                        node.XmlFileName = (path + nodeCenter.SelectSingleNode("XMLFile").InnerText);
                        // Only the first LuaFile element is read, although WriteGdsFile can write
                        // several.
                        node.LuaFileName = (path + nodeCenter.SelectSingleNode("LuaFile").InnerText);
                        node.Author = (nodeCenter.SelectSingleNode("Author").InnerText);
                        node.Description = (nodeCenter.SelectSingleNode("Description").InnerText);
                        // CreateTime comes from the first child of VersionHistory. New versions
                        // are inserted before the first child, so this is the creation time of the
                        // most recently added version entry.
                        node.CreateTime = (nodeCenter.SelectSingleNode("VersionHistory").FirstChild.Attributes["CreateTime"].Value);
                        // NodeType is always the literal Strategys. Lowered, it equals the
                        // strategys case that UpdateGdsFile accepts as nodePrefix.
                        node.NodeType = ("Strategys");
                        // Image and HtmlURL are optional. A missing element gives an empty string,
                        // and an empty value stays empty instead of becoming the bare directory in
                        // the checks below.
                        node.Image = nodeCenter.SelectSingleNode("Image") == null ? string.Empty : nodeCenter.SelectSingleNode("Image").InnerText;
                        node.HtmlURL = nodeCenter.SelectSingleNode("HtmlURL") == null ? string.Empty : nodeCenter.SelectSingleNode("HtmlURL").InnerText;
                        if (!string.IsNullOrEmpty(node.Image))
                        {
                            // For a stored Image of logo.png and a descriptor in D:\s\, this
                            // yields D:\s\logo.png.
                            node.Image = path + node.Image;
                        }
                        if (!string.IsNullOrEmpty(node.HtmlURL))
                        {
                            node.HtmlURL = path + node.HtmlURL;
                        }
                        // types keeps its default field values unless one of the branches below
                        // fills it in.
                        PlatformInfo types = new PlatformInfo();

                        #region PlatformInfo
                        if (File.Exists(platformFilepath))
                        {
                            // The GUID must already be read, because the platform info is looked
                            // up by it.
                            types = CommonFunction.GetStrategyPlatformInfo(platformFilepath, node.StrategyGuid);
                            platformInfoExist = true;
                        }

                        // 兼容软件更新时没有平台配置文件，重新生成
                        if(!platformInfoExist) {
                            // Without the platform file, blOverdue comes from IsAESEncryption on
                            // the first Lua file and the GUID. Only a true result changes
                            // platformType, and it sets it to BlackBox.
                            types.blOverdue = CommonFunction.IsAESEncryption(node.LuaFileName, node.StrategyGuid);
                            if (types.blOverdue)
                            {
                                types.platformType = PlatformType.BlackBox;
                            }
                        }
                        node.PlatformInfo = types;
                        #endregion
                        // VersionHistory and its first child were already dereferenced for
                        // CreateTime above, so reaching this line means both exist.
                        XmlNode vhNode = nodeCenter.SelectSingleNode("VersionHistory");
                        // Every child is treated as a Version element with CreateTime and Ver
                        // attributes and Description, TestReport and ScreenShotPath children. A
                        // child lacking any of these stops the read here.
                        foreach (XmlNode vNode in vhNode.ChildNodes)
                        {
                            StrategyStudio.Common.VersionHistory version = new StrategyStudio.Common.VersionHistory();
                            // CreateTime is written as "yyyy.MM.dd" elsewhere in this class, so it
                            // must parse under DateTime.Parse for the history to load.
                            version.CreateTime = System.DateTime.Parse(vNode.Attributes["CreateTime"].Value);
                            // A Version with no Ver attribute throws here. HistoryVersion then
                            // keeps only the entries before it, and the lists below stay unread.
                            version.Ver = vNode.Attributes["Ver"].Value;
                            version.Description = vNode.SelectSingleNode("Description").InnerText;
                            version.TestReport = vNode.SelectSingleNode("TestReport").InnerText;
                            version.ScreenShotPath = vNode.SelectSingleNode("ScreenShotPath").InnerText;
                            // HistoryVersion stays null when VersionHistory has no children.
                            if (node.HistoryVersion == null)
                            {
                                node.HistoryVersion = new System.Collections.Generic.List<StrategyStudio.Common.VersionHistory>();
                            }
                            // HistoryVersion follows document order. That is newest first when
                            // versions were added through UpgradeStrategyVersionHistory, which
                            // inserts at the front.
                            node.HistoryVersion.Add(version);
                        }
                        //Html列表
                        XmlNode tmpNode = nodeCenter.SelectSingleNode("HtmlList");
                        if (tmpNode != null)
                        {
                            foreach (XmlNode xn in tmpNode.ChildNodes)
                            {
                                // Stored entries are file names relative to the .gds directory, so
                                // the directory is prefixed here. Duplicates after prefixing are
                                // dropped.
                                string value = path + xn.InnerText;
                                // A stored guide.html that appears twice reads back as a single
                                // D:\s\guide.html. The comparison is exact, so entries that differ
                                // only in letter case are both kept.
                                if (!node.HtmlList.Contains(value))
                                {
                                    node.HtmlList.Add(value);
                                }
                            }
                        }
                        //mlab列表
                        tmpNode = nodeCenter.SelectSingleNode("MFileList");
                        if (tmpNode != null)
                        {
                            foreach (XmlNode xn in tmpNode.ChildNodes)
                            {
                                string value = path + xn.InnerText;
                                if (!node.MFileList.Contains(value))
                                {
                                    node.MFileList.Add(value);
                                }
                            }
                        }
                        //rlab文件列表
                        tmpNode = nodeCenter.SelectSingleNode("RFileList");
                        if (tmpNode != null)
                        {
                            foreach (XmlNode xn in tmpNode.ChildNodes)
                            {
                                string value = path + xn.InnerText;
                                if (!node.RFileList.Contains(value))
                                {
                                    node.RFileList.Add(value);
                                }
                            }
                        }
                        // LuaAttachFileList
                        tmpNode = nodeCenter.SelectSingleNode("LuaAttachFileList");
                        // LuaAttachFileList entries are sorted by extension, case-insensitively.
                        // ".r" entries go to RFileList and ".m" entries go to MFileList, skipping
                        // ones already listed. Other extensions are ignored.
                        if (tmpNode != null)
                        {
                            foreach (XmlNode xn in tmpNode.ChildNodes)
                            {
                                // The extension test sees the prefixed path. A stored calc.R
                                // becomes D:\s\calc.R, lowercases to end in .r and joins RFileList
                                // unless that exact path is already listed.
                                string value = path + xn.InnerText;
                                if (value.ToLower().EndsWith(".r"))//后缀为R的为R附加文件。
                                {
                                    if (!node.RFileList.Contains(value))
                                    {
                                        node.RFileList.Add(value);
                                    }
                                }
                                // Both tests run for every entry, but no name ends in both .r and
                                // .m, so each entry lands in at most one list.
                                if (value.ToLower().EndsWith(".m"))//后缀为M的为M附加文件。
                                {
                                    if (!node.MFileList.Contains(value))
                                    {
                                        node.MFileList.Add(value);
                                    }
                                }
                            }
                        }
                        //WebService列表
                        tmpNode = nodeCenter.SelectSingleNode("WebServiceList");
                        if (tmpNode != null)
                        {
                            foreach (XmlNode xn in tmpNode.ChildNodes)
                            {
                                // Only WebService elements are read. Comments, whitespace and
                                // other elements inside WebServiceList are skipped.
                                if ((xn is XmlElement) && (xn.LocalName.ToLower().Equals("webservice")))
                                {
                                    WebserviceInfo tempWebServiceInfo = new WebserviceInfo();
                                    XmlNode tempNode = xn.SelectSingleNode("WebServiceUrl");
                                    // SelectSingleNode already matched by name, so this LocalName
                                    // test holds whenever the child exists. A WebService without
                                    // WebServiceUrl gives a null tempNode, and the
                                    // NullReferenceException ends the read in the swallowing
                                    // catch.
                                    if (tempNode.LocalName.ToLower().Equals("webserviceurl"))
                                    {
                                        // The key comes from the stored GUID. Entries must have
                                        // been encrypted with that same GUID, or decryption yields
                                        // nothing usable.
                                        tempWebServiceInfo.WebServiceUrl = StrategyStudio.Common.CommonFunction.AESBase64Decrypt(tempNode.InnerText.Trim(), ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetPwdFromGuid(node.StrategyGuid));
                                    }
                                    
                                    tempNode = xn.SelectSingleNode("DTSUserID");
                                    // DTSUserID is decrypted with the same GUID-derived key.
                                    // Entries read before a malformed WebService stay in
                                    // WebserviceList, and the ones after it are not read.
                                    if (tempNode.LocalName.ToLower().Equals("dtsuserid"))
                                    {
                                        tempWebServiceInfo.DTSUserID = StrategyStudio.Common.CommonFunction.AESBase64Decrypt(tempNode.InnerText.Trim(), ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetPwdFromGuid(node.StrategyGuid));
                                    }
                                    // Ids are fresh on every load and are not stored in the file,
                                    // so they are not stable across reads.
                                    tempWebServiceInfo.Id = System.Guid.NewGuid().ToString();
                                    node.WebserviceList.Add(tempWebServiceInfo);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    // A returned node with a null StrategyName means the file is missing or has no
                    // DtsProject/Strategy. The doc comment on the overload states this.
                    return node;

                }
                finally
                {
                    // Runs on every exit after the lock was obtained, including early returns and
                    // Load failures, so the read count and the release happen in all those cases.
                    Interlocked.Increment(ref reads);
                    readWriteLock.ReleaseReaderLock();
                }
            }
            catch (ApplicationException)
            {
                Interlocked.Increment(ref readerTimeouts);
                throw new FileLoadException("文件正在被其它线程访问，获取读锁失败。");
            }
        }
        /// <summary>
        /// 说明：对应于Xml配置文件的一个XmlNode
        /// oldFileName为要替换的字符串，中级节点和子节点不知道策略工作目录，所以传入。
        /// </summary>
        /// <param name="oldFileName">要替换的字符串</param>
        /// <param name="newFileName">替换后的字符串</param>
        /// <param name="nodePrefix">节点名称strategy\xml\lua s</param>
        /// <returns>成功 true 失败 false</returns>
        public bool UpdateGdsFile(string oldFileName, string newFileName, string nodePrefix)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new System.IO.FileNotFoundException(gdsFileName);
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    // nodePrefix is matched case-insensitively. Any value other than strategys,
                    // xmlfile or luafile returns false without saving.
                    switch (nodePrefix.ToLower())
                    {
                        // nodePrefix is lowered before the switch. A null nodePrefix therefore
                        // throws NullReferenceException inside the lock, and it reaches the caller
                        // after the write is counted.
                        case "strategys":
                            // This case and the xmlfile case assume the element exists and ignore
                            // oldFileName, replacing the text whatever it was.
                            doc.SelectSingleNode("DtsProject/Strategy/Name").InnerText = newFileName;
                            doc.Save(gdsFileName);
                            return true;
                        case "xmlfile":
                            // XMLFile receives newFileName as given. The reader prefixes the
                            // descriptor directory, so it expects a bare file name here, not a
                            // full path.
                            doc.SelectSingleNode("DtsProject/Strategy/XMLFile").InnerText = newFileName;
                            doc.Save(gdsFileName);
                            return true;
                        case "luafile":
                            {
                                // Every LuaFile element directly under Strategy is scanned, in
                                // document order.
                                XmlNodeList list = doc.SelectNodes("DtsProject/Strategy/LuaFile");
                                // Only the first LuaFile whose text equals oldFileName exactly is
                                // renamed. If nothing matches, the method returns false and the
                                // file is not saved.
                                foreach (XmlNode node in list)
                                {
                                    if (node.InnerText == oldFileName)
                                    {
                                        node.InnerText = newFileName;
                                        doc.Save(gdsFileName);
                                        return true;
                                    }
                                }
                            } return false;
                        default:
                            return false;
                    }

                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// 从gds文件中删除对应的xml节点
        /// </summary>
        /// <param name="luaFullFileName"></param>
        /// <returns></returns>
        public bool DeleteLuaFile(string luaFullFileName)
        {
            if (!File.Exists(gdsFileName))
            {
                throw new System.IO.FileNotFoundException("文件" + gdsFileName + "不存在！");
            }
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    // The leading slash makes this an absolute path from the document root. It
                    // selects the same elements as the relative paths used elsewhere.
                    XmlNodeList nodeArr = doc.SelectNodes("/DtsProject/Strategy/LuaFile");
                    // Entries are stored as bare file names, so only the name part of the full
                    // path is compared.
                    string luaFileName = System.IO.Path.GetFileName(luaFullFileName);
                    foreach (System.Xml.XmlNode node in nodeArr)
                    {
                        if (node.InnerText == luaFileName)
                        {
                            // The entry is saved before the Lua file is deleted from disk. If the
                            // deletion throws, the descriptor already lacks the entry.
                            node.ParentNode.RemoveChild(node);
                            doc.Save(gdsFileName);
                            // File.Delete does not throw when the file is already gone, so a stale
                            // entry can still be removed. The path deleted is luaFullFileName as
                            // given, not one rebuilt from the descriptor's directory.
                            System.IO.File.Delete(luaFullFileName);
                            return true;
                        }
                    }
                    // false means no LuaFile matched. Neither the descriptor nor any file on disk
                    // is changed.
                    return false;
                }
                catch (System.Exception exp)
                {
                    throw exp;
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref writes);
                    readWriteLock.ReleaseWriterLock();
                }
            }
            catch (ApplicationException)
            {
                System.Threading.Interlocked.Increment(ref writerTimeouts);
                throw new System.IO.FileLoadException("文件正在被其它线程访问，获取写锁失败。");
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// gds文件同步升级。
        /// </summary>
        /// <param name="versionHistory">要升级的版本</param>
        /// <param name="currentVersion">新的当前版本</param>
        public void UpgradeStrategyVersionHistory(StrategyStudio.Common.VersionHistory versionHistory, string currentVersion)
        {
            if (!File.Exists(gdsFileName))
                throw new System.Exception("文件" + gdsFileName + "不存在。");
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    // CurrentVersion is updated independently of whether versionHistory.Ver
                    // matches it.
                    XmlNode node = doc.SelectSingleNode("DtsProject/Strategy/CurrentVersion");
                    if (node == null)
                    {
                        XmlElement element = doc.CreateElement("CurrentVersion");
                        element.InnerText = currentVersion;
                        XmlNode strategy = doc.SelectSingleNode("DtsProject/Strategy");
                        strategy.AppendChild(element);
                    }
                    else
                    {
                        node.InnerText = currentVersion;
                    }
                    // CurrentVersion was changed first, but as in every writer, nothing reaches
                    // disk until the single Save at the end.
                    XmlNode vhNode = doc.SelectSingleNode("DtsProject/Strategy/VersionHistory");
                    if (vhNode == null)
                    {
                        XmlElement hisNode = doc.CreateElement("VersionHistory");
                        XmlNode strategy = doc.SelectSingleNode("DtsProject/Strategy");
                        // A missing VersionHistory is appended as the last child of Strategy, and
                        // it holds just this version.
                        strategy.AppendChild(hisNode);

                        XmlElement version = doc.CreateElement("Version");
                        // The date is stored as "yyyy.MM.dd", matching WriteGdsFile. For example,
                        // the seventh of March is written with ".03.07" at the end.
                        version.SetAttribute("CreateTime", versionHistory.CreateTime.ToString("yyyy.MM.dd"));
                        // Ver is copied without checking for an existing entry with the same
                        // value. UpdateStrategyTestReport later updates only the first match,
                        // which is the newest such entry.
                        version.SetAttribute("Ver", versionHistory.Ver);
                        hisNode.AppendChild(version);

                        XmlElement verdes = doc.CreateElement("Description");
                        // The Description, TestReport and ScreenShotPath elements are created
                        // whatever their values are. The reader needs all three in every Version.
                        verdes.InnerText = versionHistory.Description;
                        version.AppendChild(verdes);
                        XmlElement testReport = doc.CreateElement("TestReport");
                        testReport.InnerText = versionHistory.TestReport;
                        version.AppendChild(testReport);

                        XmlElement screenShotPath = doc.CreateElement("ScreenShotPath");
                        screenShotPath.InnerText = versionHistory.ScreenShotPath;
                        version.AppendChild(screenShotPath);
                    }
                    else
                    {
                        XmlElement version = doc.CreateElement("Version");
                        version.SetAttribute("CreateTime", versionHistory.CreateTime.ToString("yyyy.MM.dd"));
                        version.SetAttribute("Ver", versionHistory.Ver);
                        // The new version becomes the first child, so VersionHistory reads newest
                        // first. The Description, TestReport and ScreenShotPath children are
                        // filled in after insertion.
                        vhNode.InsertBefore(version, vhNode.FirstChild);

                        XmlElement verdes = doc.CreateElement("Description");
                        verdes.InnerText = versionHistory.Description;
                        version.AppendChild(verdes);
                        XmlElement testReport = doc.CreateElement("TestReport");
                        testReport.InnerText = versionHistory.TestReport;
                        version.AppendChild(testReport);

                        XmlElement screenShotPath = doc.CreateElement("ScreenShotPath");
                        screenShotPath.InnerText = versionHistory.ScreenShotPath;
                        version.AppendChild(screenShotPath);

                    }

                    // This is the only save. Any exception earlier, for example a null
                    // versionHistory, leaves the file as it was.
                    doc.Save(gdsFileName);

                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 更新策略版本的回测报告
        /// </summary>
        public bool UpdateStrategyTestReport(string version, string testReportPath)
        {
            if (!File.Exists(gdsFileName))
                throw new FileNotFoundException("策略gds文件" + gdsFileName + "不存在。");
            try
            {
                readWriteLock.AcquireWriterLock(timeOut);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(gdsFileName);
                    XmlNode vhNode = doc.SelectSingleNode("DtsProject/Strategy/VersionHistory");
                    // UpdateStrategyTestReport, like the other writers, reloads the whole file
                    // under the writer lock and saves it in full. Concurrent writers are
                    // serialized only within this process, through the static lock.
                    if (vhNode == null)
                    {
                        XmlNode rootNode = doc.SelectSingleNode("DtsProject/Strategy");
                        XmlElement vh = doc.CreateElement("VersionHistory");
                        XmlElement version1 = doc.CreateElement("Version");
                        // CreateTime uses yyyy.MM.dd, the same pattern WriteGdsFile and
                        // UpgradeStrategyVersionHistory write, so the reader's DateTime.Parse sees
                        // a consistent format.
                        version1.SetAttribute("CreateTime", System.DateTime.Now.ToString("yyyy.MM.dd"));
                        // Versions made here follow "1.0." plus month and day. On the seventh of
                        // March this gives "1.0.0307", so two entries made on the same day share a
                        // Ver.
                        version1.SetAttribute("Ver", "1.0." + System.DateTime.Now.ToString("MMdd"));
                        XmlElement node = doc.CreateElement("Description");
                        node.InnerText = "存储回测报告。";
                        XmlElement testReport = doc.CreateElement("TestReport");
                        testReport.InnerText = testReportPath;
                        XmlElement screenShotPath = doc.CreateElement("ScreenShotPath");
                        screenShotPath.InnerText = string.Empty;
                        version1.AppendChild(node);
                        version1.AppendChild(testReport);
                        version1.AppendChild(screenShotPath);
                        vh.AppendChild(version1);
                        // When VersionHistory is missing it is recreated as the last child of
                        // Strategy, holding a single version with this report.
                        rootNode.InsertAfter(vh, rootNode.LastChild);
                        doc.Save(gdsFileName);
                        return true;
                    }
                    else
                    {
                        XmlNode node = null;
                        // The target version is found by an exact match on the Ver attribute.
                        // Versions without a Ver attribute are skipped.
                        foreach (XmlNode vNode in doc.SelectNodes("DtsProject/Strategy/VersionHistory/Version"))
                        {
                            // Ver is compared as exact text, so 1.0.0307 and 1.0.307 count as
                            // different versions. Versions are scanned newest first, so the first
                            // match wins.
                            if (vNode.Attributes["Ver"] != null && vNode.Attributes["Ver"].Value == version)
                            {
                                node = vNode;
                                break;
                            }
                        }
                        if (node != null)
                        {
                            // Only the TestReport under the matched version is touched. If it is
                            // missing, a new one is appended after that version's other children.
                            XmlNode testref = node.SelectSingleNode("TestReport");
                            if (testref != null)
                            {
                                testref.InnerText = testReportPath;
                            }
                            else
                            {
                                XmlElement testReport = doc.CreateElement("TestReport");
                                testReport.InnerText = testReportPath;
                                node.AppendChild(testReport);
                            }
                            doc.Save(gdsFileName);
                            return true;
                        }
                        else
                        {
                            // An unknown version is not reported as an error. A new entry is added
                            // at the front with today's date and a "1.0.MMdd" version, so the
                            // stored Ver may differ from the one requested.
                            XmlElement version1 = doc.CreateElement("Version");
                            // The new entry carries today's date and a derived Ver, not the
                            // requested version. A later call with the same version string may
                            // still fail to find it.
                            version1.SetAttribute("CreateTime", System.DateTime.Now.ToString("yyyy.MM.dd"));
                            version1.SetAttribute("Ver", "1.0." + System.DateTime.Now.ToString("MMdd"));
                            XmlElement des = doc.CreateElement("Description");
                            des.InnerText = "存储回测报告。";
                            XmlElement testReport = doc.CreateElement("TestReport");
                            testReport.InnerText = testReportPath;
                            XmlElement screenShotPath = doc.CreateElement("ScreenShotPath");
                            screenShotPath.InnerText = string.Empty;
                            version1.AppendChild(des);
                            version1.AppendChild(testReport);
                            version1.AppendChild(screenShotPath);
                            vhNode.InsertBefore(version1, vhNode.FirstChild);
                            doc.Save(gdsFileName);
                            return true;
                        }
                    }
                }
                catch (System.Exception exp)
                {
                    throw exp;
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
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        #region private方法
        /// <summary>
        /// Returns null when doc or parentNode is null, so a missing Strategy element makes callers
        /// fail at the InnerText assignment. New elements are always appended last, in no
        /// namespace.
        /// </summary>
        private static XmlNode CreateChildNode(XmlDocument doc, XmlNode parentNode, string nodeName)
        {
            if (doc == null || parentNode == null)
            {
                return null;
            }
            // Creating the node through doc ties it to this document, which AppendChild requires.
            // A node owned by another XmlDocument would be rejected with an exception.
            XmlNode returnNode = doc.CreateNode(XmlNodeType.Element, nodeName, "");
            parentNode.AppendChild(returnNode);
            return returnNode;
        }
        #endregion
    }
}
