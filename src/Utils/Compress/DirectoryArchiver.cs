using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pridedor.Liger.Utils.Compress
{
	/// <summary>
	/// µπ∑ˆ∏Æ æ‡√‡ ¿ª ¥ı¿œ¡ˆø¯«’¥œ¥Ÿ.
	/// </summary>
	public class DirectoryArchiver : MultiFileArchiver
	{
		/// <summary>
		/// º¬√±.
		/// </summary>
		public DirectoryArchiver()
		{
		}

		/// <summary>
		/// ∏ﬁ∏∏Æ ¡¶∞≈ 
		/// </summary>
		public override void Dispose()
		{
		}

		/// <summary>
		/// ¡ˆ¡§µ»µπ∑Øæ»¿« ∏µÁ∆ƒ¿œ¿ª æ‡√‡«’¥œ¥Ÿ.
		/// </summary>
		/// <param name="directoryName">æ‡√‡πﬁ¥¬ µ∂∏Æ.</param>
		/// <returns>æ‡√‡ΩƒπÆ¿⁄Ω∫∆Æ∏≤.</returns>
		public byte[] DirectoryCompress(string directoryName)
		{
			// The folder is searched recursively, and the resulting paths all start with
			// directoryName, as Compress requires for its prefix cut.
			string[] st = Directory.GetFiles(directoryName, "*.*", SearchOption.AllDirectories);
			List<string> files = new List<string>(st);
			return this.Compress(directoryName, files);
		}


		/// <summary>
		/// º≥¡§µ»µπ∑Øæ»ø° ∆ƒ¿œ ºˆ≈‡«ÿ¡¶
		/// </summary>
		/// <param name="directoryName">πÆ¿⁄µÈ¿Ã ¡ˆ¡§«œ¥¬ µ∂∏Æ</param>
		/// <param name="stream">πÆ¿⁄µÈ¿Ã 'µ∂∏Æ¿ÃªÁ¿Ãá÷º“ÿ¿¸√º∞Ê∑Œ'∑Œ «ÿº≠ Ω√¿€«œ¥¬ trunk∞≥√º</param>
		public void DirectoryDecompress(string directoryName, byte[] stream)
		{
			// Restoring a directory is the same as the base restore into directoryName; existing
			// files with the same names are overwritten.
			Decompress(directoryName, stream);
		}
	}
}
