/*
 * Tracks which rows match configured flash and sound filters, then drives background flashing and
 * looping alarms from that state; it also looks up rows by key, builds data-table keys and
 * searches, and queues strategy messages. ProcessNeededUpdateGFRowDT and
 * ProcessNeededUpdateSFRowDT turn a data row into a '#'-joined key and record, in
 * neededUpdateGFRowDic or neededUpdateSFRowDic, the filter names that row currently matches.
 * Background threads started by initGlitterCellFilterThread and initSoundCellFilterThread poll
 * those dictionaries every 30 ms through copies taken under the same lock the writers hold. The
 * flash thread hands two paint passes per cycle to the UI thread, and the sound thread starts or
 * stops one player per filter name. Both loops run only while isThreadRunning is true, so it must
 * be set before either init method is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using System.Data;
using System.Drawing;
using StrategyMonitor.Server;
using System.Threading;
using System.Text;
using Pridedor.Liger.Utils.Queue;
using System.IO;
using System.Media;
using StrategyMonitor.SMGui.Utils;
using log4net;
using LuaInterface;
using LuaFrameWork.LocalLuaVM;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public partial class BaseDGV : DataGridView
    {
        /// <summary>
        /// 存储一行背景闪烁相关数据
        /// </summary>
        /// <param name="dr"></param>
        private void ProcessNeededUpdateGFRowDT(DataRow dr)
        {
            // With no flash filters configured there is nothing to record, so the call returns and
            // neededUpdateGFRowDic is left exactly as it was.
            if (tableInformation.GlitterCellFilter == null || tableInformation.GlitterCellFilter.Count == 0)
            {
                return;
            }
            // This key must equal the one GlitterTableByFilter and GetPrimaryKeyByDGVRow build
            // from grid cells, so the same list is chosen. Grouped tables that are not key-sorted
            // use detailPrimaryKeyList; all others use primaryKeyList. Each value is followed by
            // '#', so key values IF2406 and B give "IF2406#B#".
            StringBuilder sb = new StringBuilder();
            if (!isSortByKey() && this.TableInformation.IsGroupRow)
            {
                foreach (string primaryKey in detailPrimaryKeyList)
                {
                    // A key column missing from the grid or from the data row is skipped rather
                    // than written as an empty segment. The key therefore holds only fields both
                    // sides share, and a row with none of them yields the empty key.
                    if (this.Columns.Contains(primaryKey))
                    {
                        if (dr.Table.Columns.Contains(primaryKey))
                        {
                            // A DBNull field converts to an empty string, so that key column
                            // contributes just its '#' separator.
                            string value = (dr[primaryKey] != null) ? dr[primaryKey].ToString() : string.Empty;
                            sb.Append(value + "#");
                        }
                    }
                }


            }
            else
            {
                foreach (string primaryKey in primaryKeyList)
                {
                    if (this.Columns.Contains(primaryKey))
                    {
                        if (dr.Table.Columns.Contains(primaryKey))
                        {
                            string value = (dr[primaryKey] != null) ? dr[primaryKey].ToString() : string.Empty;
                            sb.Append(value + "#");
                        }
                    }
                }
            }
            
            // The lock is held for the whole filter loop. CopyDictionary locks the same
            // dictionary, so the flash thread sees either none or all of this row's changes.
            lock (neededUpdateGFRowDic)
            foreach (GlitterCellFilter gcf in TableInformation.GlitterCellFilter.Values)
            {
                // A matching filter adds its name to the row's list once. A filter that no longer
                // matches removes its name, and the row's entry is deleted when its list empties,
                // so rows without any active filter drop out of the dictionary.
                if (getFilterFlag(gcf.GlitterFilter, dr))
                {
                    if (neededUpdateGFRowDic.ContainsKey(sb.ToString()))
                    {
                        List<string> gfNameList = neededUpdateGFRowDic[sb.ToString()];
                        if (gfNameList != null)
                        {
                            if (!gfNameList.Contains(gcf.Name))
                            {
                                gfNameList.Add(gcf.Name);
                            }
                        }
                        else
                        {
                            // A key stored with a null list gets a fresh list holding this
                            // filter's name.
                            gfNameList = new List<string>();
                            gfNameList.Add(gcf.Name);
                            neededUpdateGFRowDic[sb.ToString()] = gfNameList;
                        }
                    }
                    else
                    {
                        List<string> gfNameList = new List<string>();
                        gfNameList.Add(gcf.Name);
                        neededUpdateGFRowDic[sb.ToString()] = gfNameList;
                    }
                }
                else
                {
                    if (neededUpdateGFRowDic.ContainsKey(sb.ToString()))
                    {
                        List<string> gfNameList = neededUpdateGFRowDic[sb.ToString()];
                        if (gfNameList != null)
                        {
                            if (gfNameList.Contains(gcf.Name))
                            {
                                gfNameList.Remove(gcf.Name);                                
                            }
                        }
                        if (gfNameList.Count == 0)
                        {
                            neededUpdateGFRowDic.Remove(sb.ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 存储一行声音报警相关数据
        /// </summary>
        /// <param name="dr"></param>
        private void ProcessNeededUpdateSFRowDT(DataRow dr)
        {
            // Does the same bookkeeping as the flash version, keyed the same way, but for sound
            // filters. executeSFRow merges the result into the set of sounds to play.
            if (tableInformation.SoundCellFilter == null || tableInformation.SoundCellFilter.Count == 0)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            // The list choice must match the flash and lookup keys, because every key-based
            // dictionary in the grid shares this '#'-joined format.
            if (!isSortByKey() && this.TableInformation.IsGroupRow)
            {
                foreach (string primaryKey in detailPrimaryKeyList)
                {
                    if (this.Columns.Contains(primaryKey))
                    {
                        if (dr.Table.Columns.Contains(primaryKey))
                        {
                            string value = (dr[primaryKey] != null) ? dr[primaryKey].ToString() : string.Empty;
                            sb.Append(value + "#");
                        }
                    }
                }


            }
            else
            {
                foreach (string primaryKey in primaryKeyList)
                {
                    if (this.Columns.Contains(primaryKey))
                    {
                        if (dr.Table.Columns.Contains(primaryKey))
                        {
                            string value = (dr[primaryKey] != null) ? dr[primaryKey].ToString() : string.Empty;
                            sb.Append(value + "#");
                        }
                    }
                }
            }

            // The writer holds the dictionary's own lock, which is the lock CopyDictionary takes
            // when the sound thread snapshots it.
            lock (neededUpdateSFRowDic)
            foreach (SoundCellFilter scf in TableInformation.SoundCellFilter.Values)
            {
                // A matching filter adds its name once, and a filter that no longer matches
                // removes it. When the last name goes, the key is removed and executeSFRow stops
                // that sound on its next pass.
                if (getFilterFlag(scf.SoundFilter, dr))
                {
                    if (neededUpdateSFRowDic.ContainsKey(sb.ToString()))
                    {
                        List<string> sfNameList = neededUpdateSFRowDic[sb.ToString()];
                        if (sfNameList != null)
                        {
                            if (!sfNameList.Contains(scf.Name))
                            {
                                sfNameList.Add(scf.Name);
                            }
                        }
                        else
                        {
                            sfNameList = new List<string>();
                            sfNameList.Add(scf.Name);
                            neededUpdateSFRowDic[sb.ToString()] = sfNameList;
                        }
                    }
                    else
                    {
                        List<string> sfNameList = new List<string>();
                        sfNameList.Add(scf.Name);
                        neededUpdateSFRowDic[sb.ToString()] = sfNameList;
                    }
                }
                else
                {
                    if (neededUpdateSFRowDic.ContainsKey(sb.ToString()))
                    {
                        List<string> sfNameList = neededUpdateSFRowDic[sb.ToString()];
                        if (sfNameList != null)
                        {
                            if (sfNameList.Contains(scf.Name))
                            {
                                sfNameList.Remove(scf.Name);
                            }
                        }
                        if (sfNameList.Count == 0)
                        {
                            neededUpdateSFRowDic.Remove(sb.ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 主要包含每一行数据需要进行背景变色且被过滤的处理
        /// 和单元格需要进行背景变色且被过滤的处理
        /// 对于声音处理没有在这处理，因为不会与其他线程共用数据，单独处理
        /// </summary>
        protected void initGlitterCellFilterThread()
        {
            // Whether the thread starts depends on GlitterCell having entries, not on
            // GlitterCellFilter. A table with no glitter cells therefore gets no flash thread.
            if (tableInformation.GlitterCell.Count > 0)
            {
                updateGFRowThread = new Thread(executeGFRow);
                // A background thread does not keep the process alive, so closing the application
                // needs no join.
                updateGFRowThread.IsBackground = true;
                updateGFRowThread.Start();
            }
        }
        /// <summary>
        /// 用来进行数据表中需要进行背景处理的相关数据
        /// 对于不需要处理的表不开启这一线程
        /// </summary>
        private void executeGFRow()
        {
            try
            {
                UpdateGFRowDelegate updateGFRowDelegate = new UpdateGFRowDelegate(GlitterTableByFilter);
                // Clearing isThreadRunning ends the loop after the current sleep or flash cycle.
                while (this.isThreadRunning)
                {
                    // While no row matches a filter, the thread only wakes every 30 ms to check
                    // again.
                    if (neededUpdateGFRowDic == null || neededUpdateGFRowDic.Count == 0)
                    {
                        Thread.Sleep(30);
                        continue;
                    }
                    // The displayed-row range is read here only as a quick check. With no visible
                    // rows, no paint passes are queued.
                    int firstFlashRowIndex = Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                    int lastFlashRowIndex = Rows.GetLastRow(DataGridViewElementStates.Displayed);
                    if (firstFlashRowIndex == -1 || lastFlashRowIndex == -1)
                    {
                        Thread.Sleep(30);
                        continue;
                    }
                    // flashCount takes the values 1 then 0. The odd pass paints the filter colours
                    // and the even pass restores defaults 200 ms later, so each cycle is one
                    // on-off flash lasting about 430 ms including the final 30 ms sleep.
                    int flashCount = 1;//闪烁两次
                                      
                    // One snapshot serves both passes, so the off pass restores exactly the rows
                    // the on pass painted even if rows match or unmatch in between.
                    Dictionary<string, List<string>> copyDic = CopyDictionary(neededUpdateGFRowDic);
                    while (flashCount >= 0)
                    {
                        // BeginInvoke queues the paint on the form's UI thread and returns
                        // immediately. The sleep that follows is what spaces the two passes.
                        BaseForm.GetDialogWorkSpace(m_guid).FormInstance.BeginInvoke(updateGFRowDelegate, new object[] {flashCount,copyDic});
                        flashCount--;
                        Thread.Sleep(200);
                    }
                    // The reference to copyDic is dropped here; queued paints keep the snapshot intact.
                    copyDic = null;
                    Thread.Sleep(30);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop permanently. It is logged, and the thread then
                // exits.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "executeGFRow", ex);
            }
        }
        /// <summary>
        /// 背景闪烁的处理，用UI线程做的
        /// 防止异步调用，做预留处理
        /// </summary>
        /// <param name="flashCount"></param>
        private void GlitterTableByFilter(int flashCount, Dictionary<string, List<string>> copyDic)
        {
            try
            {
                // This runs on the UI thread and repaints only the rows currently displayed. Rows
                // scrolled out of view are not touched in this pass.
                int firstFlashRowIndex = Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                int lastFlashRowIndex = Rows.GetLastRow(DataGridViewElementStates.Displayed);
            
            
                for (int rowIndex = firstFlashRowIndex; rowIndex <= lastFlashRowIndex; ++rowIndex)
                {
                    // When no row is displayed, both ends are -1 and the loop runs once with -1.
                    // This guard skips that index, as well as any index beyond Rows.
                    if (rowIndex < 0 || rowIndex > Rows.Count - 1)
                    {
                        continue;
                    }
                    DataGridViewRow row = Rows[rowIndex];
                    if (row != null && row.Visible == true)
                    {
                        StringBuilder sb = new StringBuilder();
                        // The same list rule applies as when the key was recorded. Here only grid
                        // columns are checked, so the two keys agree when every key column exists
                        // in both the grid and the data row.
                        if (!isSortByKey() && this.TableInformation.IsGroupRow)
                        {
                            foreach (string primaryKey in detailPrimaryKeyList)
                            {
                                if (this.Columns.Contains(primaryKey))
                                {
                                    string value = row.Cells[primaryKey].Value != null ? row.Cells[primaryKey].Value.ToString() : string.Empty;
                                    sb.Append(value + "#");
                                }
                            }

                            
                        }
                        else
                        {
                            foreach (string primaryKey in primaryKeyList)
                            {
                                if (this.Columns.Contains(primaryKey))
                                {
                                    string value = row.Cells[primaryKey].Value != null ? row.Cells[primaryKey].Value.ToString() : string.Empty;
                                    sb.Append(value + "#");
                                }
                            }
                        }
                        // Rows whose key is absent from the snapshot keep their current styles.
                        if (copyDic.ContainsKey(sb.ToString()))
                        {
                            List<string> nameList = copyDic[sb.ToString()];
                            if (nameList != null && nameList.Count > 0)
                            {
                                foreach (string name in nameList)
                                {
                                    GlitterCellFilter gcf = tableInformation.GlitterCellFilter[name];
                                    // A filter without a GlitterField flashes every cell of the
                                    // row. Otherwise, only the ';'-separated columns listed in
                                    // GlitterField are flashed.
                                    if (gcf.GlitterField == null || gcf.GlitterField.Length == 0)
                                    {
                                        // On the odd pass, a filter colour equal to Color.Empty
                                        // leaves that property unchanged, so a filter can flash
                                        // the text alone or the background alone.
                                        if (flashCount % 2 == 1)
                                        {
                                            foreach (DataGridViewCell cell in row.Cells)
                                            {
                                               
                                                if (gcf.GlitterBgColor != Color.Empty)
                                                {
                                                
                                                    cell.Style.BackColor = gcf.GlitterBgColor;
                                                    // SelectedBackReverseColor decides whether selected
                                                    // cells show the inverse of the flash colour or the
                                                    // same colour.
                                                    if (TableInformation.SelectedBackReverseColor)
                                                    {
                                                        cell.Style.SelectionBackColor = DTSTools.GetReverseColor(gcf.GlitterBgColor);
                                                    }
                                                    else
                                                    {
                                                        cell.Style.SelectionBackColor = gcf.GlitterBgColor;
                                                    }
                                                }
                                                if (gcf.GlitterTextColor != Color.Empty)
                                                {
                                                    cell.Style.ForeColor = gcf.GlitterTextColor;
                                                    
                                                }
                                                

                                            }
                                        }
                                        else
                                        {
                                            // The even pass restores defaults. When an alternating
                                            // back colour is set, odd row indices take it and even
                                            // ones take RowsDefaultCellStyle; for example, row 3
                                            // gets the alternating colour and row 4 the normal
                                            // one.
                                            foreach (DataGridViewCell cell in row.Cells)
                                            {
                                                cell.Style.SelectionBackColor = this.RowTemplate.DefaultCellStyle.SelectionBackColor;
                                                if (this.AlternatingRowsDefaultCellStyle.BackColor != Color.Empty)
                                                {
                                                    if (rowIndex % 2 == 1)
                                                    {
                                                        cell.Style.BackColor = this.AlternatingRowsDefaultCellStyle.BackColor;
                                                    }
                                                    else
                                                    {
                                                        cell.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                                    }

                                                }
                                                else
                                                {
                                                    cell.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                                }
                                                cell.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                                
                                                
                                            }
                                        }
                                        // Moves on to the next filter name, skipping the
                                        // per-column branch that follows.
                                        continue;
                                    }

                                    // Empty entries are dropped, so "Price;;Qty;" yields two
                                    // fields. A field that is not a grid column is ignored.
                                    string[] fieldArray = gcf.GlitterField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (fieldArray != null && fieldArray.Length > 0)
                                    {
                                        foreach (string field in fieldArray)
                                        {
                                            if (this.Columns.Contains(field))
                                            {
                                                // In the listed columns, only CustomerGlitterCell
                                                // cells are flashed, and cells of any other type are
                                                // left alone.
                                                if (row.Cells[field] is CustomerGlitterCell)
                                                {
                                                    CustomerGlitterCell cgc = row.Cells[field] as CustomerGlitterCell;
                                                    if (flashCount % 2 == 1)
                                                    {
                                                        if (gcf.GlitterBgColor != Color.Empty)
                                                        {
                                                            cgc.Style.BackColor = gcf.GlitterBgColor;
                                                            if (TableInformation.SelectedBackReverseColor)
                                                            {
                                                                cgc.Style.SelectionBackColor = DTSTools.GetReverseColor(gcf.GlitterBgColor);
                                                            }
                                                            else
                                                            {
                                                                cgc.Style.SelectionBackColor = gcf.GlitterBgColor;
                                                            }
                                                        }
                                                        if (gcf.GlitterTextColor != Color.Empty)
                                                        {

                                                            cgc.Style.ForeColor = gcf.GlitterTextColor;
                                                        }
                                                        // FontGlitterFlag is set only on the on pass.
                                                        cgc.FontGlitterFlag = true;

                                                    }
                                                    else
                                                    {
                                                        if (this.AlternatingRowsDefaultCellStyle.BackColor != Color.Empty)
                                                        {
                                                            if (rowIndex % 2 == 1)
                                                            {
                                                                cgc.Style.BackColor = this.AlternatingRowsDefaultCellStyle.BackColor;
                                                            }
                                                            else
                                                            {
                                                                cgc.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            cgc.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                                        }
                                                        cgc.Style.SelectionBackColor = this.RowTemplate.DefaultCellStyle.SelectionBackColor;
                                                        // On the off pass, the text colour returns to the
                                                        // field's last price direction rather than a plain
                                                        // default. An upDownDic value of 1 gives UpColor and
                                                        // -1 gives DownColor; any other value, or a missing
                                                        // entry, gives RowsDefaultCellStyle.ForeColor.
                                                        string primaryKeyValue = GetPrimaryKeyByDGVRow(row);
                                                        if (upDownDic.ContainsKey(primaryKeyValue))
                                                        {
                                                            if (upDownDic[primaryKeyValue].ContainsKey(field))
                                                            {
                                                                int ud = upDownDic[primaryKeyValue][field];
                                                                if (ud == 1)
                                                                {
                                                                    cgc.Style.ForeColor = this.tableInformation.GlitterCell[field].UpColor;
                                                                }
                                                                else if (ud == -1)
                                                                {
                                                                    cgc.Style.ForeColor = this.tableInformation.GlitterCell[field].DownColor;
                                                                }
                                                                else
                                                                {
                                                                    cgc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                cgc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            cgc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure in a pass is logged and ends that pass, which can leave some rows
                // painted and others not.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "GlitterTableByFilter", ex);
            }
           
        }

        /// <summary>
        /// Deep-copies the dictionary under its own lock, so callers can iterate the result freely
        /// while writers keep updating the original. Keys with a null list are left out. A null or
        /// empty source yields an empty dictionary, never null.
        /// </summary>
        private Dictionary<string, List<string>> CopyDictionary(Dictionary<string, List<string>> originalDic)
        {
            Dictionary<string, List<string>> copyDic = new Dictionary<string, List<string>>();
            if (originalDic != null && originalDic.Count > 0)
            {
                lock (originalDic)
                foreach (string original in originalDic.Keys)
                {
                    if (originalDic[original] != null)
                    {
                        copyDic[original] = new List<string>(originalDic[original]);
                    }
                }
            }
            return copyDic;
        }
        /// <summary>
        /// 蜂鸣
        /// </summary>
        private void Beep()
        {
            // Plays a high-then-low tone pair each round until isBeep is cleared. Console.Beep
            // blocks for each tone, so one round takes about 330 ms (80 + 100 + 150), and a stop
            // takes effect within one round.
            while (isBeep)
            {
                Console.Beep(2000, 80);
                Thread.Sleep(100);
                Console.Beep(1200, 150);
            }
        }

        /// <summary>
        /// 声音处理
        /// </summary>
        /// 
        protected void initSoundCellFilterThread()
        {
            // The thread starts only when SoundCellDic has entries, although the sounds it plays
            // are looked up in SoundCellFilter.
            if (tableInformation.SoundCellDic != null && tableInformation.SoundCellDic.Count > 0)
            {
                updateSFRowThread = new Thread(executeSFRow);
                updateSFRowThread.IsBackground = true;
                updateSFRowThread.Start();
            }
        }
        private void executeSFRow()
        {
           
            try
            {
                WaitCallback playSoundCallBack = new WaitCallback(PlaySound);
                while (this.isThreadRunning)
                {
                    //重新组合一个声音需要播放的列表
                    List<string> nameList = new List<string>();
                    // Each pass merges every row's filter names into one distinct list, so a
                    // filter matched by many rows is treated as a single sound.
                    Dictionary<string, List<string>> copyDic = CopyDictionary(neededUpdateSFRowDic);

                    foreach (string key in copyDic.Keys)
                    {
                        List<string> tempList = copyDic[key];
                        foreach (string name in tempList)
                        {
                            if (!nameList.Contains(name))
                            {
                                nameList.Add(name);
                            }
                        }
                    }
                    //现有的这个列表的内容，用文件进行播放循环播放
                    foreach (string fileName in nameList)
                    {
                        // existWarningSoundList holds the filters currently playing. Only names
                        // not yet in it are started, so a sound already looping is not restarted
                        // every 30 ms.
                        if (!existWarningSoundList.Contains(fileName))
                        {
                            PlayAudioFile(tableInformation.SoundCellFilter[fileName], true);
                            existWarningSoundList.Add(fileName);
                        }
                    }
                    // Names no longer matched by any row are collected first and removed
                    // afterwards, because removing from existWarningSoundList while enumerating it
                    // would throw.
                    List<string> tempExistSoundList = new List<string>();
                    foreach (string existFileName in existWarningSoundList)
                    {
                        if (!nameList.Contains(existFileName))
                        {
                            tempExistSoundList.Add(existFileName);
                        }
                    }
                    foreach (string otherFileName in tempExistSoundList)
                    {
                        PlayAudioFile(tableInformation.SoundCellFilter[otherFileName], false);
                        existWarningSoundList.Remove(otherFileName);
                    }
                    nameList.Clear();
                    copyDic.Clear();


                    // The lists are rebuilt from a fresh snapshot on each pass, so sounds follow
                    // row changes within roughly 30 ms.
                    Thread.Sleep(30);
                }
            }
            catch (Exception ex)
            {

                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "executeSFRow", ex);
            }

        }

        /// <summary>
        /// 发出声音，播放声音
        /// </summary>
        /// <param name="tagret">文件名</param>
        protected void PlaySound(object tagret)
        {
            // Plays nothing unless the system data handler exists and its isDataChangeSound flag
            // is on.
            if (BaseForm.GetSystemDataHandler(m_guid) == null || BaseForm.GetSystemDataHandler(m_guid).isDataChangeSound == false)
            {
                return;
            }

            // SoundDevice picks the output, compared without regard to case. SOUNDCARD plays a
            // file through the shared player, and PCSPEAKER uses Console.Beep.
            if (BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice != null && BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice.ToUpper().Equals("SOUNDCARD"))//"PCSPEAKER","SOUNDCARD"
            {

                string fileName = string.Empty;
                if (tagret != null)
                {
                    if (tagret.ToString().Length > 0)
                    {
                        fileName = tagret.ToString();
                    }
                }
                // A name without ":\" is treated as relative to the application folder; for
                // example, "alarm.wav" becomes StartupPath + "\alarm.wav".
                if (!fileName.Contains(":\\"))
                {
                    fileName = Application.StartupPath + "\\" + fileName;

                }

                player.SoundLocation = fileName;

                if (File.Exists(fileName))
                {
                    try
                    {
                        // SoundPlayer.Play loads the file and plays it asynchronously, so this
                        // call does not wait for the sound to finish.
                        player.Play();
                    }
                    catch (Exception ex)
                    {

                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "PlaySound", ex);
                    }
                }
            }
            else
            {
                // With PCSPEAKER and a table sound other than BEEP, the target decides what
                // happens. Only a target of "beep" (trimmed, any case) sounds, and the method
                // returns either way.
                if (BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice != null && BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice.ToUpper().Equals("PCSPEAKER"))
                {
                    if (this.tableInformation.DataChangedSound == null || !this.tableInformation.DataChangedSound.ToUpper().Equals("BEEP"))
                    {
                        string tempSoundFile = string.Empty;
                        if (tagret != null)
                        {
                            if (tagret.ToString().Length > 0)
                            {
                                tempSoundFile = tagret.ToString().Trim();
                            }
                        }
                        if (tempSoundFile.ToUpper() == "BEEP")
                        {
                            Console.Beep(2000, 80);
                            Thread.Sleep(100);
                            Console.Beep(1200, 150);
                        }
                        return;
                    }
                }

                // This is reached with PCSPEAKER only when the table sound is BEEP, and it plays a
                // three-tone pattern whatever the target is. Any other SoundDevice value plays
                // nothing at all.
                if (BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice != null && BaseForm.GetSingleXmlPart(m_guid).WorkSpacePart.SoundDevice.ToUpper().Equals("PCSPEAKER"))//"PCSPEAKER","SOUNDCARD"
                {
                    if (this.tableInformation.DataChangedSound != null && this.tableInformation.DataChangedSound.ToUpper().Equals("BEEP"))
                    {
                        Console.Beep(2000, 80);
                        Thread.Sleep(100);
                        Console.Beep(1200, 150);
                        Thread.Sleep(60);
                        Console.Beep(2000, 80);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the names of beep-type sound filters that are currently active. isBeep stays true
        /// while this list has any entry, so stopping one filter does not silence another.
        /// </summary>
        private readonly List<string> activeBeepFilterNames = new List<string>();

        /// <summary>
        /// Starts or stops the looping alarm for one filter. Nothing happens when the system data
        /// handler or the filter's AudioFile is missing.
        /// </summary>
        private void PlayAudioFile(SoundCellFilter scf, bool isStart)
        {
            if (BaseForm.GetSystemDataHandler(m_guid) != null && scf.AudioFile != null)
            {
                // The file name "beep" (any case) means a speaker loop on its own background
                // thread, not a file. The stop path clears isBeep, which every running Beep
                // loop polls, once no beep filter is still playing.
                if (scf.AudioFile.ToLower() == "beep")
                {
                    if (isStart)
                    {
                        if (!activeBeepFilterNames.Contains(scf.Name))
                        {
                            activeBeepFilterNames.Add(scf.Name);
                        }
                        isBeep = true;
                        Thread thread = new Thread(Beep);
                        thread.IsBackground = true;
                        thread.Start();
                        
                    }
                    else
                    {
                        activeBeepFilterNames.Remove(scf.Name);
                        isBeep = activeBeepFilterNames.Count > 0;
                    }
                    return;
                }
                    
                string fileName = string.Empty;
                if (scf.AudioFile != null)
                {
                    if (scf.AudioFile.ToString().Length > 0)
                    {
                        fileName = scf.AudioFile.ToString();
                    }
                }
                
                // Relative names resolve against the application folder, as in PlaySound.
                if (!fileName.Contains(":\\"))
                {
                    fileName = Application.StartupPath + "\\" + fileName;
                }

                // The player work runs only when the resolved file exists.
                if (File.Exists(fileName))
                {
                    try
                    {
                        SoundPlayer sp = null;
                        // spDic keeps one SoundPlayer per filter name. A start with no stored
                        // player creates one for this file and loops it. A stop that finds a
                        // stored player stops it, disposes it and removes it, so the next start
                        // builds a fresh player.
                        if (spDic.ContainsKey(scf.Name))
                        {
                            sp = spDic[scf.Name];
                            if (!isStart)
                            {
                                sp.Stop();
                                sp.Dispose();
                                spDic.Remove(scf.Name);
                            }
                        }
                        else
                        {
                            sp = new SoundPlayer();
                            sp.SoundLocation = fileName;
                            spDic[scf.Name] = sp;
                            if (isStart)
                            {
                                sp.PlayLooping();
                            }
                        }
                        
                        
                        
                    }
                    catch (Exception ex)
                    {

                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "PlaySound", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the grid row whose GetPrimaryKeyByDGVRow key equals primaryKey, using dataDic as
        /// a cache. A cached null marks a key that an earlier lookup failed to find.
        /// </summary>
        public DataGridViewRow GetDGVRowByPrimaryKey(string primaryKey, bool forceGetDGVRowflag)
        {
            try
            {
                if (primaryKey == null || primaryKey == string.Empty)
                {
                    return null;
                }
                bool isDicRefreshed = false;
                // Only the first cached row is sampled. An Index of -1 means that row has left the
                // grid, which is taken as a sign the grid was rebuilt, so the whole cache is
                // refilled from Rows.
                if (dataDic != null && dataDic.Count > 0)
                {
                    foreach (DataGridViewRow tempRow in dataDic.Values)
                    {
                        if (tempRow != null && tempRow.Index == -1)
                        {
                            isDicRefreshed = true;
                        }
                        break;
                    }
                }
                if (isDicRefreshed)
                {
                    
                    
                    dataDic.Clear();
                    
                    foreach (DataGridViewRow row in Rows)
                    {
                        string key = GetPrimaryKeyByDGVRow(row);
                        dataDic[key] = row;
                    }

                    
                }


                // Three outcomes follow: a live cached row is returned, a stale one triggers a
                // rescan, and a missing key is cached as null.
                if (dataDic.ContainsKey(primaryKey))
                {
                    DataGridViewRow tempRow = dataDic[primaryKey];
                    if (tempRow != null)
                    {
                        // The requested row has been detached from the grid. Every current row is
                        // re-indexed, and the key is looked up again.
                        if (tempRow.Index == -1)
                        {
                            dataDic.Remove(primaryKey);
                            foreach (DataGridViewRow row in Rows)
                            {
                                string key = GetPrimaryKeyByDGVRow(row);
                                dataDic[key] = row;
                            }
                            if (dataDic.ContainsKey(primaryKey))
                            {
                                return dataDic[primaryKey];
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return tempRow;
                        }
                        
                    }
                    else
                    {
                        // A cached null means an earlier miss. With forceGetDGVRowflag set, the
                        // rows are scanned again and other null entries are filled along the way;
                        // without it, null is returned with no scan.
                        if (forceGetDGVRowflag)
                        {
                            DataGridViewRow cRow = this.CurrentRow;

                            foreach (DataGridViewRow row in Rows)
                            {
                                string key = GetPrimaryKeyByDGVRow(row);
                                if (dataDic.ContainsKey(key))
                                {
                                    if (dataDic[key] == null)
                                    {
                                        dataDic[key] = row;
                                    }
                                }

                                if (key.Equals(primaryKey))
                                {
                                    dataDic[primaryKey] = row;
                                    return row;
                                }
                            }
                            return null;//如果循环结束未发现匹配的行，返回空。
                        }
                        else
                        {
                            dataDic[primaryKey] = null;
                            return null;
                        }
                        
                    }
                }
                else
                {
                    // An unknown key is cached as null, so later calls without the force flag
                    // answer at once.
                    dataDic[primaryKey] = null;
                    return null;
                }


            }
            catch (System.Exception ex)
            {
                // Errors are logged, and the method falls through to return null.
                log.Error(ex);
            }

            return null;//没有找到，返回空
        }

        /// <summary>
        /// Finds the DataTable row whose primary key equals conditionDR's values for keyList.
        /// Search arrays are reused from pools in m_Buffer4FindDRInDTDic, one pool per key count,
        /// so no array is allocated per call.
        /// </summary>
        protected System.Data.DataRow FindDRFromDT(DataTable dt, List<string> keyList, DataRow conditionDR)
        {
            if (keyList != null && keyList.Count > 0)
            {
                int keyLength = keyList.Count;
                object[] findConditionArr=null ;
                // The first call for a given key count creates a pool of five arrays. Later calls
                // take one from the pool, adding a new array when the pool is empty.
                if (!m_Buffer4FindDRInDTDic.ContainsKey(keyLength))
                {
                    lock (m_Buffer4FindDRInDTDic)
                    {
                        m_Buffer4FindDRInDTDic[keyLength] = new Queue<object[]>();
                        for (int i = 0; i < 5; i++)
                        {
                            m_Buffer4FindDRInDTDic[keyLength].Enqueue(new object[keyLength]);
                        }
                        findConditionArr = m_Buffer4FindDRInDTDic[keyLength].Dequeue();
                    }

                    
                }
                else if (m_Buffer4FindDRInDTDic[keyLength].Count > 0)
                {
                    findConditionArr = m_Buffer4FindDRInDTDic[keyLength].Dequeue();
                }
                else
                {
                    lock (m_Buffer4FindDRInDTDic)
                    {
                        m_Buffer4FindDRInDTDic[keyLength].Enqueue(new object[keyLength]);
                    }
                    findConditionArr = m_Buffer4FindDRInDTDic[keyLength].Dequeue();
                }

                

                // Values are placed in keyList order, which must match the column order of
                // dt.PrimaryKey; SetDataTablePrimaryKey builds it in that same order from a list.
                for (int i = 0; i < keyList.Count; i++)
                {
                    findConditionArr[i] = conditionDR[keyList[i]];
                }
                
                // Rows.Find requires dt.PrimaryKey to be set, and it returns null when no row
                // matches.
                DataRow conditionDataRow = dt.Rows.Find(findConditionArr);
                // The array goes back to its pool after the search, and the next caller overwrites
                // its values.
                m_Buffer4FindDRInDTDic[keyLength].Enqueue(findConditionArr);
                return conditionDataRow;
            }


            // A null or empty keyList gives null without searching.
            return null;
        }

        /// <summary>
        /// Uses the same cache pattern as GetDGVRowByPrimaryKey, over summaryRowDic. Only rows
        /// passing the IsRowSummary action filter are indexed, and the key always comes from
        /// primaryKeyList, never from the detail keys.
        /// </summary>
        private DataGridViewRow GetSummaryRow(string primaryKey)
        {
            bool isDicRefreshed = false;
            // As in the row lookup, only the first cached entry is sampled to decide whether the
            // grid was rebuilt.
            if (summaryRowDic != null && summaryRowDic.Count > 0)
            {
                foreach (DataGridViewRow tempRow in summaryRowDic.Values)
                {
                    if (tempRow != null && tempRow.Index == -1)
                    {
                        isDicRefreshed = true;
                    }
                    break;
                }
            }
            if (isDicRefreshed)
            {
                summaryRowDic.Clear();

                foreach (DataGridViewRow row in this.Rows)
                {
                    bool rowFilterResult = GetActionFilterResult(tableInformation.IsRowSummary, row);

                    if (rowFilterResult)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (string primaryKey2 in primaryKeyList)
                        {
                            if (this.Columns.Contains(primaryKey2))
                            {
                                string value = row.Cells[primaryKey2].Value != null ? row.Cells[primaryKey2].Value.ToString() : string.Empty;
                                sb.Append(value + "#");
                            }

                        }
                        string key = sb.ToString();
                        summaryRowDic[key] = row;

                    }


                }
            }
            if (summaryRowDic.ContainsKey(primaryKey))
            {
                DataGridViewRow tempRow =summaryRowDic[primaryKey];
                if (tempRow != null)
                {
                    // The cached summary row was detached, so the filtered rows are re-indexed and
                    // the key is tried again.
                    if (tempRow.Index == -1)
                    {
                        summaryRowDic.Remove(primaryKey);

                        foreach (DataGridViewRow row in this.Rows)
                        {
                            bool rowFilterResult = GetActionFilterResult(tableInformation.IsRowSummary, row);

                            if (rowFilterResult)
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (string primaryKey2 in primaryKeyList)
                                {
                                    if (this.Columns.Contains(primaryKey2))
                                    {
                                        string value = row.Cells[primaryKey2].Value != null ? row.Cells[primaryKey2].Value.ToString() : string.Empty;
                                        sb.Append(value + "#");
                                    }

                                }
                                string key = sb.ToString();
                                summaryRowDic[key] = row;

                            }


                        }

                        if (summaryRowDic.ContainsKey(primaryKey))
                        {
                            return summaryRowDic[primaryKey];
                        }
                        else
                        {
                            return null;
                        }

                    }
                    else
                    {
                        return tempRow;
                    }

                }
                else
                {
                    // Unlike the row lookup, a cached null always triggers a scan, which also
                    // fills any other null entries it passes.
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        bool rowFilterResult = GetActionFilterResult(tableInformation.IsRowSummary, row);

                        if (rowFilterResult)
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (string primaryKey2 in primaryKeyList)
                            {
                                if (this.Columns.Contains(primaryKey2))
                                {
                                    string value = row.Cells[primaryKey2].Value != null ? row.Cells[primaryKey2].Value.ToString() : string.Empty;
                                    sb.Append(value + "#");
                                }

                            }
                            string key = sb.ToString();
                            if (summaryRowDic.ContainsKey(key))
                            {
                                if (summaryRowDic[key] == null)
                                {
                                    summaryRowDic[key] = row;
                                }
                            }

                            if (key.Equals(primaryKey))
                            {
                                summaryRowDic[primaryKey] = row;
                                return row;
                            }
                        }
                    }
                    return null;//如果循环结束未发现匹配的行，返回空。
                }


               
            }
            // Keys never seen before are cached as null, and null is returned.
            summaryRowDic[primaryKey] = null;
            return null;//没有找到，返回空

           
        }
        /// <summary>
        /// 清空内部数据
        /// </summary>
        public void ClearTable()
        {
            // When the table is not key-sorted, the grid rows are cleared directly, along with the
            // summary and detail tables for grouped tables. Key-sorted tables clear commonDT
            // instead, under commonDTLockObj.
            if (!isSortByKey())
            {
                this.Rows.Clear();
                if (this.tableInformation.IsGroupRow)
                {
                    summaryDT.Clear();
                    detailDT.Clear();
                }
            }
            else
            {
                lock (commonDTLockObj)
                {
                    commonDT.Clear();
                }
            }
           
        }
        /// <summary>
        /// 是否以主键排序
        /// </summary>
        /// <returns></returns>
        public bool isSortByKey()
        {
            // Any InsertRowType other than TOP, NORMAL or BOTTOM (case-insensitive), null
            // included, counts as key-sorted. For example, "top" gives false, while "KEY" or null
            // gives true.
            if (tableInformation.InsertRowType == null ||
                (tableInformation.InsertRowType.ToUpper() != "TOP" &&
                    tableInformation.InsertRowType.ToUpper() != "NORMAL" &&
                    tableInformation.InsertRowType.ToUpper() != "BOTTOM")
               )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加虚拟的数据列，数据集合要求
        /// </summary>
        private void setDataTableDummy(ref DataTable dataTable, String columnName, Type dataType)
        {
            // The column's name and caption are both columnName. DataColumnCollection.Add throws
            // if a column with that name already exists.
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = dataType;
            dataColumn.Caption = columnName;
            dataColumn.ColumnName = columnName;
            dataTable.Columns.Add(dataColumn);
        }
        /// <summary>
        /// 设置数据表中的主键
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="keyList"></param>
        protected void SetDataTablePrimaryKey(DataTable dt, List<string> keyList)
        {
            if (keyList != null && keyList.Count > 0)
            {
                // Primary-key columns follow keyList order, and FindDRFromDT must supply its
                // search values in that same order.
                DataColumn[] primaryKeyArray = new DataColumn[keyList.Count];
                int index = 0;
                foreach (string key in keyList)
                {
                    primaryKeyArray[index] = dt.Columns[key];
                    index++;
                }
                dt.PrimaryKey = primaryKeyArray;
            }

        }
        /// <summary>
        /// 通过行数据找到对应的主键值
        /// 需要保证行数据在主键范围内有数据存在
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetPrimaryKeyByDGVRow(DataGridViewRow row)
        {
            // Builds the same '#'-joined key used by the flash and sound dictionaries, upDownDic
            // and dataDic. A null or DBNull cell value contributes an empty segment before its
            // '#'.
            StringBuilder sb = new StringBuilder();
            if (!isSortByKey() && this.TableInformation.IsGroupRow)
            {
                foreach (string primaryKey in detailPrimaryKeyList)
                {
                    if (this.Columns.Contains(primaryKey))
                    {
                        string value = row.Cells[primaryKey].Value != null ? row.Cells[primaryKey].Value.ToString() : string.Empty;
                        sb.Append(value + "#");
                    }
                }

                
            }
            else
            {
                foreach (string primaryKey in primaryKeyList)
                {
                    if (this.Columns.Contains(primaryKey))
                    {
                        string value = row.Cells[primaryKey].Value != null ? row.Cells[primaryKey].Value.ToString() : string.Empty;
                        sb.Append(value + "#");
                    }
                }
                
            }


            return sb.ToString();
        }

        protected bool CheckDataMatch(int callBackRequestID)
        {
            // A request ID of 0 always matches. The run mode is fetched once and kept in
            // m_StrategyRunMode. Only in DTSServerRunSS mode outside preview is a callback
            // rejected, when its ID differs from requestID or has no entry in
            // CallBackClass.EventFieldInfoDic.
            if (callBackRequestID == 0)
            {
                return true;
            }
            if (m_StrategyRunMode == StrategyRunMode.None)
            {
                m_StrategyRunMode = BaseForm.GetDialogWorkSpace(m_guid).FormInstance.GetSystemDataHandler().StrategyRunMode;
            }
            if (m_StrategyRunMode == StrategyRunMode.DTSServerRunSS && (callBackRequestID != requestID || !CallBackClass.EventFieldInfoDic.ContainsKey(callBackRequestID)) && !BaseForm.Preview_Flag)
            {
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// 信号交易时，所有的表将会收到相同的消息。
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public virtual void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {

        }
        public virtual void DealWithSSEventMessage(SSMessageContainer ssMsgContainer)
        {

        }
        /// <summary>
        /// 信号交易时，所有的表将会收到相同的消息。
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        protected void OnSSEventMessage_Sub(SSMessageContainer ssMsgContainer)
        {
            // Pairs this grid with the message so that DispatchMsg can later route it to this
            // grid's DealWithSSEventMessage. The lock guards the shared queue when several callers
            // enqueue at once.
            lock (m_SSMessageThreadQueue)
            {
                m_SSMessageThreadQueue.Enqueue(new object[] { this, ssMsgContainer });
            }
        }

        private static void DispatchMsg(object[] objs)
        {
            // Expects the array built by OnSSEventMessage_Sub, with the grid first and the message
            // second.
            if (objs.Length > 0)
            {
                BaseDGV tBdgv = (BaseDGV)objs[0];
                SSMessageContainer tssMsgContainer = (SSMessageContainer)objs[1];
                tBdgv.DealWithSSEventMessage(tssMsgContainer);
            }
        }
        public Image GetImageByXmlDefine(string columnName, string xmlName)
        {
            // The cache key joins the column and image names with '|'; for example, "Status" and
            // "ok" give "Status|ok". Only successful loads are cached, so a missing file is
            // searched for again on the next call.
            string cacheKey = columnName + "|" + xmlName;
            if (imageCache.ContainsKey(cacheKey))
            {
                return imageCache[cacheKey];
            }

            Image image = null;
            if (tableInformation.HeadName.ContainsKey(columnName))
            {
                HeadName hn = tableInformation.HeadName[columnName];
                if (hn.ImageDic.ContainsKey(xmlName))
                {
                    string imagePath = hn.ImageDic[xmlName].Url;
                    try
                    {
                        // The path is tried relative to the application folder first, then as
                        // given.
                        if (System.IO.File.Exists(Application.StartupPath + "\\" + imagePath))
                        {
                            // Image.FromFile keeps the file open while the image exists, and
                            // cached images are held for as long as imageCache keeps them.
                            image = Image.FromFile(Application.StartupPath + "\\" + imagePath);
                        }
                        else if (System.IO.File.Exists(imagePath))
                        {
                            image = Image.FromFile(imagePath);
                        }
                    }
                    finally
                    {
                        if (image != null)
                        {
                            imageCache[cacheKey] = image;
                        }
                    }
                }
            }

            return image;
        }

        #region Lua专用接口

        /// <summary>
        /// 注意换行, 从Lua table中添加行对象
        /// </summary>
        public void RowAdd(LuaTable lt)
        {
            // Copies the Lua table's values, in the order lt.Values enumerates them, into an
            // array. That array is added as one grid row, so each value goes to the column at the
            // same position.
            object[] objects = new object[lt.Values.Count];
            int index=0;
            foreach (var item in lt.Values)
            {
                objects[index] = item;
                index++;
            }
 
            this.Rows.Add(objects);
        }
        #endregion
    }
}
