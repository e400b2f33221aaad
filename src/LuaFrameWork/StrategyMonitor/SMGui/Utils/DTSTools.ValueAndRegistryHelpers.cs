using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// Conversion, file, registry and window helpers of the monitor. The number and buy/sell
    /// helpers are the test monitor's (TestMonitor.Utils.DTSTools): one body serves both.
    /// </summary>
    public partial class DTSTools
    {
        public static bool IsNumber(string text)
        {
            return text != null && TestMonitor.Utils.DTSTools.IsNumber(text);
        }

        public static int ConvertToInt(string str, int defaultValue)
        {
            return TestMonitor.Utils.DTSTools.ConvertToInt(str, defaultValue);
        }

        /// <summary>
        /// The number the text holds, or defaultValue when it holds none.
        /// </summary>
        public static decimal ConvertToDecimal(string str, decimal defaultValue)
        {
            decimal value;
            return str != null && decimal.TryParse(str.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static string FormatNum(string theText)
        {
            return TestMonitor.Utils.DTSTools.FormatNum(theText);
        }

        public static Color GetReverseColor(Color originalColor)
        {
            return TestMonitor.Utils.DTSTools.GetReverseColor(originalColor);
        }

        public static string GetReverseBS(string buySell)
        {
            return TestMonitor.Utils.DTSTools.GetReverseBS(buySell);
        }

        public static string GetSameSidePriceTypeByBS(string buySell)
        {
            return TestMonitor.Utils.DTSTools.GetSameSidePriceTypeByBS(buySell);
        }

        public static string GetReverseSidePriceTypeByBS(string buySell)
        {
            return TestMonitor.Utils.DTSTools.GetReverseSidePriceTypeByBS(buySell);
        }

        /// <summary>
        /// Copies fileName from sourceDir to destDir unless a file with the same content (MD5)
        /// is already there.
        /// </summary>
        public static void CopyFileMD5(string sourceDir, string destDir, string fileName)
        {
            string source = Path.Combine(sourceDir, fileName);
            string dest = Path.Combine(destDir, fileName);
            if (!File.Exists(source))
            {
                return;
            }
            if (File.Exists(dest) && FileMD5(source) == FileMD5(dest))
            {
                return;
            }
            Directory.CreateDirectory(destDir);
            File.Copy(source, dest, true);
        }

        private static string FileMD5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream));
            }
        }

        /// <summary>
        /// The image of a file named relative to the install folder (or by a full path); null when
        /// there is none.
        /// </summary>
        public static Image GetImagePath(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                return null;
            }
            string path = Path.IsPathRooted(file) ? file : Path.Combine(Application.StartupPath, file.TrimStart('\\', '/'));
            if (!File.Exists(path))
            {
                return null;
            }
            using (Image image = Image.FromFile(path))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// A value under HKEY_CURRENT_USER ("CurrentUser") or HKEY_LOCAL_MACHINE; empty when the
        /// key or value is missing.
        /// </summary>
        public static string ReadRegistryKey(string root, string keyPath, string valueName)
        {
            using (RegistryKey key = GetRegistryRoot(root).OpenSubKey(keyPath))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? string.Empty : value.ToString();
            }
        }

        public static void WriteRegistryKey(string root, string keyPath, string valueName, string value)
        {
            using (RegistryKey key = GetRegistryRoot(root).CreateSubKey(keyPath))
            {
                key.SetValue(valueName, value);
            }
        }

        private static RegistryKey GetRegistryRoot(string root)
        {
            return root == "LocalMachine" ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>
        /// Shows a dialog of a monitor: topMostType 1 keeps it above every window, otherwise it
        /// stays above the monitor window that owns it.
        /// </summary>
        public static void ShowFormByTopMost(Form form, int topMostType, string guid)
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }
            form.TopMost = topMostType == 1;
            if (form.Visible)
            {
                form.Activate();
                return;
            }
            Form owner = BaseForm.GetDialogWorkSpace(guid) == null ? null : BaseForm.GetDialogWorkSpace(guid).FormInstance;
            if (owner != null && owner != form && !owner.IsDisposed && topMostType != 1)
            {
                form.Show(owner);
            }
            else
            {
                form.Show();
            }
        }
    }
}
