/*
 * Times methods by keeping one running stopwatch per MethodBase in a lock-guarded dictionary.
 * Start creates the entry, Elapsed reads and logs it without stopping, and Stop logs through
 * Elapsed and then removes the entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// メソッドごとに経過時間を計測してログに出力します（シングルトン）
    /// </summary>
    public class StopwatchEx
    {
        /// <summary>
        /// Log4net
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        private static readonly StopwatchEx instance = new StopwatchEx();

        /// <summary>
        /// メソッドごとのストップウォッチ
        /// </summary>
        private readonly Dictionary<MethodBase, Stopwatch> watches = new Dictionary<MethodBase, Stopwatch>();

        private StopwatchEx()
        {
        }

        /// <summary>
        /// シングルトンアクセッサ
        /// </summary>
        public static StopwatchEx Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 計測を開始します
        /// </summary>
        public void Start(MethodBase method)
        {
            lock (watches)
            {
                // Starting again for the same method replaces its stopwatch, so timing restarts
                // from zero.
                watches[method] = Stopwatch.StartNew();
            }
            log.InfoFormat("[{0}.{1}] Start", method.DeclaringType, method.Name);
        }

        /// <summary>
        /// 開始からの経過時間を出力します（開始していない場合はTimeSpan.Zero）
        /// </summary>
        public TimeSpan Elapsed(MethodBase method)
        {
            Stopwatch watch;
            lock (watches)
            {
                watches.TryGetValue(method, out watch);
            }
            // A method with no entry, never started or already stopped, gets a warning and
            // TimeSpan.Zero.
            if (watch == null)
            {
                log.WarnFormat("[{0}.{1}] Startされていません", method.DeclaringType, method.Name);
                return TimeSpan.Zero;
            }
            // The stopwatch keeps running; a later call reports a larger value.
            log.InfoFormat("[{0}.{1}] Elapsed {2}ms", method.DeclaringType, method.Name, watch.ElapsedMilliseconds);
            return watch.Elapsed;
        }

        /// <summary>
        /// 計測を終了し、経過時間を出力します
        /// </summary>
        public TimeSpan Stop(MethodBase method)
        {
            TimeSpan elapsed = Elapsed(method);
            lock (watches)
            {
                // Removing after the read lets a new Start begin cleanly; Stop on an unstarted
                // method still returns zero.
                watches.Remove(method);
            }
            return elapsed;
        }
    }
}
