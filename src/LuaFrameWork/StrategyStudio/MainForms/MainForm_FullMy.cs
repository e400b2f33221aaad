/*
 * Handles the Lua debugger's variable tree, breakpoint commands and value edits, keeps the
 * borderless main window resizable by answering hit-test and restore messages itself, and routes
 * WM_COPYDATA messages from other processes. Lua values are read from app.LuaVM or app.LuaVars,
 * turned into TreeListViewItem rows, and written back either through the debugger's SetLocalVar or
 * as a text command passed to app.ExecCommand. Incoming WM_COPYDATA data is dispatched first by
 * its dwData code. Codes without their own branch are then routed by their ANSI text, which is
 * either a keyword or a DTSMessageData XML document whose DataType attribute ProcessDTSMessageData
 * switches on. Both SetValue overloads read localEditingItem, so LocalEditingItem must be set
 * before either is called.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using MyLuaDebugger;
using ScintillaNet;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.LuaMaker;
using StrategyStudio.MainForms;
using StrategyStudio.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace StrategyStudio.MainForms
{
    public partial  class MainForm : DotNetMagicForm
    {
        /// <summary>
        /// Builds one row for name, with value and type subitems, and attaches it under parent. The
        /// parent must be a TreeListView (top level) or a TreeListViewItem (nested); anything else
        /// throws. For a LuaTable it recurses over every entry before the row gets its own text, so
        /// children are created first. fullPath accumulates the backslash-separated path but is
        /// only handed down to the recursive calls, never stored on the item.
        /// </summary>
        private void RecursiveAddItem(string name, object value, string valueType,
           object parent, string fullPath)
        {
            // Every row uses image index 0, whatever the value's type.
            TreeListViewItem item = new TreeListViewItem(name, 0);
            // A null value shows "nil" in both columns. Under a TreeListViewItem parent such a row
            // is built but never attached, so nil table fields do not appear.
            if (value == null)
            {
                item.SubItems.Add("nil");
                item.SubItems.Add("nil");
            }
            else
            {
                if (value.GetType() == typeof(LuaInterface.LuaTable))
                {
                    // Top-level rows start the path without a separator; nested rows add a
                    // backslash before appending this item's FullPath.
                    if (!(parent is TreeListView))
                    {
                        fullPath += @"\";
                    }

                    fullPath += item.FullPath;

                    // Counts every table entered during one watch; WatchVariable resets it to zero
                    // before each lookup.
                    luaTableCount++;
                    foreach (DictionaryEntry de in (value as LuaInterface.LuaTable))
                    {
                        // Each entry's type label comes from ChangeLuaValueType applied to the
                        // runtime type name of the entry's value.
                        RecursiveAddItem(de.Key.ToString(), de.Value, ChangeLuaValueType(de.Value.GetType().FullName),
                            item, fullPath);
                    }
                }
                // Tag keeps the raw value object, while the displayed value text is
                // value.ToString().
                item.Tag = value;
                item.SubItems.Add(value.ToString());
                item.SubItems.Add(valueType);
            }

            TreeListView temp = parent as TreeListView;
            if (temp != null)
            {
                temp.Items.Add(item);
            }
            else
            {
                TreeListViewItem tlvi = parent as TreeListViewItem;
                if (tlvi != null)
                {
                    if (value != null)
                    {
                        tlvi.Items.Add(item);
                        // Only rows holding non-table values expand their parent, so a table with
                        // scalar fields opens while nested tables stay collapsed.
                        if (value.GetType() != typeof(LuaInterface.LuaTable))
                        {
                            tlvi.Expand();
                        }
                    }
                }
                else
                {
                    throw (new Exception("parent is not TreeListView or TreeListViewItem!"));
                }
            }
        }
        
        /// <summary>
        /// 将lua的数据类型转义成本地类成
        /// </summary>
        /// <param name="valueType"></param>
        /// <returns></returns>
        internal string ChangeLuaValueType(string valueType)
        {
            string s = valueType;
            // Maps the CLR full type name that LuaInterface values carry to the Lua type word
            // shown in the type column, e.g. "System.Double" becomes "number". Any unlisted type
            // gives an empty string.
            switch (s)
            {
                case "System.String":
                    return "string";
                case "System.Double":
                    return "number";
                case "System.Boolean":
                    return "boolean";
                case "LuaInterface.LuaTable":
                    return "table";
                case "LuaInterface.LuaFunction":
                    return "function";
                case "LuaInterface.LuaUserData":
                    return "userData";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Tries the name as a string, then as a table, then as a number, stopping at the first
        /// lookup that works. Exceptions from GetString and GetTable are swallowed and count as not
        /// found. GetNumber has no null check, so only an exception from it makes the method fall
        /// through and return false.
        /// </summary>
        private bool WatchVariable(string name)
        {
            luaTableCount = 0;
            object value = null;
            try
            {
                value = app.LuaVM.GetString(name);
            }
            catch
            {
            }
            if (value != null)
            {
                // Watched values always go under Items[1] of tlvLocalVars, so that tree must
                // already hold at least two top-level items.
                AddItem(name, value, "string", Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1]);
                return true;
            }
            try
            {
                value = app.LuaVM.GetTable(name);
            }
            catch
            {
            }
            if (value != null)
            {
                AddItem(name, value, "table", Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1]);
                return true;
            }
            try
            {
                value = app.LuaVM.GetNumber(name);   //press error when use getdouble
                AddItem(name, value, "number", Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1]);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public void AddOrDelBreakpoint(bool isAdd, Line line, string filename)
        {
            if (isAdd)
            {
                if (filename == "")
                {
                    app.ExecCommand("sb '[string \"chunk\"]' " + (line.Number + 1));
                }
                else
                {
                    app.ExecCommand("sb '" + filename + "' " + (line.Number + 1));
                }
            }
            else
            {
                if (filename == "")
                {
                    app.ExecCommand("rb '[string \"chunk\"]' " + (line.Number + 1));
                }
                else
                {
                    app.ExecCommand("rb '" + filename + "' " + (line.Number + 1));
                }
            }
        }

        /// <summary>
        /// Empty or null names are ignored. When none of WatchVariable's lookups succeeds, a row
        /// carrying a not-found message and the error type is added in the same place instead.
        /// </summary>
        public void GetValue2(string name)
        {
            if (string.IsNullOrEmpty(name))
                return;
            if (WatchVariable(name))
                return;
            AddItem(name, "找不到该变量！可能是变量类型异常！", error, Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1]);

        }

        /// <summary>
        /// The row currently being edited; both SetValue overloads read it without a null check.
        /// </summary>
        public TreeListViewItem LocalEditingItem
        {
            get { return localEditingItem; }
            set { localEditingItem = value; }
        }

        /// <summary>
        /// Only the three scalar labels produced by ChangeLuaValueType are editable; tables,
        /// functions, userdata and unknown types are not.
        /// </summary>
        public bool CanEdit(string type)
        {
            switch (type)
            {
                case "string":
                    return true;
                case "number":
                    return true;
                case "boolean":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Finds the first local whose name equals the first segment of the edited row's path and
        /// writes its current Value back through SetLocalVar at the stopped frame. A failed write
        /// shows a message box, and the locals view is rebound either way. With no matching name
        /// nothing happens.
        /// </summary>
        public void SetValue()
        {
            string[] path = localEditingItem.FullPath.Split('\\');
            foreach (LuaInterface.Debugger.LuaVar var in app.LuaVars)
            {
                if (var.Name == path[0])
                {
                    if (!App.Debugger.SetLocalVar(App.LuaDebugAtStop, var.Name, var.Value))
                    {
                        MessageBox.Show("赋值失败！");
                    }

                    BindLocalVars();

                    break;
                }
            }
        }

        public void SetValue(string value, string type)
        {
            ListViewItem.ListViewSubItemCollection subitems = localEditingItem.SubItems;
            string[] path = localEditingItem.FullPath.Split('\\');

            // 基本类型
            if (path.Length == 2)
            {
                // Segment 0 is the root row, so a two-segment path such as "root\x" is a top-level
                // local. It is set by a debugger command using the row's name; deeper paths index
                // into the table named by segment 1.
                SetBaseValue(subitems[0].Text, type, value);
                return;
            }

            foreach (LuaInterface.Debugger.LuaVar var in app.LuaVars)
            {
                if (var.Name == path[1])
                {
                    // SetLuaTable changes the table in place starting from segment 2. The whole
                    // table is then written back to the local through SetLocalVar, and a failed
                    // write only shows a message box.
                    SetLuaTable(2, value, var.Value as LuaInterface.LuaTable, path);
                    if (!App.Debugger.SetLocalVar(App.LuaDebugAtStop, var.Name, var.Value))
                    {
                        MessageBox.Show("赋值失败！");
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Walks the table one path segment per level, comparing each key's string form with
        /// paths[index]. At the last segment it replaces the value; otherwise it recurses into that
        /// entry as a table. Example: paths {root, t, a, b} with index 2 finds key "a" in t, and
        /// then index 3 sets t.a.b. A segment with no matching key leaves the table unchanged.
        /// </summary>
        private void SetLuaTable(int index, string value, LuaInterface.LuaTable luaTable, string[] paths)
        {
            foreach (DictionaryEntry entry in luaTable)
            {
                if (entry.Key.ToString() == paths[index])
                {
                    if (index == paths.Length - 1)
                    {
                        Type type = entry.Value.GetType();
                        // Converts the text to the existing value's type, so an edited number
                        // stays a number; a type GetTypeValue does not list stores null.
                        luaTable[entry.Key] = GetTypeValue(type, value);
                        break;
                    }
                    else
                    {
                        SetLuaTable(++index, value, entry.Value as LuaInterface.LuaTable, paths);
                        break;
                    }
                }
            }
        }

        private object GetTypeValue(Type type, string value)
        {

            // Parses the text by the target type's full name. double.Parse and bool.Parse throw on
            // malformed text, and any other type gives null.
            string s = type.FullName;
            switch (s)
            {
                case "System.String":
                    return value;
                case "System.Double":
                    return double.Parse(value);
                case "System.Boolean":
                    return bool.Parse(value);
            }
            return null;
        }


        public void SetBaseValue(string name, string type, string value)
        {
            // Sends a command of the form "slv name type value" with single spaces between the
            // parts, then refreshes the variable views through VarsBinding.
            app.ExecCommand("slv " + name + " " + type + " " + value);
            VarsBinding();
        }

        #region 窗口设置

        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            // Some messages are intercepted before default processing. WM_COPYDATA goes to
            // ProcessCopyDataMessage, WM_NCHITTEST is post-processed into resize edges, and two
            // system commands are wrapped in layout suspension. Three further codes are dropped
            // without reaching the base handler.
            switch (m.Msg)
            {
                case DesignView.Util.Strings.Win32_WM_COPYDATA:
                    ProcessCopyDataMessage(ref m);
                    break;
                case DesignView.Util.Strings.Win32_WM_NCHITTEST:
                    // Default handling runs first, so m.Result already holds a hit-test value that
                    // the edge checks below may override.
                    base.DefWndProc(ref m);
                    // LParam holds screen coordinates, x in the low 16 bits and y in the next 16.
                    // Each is cast to short so that positions left of or above the primary monitor
                    // stay negative.
                    Point pt = new Point(unchecked((short)m.LParam.ToInt64()), unchecked((short)(m.LParam.ToInt64() >> 16)));
                    pt = this.PointToClient(pt);
                    // A maximized window gets no resize edges. Within 10 pixels of an edge the
                    // result becomes the matching border code, and corners are tested before plain
                    // edges. On an 800x600 form, point (795, 3) gives top-right and (400, 598)
                    // gives bottom. An x of exactly 10 matches no branch and keeps the default
                    // result.
                    if (this.WindowState != FormWindowState.Maximized)
                    {
                        if (pt.X < 10) // 左边拖动区域
                        {
                            if (pt.Y < 10)
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTTOPLEFT;
                            }
                            else if (pt.Y > this.Height - 10)
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTBOTTOMLEFT;
                            }
                            else
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTLEFT;
                            }
                        }
                        else if (pt.X > this.Width - 10) // 右边拖动区域
                        {
                            if (pt.Y < 10)
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTTOPRIGHT;
                            }
                            else if (pt.Y > this.Height - 10)
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTBOTTOMRIGHT;
                            }
                            else
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTRIGHT;
                            }
                        }
                        else if (pt.X > 10 && pt.X < this.Width - 10) // 顶部    底部拖动区域
                        {
                            if (pt.Y < 10)
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTTOP;
                            }
                            else if (pt.Y > this.Height - 10)
                            {
                                m.Result = (IntPtr)DesignView.Util.Strings.Win32_HTBOTTOM;
                            }
                        }
                    }
                    break;
                case DesignView.Util.Strings.Win32_WM_SYSCOMMAND: //窗口最大最小化控制
                    // On restore the base handler restores the window first, and ReStoreFormSize
                    // then adjusts the bounds. Both run inside SuspendLayout/ResumeLayout, so
                    // layout waits until the final size is set.
                    if (m.WParam.ToInt32() == DesignView.Util.Strings.Win32_SC_RESTORE)
                    {
                        this.SuspendLayout();
                        base.DefWndProc(ref m);
                        ReStoreFormSize();
                        this.ResumeLayout();
                    }
                    else if ((int)m.WParam == 61458)
                    {
                        this.SuspendLayout();
                        base.DefWndProc(ref m);
                        this.ResumeLayout();
                    }
                    else
                    {
                        base.DefWndProc(ref m);
                    }
                    break;
                // These three codes return without calling the base handler, so no default
                // processing happens for them.
                case 131:
                    break;
                case 133:
                    break;
                case 134:
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 重新修改窗体大小，去掉因为无边框而产生的边框大小
        /// </summary>
        private void ReStoreFormSize()
        {
            WindowPlacement placement = new WindowPlacement();
            // length is set to the marshalled struct size, as the Win32 window-placement calls
            // expect.
            placement.length = Marshal.SizeOf(placement);
            placement.flags = 7;
            CommonFunction.GetWindowPlacement(this.Handle, ref placement);
            // Shrinks the saved normal rectangle by twice the resize border width on the right,
            // and by that plus the caption height at the bottom. With a 4-pixel border and a
            // 23-pixel caption, 8 comes off the width and 31 off the height. The result is stored
            // back and applied to the form directly.
            int borderThickness = SystemInformation.VerticalResizeBorderThickness * 2;
            placement.rcNormalPosition_right = placement.rcNormalPosition_right - borderThickness;
            placement.rcNormalPosition_bottom = placement.rcNormalPosition_bottom - borderThickness
                - SystemInformation.CaptionHeight;

            int w = placement.rcNormalPosition_right - placement.rcNormalPosition_left;
            int h = placement.rcNormalPosition_bottom - placement.rcNormalPosition_top;
            CommonFunction.SetWindowPlacement(this.Handle, ref placement);
            this.SetBoundsCore(placement.rcNormalPosition_left, placement.rcNormalPosition_top, w, h, System.Windows.Forms.BoundsSpecified.All);
        }


        protected override bool OnWM_NCACTIVATE(ref System.Windows.Forms.Message m)
        {
            // Returns true with Result set to 1; every other override from here to the end of the
            // region returns false and leaves m unchanged.
            m.Result = (IntPtr)1;
            return true;
        }

        protected override bool OnWM_NCHITTEST(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnWM_NCPAINT(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnWM_NCMOUSEMOVE(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnWM_NCLBUTTONDOWN(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnWM_LBUTTONUP(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnWM_NCMOUSELEAVE(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnWM_NCCALCSIZE(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        protected override bool OnPaintNonClient(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        #endregion
        /// <summary>
        /// Reads the COPYDATASTRUCT that LParam points to and dispatches on dwData. Codes 51 and 75
        /// hand the whole struct to their handlers; any other code is decoded to text first and
        /// routed in the second try block. Failures while reading the struct are logged and end
        /// processing; failures while handling are logged and swallowed.
        /// </summary>
        private void ProcessCopyDataMessage(ref Message m)
        {
            #region
            string ansiText = string.Empty;
            string unicodeText = string.Empty;
            int iDataType = -1;
            try
            {
                LuaMaker.MethodFormCppDll.COPYDATASTRUCT copyDataMsg = new LuaMaker.MethodFormCppDll.COPYDATASTRUCT();
                copyDataMsg = (LuaMaker.MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(LuaMaker.MethodFormCppDll.COPYDATASTRUCT));
                iDataType = (int)copyDataMsg.dwData;
                if (iDataType == 51) //管控软件发送DTS消息
                {
                    ProcessDebugVMLuaInEvent(ref copyDataMsg);
                    return;
                }

                if (iDataType == 75)//收到DTSSM 发布消息
                {
                    ProcessPublishEvent4SM(ref copyDataMsg);
                    return;
                }

                if (copyDataMsg.cbData > 0)
                {
                    // cbData counts bytes and UTF-16 uses two bytes per character, so 20 bytes
                    // give 10 characters. The ANSI read instead stops at the first zero byte.
                    unicodeText = Marshal.PtrToStringUni(copyDataMsg.lpData).Substring(0, copyDataMsg.cbData / 2);

                    ansiText = Marshal.PtrToStringAnsi(copyDataMsg.lpData);
                    if (ansiText.Contains("</DTSMessageData>"))
                    {
                        // 17 is the length of "</DTSMessageData>", so the cut keeps the closing
                        // tag and drops any bytes after it.
                        ansiText = ansiText.Substring(0, ansiText.IndexOf("</DTSMessageData>") + 17);
                    }

                }


            }
            catch (Exception ex)
            {
                log.Error(ex);
                return;
            }


            #endregion



            try
            {
                string[] tmpArray;
                switch (iDataType)
                {
                    // The Unicode text is "handle,key"; e.g. "1234,ABC" caches handle 1234 under
                    // "ABC" and, if "ABC" has an executing entry with startTime, resets that time
                    // to now. A non-integer first field ends processing, and text without a comma
                    // throws on tmpArray[1], which the outer catch logs. Each dictionary is
                    // changed only under its own lock.
                    case 1001:
                        tmpArray = unicodeText.Split(',');
                        if (tmpArray[0].Length > 0)
                        {
                            int intPrt = -1;
                            if (!int.TryParse(tmpArray[0], out intPrt)) return;
                            IntPtr velriTorPrt = new IntPtr(intPrt);
                            lock (cacheLoginVELRITORDic)
                            {
                                cacheLoginVELRITORDic[tmpArray[1]] = velriTorPrt;
                            }
                            lock (executtingCompanyCodeDic)
                            {
                                if (executtingCompanyCodeDic.ContainsKey(tmpArray[1]))
                                {
                                    var m_KeyValue = executtingCompanyCodeDic[tmpArray[1]] as Dictionary<string, object>;
                                    if (m_KeyValue.ContainsKey("startTime"))
                                    {
                                        m_KeyValue["startTime"] = DateTime.Now;
                                    }
                                }
                            }


                        }
                        break;
                    case 6666:
                        //搜索全部内容
                        if (string.IsNullOrEmpty(ansiText)) return;
                        FindReplace_SearchAll(ansiText);
                        break;
                    case 6667:
                        ////关闭查询结果界面
                        HideFindReplace_SearchAll();
                        break;

                    // Passes the ANSI text unchanged to the toolbox's common-function node update.
                    case 6670:
                        toolBoxControl.UpdateCommonFuncNode(ansiText);
                        break;

                    default:
                        string strPath, strPathBack;
                        // Any other code is routed by its ANSI text. The two keywords copy the
                        // matching strategy config into the temp folder as <keyword>.xml,
                        // overwriting any earlier copy; any other text is parsed as XML.
                        switch (ansiText)
                        {
                            case "SystemStrategy":
                                strPath = Application.StartupPath + DesignView.Util.Strings.SysStrategyConfigPath;
                                strPathBack = Application.StartupPath + DesignView.Util.Strings.TempFilePath + ansiText + ".xml";
                                File.Copy(strPath, strPathBack, true);
                                break;
                            case "LocalStrategy":
                                strPath = Application.StartupPath + DesignView.Util.Strings.StrategyConfigPath;
                                strPathBack = Application.StartupPath + DesignView.Util.Strings.TempFilePath + ansiText + ".xml";
                                File.Copy(strPath, strPathBack, true);
                                break;
                            default:
                                StringReader stringReader = new StringReader(ansiText);
                                XmlDocument XDoc = new XmlDocument();
                                // With XmlResolver set to null, the document loads without
                                // resolving external resources such as DTDs.
                                XDoc.XmlResolver = null;
                                XDoc.Load(stringReader);
                                // Only a DTSMessageData root with a DataType attribute is
                                // dispatched. A different root makes SelectSingleNode return null,
                                // and the attribute access then throws and is logged.
                                if (XDoc.SelectSingleNode("DTSMessageData").Attributes["DataType"] != null)
                                {
                                    ProcessDTSMessageData(XDoc, XDoc.SelectSingleNode("DTSMessageData").Attributes["DataType"].Value);
                                }
                                stringReader.Dispose();
                                break;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }

        private void ProcessDTSMessageData(XmlDocument doc, string key)
        {

            // Dispatches on the lower-cased DataType and ignores unknown types. Some branches fall
            // back to empty strings for missing nodes, while others read InnerText directly. In
            // those branches a missing node throws to the caller, whose catch logs it.
            switch (key.ToLower())
            {
                case "layout":
                    ProcessDTSLayOutMessageData(doc);
                    break;
                case "returndzhstate":
                    try
                    {
                        XmlNode root = doc.SelectSingleNode("DTSMessageData");
                        XmlNode stateXN = root.SelectSingleNode("State");
                        XmlNode userIDXN = root.SelectSingleNode("UserName");

                        if (stateXN != null && userIDXN != null)
                        {
                            // The session counts as online only when State is exactly "online" and
                            // UserName equals LogInfo.DZHUserID. Any other combination logs both
                            // values and closes the studio, and a message lacking either node
                            // changes nothing.
                            if (stateXN.InnerText == "online" && userIDXN.InnerText == LogInfo.DZHUserID)
                            {
                                isOnLine = true;
                                lastReceiveMsgTime = DateTime.Now;
                            }
                            else
                            {
                                isOnLine = false;
                                log.InfoFormat("dzhUserID:{0}, state:{1}", userIDXN.InnerText, stateXN.InnerText);
                                CloseStrategyStudio();
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        log.Error(ex);
                    }

                    break;

                case "test":
                    try
                    {
                        // The first Para element is kept as the expected test result and the
                        // second is the Lua code handed to RunTestLuaCode; fewer than two Para
                        // elements throw and are logged.
                        luaTestResultTxt = doc.SelectSingleNode("DTSMessageData").SelectNodes("Para")[0].InnerText.ToString();
                        string luaTestCode = doc.SelectSingleNode("DTSMessageData").SelectNodes("Para")[1].InnerText.ToString();

                        RunTestLuaCode(luaTestCode);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    break;
                case "stoptest":
                    try
                    {
                        LuaEditorControl luaEditorControl = null;
                        // Selects every tab whose editor has the fixed test file name, then stops
                        // the last one found; with no such tab nothing is stopped.
                        foreach (Crownwood.DotNetMagic.Controls.TabPage tabPage in this.tabControl.TabPages)
                        {
                            if (tabPage.Control is LuaEditorControl && (tabPage.Control as LuaEditorControl).LuaFileName == "Lua Test代码执行临时窗口.lua")
                            {
                                tabPage.Selected = true;
                                luaEditorControl = (tabPage.Control as LuaEditorControl);
                            }
                        }
                        if (luaEditorControl != null)
                        {
                            luaEditorControl.stop_Click(null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    break;
                case "report":
                    string reportStrategyGUID;
                    var reportStrategyGUIDXN = doc.SelectSingleNode("DTSMessageData/StrategyGUID");
                    reportStrategyGUID = reportStrategyGUIDXN == null ? "" : reportStrategyGUIDXN.InnerText;
                    string fileUpPath;
                    var fileUpPathXN = doc.SelectSingleNode("DTSMessageData/ReportDirectoryPath");
                    fileUpPath = fileUpPathXN == null ? "" : fileUpPathXN.InnerText;

                    // Missing child nodes become empty strings, so the dictionary always carries
                    // all seven keys, and its keys compare case-insensitively.
                    Dictionary<string, string> strategyTestParam = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
                    string strategyUserVersion;
                    var strategyUserVersionXN = doc.SelectSingleNode("DTSMessageData/StrategyUserVersion");
                    strategyUserVersion = strategyUserVersionXN == null ? "" : strategyUserVersionXN.InnerText;
                    string localStrategyPath;
                    var localStrategyPathXN = doc.SelectSingleNode("DTSMessageData/LocalStrategyPath");
                    localStrategyPath = localStrategyPathXN == null ? "" : localStrategyPathXN.InnerText;

                    string dtsUserID;
                    var dtsUserIDXN = doc.SelectSingleNode("DTSMessageData/DTSUserID");
                    dtsUserID = dtsUserIDXN == null ? "" : dtsUserIDXN.InnerText;

                    string clientMode;
                    var clientModeXN = doc.SelectSingleNode("DTSMessageData/ClientMode");
                    clientMode = clientModeXN == null ? "" : clientModeXN.InnerText;
                    string companyCode;
                    //companyCode
                    var companyCodeXN = doc.SelectSingleNode("DTSMessageData/CompalyCode");
                    companyCode = companyCodeXN == null ? "" : companyCodeXN.InnerText;

                    strategyTestParam.Add("strategyGUID", reportStrategyGUID);
                    strategyTestParam.Add("strategyVersion", strategyUserVersion);
                    strategyTestParam.Add("reportPath", fileUpPath);
                    strategyTestParam.Add("strategyPath", localStrategyPath);
                    strategyTestParam.Add("dtsUserID", dtsUserID);
                    strategyTestParam.Add("clientMode", clientMode);
                    strategyTestParam.Add("companyCode", companyCode);
                    // The upload runs on a background thread with the dictionary as its argument.
                    // This handler therefore returns at once, and the thread does not keep the
                    // process alive on exit.
                    Thread uploadReport = new Thread(new ParameterizedThreadStart(UploadBackReport));

                    uploadReport.IsBackground = true;
                    uploadReport.Start(strategyTestParam);
                    break;
                case "vmstrategylist":
                    // Every node here is required, and the DataType string exactly as received,
                    // not lower-cased, is passed under VMStrategyList.
                    string dtssystemID = doc.SelectSingleNode("DTSMessageData/DtssystemID").InnerText;
                    string dtsUID = doc.SelectSingleNode("DTSMessageData/DtsuserID").InnerText;
                    Dictionary<string, string> vMParams = new Dictionary<string, string>();
                    vMParams.Add("DtssystemID", dtssystemID);
                    vMParams.Add("DtsuserID", dtsUID);
                    vMParams.Add("VMStrategyList", key);
                    GetVMStrategyList(vMParams);
                    break;
                case "vmstrategycontent":
                    // Reuses locals declared in the previous case; all five nodes must exist.
                    dtssystemID = doc.SelectSingleNode("DTSMessageData/DtssystemID").InnerText;
                    string strategyGUID = doc.SelectSingleNode("DTSMessageData/StrategyGUID").InnerText;
                    string lastVersion = doc.SelectSingleNode("DTSMessageData/LastVersion").InnerText;
                    dtsUID = doc.SelectSingleNode("DTSMessageData/DtsuserID").InnerText;
                    string dzhUID = doc.SelectSingleNode("DTSMessageData/DzhuserID").InnerText;
                    GetStrategyContent(dtssystemID, strategyGUID, lastVersion, dzhUID, dtsUID);
                    break;
                case "getgdsfile":
                    // Only the strategy GUID is read and passed to CopyGdsFileToVELRITOR.
                    strategyGUID = doc.SelectSingleNode("DTSMessageData/StrategyGUID").InnerText;
                    CopyGdsFileToVELRITOR(strategyGUID);
                    break;
                case "refreshstrategys":
                    XmlNode companyCodeXN1 = doc.SelectSingleNode("DTSMessageData/CompanyCode");
                    // A missing CompanyCode node refreshes with an empty code.
                    string companyCode1 = companyCodeXN1 == null ? string.Empty : companyCodeXN1.InnerText;

                    RefreshWebStrategys(companyCode1);
                    break;
                case "certificatedinvestors":
                    XmlNode companyCodeXN0 = doc.SelectSingleNode("DTSMessageData/CompanyCode");
                    string companyCode0 = companyCodeXN0 == null ? string.Empty : companyCodeXN0.InnerText;
                    string investors = doc.SelectSingleNode("DTSMessageData/Investors").InnerText;
                    var readDBXN = doc.SelectSingleNode("DTSMessageData/ReadDataBase");
                    var readDBTxt = readDBXN == null ? string.Empty : readDBXN.InnerText.Trim();
                    // ReadDataBase and LoginStatus count as true only when their trimmed text is
                    // exactly "1"; anything else, including a missing node, is false.
                    var readDB = readDBTxt == "1" ? true : false;

                    var investorsList = new List<string>();
                    investorsList.AddRange(investors.Split(';'));
                    // Investors is required and split on ';', and only the first empty entry is
                    // removed: "A;B;" gives [A, B], but "A;;B;" keeps one empty entry.
                    investorsList.Remove("");

                    var logStatusXN = doc.SelectSingleNode("DTSMessageData/LoginStatus");
                    var logStatusTxt = logStatusXN == null ? string.Empty : logStatusXN.InnerText.Trim();
                    var isLoggedIn = (logStatusTxt == "1" ? true : false);

                    // Investors are joined with no separator in this log line.
                    log.InfoFormat("certificatedinvestors消息,companyCode:{0},Investors:{1},isLoggedIn:{2}",
                      companyCode0, String.Join("", investorsList.ToArray()), isLoggedIn);

                    // Raises the global capital-account event with the company code, the investor
                    // list and both flags.
                    GlobalEventManager.OnCapitalAccountLoginSuccessed(new CapitalAccountEventArgs(companyCode0, investorsList, readDB, isLoggedIn));

                    break;

            }
        }

    }
}
