/*
 * A Dictionary that XmlSerializer can read and write because it implements IXmlSerializable. Each
 * entry becomes an Item element holding a Key element and a Value element, and the key and value
 * inside them are written by separate XmlSerializer instances for TKey and TValue. For strings
 * this gives <Item><Key><string>k</string></Key><Value><string>v</string></Value></Item>. ReadXml
 * expects exactly the layout WriteXml produces.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// The root element name the outer XmlSerializer uses when a whole dictionary is serialized or
    /// deserialized, as ConfigContainer.LoadFromFile does.
    /// </summary>
    [XmlRoot("SerializableDictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        // 要素名
        private const string ELEMENT_NAME_ITEM = "Item";

        // 要素名
        private const string ELEMENT_NAME_KEY = "Key";

        // 要素名
        private const string ELEMENT_NAME_VALUE = "Value";

        public SerializableDictionary()
            : base()
        {}


        /// <summary>
        /// Both copy constructors put the entries of the given dictionary into a new one.
        /// </summary>
        public SerializableDictionary(Dictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {}


        public SerializableDictionary(SerializableDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {}


        #region
        /// <summary>
        /// XML スキーマ
        /// </summary>
        /// <returns>常に null</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }


        /// <summary>
        /// Called with the reader on the root element, which must be read past first so that the
        /// loop starts at the first Item. A duplicate key in the input makes Add throw
        /// ArgumentException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // XML デシリアライズクラスのインスタンスを生成する
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // 要素が空かどうかを確認する
            var isEmptyElement = reader.IsEmptyElement;

            // 要素を読み取る
            reader.Read();

            // 要素が空の場合
            if (isEmptyElement)
            {
                // For an empty root element the single Read has already consumed it, so no end tag
                // remains to be read.
                return;
            }

            // 要素の終了タグかで rループする
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // 要素の開始タグを読み取る
                reader.ReadStartElement(ELEMENT_NAME_ITEM);

                // キー要素の開始タグを読み取る
                reader.ReadStartElement(ELEMENT_NAME_KEY);
                // キーをデシリアライズする
                var key = (TKey)keySerializer.Deserialize(reader);

                // キー要素の終了タグを読み取る
                reader.ReadEndElement();

                // 値要素の開始タグを読み取る
                reader.ReadStartElement(ELEMENT_NAME_VALUE);
                // 値をデシリアライズする
                var value = (TValue)valueSerializer.Deserialize(reader);

                // 値要素の終了タグを読み取る
                reader.ReadEndElement();

                // ディクショナリにキーと値を追加する
                this.Add(key, value);

                // 終了タグを読み取る
                reader.ReadEndElement();

                // 次の要素に移動する
                reader.MoveToContent();
            }

            // 要素の終了タグを読み取る
            reader.ReadEndElement();
        }


        /// <summary>
        /// The caller has already written the root element and closes it afterwards, so only Item
        /// elements are written here, in the dictionary's enumeration order.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // XML シリアライズクラスのインスタンスを生成する
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // ディクショナリのキー一覧を処理する
            foreach (var key in this.Keys)
            {
                // 要素の開始タグを書き込む
                writer.WriteStartElement(ELEMENT_NAME_ITEM);

                // キー要素の開始タグを書き込む
                writer.WriteStartElement(ELEMENT_NAME_KEY);
                // キーをシリアライズする
                keySerializer.Serialize(writer, key);

                // キー要素の終了タグを書き込む
                writer.WriteEndElement();

                // 値要素の開始タグを書き込む
                writer.WriteStartElement(ELEMENT_NAME_VALUE);
                // 値をシリアライズする
                var value = this[key];
                valueSerializer.Serialize(writer, value);

                // 値要素の終了タグを書き込む
                writer.WriteEndElement();

                // 終了タグを書き込む
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
