/*
 * Reads and writes key/value settings in SMConfigDD.ini in the application's startup folder
 * through the kernel32 profile-string functions. Most methods first look up the system data
 * handler for the stored guid with BaseForm.GetSystemDataHandler and do nothing when it is null.
 * The section name comes from that handler: PortfolioID_StrategyID for the list reader, and a
 * client-mode-based name for the guid-based single read and the list writer. Other overloads take
 * the section, or its two parts, from the caller. Readers check that the file exists first;
 * writers do not.
 */
using LuaFrameWork;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Utils
{
	internal class IniFileTools
	{
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileInt(string lpApplicationName, string lpKeyName, int nDefault, string lpFileName);

		[DllImport("kernel32")]
		private static extern bool GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

		[DllImport("kernel32")]
		private static extern bool WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

		[DllImport("kernel32")]
		private static extern bool GetPrivateProfileSection(string lpAppName, StringBuilder lpReturnedString, int nSize, string lpFileName);

		[DllImport("kernel32")]
		private static extern bool WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);

		private const string SMCONFIG_FILE_NAME = "SMConfigDD.ini";

		/// <summary>
		/// Key passed to BaseForm.GetSystemDataHandler; the handler is fetched again on every
		/// access instead of being cached.
		/// </summary>
		private string guid = string.Empty;

		public IniFileTools(string guid)
		{
			this.guid = guid;
		}

		/// <summary>
		/// Fills each item's Value in place and returns the same list instance, so callers can
		/// ignore the return value; a null handler, a null or empty list, or a missing file returns
		/// the list with every Value unchanged.
		/// </summary>
		public List<ConfigItemBean> getConfigItemsValues(List<ConfigItemBean> configItemsList)
		{
			if (BaseForm.GetSystemDataHandler(this.guid) != null)
			{
				if (configItemsList == null || configItemsList.Count < 1)
				{
					return configItemsList;
				}
				string iniPath = Application.StartupPath + "\\" + "SMConfigDD.ini";
				// For example, PortfolioID "P1" and StrategyID "S1" give the section "P1_S1", with
				// no client-mode prefix.
				string lpApplicationName = BaseForm.GetSystemDataHandler(this.guid).PortfolioID + "_" + BaseForm.GetSystemDataHandler(this.guid).StrategyID;
				if (File.Exists(iniPath))
				{
					foreach (ConfigItemBean current in configItemsList)
					{
						if (current != null)
						{
							StringBuilder stringBuilder = new StringBuilder(256);
							// A key that is not in the file yields the item's DefaultValue; the
							// 256-character buffer cuts values to at most 255 characters, and the
							// result is trimmed.
							IniFileTools.GetPrivateProfileString(lpApplicationName, current.ItemName, current.DefaultValue, stringBuilder, stringBuilder.Capacity, iniPath);
							current.Value = stringBuilder.ToString().Trim();
						}
					}
				}
			}
			return configItemsList;
		}

		/// <summary>
		/// Returns true only when the handler exists, the file exists, and the lookup copies at
		/// least one character; outputValue is "" in every other case.
		/// </summary>
		public bool GetSingleValue(string key, out string outputValue)
		{
			outputValue = string.Empty;
			if (BaseForm.GetSystemDataHandler(this.guid) != null)
			{
				string iniPath = Application.StartupPath + "\\" + "SMConfigDD.ini";
				string lpApplicationName = string.Empty;
				// BackgroundRunL2C uses the numeric value of the enum, then the portfolio and the
				// strategy; if that value were m, P1 and S1 would give "m_P1_S1".
				if (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunL2C)
				{
					lpApplicationName = string.Concat(new object[]
					{
						(int)BaseForm.GetSystemDataHandler(this.guid).ClientMode,
						"_",
						BaseForm.GetSystemDataHandler(this.guid).PortfolioID,
						"_",
						BaseForm.GetSystemDataHandler(this.guid).StrategyID
					});
				}
				else if (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSMNotConnectServer || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSM || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalStrategyStudio || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunVM)
				{
					// The four local and VM modes use the enum number and StrategyGUID; any other
					// mode leaves the section name empty.
					lpApplicationName = string.Concat(new object[]
					{
						(int)BaseForm.GetSystemDataHandler(this.guid).ClientMode,
						"_",
						BaseForm.GetSystemDataHandler(this.guid).StrategyGUID
					});
				}
				if (File.Exists(iniPath))
				{
					StringBuilder stringBuilder = new StringBuilder(256);
					// The native function returns the number of characters copied, which the bool
					// signature turns into a success flag, so a missing key or an empty value both
					// return false.
					if (IniFileTools.GetPrivateProfileString(lpApplicationName, key, "", stringBuilder, stringBuilder.Capacity, iniPath))
					{
						outputValue = stringBuilder.ToString();
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Unlike the other overloads, this one needs no system data handler: the section is just p
		/// and s joined by an underscore.
		/// </summary>
		public bool GetSingleValue(string key, string p, string s, out string outputValue)
		{
			outputValue = string.Empty;
			string iniPath = Application.StartupPath + "\\" + "SMConfigDD.ini";
			string lpApplicationName = p + "_" + s;
			if (File.Exists(iniPath))
			{
				StringBuilder stringBuilder = new StringBuilder(256);
				if (IniFileTools.GetPrivateProfileString(lpApplicationName, key, "", stringBuilder, stringBuilder.Capacity, iniPath))
				{
					outputValue = stringBuilder.ToString();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The caller names the section directly, but the lookup still runs only when a handler
		/// exists for the guid.
		/// </summary>
		public bool GetSingleValue(string key, string section, out string outputValue)
		{
			outputValue = string.Empty;
			if (BaseForm.GetSystemDataHandler(this.guid) != null)
			{
				string iniPath = Application.StartupPath + "\\" + "SMConfigDD.ini";
				if (File.Exists(iniPath))
				{
					StringBuilder stringBuilder = new StringBuilder(256);
					if (IniFileTools.GetPrivateProfileString(section, key, "", stringBuilder, stringBuilder.Capacity, iniPath))
					{
						outputValue = stringBuilder.ToString();
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the same client-mode section rule as GetSingleValue(key, out value), so values
		/// written here can be read back through that method.
		/// </summary>
		public void writeQuantityValues(List<ConfigItemBean> configItemsList)
		{
			if (BaseForm.GetSystemDataHandler(this.guid) != null)
			{
				if (configItemsList == null || configItemsList.Count < 1)
				{
					return;
				}
				string iniPath = Application.StartupPath + "\\" + "SMConfigDD.ini";
				string lpApplicationName = string.Empty;
				if (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunL2C)
				{
					lpApplicationName = string.Concat(new object[]
					{
						(int)BaseForm.GetSystemDataHandler(this.guid).ClientMode,
						"_",
						BaseForm.GetSystemDataHandler(this.guid).PortfolioID,
						"_",
						BaseForm.GetSystemDataHandler(this.guid).StrategyID
					});
				}
				else if (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSMNotConnectServer || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSM || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalStrategyStudio || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunVM)
				{
					lpApplicationName = string.Concat(new object[]
					{
						(int)BaseForm.GetSystemDataHandler(this.guid).ClientMode,
						"_",
						BaseForm.GetSystemDataHandler(this.guid).StrategyGUID
					});
				}
				foreach (ConfigItemBean current in configItemsList)
				{
					if (current != null)
					{
						// The file is not checked first; the write call creates it if it is
						// missing, and a null Value deletes the key instead of writing it.
						IniFileTools.WritePrivateProfileString(lpApplicationName, current.ItemName, current.Value, iniPath);
					}
				}
			}
		}

		/// <summary>
		/// Same as the other writer, but into the section the caller gives, with the handler check
		/// kept only as a guard.
		/// </summary>
		public void writeQuantityValues(List<ConfigItemBean> configItemsList, string section)
		{
			if (BaseForm.GetSystemDataHandler(this.guid) != null)
			{
				if (configItemsList == null || configItemsList.Count < 1)
				{
					return;
				}
				string iniPath = Application.StartupPath + "\\" + "SMConfigDD.ini";
				foreach (ConfigItemBean current in configItemsList)
				{
					if (current != null)
					{
						IniFileTools.WritePrivateProfileString(section, current.ItemName, current.Value, iniPath);
					}
				}
			}
		}
	}
}
