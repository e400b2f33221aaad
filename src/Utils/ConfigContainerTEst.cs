/*
 * Loads a settings file through the shared ConfigContainer instance, then prints each key and
 * value from its CloneDictionary to the console.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pridedor.Liger.Utils;

namespace Pridedor.Liger.Utils
{
	/// <summary>
	/// ªË¡¶µ«æı¿Ω.
	/// </summary>
	public class ConfigContainerTest
	{
		private readonly string fileName = "LigerD.setting.xml";

		public void LoadFromFileTest()
		{
			ConfigContainer.Instance.LoadFromFile(fileName);

			Dictionary<string, string> container = ConfigContainer.Instance.CloneDictionary;

			foreach (string key in container.Keys)
			{
				// A key "a" with value "1" prints as "[a]1".
				Console.WriteLine("[" + key + "]" + container[key]);
			}
		}
	}
}
