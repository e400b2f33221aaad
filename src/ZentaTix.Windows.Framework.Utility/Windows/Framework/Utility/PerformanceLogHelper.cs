/*
 * Times paired Begin and End calls for each action name and appends each elapsed tick count to a
 * text file for each class. Begin stores GetTickCount in a shared static hashtable keyed by action
 * name. End removes that entry, subtracts, and writes the difference, or -1 when no Begin was
 * recorded. A second Begin for a name that is still pending makes Hashtable.Add throw.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

namespace ZentaTix.Windows.Framework.Utility
{
	public static class PerformanceLogHelper
	{
		private static uint? _beginTime;
		private static uint? _endTime;
		private static Hashtable _actionHashtable = new Hashtable();
					
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private extern static uint GetTickCount();

		/// <summary>
		/// Calls are omitted unless the calling build defines DEBUG, so release builds record
		/// nothing.
		/// </summary>
		[Conditional("DEBUG")]
		public static void WritePerformanceLog(string className, string actionName, ActionType actionType)
		{	

			switch (actionType)
			{
				case ActionType.Begin:
					//Begin.
					_beginTime = GetTickCount();
					_actionHashtable.Add(actionName, _beginTime);

					break;

				case ActionType.End:
					//End.
					_endTime = GetTickCount();
					
					_beginTime = GetBeginTimeByActionName(actionName);
					
					if (_beginTime != null)
					{
						// For example, a begin of 1000 and an end of 1250 log TimeSpan:250.
						uint? timeSpan = _endTime - _beginTime;
						WriteFile(className, actionName, timeSpan.ToString());
					}
					else
					{
						WriteFile(className, actionName, "-1");
					}

					break;
			}
		}

		private static uint? GetBeginTimeByActionName(string actionName)
		{
			if (_actionHashtable.ContainsKey(actionName))
			{
				uint? timer=(uint?)_actionHashtable[actionName];
				// Removing the entry lets the same action name be timed again.
				_actionHashtable.Remove(actionName);
				return timer;
			}
			else
			{
				return null;
			}
		}

		private static void WriteFile(string className, string actionName, string timeSpan)
		{
			StreamWriter logWriter=null;

			try
			{
				// Output goes to a PerformanceLog folder under the current directory, as
				// className.txt appended in GB2312.
				string filePath = Directory.GetCurrentDirectory() + @"\PerformanceLog";

				if (!Directory.Exists(filePath))
				{
					Directory.CreateDirectory(filePath);
				}

				filePath = filePath + @"\" + className + ".txt";

				logWriter = new StreamWriter(filePath,true,System.Text.Encoding.GetEncoding("GB2312"));
				
				string recordLog = string.Format("MethodName:{0}  TimeSpan:{1}", actionName,timeSpan.ToString());

                logWriter.WriteLine(recordLog);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (logWriter != null)
				{
					logWriter.Close();				
					logWriter.Dispose();
				}
			}
		}
	}

	public enum ActionType
	{
		Begin,
		End
	}
}
