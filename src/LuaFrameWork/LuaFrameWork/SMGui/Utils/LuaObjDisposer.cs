/*
 * Defers disposal of Lua objects. Callers hand over batches through TempSaveDisposedLuaTable,
 * which files each LuaBase under a key taken from the current time and then under the LuaTools
 * passed with it. The background thread of the single shared instance wakes every 60 seconds and
 * disposes batches older than 45 seconds. Both sides share the nested dictionary and lock on it
 * with short TryEnter timeouts instead of blocking. Disposing a LuaTools group also holds the lock
 * that LuaTools returns from GetLock4LuaExecute, and Dispose stops the sweep thread.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Reflection;
using SMLibrary.SMGui.Utils;
using LuaInterface;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// 把发送到UI的lua对象临时保存，等过一段时间去释放
    /// </summary>
    public class LuaObjDisposer
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static LuaObjDisposer m_LuaObjDisposer = new LuaObjDisposer();
        private Thread m_DisposeLuaObjThread;
        /// <summary>
        /// The constructor is private and the static field builds the only instance, so the sweep
        /// thread starts when the type is first used; being a background thread, it does not keep
        /// the process alive on exit.
        /// </summary>
        private LuaObjDisposer()
        {
            m_DisposeLuaObjThread = new Thread(DisposeLuaObjAction);
            m_DisposeLuaObjThread.IsBackground = true;
            m_DisposeLuaObjThread.Start();
        }

        public static LuaObjDisposer GetInstance()
        {
            return m_LuaObjDisposer;
        }

        /// <summary>
        /// Aborts the sweep thread if it is still running, after which no further sweeps happen,
        /// though TempSaveDisposedLuaTable still stores batches.
        /// </summary>
        public void Dispose()
        {
            if (m_DisposeLuaObjThread != null && m_DisposeLuaObjThread.IsAlive)
            {
                m_DisposeLuaObjThread.Abort();
                m_DisposeLuaObjThread = null;
            }
        }
        /// <summary>
        /// The outer key is DateTime.Now.Ticks at save time, in 100-nanosecond units, and the inner
        /// key is the LuaTools passed with the objects; two saves within the same tick share one
        /// bucket.
        /// </summary>
        private Dictionary<long, Dictionary<LuaTools, List<LuaBase>>> m_toDisposeLuaObj = new Dictionary<long, Dictionary<LuaTools, List<LuaBase>>>();

        public void TempSaveDisposedLuaTable(LuaTools luaTools, object[] objs)
        {
            // Waits at most 20 ms for the dictionary; if the sweep holds it longer, the whole
            // batch is logged and dropped and those objects are never disposed here.
            bool gotLock = System.Threading.Monitor.TryEnter(m_toDisposeLuaObj, 20); 
            if (!gotLock)
            {
                log.Error("拿不到锁，放弃释放这批lua object.");
                return;
            }
            try
            {
                // Each call uses one key, non-LuaBase items are skipped, and an array with no
                // LuaBase entries creates no bucket.
                long threadID = DateTime.Now.Ticks;
                foreach (object obj in objs)
                {
                    if (obj is LuaBase)
                    {
                        if (!m_toDisposeLuaObj.ContainsKey(threadID))
                        {
                            m_toDisposeLuaObj[threadID] = new Dictionary<LuaTools, List<LuaBase>>();
                        }
                        if (!m_toDisposeLuaObj[threadID].ContainsKey(luaTools))
                        {
                            m_toDisposeLuaObj[threadID][luaTools] = new List<LuaBase>(); 
                        }
                        m_toDisposeLuaObj[threadID][luaTools].Add(obj as LuaBase);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_toDisposeLuaObj);
            }
        }

        private void DisposeLuaObjAction()
        {
            while (true)
            {
                try
                {
                    // Sleeping first means the first sweep runs about 60 seconds after startup;
                    // any exception is logged and the loop carries on.
                    Thread.Sleep(60000);
                    DisposeLuaTables();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void DisposeLuaTables()
        {
            // Waits at most 10 ms; if a save holds the lock, this sweep is skipped until the next
            // wake 60 seconds later.
            bool gotLock = System.Threading.Monitor.TryEnter(m_toDisposeLuaObj, 10); 
            if (!gotLock)
            {
                log.Error("拿不到锁，放弃释放这批lua object.");
                return;
            }
            try
            {
                long _curThreadID = DateTime.Now.Ticks;
                Dictionary<long, int> deleteKeys = new Dictionary<long, int>();
                foreach (var pair in m_toDisposeLuaObj)
                {
                    // The tick difference gives the batch age; a batch saved 50 s before this
                    // sweep gives 50 > 45 and is disposed, while one saved 30 s before stays and
                    // is about 90 s old at the next sweep.
                    TimeSpan ts = new TimeSpan(_curThreadID - pair.Key);
                    if (ts.TotalSeconds > 45)
                    {
                        // Keys are collected here and removed after the loop, because removing
                        // entries from a Dictionary while enumerating it throws.
                        if (!deleteKeys.ContainsKey(pair.Key))
                        {
                            deleteKeys[pair.Key] = 1;
                        }
                        foreach (var luaToolsPair in pair.Value)
                        {
                            LuaTools lt = luaToolsPair.Key;
                            // Groups whose LuaTools is already disposed are not touched, but they
                            // are still removed along with their batch.
                            if (!lt.IsDisposed)
                            {
                                bool gotLuaLock = System.Threading.Monitor.TryEnter(lt.GetLock4LuaExecute(), 10);
                                if (!gotLuaLock)
                                {
                                    log.Error("can not get lua tools lock,return");
                                    // Returning ends the whole sweep; the finally blocks still
                                    // release the outer lock, and no key is removed in this pass,
                                    // so every expired batch is visited again at the next sweep.
                                    return;//得不到锁，就返回吧
                                }
                                try
                                {
                                    List<LuaBase> disposeTables = luaToolsPair.Value;
                                    log.InfoFormat("Dispose Lua Object(SendToUIScript) count {0}", disposeTables.Count);
                                    foreach (LuaBase lb in disposeTables)
                                    {
                                        try
                                        {
                                            // Each object is disposed in its own try, so one
                                            // failure does not stop the rest of the list.
                                            lb.Dispose();
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error(ex);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    log.Error(ex);
                                }
                                finally
                                {
                                    System.Threading.Monitor.Exit(lt.GetLock4LuaExecute());
                                }
                            }
                           
                        }                    
                    }
                }
                foreach (long del in deleteKeys.Keys)
                {
                    m_toDisposeLuaObj.Remove(del);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(m_toDisposeLuaObj);
            }
        }

    }
}
