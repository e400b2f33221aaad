/*
 * Holds process-wide string key/value configuration in a single instance, created by a static
 * field initializer and reached through Instance. Every member that touches the dictionary first
 * takes the shared ReaderWriterLock: a reader lock for lookups and copies, the writer lock for any
 * change. Each releases it in a finally block, so concurrent readers run together while a writer
 * has exclusive access. Values are merged in from another dictionary (AddConfig), from an
 * ApplicationSettingsBase (LoadFromProperties) or from an XML file in SerializableDictionary
 * format (LoadFromFile). Each of these can be called repeatedly to add more keys to the same
 * store.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Threading;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// コンフィグファイルをキャッシュにおいたものを管理する
    /// シングルトン
    /// </summary>
    public class ConfigContainer
    {
        /// <summary>
        /// シングルトン生成
        /// </summary>
        private static ConfigContainer instance = new ConfigContainer();


        /// <summary>
        /// config情報
        /// </summary>
        private Dictionary<string, string> config;


        /// <summary>
        /// リーダロック
        /// </summary>
        private ReaderWriterLock rwLock;


        /// <summary>
        /// インスタンス
        /// </summary>
        public static ConfigContainer Instance
        {
            // Always the same object, built by the static initializer before any access.
            get { return instance; }
        }


        /// <summary>
        /// コンフィグ情報を取得する
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string this[string key]
        {
            get
            {
                try
                {
                    // A timeout of -1 waits indefinitely for the lock. A missing key leaves result
                    // null, so callers get null rather than an exception. A null key makes
                    // TryGetValue throw ArgumentNullException after the lock is taken, and the
                    // finally block still releases the lock.
                    rwLock.AcquireReaderLock(-1);
                    string result = null;
                    config.TryGetValue(key, out result);
                    return result;
                }
                finally
                {
                    rwLock.ReleaseReaderLock();
                }
            }
            set
            {
                try
                {
                    rwLock.AcquireWriterLock(-1);
                    // Dictionary.Add throws ArgumentException when the key already exists, so this
                    // setter only inserts new keys. To replace a value, Remove it first or use
                    // AddConfig with overWrite true.
                    config.Add(key, value);
                }
                finally
                {
                    rwLock.ReleaseWriterLock();
                }
            }
        }


        /// <summary>
        /// 競合を防ぐためにクローン＆書き込みは不可
        /// </summary>
        [Obsolete("設定値を'Dictionaly<string, string>'の型で必要とする場合のみ使用。通常はインターゲサで値を取得すること。")]
        public Dictionary<string, string> CloneDictionary
        {
            get
            {
                try
                {
                    rwLock.AcquireReaderLock(-1);
                   // The copy is made while the reader lock is held, so it is a consistent
                   // snapshot. Later changes to the container and edits to the copy do not affect
                   // each other.
                   return new Dictionary<string, string>(config);

                }
                finally
                {
                    rwLock.ReleaseReaderLock();
                }
            }
        }


        /// <summary>
        /// 競合を防ぐためにクローン＆書き込みは不可
        /// </summary>
        [Obsolete("設定値を'SerializableDictionaly<string, string>'の型で必要とする場合のみ使用。通常はインターゲサで値を取得すること。")]
        public SerializableDictionary<string, string> CloneSerializableDictionary
        {
            get
            {
                try
                {
                    rwLock.AcquireReaderLock(-1);
                    // The same snapshot as CloneDictionary, but typed as SerializableDictionary,
                    // which XmlSerializer writes in the layout LoadFromFile reads.
                    return new SerializableDictionary<string, string>(config);

                }
                finally
                {
                    rwLock.ReleaseReaderLock();
                }
            }
        }


        /// <summary>
        /// インスタンスはシングルトン
        /// </summary>
        private ConfigContainer()
        {
            // Both fields are set here and never reassigned, so every member can use them without
            // null checks.
            rwLock = new ReaderWriterLock();
            config = new Dictionary<string, string>();
        }


        /// <summary>
        /// 既存のコンフィグリストに値を追加する
        /// </summary>
        /// <param name="addConfig">追加用のコンフィグ</param>
        /// <param name="overWrite">重複した場合に、値を上書きするかどうか（false=上書きしない）</param>
        public void AddConfig(Dictionary<string, string> addConfig, bool overWrite)
        {
            try
            {
                // The writer lock is held for the whole merge, so readers never see a half-applied
                // set of keys.
                rwLock.AcquireWriterLock(-1);
                Action<string> action = null;

                //  値を上書きするか
                if (overWrite)
                {
                    // Overwrite mode: Remove then Add replaces an existing value and inserts a new
                    // one. For example, a store {a:1} merged with {a:2,b:3} becomes {a:2,b:3}.
                    action = (key) =>
                    {
                        config.Remove(key);
                        config.Add(key, addConfig[key]);
                    };
                }
                else
                {
                    // Keep mode: existing keys win, so the same merge leaves {a:1,b:3}.
                    action = (key) =>
                    {
                        if (false == config.ContainsKey(key))
                            config.Add(key, addConfig[key]);
                    };
                }

                //  値を
                foreach (var key in addConfig.Keys)
                {
                    action(key);
                }
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// 設定ファイルから値を読み込む
        /// </summary>
        /// <param name="settings">設定</param>
        public void LoadFromProperties(ApplicationSettingsBase settings, bool overWrite)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);

                // Only properties whose type is string are taken, and the value stored is the
                // property's configured value. The overwrite rule is the same as in AddConfig.
                Action<SettingsProperty> action = null;

                //  値を上書きするか
                if (overWrite)
                {
                    action = (property) =>
                    {
                        config.Remove(property.Name);
                        // The value is the setting's current value read through the settings
                        // indexer and cast to string; a null value is stored as null.
                        config.Add(property.Name, (string)settings[property.Name]);
                    };
                }
                else
                {
                    action = (property) =>
                    {
                        if (false == config.ContainsKey(property.Name))
                            config.Add(property.Name, (string)settings[property.Name]);
                    };
                }

                //  設定
                foreach (SettingsProperty property in settings.Properties)
                {
                    //  文字列項目
                    if (property.PropertyType.Equals(typeof(string)))
                    {
                        action(property);
                    }
                }
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// コンフィグが存在するか確認
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>存在するかどうか </returns>
        public bool ContainsKey(string key)
        {
            try 
	        {	        
                // A null key makes ContainsKey throw ArgumentNullException, which the catch below
                // turns into false, and the finally block still releases the reader lock.
                rwLock.AcquireReaderLock(-1);
                return config.ContainsKey(key);
	        }
            catch(ArgumentNullException)
	        {
                return false;
	        }
            finally
	        {
                rwLock.ReleaseReaderLock();
            }
        }


        /// <summary>
        /// コンフィグをクリア
        /// </summary>
        public void Clear()
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                // The store is emptied in place, so readers that get the lock afterwards see no
                // keys until something is loaded again.
                config.Clear();
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// キーを指定してコンフィグから削除
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                // Removing a key that is not present does nothing. A null key throws
                // ArgumentNullException, and the lock is still released.
                config.Remove(key);
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// DBからコンフィグを読み込む
        /// </summary>
        /// <param name="connectionObject">DBコネクション</param>
        /// <param name="orverWrite">上書きするかどうか</param>
        [Obsolete("現在未実装")]
        public void LoadFromDB(Object connectionObject, bool orverWrite)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                //  未実装
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }



        /// <summary>
        /// コンフィグノファイルからのロード
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public void LoadFromFile(string fileName)
        {
            try
            {
                // The writer lock is taken before the file is opened, so every reader waits
                // through the whole file read and parse, not only the merge.
                rwLock.AcquireWriterLock(-1);
                SerializableDictionary<string, string> loadConf = new SerializableDictionary<string, string>();
                XmlSerializer serializer = new XmlSerializer(loadConf.GetType());
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are rejected and no external resources are resolved while reading.
                // Whitespace is skipped, so SerializableDictionary.ReadXml sees only element nodes
                // between items.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                readerSettings.IgnoreWhitespace = true;
                // FileMode.Open requires the file to exist; a missing file throws here and reaches
                // the caller wrapped in the ArgumentException below.
                using (FileStream fs = File.Open(fileName, FileMode.Open))
                using (XmlReader xmlReader = XmlReader.Create(fs, readerSettings))
                {
                    loadConf = serializer.Deserialize(xmlReader) as SerializableDictionary<string, string>;
                }
                foreach (string key in loadConf.Keys)
                {
                    // Indexer assignment overwrites existing keys, so values from the file always
                    // replace those already loaded, unlike AddConfig's keep mode.
                    config[key] = loadConf[key];
                }
            }
            catch (Exception e)
            {
                // Every failure inside the try, whether a missing file, unreadable XML or a wrong
                // layout, reaches the caller as ArgumentException with the original exception as
                // InnerException.
                throw new ArgumentException("ファイル読込失敗", e);
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }
    }
}
