/*
 * Thread-safe string-to-string settings store in which every read and write of the inner
 * dictionary happens under a ReaderWriterLock. Values are set and read one key at a time, merged
 * in from another dictionary with AddRange, or copied out through the Clone properties.
 * LoadFromFile merges an XML-serialized SerializableDictionary into the current entries, and
 * SaveToFile writes the current entries in the same format. ConfigManager uses
 * CloneSerializableDictionary and AddRange to store many modules in one file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Threading;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// コンフィグデータ１ファイルあたりのユニットです
    /// 
    /// Thread-Safe
    /// </summary>
    public class ConfigModule
    {

        /// <summary>
        /// コンフィグデータ格納用
        /// </summary>
        private Dictionary<string, string> config = new Dictionary<string, string>();

        /// <summary>
        /// Several readers can hold this lock at once, but a writer holds it alone.
        /// </summary>
        private ReaderWriterLock rwLock = new ReaderWriterLock();

        /// <summary>
        /// コンフィグデータの参照アクセサ
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>格納された文字列</returns>
        public string this[string key]
        {
            get
            {
                try
                {
                    rwLock.AcquireReaderLock(-1);
                    string ret = null;
                    // TryGetValue leaves ret null for a missing key, so this["absent"] returns
                    // null instead of throwing.
                    config.TryGetValue(key, out ret);

                    return ret;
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
                    // Assignment adds the key or overwrites its value. A null value is stored as
                    // given.
                    config[key] = value;
                }
                finally
                {
                    rwLock.ReleaseWriterLock();
                }
            }
        }

        /// <summary>
        /// 指定したキーの存在確認メソッドです
        /// </summary>
        /// <param name="key"></param>
        /// <returns>存在の場合はTRUE</returns>
        public bool ContainsKey(string key)
        {
            try
            {
                rwLock.AcquireReaderLock(-1);
                return config.ContainsKey(key);
            }
            catch (ArgumentNullException)
            {
                // Dictionary.ContainsKey throws ArgumentNullException for a null key, so a null
                // key is reported here as absent.
                return false;
            }
            finally
            {
                rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// 指定したキーのエレメントを削除
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                // Removing a key that is not present does nothing.
                config.Remove(key);
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// 全要素を削除
        /// </summary>
        public void Clear()
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                config.Clear();
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// ファイルからコンフィグデータを読み出し加算します
        /// 既に存在するキーの場合は上書きをします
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

                        SerializableDictionary<string, string> temp = new SerializableDictionary<string, string>();
                        XmlSerializer serializer = new XmlSerializer(temp.GetType());
                        temp = serializer.Deserialize(fs) as SerializableDictionary<string, string>;
                        // The merge runs while the writer lock is held, so readers never see the
                        // file half applied.
                        foreach (string key in temp.Keys)
                        {
                            config[key] = temp[key];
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
        /// ファイルへコンフィグデータを保存する
        /// </summary>
        /// <param name="fileName">保存するファイル名</param>
        public void SaveToFile(string fileName)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                using (FileStream fs = File.Open(fileName, FileMode.Create)) 
                {
                    // This thread already holds the writer lock when it reads the clone property.
                    // ReaderWriterLock turns the nested reader request into another hold of the
                    // writer lock, and the matching ReleaseReaderLock gives it back.
                    SerializableDictionary<string, string> temp = CloneSerializableDictionary;
                    foreach (string key in config.Keys)
                    {
                        temp[key] = config[key];
                    }
                    // The SerializableDictionary copy is the object that gets written, because
                    // XmlSerializer cannot serialize a plain Dictionary.
                    XmlSerializer serializer = new XmlSerializer(temp.GetType());

                    serializer.Serialize(fs,temp);
                    fs.Close();

                }
            }
            catch (Exception e)
            {
                // Failures are wrapped in ArgumentException the same way as in LoadFromFile.
                throw new ArgumentException("ファイル保存失敗", e);
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// 内部の要素を新しいインスタンスにクローン
        /// </summary>
        public Dictionary<string, string> CloneDictionary
        {
            get
            {
                try
                {
                    rwLock.AcquireReaderLock(-1);
                    // The copy lets callers enumerate or change the entries without holding the
                    // lock. Later changes to this module do not appear in the copy.
                    return new Dictionary<string, string>(this.config);
                }
                finally
                {
                    rwLock.ReleaseReaderLock();
                }

            }
        }

        /// <summary>
        /// 内部の要素をSeerializableDictionaryにCloneします
        /// </summary>
        public SerializableDictionary<string, string> CloneSerializableDictionary
        {
            get
            {
                try
                {
                    rwLock.AcquireReaderLock(-1);
                    // Same copy as CloneDictionary, but of a type XmlSerializer can write.
                    // ConfigManager.SaveToFile relies on this.
                    return new SerializableDictionary<string, string>(config);
                }
                finally
                {
                    rwLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// 他のConfigModule要素を加算します
        /// キーが重複した時overWriteがTrueであった時は上書きをします
        /// </summary>
        /// <param name="source">加算要素</param>
        /// <param name="overWrite">キー重複の時の動作</param>
        public void AddRange(Dictionary<string, string> source, bool overWrite)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                // The rule for duplicate keys is chosen once before the loop instead of being
                // tested for every key.
                Action<string> exec;

                if (overWrite)
                {
                    exec = delegate(string key)
                    {
                        // With overWrite true, entries {a:1} plus source {a:2,b:3} give {a:2,b:3}.
                        // The source dictionary is not locked, so no other thread may change it
                        // during the call.
                        config[key] = source[key];
                    };
                }
                else
                {
                    exec = delegate(string key)
                    {
                        // With overWrite false, the same inputs give {a:1,b:3}: keys that already
                        // exist keep their values.
                        if (!config.ContainsKey(key))
                        {
                            config[key] = source[key];
                        }
                    };
                }

                foreach (string key in source.Keys)
                {
                    exec(key);
                }
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }

        }
        /// <summary>
        /// インスタンスの文字列化メソッドです
        /// </summary>
        /// <returns>格納されているデータをの文字列</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());

            // Output is the type name followed by "[key]value" for each entry, with no separator
            // between entries, for example "[a]1[b]2".
            foreach (string key in config.Keys)
            {
                sb.AppendFormat("[{0}]{1}", key, config[key]);
            }
            return sb.ToString();
        }

    }
}
