/*
 * Process-wide registry of named ConfigModule instances, guarded by one ReaderWriterLock. The
 * indexer creates a missing module on first access, so a name never maps to null. SaveToFile
 * copies each module through CloneSerializableDictionary into a nested SerializableDictionary and
 * writes it as XML. LoadFromFile reads that same two-level shape back and replaces each module
 * named in the file. Clear swaps in an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// ConfigModuleのシングルトンコンテナです
    /// </summary>
    public class ConfigManager
    {

        /// <summary>
        /// ConfigModuleを格納します
        /// </summary>
        private Dictionary<string, ConfigModule> config = new Dictionary<string, ConfigModule>();

        /// <summary>
        /// ConfigManagerのシングルトンインスタンスです
        /// </summary>
        private static ConfigManager instance = new ConfigManager();

        /// <summary>
        /// Guards the name-to-module dictionary. Each module has its own lock for its entries.
        /// </summary>
        private ReaderWriterLock rwLock = new ReaderWriterLock();

        /// <summary>
        /// シングルトンのためコンストラクタは非公開です
        /// </summary>
        private ConfigManager()
        {
        }

        /// <summary>
        /// シングルトンアクセッサ
        /// </summary>
        public static ConfigManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 格納されているすべてのモジュールを削除する
        /// </summary>
        public void Clear()
        {
            try
            {
                rwLock.AcquireWriterLock(500);
                // The dictionary is replaced, not emptied, so ConfigModule instances already
                // handed out stay usable but can no longer be reached by name.
                config = new Dictionary<string, ConfigModule>();
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// ファイルへConfigModuleのコンテナデータを保存します
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveToFile(string fileName)
        {
            try
            {
                // A timeout of -1 waits without limit. Holding the writer lock keeps the set of
                // modules fixed while it is written.
                rwLock.AcquireWriterLock(-1);
                using (FileStream fs = File.Open(fileName, FileMode.Create))
                {
                    SerializableDictionary<string, SerializableDictionary<string, string>> temp = new SerializableDictionary<string, SerializableDictionary<string, string>>();

                    foreach (string key in config.Keys)
                    {
                        // Each module's entries are copied under that module's own read lock, so
                        // each module is written as one consistent snapshot.
                        temp[key] = config[key].CloneSerializableDictionary;
                    }

                    XmlSerializer serializer = new XmlSerializer(temp.GetType());

                    serializer.Serialize(fs, temp);
                    fs.Close();

                }
            }
            catch (Exception e)
            {
                // Every failure, whether I/O or serialization, is rethrown as ArgumentException
                // with the original error as the inner exception.
                throw new ArgumentException("ファイル保存失敗", e);
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// ファイルからConfigModuleのコンテナデータを読み出す
        /// 既に存在する場合は上書きします
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadFromFile(string fileName)
        {
            try
            {
                try
                {
                    rwLock.AcquireWriterLock(-1);
                    using (FileStream fs = File.Open(fileName, FileMode.Open))
                    {
                        SerializableDictionary<string, SerializableDictionary<string, string>> temp = new SerializableDictionary<string, SerializableDictionary<string, string>>();

                        XmlSerializer serializer = new XmlSerializer(temp.GetType());
                        temp = serializer.Deserialize(fs) as SerializableDictionary<string, SerializableDictionary<string, string>>;
                        foreach (string key in temp.Keys)
                        {
                            // A fresh module replaces any existing one with the same name, so keys
                            // held only in memory for that module are lost. Modules not named in
                            // the file keep their current contents.
                            config[key] = new ConfigModule();
                            config[key].AddRange(temp[key], true);
                        }

                    }
                }
                catch (Exception e)
                {
                    throw new ArgumentException("ファイル読込失敗", e);
                }
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }

        }

        /// <summary>
        /// ConfigModuleデータへのアクセサです
        /// </summary>
        /// <param name="key">ConfigModuleの名前</param>
        /// <returns>指定したConfigModuleをかえします、存在しない場合は新規作成をします</returns>
        public ConfigModule this[string key]
        {
            get
            {
                ConfigModule ret;
                // Presence is checked under a read lock first, so looking up a name that already
                // exists needs only shared access.
                if (ContainsKeyLocked(key))
                {
                    try
                    {
                        rwLock.AcquireReaderLock(500);
                        ret = config[key];
                    }
                    finally
                    {
                        rwLock.ReleaseReaderLock();
                    }
                }
                else
                {
                    try
                    {
                        rwLock.AcquireWriterLock(500);
                        // Checked again under the writer lock because another thread may have
                        // added the module between the read check and this point. Without this
                        // check, a second ConfigModule could replace one already returned to a
                        // caller.
                        if (!config.ContainsKey(key))
                        {
                            config[key] = new ConfigModule();
                        }
                        ret = config[key];
                    }
                    finally
                    {
                        rwLock.ReleaseWriterLock();
                    }
                }
                return ret;
            }
        }

        private bool ContainsKeyLocked(string key)
        {
            try
            {
                rwLock.AcquireReaderLock(500);
                return config.ContainsKey(key);
            }
            finally
            {
                rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            // Output is the type name followed by "||[name]" and the module's own string, for each
            // registered module.
            foreach (string key in config.Keys)
            {
                sb.AppendFormat("||[{0}]{1}", key, config[key]);
            }
            return sb.ToString();
        }


    }
}
