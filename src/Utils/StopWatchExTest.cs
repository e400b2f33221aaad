/*
 * Console scenarios for StopwatchEx.Instance. The first runs Start, two Elapsed calls and Stop one
 * second apart, twice in a row. The second calls Elapsed and Stop without any Start. Nothing is
 * checked here.
 */
using System.Reflection;
using System;
using System.Threading;

namespace Pridedor.Liger.Utils
{
    public class StopWatchExTest
    {
        public void StopwatchTest()
        {
            Console.WriteLine(@"開始から1秒ごとに3回分を計算します");
            // GetCurrentMethod returns the running method, so every call in this test passes the
            // same MethodBase.
            StopwatchEx.Instance.Start(MethodInfo.GetCurrentMethod());
            Thread.Sleep(1000);
            StopwatchEx.Instance.Elapsed(MethodInfo.GetCurrentMethod());
            Thread.Sleep(1000);
            StopwatchEx.Instance.Elapsed(MethodInfo.GetCurrentMethod());
            Thread.Sleep(1000);
            StopwatchEx.Instance.Stop(MethodInfo.GetCurrentMethod());

            Console.WriteLine(@"開始から1秒ごとに3回分を計算します:2回目");
            StopwatchEx.Instance.Start(MethodInfo.GetCurrentMethod());
            Thread.Sleep(1000);
            StopwatchEx.Instance.Elapsed(MethodInfo.GetCurrentMethod());
            Thread.Sleep(1000);
            StopwatchEx.Instance.Elapsed(MethodInfo.GetCurrentMethod());
            Thread.Sleep(1000);
            StopwatchEx.Instance.Stop(MethodInfo.GetCurrentMethod());
        }


        public void StopwatchTestErrorCase()
        {
            Console.WriteLine(@"Startせずにいきなり Elapsed メソッドをコールします");
            StopwatchEx.Instance.Elapsed(MethodInfo.GetCurrentMethod());
            Console.WriteLine(@"Startせずにいきなり Stop メソッドをコールします");
            StopwatchEx.Instance.Stop(MethodInfo.GetCurrentMethod());
        }

    }
}
