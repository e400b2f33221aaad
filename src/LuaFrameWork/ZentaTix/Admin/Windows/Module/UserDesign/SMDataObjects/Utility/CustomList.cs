/*
 * A List<T> that raises ListChangedEventHandler whenever it is enumerated through the non-generic
 * IEnumerable interface; enumerating it as List<T> or IEnumerable<T> does not raise the event.
 * Clone makes a deep copy by binary serialization, so T must be serializable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;


namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility
{
    [Serializable]
    public class CustomList<T> : List<T>, IEnumerable<T>
    {
        public event EventHandler ListChangedEventHandler;

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (ListChangedEventHandler != null)
            {
                ListChangedEventHandler(this, new EventArgs());
            }

            return GetEnumerator();
        }

        public object Clone()
        {
            object retVal;
            using (MemoryStream ms = new MemoryStream())
            {
                //序列化到内存中
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, this);

                ms.Position = 0;

                //序列到对象中
                retVal = bf.Deserialize(ms);
            }
            return retVal;
        }

        /// <summary>
        /// 改变集合中对象的顺序
        /// </summary>
        /// <param name="item">集合中的对象</param>
        /// <param name="newIndex">索引</param>
        public void SetIndex(T item, int newIndex)
        {
            // The range is checked before the removal. Example: [a,b,c] with SetIndex(a,2) gives
            // [b,c] after Remove, then [b,c,a]. An item not in the list is still inserted.
            if (newIndex < 0 || newIndex > this.Count - 1) return;
            this.Remove(item);
            this.Insert(newIndex, item);
        }
    }
}
