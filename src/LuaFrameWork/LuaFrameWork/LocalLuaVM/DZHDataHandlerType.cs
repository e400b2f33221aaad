/*
 * Three data-handler kinds, numbered 0 to 2 by declaration order, so reordering the members
 * changes their numbers.
 */
using LuaInterface;
using System.Windows.Forms;
using System.Net.Sockets;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.Messages;
using System.Runtime.Serialization.Formatters.Binary;
using StrategyMonitor.Server;

namespace LuaFrameWork.LocalLuaVM
{
     public enum DZHDataHandlerType
	 {
		 DZHData,

         DZHClientKVDB,

         DZHKBSpirit
	 }
}
