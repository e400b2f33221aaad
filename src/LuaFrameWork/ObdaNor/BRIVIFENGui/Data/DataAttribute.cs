/*
 * Attribute that carries one flag, NeedRead, set by its constructor and changeable later, marking
 * whether the tagged data needs reading.
 */
using System;

namespace ObdaNor.BRIVIFENGui.Data
{
	/// <summary>
	/// 标志数据属性
	/// </summary>
	public class DataAttribute:Attribute
	{
		/// <summary>
		/// 是否需要解析标志
		/// </summary>
		private bool needRead;
		public DataAttribute(bool needRead)
		{
			this.needRead=needRead;
		}
		public bool NeedRead
		{
			get {return needRead;}
			set {needRead=value;}
		}
	}
}
