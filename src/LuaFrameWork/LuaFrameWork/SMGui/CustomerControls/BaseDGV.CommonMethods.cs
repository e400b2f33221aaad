/*
 * Shared grid operations for a DataGridView subclass: registering refresh callbacks, selecting
 * highlighted rows, expanding or collapsing every group summary row on the UI thread, removing and
 * moving rows, and turning Lua tables or incoming message containers into data rows. UpdateDGV is
 * the main data path. It checks the message's request id, then builds a row in dataTableDummy
 * while holding dataTableDummyLockObj and fills the "_number" shadow columns and formula columns.
 * It then overwrites the row with the same key, or adds the row and enqueues it into m_toProcData.
 * Last, it always calls ThreadUpdateDataSync. Command messages are enqueued on their own, and the
 * caller then waits up to 100 ms on waitCommandProcComplete. For group tables, detail rows can be
 * exported back to Lua as tables built on the dialog's Lua VM.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Media;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Pridedor.Liger.Utils;
using Pridedor.Liger.Utils.Queue;
using log4net;
using log4net.Appender;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaInterface;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using Table = StrategyMonitor.SMGui.Common.Table;


namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        #region 表格变量

        /// <summary>
        /// Re-exposes DataGridView's protected VerticalScrollBar member through a public read-only
        /// property.
        /// </summary>
        public ScrollBar CustomerVerticalScrollBar { get { return VerticalScrollBar; } }//别的类获取当前DGV的滚动条

        #endregion
        #region 通用方法
        #region 通知图形刷新
        // The handlers AddRefreshGraph and AddRefreshTable register: aw tells the graphs, av the tables.
        private event RefreshOtherGraph aw;
        private event RefreshOtherTable av;

        /// <summary>
        /// 增加通知更新
        /// </summary>
        /// <param name="refreshGraphEvent"></param>
        public void AddRefreshGraph(RefreshOtherGraph refreshGraphEvent)
        {
            // Each handler is kept both in the event and in RefreshGraphEvents, so adding the same
            // handler twice subscribes it twice.
            aw += refreshGraphEvent;
            RefreshGraphEvents.Add(refreshGraphEvent);
        }
        /// <summary>
        /// 下一层增加向上一层通知的事件
        /// </summary>
        /// <param name="refreshOtherTable"></param>
        public void AddRefreshTable(RefreshOtherTable refreshOtherTable)
        {
            // Same double registration as AddRefreshGraph; refreshTable raises av, so handlers
            // added here are the ones it reaches.
            av += refreshOtherTable;
            RefreshOtherTableEvents.Add(refreshOtherTable);
        }

        #endregion
        /// <summary>
        /// 根据高亮字符串去设置表格的选中行
        /// </summary>
        public void SetTableDataByHighLight()
        {
            //找到相关行的下标
            ClearSelection();
            // ClearSelection runs first so rows that no longer match lose their selection; only
            // the rows that match are reselected below.
            bool isHighLight;
            foreach (DataGridViewRow dgr in Rows)
            {
                // The filter result is computed for every row, hidden rows included. Only visible
                // rows get Selected set, so hidden rows stay unselected after the clear.
                isHighLight = getCheckBoxFilterResult(dgr, highLightList);

                if (dgr.Visible)
                {
                    dgr.Selected = isHighLight;
                }
            }
        }
        #region 展开和合并表格
        /// <summary>
        /// Signature matches ExpandOrCollapseAll so it can be handed to BeginInvoke.
        /// </summary>
        private delegate void GroupTableExpandOrCollapseAll(string type);
        /// <summary>
        /// 将展开或者合并表格的调用扔进主线程执行
        /// </summary>
        /// <param name="type"></param>
        public void ExpandOrCollapseAllDelegate(string type)
        {
            GroupTableExpandOrCollapseAll groupTableExpandOrCollapseAll = new GroupTableExpandOrCollapseAll(ExpandOrCollapseAll);
            try
            {
                // BeginInvoke needs a live window handle. Before the handle exists or after
                // disposal, the request is dropped. The call is asynchronous, so errors raised
                // inside ExpandOrCollapseAll later on the UI thread are not caught by this try
                // block.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(groupTableExpandOrCollapseAll, new object[] { type });
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "ExpandOrCollapseAllDelegate", ex);
            }
        }
        private void ExpandOrCollapseAll(string type)
        {
            // Acts only on group tables that are not sorted by key and that have summary rows.
            // type must be exactly "Expand" or "Collapse"; any other string changes nothing.
            if (!isSortByKey() && IsGroupRowMode() && summaryRowDic != null && summaryRowDic.Count > 0)
            {
                foreach (DataGridViewRow summaryRow in summaryRowDic.Values)
                {
                    if (primaryKeyList != null && primaryKeyList.Count > 0)
                    {
                        // Builds the summary key by joining each primary-key cell value with a
                        // trailing "#". For example, key values "X" and "1" give "X#1#", and a
                        // null cell adds an empty segment ("#"). Columns missing from the grid,
                        // and rows no longer in the grid (Index -1), are skipped.
                        StringBuilder sb = new StringBuilder();
                        foreach (string primaryKey in primaryKeyList)
                        {
                            if (Columns.Contains(primaryKey) && summaryRow != null && summaryRow.Index != -1)
                            {
                                try
                                {
                                    string value = summaryRow.Cells[primaryKey].Value != null ? summaryRow.Cells[primaryKey].Value.ToString() : string.Empty;
                                    sb.Append(value + "#");
                                }
                                catch (Exception msg)
                                {
                                    // A failure reading one key cell is shown to the user, and
                                    // that segment is left out of the key; the loop carries on
                                    // with the other keys.
                                    BaseMessageBox.Show(msg.Message);
                                }
                            }
                        }
                        if (sb.ToString().Length > 0)
                        {
                            DataGridViewRow findRow = GetSummaryRow(sb.ToString());
                            // Both sides are typed object, so == compares references: the test
                            // holds when the cell holds the same string instance as the "plus" or
                            // "minus" literal. Expand toggles only groups showing "plus", and
                            // Collapse only those showing "minus", so groups already in the wanted
                            // state are not toggled back.
                            bool needOpenOrClose =
                                (type == "Expand" && findRow.Cells["image"].Value == (object)"plus") ||
                                (type == "Collapse" && findRow.Cells["image"].Value == (object)"minus");
                            if (needOpenOrClose)
                            {
                                ExpandOrCollapse(0, findRow.Index);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 当前表格是不是聚合表
        /// </summary>
        public bool IsGroupRowMode()
        {
            // Group-row mode comes straight from tableInformation.IsGroupRow.
            return tableInformation.IsGroupRow;
        }

        #endregion
        /// <summary>
        /// 获取右键菜单所有的项的集合
        /// </summary>
        public ToolStripItemCollection GetRightMenuItem()
        {
            return rightMenu.Items;
        }
        

        public void RemoveSelectedRows()
        {
            // SelectedRows is copied first because removing rows while enumerating that collection
            // would change it during the loop.
            List<DataGridViewRow> tempDataGridViewRowList = new List<DataGridViewRow>();
            foreach (DataGridViewRow selectDGVR in SelectedRows)
            {
                tempDataGridViewRowList.Add(selectDGVR);
            }
            foreach (DataGridViewRow selectDGVR in tempDataGridViewRowList)
            {
                // In sort-by-key mode the matching DataRow is removed from commonDT under
                // commonDTLockObj instead of touching Rows. A grid row with no DataRow found by
                // key is left in place.
                if (isSortByKey())
                {
                    lock (commonDTLockObj)
                    {
                        DataRow dr = FindDRFromDGVR(commonDT, primaryKeyList, selectDGVR);
                        if (dr != null)
                        {
                            commonDT.Rows.Remove(dr);
                        }
                    }
                }
                else
                {
                    Rows.Remove(selectDGVR);
                }
            }
        }
        /// <summary>
        /// 根据DataGridView.Row查找对应的DataTable.Row
        /// </summary>
        public DataRow FindDRFromDGVR(DataTable dt, List<string> keyList, DataGridViewRow conditionDR)
        {
            // Cell values are read in keyList order and passed to Rows.Find, which needs
            // dt.PrimaryKey set with the same columns in the same order. For example, keyList
            // ["Code","Account"] yields keys[0]=Code cell and keys[1]=Account cell. A null or
            // empty keyList returns null without searching.
            if (keyList != null && keyList.Count > 0)
            {
                object[] keys = new object[keyList.Count];
                for (int i = 0; i < keyList.Count; i++)
                {
                    keys[i] = conditionDR.Cells[keyList[i]].Value;
                }
                return dt.Rows.Find(keys);
            }
            return null;
        }
        public void InsertRowFromLuaTable(LuaTable luaTable)
        {
            // Builds a message stamped with this grid's requestID so that it passes the same path
            // as server messages.
            SSMessageContainer rsssMsgContainer = new SSMessageContainer();
            rsssMsgContainer.RequestID = requestID;
            rsssMsgContainer.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
            foreach (HeadName headName in tableInformation.HeadName.Values)
            {
                // Computed fields are skipped because UpdateDGV recalculates them from their
                // formulas.
                if (!computeFieldDic.ContainsKey(headName.Field))
                {
                    // Keys are enumerated as String, so every key in the Lua table must be a
                    // string. Only keys that match a header field become fields.
                    foreach (String key in luaTable.Keys)
                    {
                        if (key == headName.Field)
                        {
                            SSMessageContainer.FieldInfo fieldInfo = new SSMessageContainer.FieldInfo();
                            fieldInfo.FieldName = headName.Field;
                            // Type 3 tells UpdateDGV to store the value as it is, or as an image
                            // for image columns.
                            fieldInfo.FieldType = 3;
                            rsssMsgContainer.FieldInfoDic[headName.Field] = fieldInfo;
                            fieldInfo.FieldValue = luaTable[key];
                        }
                    }
                }
            }
            // The value is set on fieldInfo after it is stored in the dictionary; this still works
            // because the dictionary holds a reference to the same FieldInfo object.
            OnSSEventMessage(rsssMsgContainer);
        }
        /// <summary>
        /// One static queue shared by every BaseDGV instance, built with DispatchMsg as its
        /// callback.
        /// </summary>
        protected static ThreadQueue<object[]> m_SSMessageThreadQueue = new ThreadQueue<object[]>(DispatchMsg);

        #endregion
        #region 通过外界调用完成功能的方法
        public void refreshTable(string scopeSrc, Dictionary<string, string> parameter)
        {
            // At least one handler must have been added through AddRefreshTable before this is
            // called, since av is invoked without a null check.
            av(scopeSrc, parameter);

        }
       


        /// <summary>
        /// A move inserts an empty row, copies the values into it, then removes the original.
        /// Moving up, for example from 5 to 2: insert at 2, so the original shifts to index 6
        /// (row.Index follows it); copy 6→2, then remove 6. Moving down, from 2 to 5: insert at 6,
        /// copy 2→6, then remove 2, and the copy settles at 5. Only cell values move, not styles or
        /// tags.
        /// </summary>
        public void rowMoveTo(DataGridViewRow row, int rowTarget)
        {
            if (row.Index > rowTarget)
            {
                this.Rows.Insert(rowTarget, 1);
                this.PerformLayout();
                RowCopy(this, row.Index, rowTarget);
                this.Rows.RemoveAt(row.Index);
            }
            else
            {
                this.Rows.Insert(rowTarget + 1, 1);
                this.PerformLayout();
                RowCopy(this, row.Index, rowTarget + 1);
                this.Rows.RemoveAt(row.Index);
            }

        }
        /// <summary>
        /// Copies column by column. If one column throws, the error is logged and the remaining
        /// columns are left uncopied.
        /// </summary>
        public void RowCopy(DataGridView dgv1, int indexRowS, int indexRowT)
        {
            try
            {
                int i = 0;
                for (i = 0; i <= dgv1.Columns.Count - 1; i++)
                {
                    dgv1[i, indexRowT].Value = dgv1[i, indexRowS].Value;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion

       

      
        public void UpdateDGV(SSMessageContainer ssMsgContainer)
        {
            bool isRefreshRightNow = false;
            try
            {
                int requestId = ssMsgContainer.RequestID;
               
                // Messages for another request are ignored, but the finally block still calls
                // ThreadUpdateDataSync.
                if (CheckDataMatch(requestId))
                {
                    lock (dataTableDummyLockObj)
                    {
                        if (dataTableDummy != null && DataTableDummy.Columns.Count > 0)
                        {
                            #region 处理命令切换订阅
                            // Command messages only enqueue their command type and return. The
                            // return skips the sound notice but still runs finally, where
                            // isRefreshRightNow makes the caller wait up to 100 ms for the command
                            // processing to signal.
                            if (ssMsgContainer.EventMsgType == EEventMsgType.Command)
                            {
                                m_toProcData.Enqueue(ssMsgContainer.EventCommandType);
                                isRefreshRightNow = true;
                                return;
                            }
                            #endregion

                            Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;
                            // The new row is detached and starts with the table's defaults; only
                            // columns with a matching FieldInfo are filled below.
                            DataRow dr = dataTableDummy.NewRow();
                            foreach (DataColumn dataColumn in DataTableDummy.Columns)
                            {

                                string fieldString = dataColumn.ColumnName;
                                if (fieldInfoDic.ContainsKey(fieldString))
                                {
                                    SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[fieldString];
                                    // The switch acts as a filter: types 0 to 3 go on, and any
                                    // other type skips the column through continue, leaving its
                                    // default value.
                                    switch (fieldInfo.FieldType)
                                    {
                                        case 0:
                                            //nvar
                                            break;
                                        case 1:
                                            //decimal
                                            break;
                                        case 2:
                                            //sObject
                                            break;
                                        case 3:
                                            //object
                                            break;
                                        default:
                                            continue;
                                    }
                                    if (fieldInfo.FieldValue != null)//有一些字段可能没传值过来
                                    {
                                        // Numeric fields go through double to decimal and are
                                        // stored as a string; for example, "12.50" becomes 12.5
                                        // and is stored as "12.5". If Convert throws, resultOut
                                        // stays 0, so the empty string set in the catch is then
                                        // replaced by "0", or by the image mapped to "0".
                                        if (fieldInfo.FieldType == 1)
                                        {
                                            double resultOut = 0;
                                            try
                                            {
                                                resultOut = Convert.ToDouble(fieldInfo.FieldValue);
                                            }
                                            catch (Exception ex)
                                            {
                                                dr[fieldString] = string.Empty;
                                                log.Debug(ex);
                                            }
                                            decimal value = new decimal(resultOut);
                                            // Image columns store whatever GetImageByXmlDefine
                                            // returns for the value's string form, not the value
                                            // itself.
                                            if (tableInformation.HeadName.ContainsKey(fieldString) && tableInformation.HeadName[fieldString].IsImage)
                                            {
                                                dr[fieldString] = GetImageByXmlDefine(fieldString, value.ToString());
                                            }
                                            else
                                            {
                                                dr[fieldString] = value.ToString();
                                            }
                                        }
                                        else if (tableInformation.HeadName.ContainsKey(fieldString) && tableInformation.HeadName[fieldString].IsImage)
                                        {
                                            dr[fieldString] = GetImageByXmlDefine(fieldString, fieldInfo.FieldValue.ToString());
                                        }
                                        else
                                        {
                                            dr[fieldString] = fieldInfo.FieldValue;
                                        }
                                    }
                                    else if (tableInformation.HeadName.ContainsKey(fieldString) && tableInformation.HeadName[fieldString].IsImage)
                                    {
                                        dr[fieldString] = null;
                                    }
                                    else
                                    {
                                        dr[fieldString] = string.Empty;
                                    }

                                    //创建虚拟行的数据存储列
                                    if (isSortByKey() && sortDataTypeDic.ContainsKey(fieldInfo.FieldName))
                                    {
                                        string type = sortDataTypeDic[fieldInfo.FieldName];
                                        if (type == "number")
                                        {
                                            decimal value = 0;
                                            decimal.TryParse(dr[fieldString].ToString(), out value);
                                            dr[fieldString + "_number"] = value;
                                        }
                                    }
                                }
                            }

                            //计算公式
                            if (computeFieldDic != null && computeFieldDic.Count > 0)
                            {
                                foreach (string computeFieldName in computeFieldDic.Keys)
                                {
                                    ComputeField cf = computeFieldDic[computeFieldName];
                                    if (cf.Expression != null)
                                    {
                                        // Each {name} token in the expression is replaced by the
                                        // current value of that column in this row. For example,
                                        // "{Price}*{Qty}" with Price "10" and Qty "3" becomes
                                        // "10*3". The result is stored as text, not evaluated.
                                        // Unknown names become empty, and the lazy \S+? keeps
                                        // "{a}{b}" as two tokens.
                                        Regex re = new Regex("{\\S+?}");
                                        string calStr = cf.Expression;
                                        MatchCollection mc = re.Matches(cf.Expression);
                                        foreach (Match m in mc)
                                        {
                                            string str = m.Value;
                                            string key = string.Empty;
                                            if (str.Length > 2)
                                            {
                                                key = str.Substring(1, str.Length - 2);
                                            }
                                            string value = string.Empty;
                                            if (dr.Table.Columns.Contains(key) && dr[key] != null)
                                            {
                                                value = dr[key].ToString();
                                            }
                                            // Replace swaps every copy of the token at once, so a
                                            // token repeated in the expression is fully replaced
                                            // on its first match.
                                            calStr = calStr.Replace(str, value);
                                        }
                                        dr[computeFieldName] = calStr;
                                    }
                                }
                            }
                            DataRow findDataRow = null;
                            // Group tables not sorted by key match incoming rows by the detail
                            // keys; all other tables match by the primary keys.
                            if (tableInformation.IsGroupRow && !isSortByKey())
                            {
                                findDataRow = FindDRFromDT(dataTableDummy, detailPrimaryKeyList, dr);
                            }
                            else
                            {
                                findDataRow = FindDRFromDT(dataTableDummy, primaryKeyList, dr);
                            }
                            if (findDataRow != null)
                            {
                                // Overwriting the whole ItemArray also resets columns that this
                                // message did not carry back to the new row's defaults. Updated
                                // rows are not enqueued; only newly added rows go into
                                // m_toProcData.
                                findDataRow.ItemArray = dr.ItemArray;
                                WriteLogs("UpdateDGV 更新数据源dataTableDummy， eventid:" + ssMsgContainer.EventID + ", requestid:" + ssMsgContainer.RequestID + ", message:" + ssMsgContainer.ToString());
                            }
                            else
                            {
                                dataTableDummy.Rows.Add(dr);
                                m_toProcData.Enqueue(dr);
                                WriteLogs("UpdateDGV 增加数据源dataTableDummy， eventid:" + ssMsgContainer.EventID + ", requestid:" + ssMsgContainer.RequestID + ", message:" + ssMsgContainer.ToString());
                            }
                           

                        }
                    }

                    //播放数据通知声音
                    if (BaseForm.GetSystemDataHandler(m_guid) != null && BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice != null && BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice.Length > 0 && tableInformation.DataChangedSound != null && tableInformation.DataChangedSound.Length > 0)
                    {
                        // The sound plays on a thread-pool thread so the update path does not wait
                        // for it. It needs a system data handler, a sound device and a
                        // DataChangedSound that is not empty.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PlaySound), tableInformation.DataChangedSound);
                    }
                }
            }
            catch (Exception msg)
            {
                string pos = string.Empty;
                // For a CustomerDataGridView the log also names the layout, to locate which table
                // failed.
                if (this is CustomerDataGridView)
                {
                    CustomerDataGridView cdgv = (this as CustomerDataGridView);
                    pos = "LayName:" + cdgv.LayInformation.LayName + "; LayID:" + cdgv.LayInformation.LayID + ";";
                }
                if (pos != null && pos.Length > 0)
                {
                    log.Debug("UpdateDGV method. LayInfo: " + pos);
                }
                log.Debug("UpdateDGV method. request Id : " + ssMsgContainer.RequestID + ". Error Message :" + msg.Message.ToString()+ " StackStrace: "+msg.StackTrace);
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateDGV", msg);
            }
            finally
            {
                if (isRefreshRightNow)
                {
                    // The event is reset and then waited on for at most 100 ms; after the timeout
                    // the method goes on without an error.
                    waitCommandProcComplete.Reset();
                    waitCommandProcComplete.WaitOne(100, false);
                }
                // Runs on every call, whether the message matched, was a command or failed.
                ThreadUpdateDataSync();
            }
        }
        #region 表格数据变化的处理

        private delegate void UpdateGFRowDelegate(int flashCount, Dictionary<string, List<string>> dfDic);
        #endregion

        private delegate void UpdateDataToTableDelegate();



        /// <summary>
        /// 根据价格最小变动单位设置数值单元格的步长和小数位数
        /// </summary>
        private void DealPriceTick(string text, DataGridViewNumericUpDownCell nudCell)
        {
            // The step defaults to 1. When no tick is found, DecimalPlaces is left as it was.
            nudCell.Increment = (decimal)1;
            decimal tickMax = new decimal(0);
            //对以&分割的字符串
            if (text.Contains("&"))
            {
                // For text made of several parts joined by "&", "SP " or "SPC " prefixes are
                // stripped and the largest tick found is used. For example, parts with ticks 0.2
                // and 0.05 give an increment of 0.2.
                string[] texts = text.Split('&');
                if (texts != null && texts.Length > 0)
                {
                    foreach (string text1 in texts)
                    {
                        string tempText = text1;
                        if (text1.StartsWith("SP "))
                        {
                            tempText = text1.Substring(3);
                        }
                        else if (text1.StartsWith("SPC "))
                        {
                            tempText = text1.Substring(4);
                        }
                        tempText = tempText.Trim();
                        if (BaseForm.GetXmlHandler(m_guid).GetPriceTick() != null && BaseForm.GetXmlHandler(m_guid).GetPriceTick().ContainsKey(tempText))
                        {
                            PriceTick priceTick = BaseForm.GetXmlHandler(m_guid).GetPriceTick()[tempText];
                            decimal tick = priceTick.Tick;
                            if (tick > tickMax)
                            {
                                tickMax = tick;
                            }
                        }
                    }
                }
                if (tickMax != new decimal(0))
                {
                    nudCell.Increment = tickMax;
                    // Decimal places equal the number of characters after "." in the tick's string
                    // form. For example, 0.05 gives "0.05", so the dot is at index 1 and 4-1-1 = 2
                    // places. A decimal written with a trailing zero, such as 0.50, keeps it and
                    // also gives 2. A culture that formats with a comma gives 0 places.
                    int indexPoint = tickMax.ToString().IndexOf(".");
                    nudCell.DecimalPlaces = 0;
                    if (indexPoint != -1)
                    {
                        int length = tickMax.ToString().Length - indexPoint - 1;
                        nudCell.DecimalPlaces = length;
                    }
                }
            }
            else if (BaseForm.GetXmlHandler(m_guid).GetPriceTick() != null && BaseForm.GetXmlHandler(m_guid).GetPriceTick().ContainsKey(text))
            {
                // Text without "&" is looked up whole, with no prefix stripping.
                PriceTick priceTick = BaseForm.GetXmlHandler(m_guid).GetPriceTick()[text];
                tickMax = priceTick.Tick;
                nudCell.Increment = tickMax;
                int indexPoint = tickMax.ToString().IndexOf(".");
                nudCell.DecimalPlaces = 0;
                if (indexPoint != -1)
                {
                    int length = tickMax.ToString().Length - indexPoint - 1;
                    nudCell.DecimalPlaces = length;
                }
            }
        }
        
        public LuaTable GetDetailRowBySummaryKey(LuaTable primaryKeyLt)
        {
            
            // Locks on detailDT itself, so it waits for other code that locks the same table.
            lock (detailDT)
            {
                if (!isSortByKey())
                {
                    // Detail rows are returned only for group tables that are not sorted by key;
                    // every other case returns null.
                    if (tableInformation.IsGroupRow)//非group表主键和明细表主键相同
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (string key in primaryKeyLt.Keys)
                        {
                            if(primaryKeyList.Contains(key))
                            {
                                // Only Lua keys that are primary keys enter the filter, with
                                // single quotes doubled. For example, Code=X gives "Code = 'X' and
                                // ". Key names go into the expression unquoted.
                                sb.Append(string.Format(key + " = '{0}' and ", primaryKeyLt[key].ToString().Replace("'", "''")));
                            }
                        }
                        if(sb.Length>0)
                        {
                            // Cutting the last 4 characters drops the trailing "and " and leaves a
                            // harmless space, for example "Code = 'X' ".
                            string filter = sb.ToString().Substring(0,sb.Length-4);
                            DataRow[] drs = detailDT.Select(filter);
                            if(drs!=null&& drs.Length>0)
                            {
                                int i = 0;
                                Lua lua = BaseForm.GetDialogWorkSpace(m_guid).LuaTools.GetLuaVM();
                                // NewTable creates the global names "DetailTable", "TableRows" and
                                // "Row" on the shared Lua VM, replacing any earlier tables with
                                // those names. Earlier Row tables stay reachable through the
                                // TableRows entries that hold them.
                                lua.NewTable("DetailTable");
                                LuaTable clt = lua.GetTable("DetailTable");
                                lua.NewTable("TableRows");
                                LuaTable lt = lua.GetTable("TableRows");
                                foreach (DataRow dr in drs)
                                {
                                    lua.NewTable("Row");
                                    LuaTable dataLt = lua.GetTable("Row"); 
                                    foreach (string key in tableInformation.HeadName.Keys)
                                    {
                                        // detailDT must have a column for every header key, or the
                                        // indexer throws.
                                        dataLt[key] = dr[key]!=null? dr[key].ToString():string.Empty;
                                    }
                                    // Rows are indexed from 0, so the result is {Count = n, Data =
                                    // {[0] = row, ...}}, and each row holds every header field as
                                    // a string.
                                    lt[i] = dataLt;
                                    i++;
                                }
                                clt["Count"] = i;
                                clt["Data"] = lt;
                                return clt;
                            }
                        }
                    }
                }
                return null;
            }
        }
        public LuaTable GetAllDetailRow()
        {

            lock (detailDT)
            {
                if (!isSortByKey())
                {
                    if (tableInformation.IsGroupRow)//非group表主键和明细表主键相同
                    {
                        // Same table shape as GetDetailRowBySummaryKey, but covering every detail
                        // row. It returns null when detailDT is empty.
                        if (detailDT.Rows != null && detailDT.Rows.Count > 0)
                        {
                           
                            
                            int i = 0;
                            Lua lua = BaseForm.GetDialogWorkSpace(m_guid).LuaTools.GetLuaVM();
                            lua.NewTable("DetailTable");
                            LuaTable clt = lua.GetTable("DetailTable");
                            lua.NewTable("TableRows");
                            LuaTable lt = lua.GetTable("TableRows");
                            foreach (DataRow dr in detailDT.Rows)
                            {
                                lua.NewTable("Row");
                                LuaTable dataLt = lua.GetTable("Row"); 
                                foreach (string key in tableInformation.HeadName.Keys)
                                {
                                    dataLt[key] = dr[key] != null ? dr[key].ToString() : string.Empty;
                                }
                                lt[i] = dataLt;
                                i++;
                            }
                            clt["Count"] = i;
                            clt["Data"] = lt;
                            return clt;
                        }
                    }
                }
                return null;
            }
        }

        private string[] GetDisplyaAndDes(string text)
        {
            if (text == null)
            {
                text = string.Empty;
            }
            // Index 0 is the display text and index 1 is the tip; both default to the whole text.
            string[] newValues = new string[2] { text, text };
            if (tableInformation.TipTypeList.Contains(TipType.Description) || tableInformation.TipTypeList.Contains(TipType.Display))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // Parsing runs only when the tip types include Description or Display. For
                    // example, "display:[10.5], tips:[last price]" gives ["10.5", "last price"].
                    // The greedy groups stretch to the last "]" before ", tips" and at the end.
                    string info = @"display\s*:\s*\[(.*)\]\s*,\s*tips\s*:\s*\[(.*)\]";
                    if (Regex.IsMatch(text, info))
                    {
                        Match m = Regex.Match(text, info);
                        if (m.Groups.Count == 3)
                        {
                            newValues[0] = m.Groups[1].ToString();
                            newValues[1] = m.Groups[2].ToString();
                        }

                    }
                }
            }
            return newValues;

        }
        /// <summary>
        /// Holds a pair of DataRow references and has no behavior of its own.
        /// </summary>
        public class OldRowAndNewRow
        {
            public DataRow OldRow;
            public DataRow NewRow;
        }
        protected void WriteLogs(string textMsg)
        {
            // Only the write is gated; callers such as UpdateDGV still build their message strings
            // when logging is off.
            if (CallBackClass.IsNeedLogs)
            {
                log.Info(textMsg);
            }
        }
    }
}
