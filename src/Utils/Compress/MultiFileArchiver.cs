using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pridedor.Liger.Utils.Compress
{
	/// <summary>
	/// ∏¡∆º∆ƒ¿œ æ‡√‡¿ª ¥ı¿œ¿Ã ¡ˆø¯«’¥œ¥Ÿ.
	/// </summary>
	public class MultiFileArchiver
	{
		private GZipCompression archive;

		/// <summary>
		/// º¬√±.
		/// </summary>
		public MultiFileArchiver()
		{
			archive = new GZipCompression();
		}

		/// <summary>
		/// ∏ﬁ∏∏Æ ∏’¿˙«ÿ√º.
		/// </summary>
		public virtual void Dispose()
		{

		}

		/// <summary>
		/// æ‡√‡ «’¥œ¥Ÿ.
		/// </summary>
		/// <param name="directoryName">æ‡√‡±‚¡ÿ µ∂∏Æ</param>
		/// <param name="fileName">æ‡√‡ ¥ÎªÛ ∆ƒ¿œ¿« Ω√Ω∫≈€ ¿¸√º ∞Ê∑Œ</param>
		/// <returns>∞π‚¿∫ πŸ¿Ã∆Æ ¿ÃπÃ¡ˆ</returns>
		public byte[] Compress(string directoryName, List<string> fileName)
		{
			List<FileData> fileDataList = new List<FileData>();
			FileData fileData;
			// Files that fail to open or read are skipped silently, so the archive may hold fewer
			// files than were requested.
			foreach (string f in fileName)
			{
				try
				{
					fileData = new FileData(directoryName, f);
					fileDataList.Add(fileData);
				}
				catch (Exception e)
				{
					// ∆ƒ¿œ¿« æÓ∂§«— πÆ¡¶∑Œ ¿–¡ˆ ∏¯«“ ºˆ¥¬ ¡¶∞≈.
				}
				
			}

			using (MemoryStream st = new MemoryStream())
			{
				IFormatter formatter = new BinaryFormatter();
				formatter.Serialize(st, fileDataList);
				// GetBuffer returns the stream's whole internal buffer, which may include unused
				// bytes after the serialized data.
				return archive.Compress(st.GetBuffer());
			}
		}

		/// <summary>
		///ºˆ≈‡«ÿ¡¶«’¥œ¥Ÿ.
		/// </summary>
		/// <param name="filePath">¡ˆ¡§ πÆ¿⁄¥…±Ó¡ˆ ºˆ≈‡«“ µ∂∏Æ</param>
		/// <param name="stream">πÆ¿⁄µÈ¿Ã 'µ∂∏Æ¿Ã∏ß+\\+¿˙¿Â«— ∆ƒ¿œ∞Ê∑Œ'∑Œ «ÿº≠ Ω√¿€«œ¥¬ trunk∞≥√º</param>
		public void Decompress(string filePath, byte[] stream)
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Binder = new FileDataBinder();
			byte[] decompress = archive.Decompress(stream);

			MemoryStream st = new MemoryStream(decompress);

			// Every entry is written in list order. The first entry that fails throws, and later
			// entries are not written.
			List<FileData> arrFileData = (List<FileData>)formatter.Deserialize(st);

			foreach (FileData fileData in arrFileData)
			{
				fileData.WriteToFile(filePath);
			}
		}

		/// <summary>
		/// Limits deserialization to the archive's own file list types.
		/// </summary>
		private sealed class FileDataBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				string fileDataName = typeof(FileData).FullName;
				if (typeName == fileDataName)
				{
					return typeof(FileData);
				}
				if (typeName == fileDataName + "[]")
				{
					return typeof(FileData[]);
				}
				// The generic List name embeds the element's assembly-qualified name, so only the
				// prefix up to the comma is matched. Any other type in the stream throws, which
				// stops the restore.
				if (typeName.StartsWith("System.Collections.Generic.List`1[[" + fileDataName + ","))
				{
					return typeof(List<FileData>);
				}
				throw new SerializationException("Unexpected type in archive: " + typeName);
			}
		}


		/// <summary>
		/// µ•¿Ã≈Õ(∆ƒ¿œ)
		/// </summary>
		[Serializable]
		private class FileData
		{
			/// <summary>
			/// æ‡√‡ «“ µ∂∏Æ¿« ¿¸√º ∞Ê∑Œ
			/// </summary>
			public string compressDirectoryName;
			public string subFullName;
			public string fileName;
			public byte[] data;

			/// <summary>
			/// º¬√±.
			/// </summary>
			/// <param name="directoryName"></param>
			/// <param name="fileName"></param>
			public FileData(string directoryName, string fileName)
			{
				compressDirectoryName = directoryName;
				this.fileName = fileName;
				// subFullName is the file path with the directory prefix removed. For example,
				// with "C:\a" and "C:\a\b\x.txt" it is "\b\x.txt". The file path must start with
				// directoryName.
				this.subFullName = fileName.Substring(directoryName.Length);

				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					data = new byte[fs.Length];
					fs.Read(data, 0, data.Length);
					fs.Flush();
					fs.Close();
				}
			}

			/// <summary>
			/// æ‡√‡µ»∆ƒ¿œ¿ª ƒ∏√ƒ≥¬ µ•¿Ã≈Õ∏¶ ∆ƒ¿œ∑Œ ¿˙¿Â«’¥œ¥Ÿ.
			/// </summary>
			/// <param name="filePath">¿˙¿Â«“ ∆ƒ¿œ«œ¿ß µ∂∏Æ.</param>
			public void WriteToFile(string filePath)
			{
				string file = "";
				if (filePath.EndsWith("\\"))
				{
					file = filePath + subFullName;
				}
				else
				{
					file = filePath + "\\" + subFullName;
				}
				// Each entry's resolved path must stay under the target folder, compared without
				// regard to case. Otherwise a subFullName containing ".." would write outside it.
				string rootFull = Path.GetFullPath(filePath.EndsWith("\\") ? filePath : filePath + "\\");
				if (!Path.GetFullPath(file).StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
				{
					throw new InvalidDataException("Archive entry path is outside the target directory: " + subFullName);
				}
				if (!Directory.Exists(Path.GetDirectoryName(file)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(file));
				}
				using (FileStream fs = new FileStream(file, FileMode.Create))
				{
					fs.Write(data, 0, data.Length);
					fs.Flush();
					fs.Close();
				}
			}
		}

	}
}
