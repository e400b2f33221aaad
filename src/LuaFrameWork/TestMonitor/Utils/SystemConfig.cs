using System;

namespace TestMonitor.Utils
{
    /// <summary>
    /// The session of the standalone start (Program.Main, StartTM): one TMSystemDataHandler that
    /// the switches fill, registered in TestMonitorHandler under its guid like the in-process
    /// sessions, so TestMonitorFrm serves both starts through its guid.
    /// </summary>
    public class SystemConfig : TMSystemDataHandler
    {
        private static SystemConfig instance;
        private static object thisLock = new object();

        public static SystemConfig GetInstance()
        {
            lock (thisLock)
            {
                if (instance == null)
                {
                    instance = new SystemConfig();
                    instance.Guid = System.Guid.NewGuid().ToString();
                    TestMonitorHandler.GetInstance().DicSystemDataHandler[instance.Guid] = instance;
                }
            }
            return instance;
        }

        public string HostIp
        {
            get { return HostIP; }
            set { HostIP = value; }
        }
    }
}
