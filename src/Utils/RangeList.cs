using System;
using System.Collections.Generic;
using System.Threading;

namespace Pridedor.Liger.Utils
{
	/// <summary>
	/// ˝Ç„ ∆∑—ÿ¿ª ¡ˆ¡ı«œ±‚ ¿ß«— ≈¨∑°ΩÃ¿‘¥œ¥Ÿ.
	/// </summary>
	/// <typeparam name="K">∆Ó≈∞.</typeparam>
	/// <typeparam name="V">µ•¿Ã≈Õ.</typeparam>
	public class RangeList<K, V>
	{
		protected ReaderWriterLock lockObject;							//∆˜¿Œ≈Õ∑Œ ¥Ÿ√ﬂ±‚æ‡»£∆ÿ ¡ˆª˜Ω√ ªÁøÎ«—¥Ÿ.
		protected int waitTimeSpan = 500;									//∑Œ≈© ¡ˆªÛ Ω√∞£

		protected List<KeyValuePair<K, V>> dataList;				//µ•¿Ã≈Õ∏¶ ∞ÆΩ¿¥œ¥Ÿ.
		protected List<K> keyList;													//∆Ó≈∞∏’ ≈¨∑°Ω∫¿‘¥œ¥Ÿ.

		/// <summary>
		/// º¬√±.
		/// </summary>
		public RangeList()
		{
			lockObject = new ReaderWriterLock();
			dataList = new List<KeyValuePair<K, V>>();
			keyList = new List<K>();
		}

		/// <summary>
		/// ¿” ƒ°¿÷¥¬ µ•¿Ã≈Õ∏¶ ∏ÆΩ∫∆Æ ¿˚¿∏∑Œ ¡÷∏ÆæÛ ¿¸¥ﬁ«’¥œ¥Ÿ.
		/// </summary>
		public List<KeyValuePair<K, V>> GetList
		{
			get
			{
				lockObject.AcquireReaderLock(waitTimeSpan);
				try
				{
					// A copy is returned so callers can iterate it without holding the lock.
					List<KeyValuePair<K, V>> list = new List<KeyValuePair<K, V>>();
					list.AddRange(dataList.GetRange(0, dataList.Count));
					return list;
				}
				finally
				{
					lockObject.ReleaseReaderLock();
				}
			}
		}

		/// <summary>
		/// ∑Œ≈© ¡ˆªÛ Ω√∞£.
		/// </summary>
		public int WaitTimeSpan
		{
			get { return waitTimeSpan; }
			set { waitTimeSpan = value; }
		}

		#region Function Region
		/// <summary>
		/// µ•¿Ã≈Õ ∏ÆΩ∫∆Æ¿« ∏∂¡¯ø° µ•¿Ã≈Õ «—∞≥∏¶ √ﬂ∞°«’¥œ¥Ÿ.
		/// </summary>
		/// <param name="data"></param>
		public void Add(KeyValuePair<K, V> data)
		{
			lockObject.AcquireWriterLock(waitTimeSpan);
			try
			{
				// The data and key lists are appended together under one writer lock so that their
				// indexes always line up; the slice methods rely on this.
				dataList.Add(data);
				keyList.Add(data.Key);
			}
			finally
			{
				lockObject.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// Ω√¿€∞™ø°º≠∫Œ≈Õ ¿‘∑¬«—≥°Í∞™±Ó¡ˆ¿« µ•¿Ã≈Õ ∏ÆΩ∫∆Æ∏¶ ¡÷∏ÆæÛ ¿¸¥ﬁ«’¥œ¥Ÿ.
		/// </summary>
		/// <param name="endKey"></param>
		/// <returns></returns>
		public List<KeyValuePair<K, V>> GetRange(K endKey)
		{
			// This read takes the reader lock, so it cannot observe a list that Add is changing. If endKey is
			// absent, the whole list is returned; otherwise the slice runs from the start up to
			// and including the first matching key.
			lockObject.AcquireReaderLock(waitTimeSpan);
			try
			{
				int endindexof = keyList.IndexOf(endKey);
				if (endindexof == -1)
				{
					return dataList.GetRange(0, dataList.Count);
				}
				else
				{
					return dataList.GetRange(0, endindexof + 1);
				}
			}
			finally
			{
				lockObject.ReleaseReaderLock();
			}
		}

		/// <summary>
		/// ∞Àªˆ Ω√¿€ »òø° ¿÷¥¬ ∆Ó≈∞∞°
		/// Ω√¿€∞™ø°º≠∫Œ≈Õ ¿‘∑¬«—≥°Í∞™±Ó¡ˆ ¿÷¥¬ µ•¿Ã≈Õ∏ÆΩ∫∆Æ∏¶ ¡÷∏ÆæÛ ¿¸¥ﬁ«’¥œ¥Ÿ.
		/// </summary>
		/// <param name="startKey">∆˜«‘µ»æÓ¿÷¥¬ √π¡æΩ√ ∆Ó≈∞</param>
		/// <param name="endKey">∆˜«‘µ»æÓ¿÷¥¬ ∏∂¡æΩ√ ∆Ó≈∞.</param>
		/// <returns></returns>
		public List<KeyValuePair<K, V>> GetRange(K startKey, K endKey)
		{
			int startindex = 0;
			int endindex = 0;
			lockObject.AcquireReaderLock(waitTimeSpan);
			try
			{
				startindex = keyList.IndexOf(startKey);

				// An unknown start key falls back to a slice from the beginning up to endKey.
				if (startindex == -1)
				{
					return GetRange(endKey);
				}

				// The end key is searched only from the start index onward, so an earlier duplicate of
				// endKey is ignored. With keys A,B,C,D and range B..C, startindex=1 and endindex=2,
				// giving 2 items.
				endindex = keyList.IndexOf(endKey, startindex);

				if (endindex != -1)
				{
					return dataList.GetRange(startindex, endindex - startindex + 1);
				}
				else
				{
					// A missing end key makes the slice run from the start key to the end of the list.
					return dataList.GetRange(startindex, dataList.Count - startindex);
				}
			}
			finally
			{
				lockObject.ReleaseReaderLock();
			}
		}
		#endregion
	}
}
