/*
 * Wraps Microsoft.Win32 registry access behind a RegistryDomain value, which Root maps to one of
 * the predefined root keys. OpenSubKey and CreateRegistryKey hand the opened key to the caller,
 * who must dispose it; the other methods open and dispose their own keys.
 */
using Microsoft.Win32;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 注册表的读写
    /// </summary>
    public class RegistryHelp
    {
        public enum RegistryDomain
        {
            ClassesRoot,
            CurrentUser,
            LocalMachine,
            Users,
            CurrentConfig
        }

        private static RegistryKey Root(RegistryDomain domain)
        {
            switch (domain)
            {
                case RegistryDomain.ClassesRoot: return Registry.ClassesRoot;
                case RegistryDomain.LocalMachine: return Registry.LocalMachine;
                case RegistryDomain.Users: return Registry.Users;
                case RegistryDomain.CurrentConfig: return Registry.CurrentConfig;
                // CurrentUser and any undefined enum value both map here.
                default: return Registry.CurrentUser;
            }
        }

        /// <summary>
        /// 以可写方式打开子键，不存在时返回null
        /// </summary>
        public RegistryKey OpenSubKey(RegistryDomain domain, string subKey)
        {
            return Root(domain).OpenSubKey(subKey, true);
        }

        public RegistryKey CreateRegistryKey(RegistryDomain domain, string subKey)
        {
            // Opens the key if it exists, or creates it along with any missing parent keys, and
            // returns it writable.
            return Root(domain).CreateSubKey(subKey);
        }

        public bool ExistSubKey(RegistryDomain domain, string subKey)
        {
            using (RegistryKey key = Root(domain).OpenSubKey(subKey))
            {
                return key != null;
            }
        }

        public void DeleteRegistryKey(RegistryDomain domain, string subKey)
        {
            // Passing false means a missing key is ignored instead of throwing; the key and all
            // its subkeys are removed.
            Root(domain).DeleteSubKeyTree(subKey, false);
        }

        /// <summary>
        /// 读取键值，键或值不存在时返回空串
        /// </summary>
        public string ReadRegistryKey(RegistryDomain domain, string subKey, string name)
        {
            using (RegistryKey key = Root(domain).OpenSubKey(subKey))
            {
                object value = key == null ? null : key.GetValue(name);
                // Any stored type is returned through ToString, so a DWORD value of 1 reads as
                // "1".
                return value == null ? string.Empty : value.ToString();
            }
        }

        public void WriteRegistryKey(RegistryDomain domain, string subKey, string name, string value)
        {
            WriteRegistryKey(domain, subKey, name, value, RegistryValueKind.String);
        }

        public void WriteRegistryKey(RegistryDomain domain, string subKey, string name, string value, RegistryValueKind kind)
        {
            // CreateSubKey makes the key when it is absent, so writing does not need the key to
            // exist first.
            using (RegistryKey key = Root(domain).CreateSubKey(subKey))
            {
                key.SetValue(name, value, kind);
            }
        }
    }
}
