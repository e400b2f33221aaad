using System;
using System.Management;
using System.Windows.Forms;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// This machine as the route report (G49) and the scripts see it.
    /// </summary>
    public class SystemInfo
    {
        public string MachineName
        {
            get { return Environment.MachineName; }
        }

        public string OSVersion
        {
            get { return Environment.OSVersion.ToString(); }
        }
    }

    /// <summary>
    /// What a layout script learns of the client it runs in (LuaTools.GetVELRITORSystemInfo): the
    /// machine, the logged-in user, the client's edition and its folder.
    /// </summary>
    public class VELRITORSystemInfo : SystemInfo
    {
        public string UserID
        {
            get { return CallBackClass.OwnerID; }
        }

        public string ClientVersion
        {
            get { return CommonClass.CurrentVersion.ToString(); }
        }

        public string StartupPath
        {
            get { return Application.StartupPath; }
        }
    }

    /// <summary>
    /// The serial numbers of this machine's disks (WMI Win32_PhysicalMedia); empty where WMI can't
    /// tell (no such disk, or no WMI as under Mono on Linux).
    /// </summary>
    public static class DeviceID
    {
        public static string GetSerialNumber(int diskIndex)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_PhysicalMedia"))
                {
                    int index = 0;
                    foreach (ManagementObject disk in searcher.Get())
                    {
                        if (index++ == diskIndex)
                        {
                            object serial = disk["SerialNumber"];
                            return serial == null ? string.Empty : serial.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }
    }

}
