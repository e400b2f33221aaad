/*
 * Static helpers for client logging. Startup details and login stage timings go to a log4net
 * logger. News items are queued and written to an XML file every 30 seconds by a timer. Attachment
 * bytes are parsed from space-separated decimal text and written under an attachment folder.
 * WriteNews only enqueues an item and raises a flag; the timer callback then loads or creates the
 * file, appends one element per queued item through writeNewsXml and saves. The shared XmlDocument
 * is touched only inside the queue lock. When writing a news item or an attachment throws,
 * CheckDisk checks free space on the program's drive and may end the process.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork;
using ICSharpCode.SharpZipLib;

namespace LuaFrameWork.Logs
{
	/// <summary>
	/// WriteLogs 的摘要说明。
	/// </summary>
	public class WriteLogs
	{
        public enum ProcessType{DTSClient=0, LuaEditor=1}
        private static ProcessType m_ProcessTypeValue;

		/// <summary>
		/// The logger is named after the WriteLogs type, found through reflection on the current
		/// method's declaring type.
		/// </summary>
		protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private static System.Threading.Mutex m_mut = new System.Threading.Mutex();

		/// <summary>
		/// Set by WriteNews and cleared only after a flush saves the file, so if a flush throws,
		/// the flag stays set and the next tick tries again.
		/// </summary>
		private static bool needWriteNews=false;
		/// <summary>
		/// Reloaded from disk at the start of every flush, so what it holds between ticks does not
		/// matter.
		/// </summary>
		private static XmlDocument doc = new XmlDocument();
		//新闻消息队列
		private static Queue<News>  newsQueue = new Queue<News>();
		//新闻写入时间器
		private static System.Threading.Timer writeNewsTimer=new System.Threading.Timer(writeNewsCallBack, null, 30000, 30000);
		/// <summary>
		/// 获取磁盘剩余空间
		/// </summary>
		/// <param name="lpRootPathName"></param>
		/// <param name="lpFreeBytesAvailable"></param>
		/// <param name="lpTotalNumberOfBytes"></param>
		/// <param name="lpTotalNumberOfFreeBytes"></param>
		/// <returns></returns>
		[DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
		public static extern int GetDiskFreeSpaceEx(string lpRootPathName, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, out long lpTotalNumberOfFreeBytes);

		/// <summary>
		/// 新闻路径
		/// </summary>
		public static string m_NewsFilePath="";

        /// <summary>
        /// 标识是从客户端还是从Editor调用WriteLog
        /// </summary>
        public static ProcessType ProcessTypeValue
        {
            get { return WriteLogs.m_ProcessTypeValue; }
            set { WriteLogs.m_ProcessTypeValue = value; }
        }

		/// <summary>
		/// 新闻类
		/// </summary>
		private class News
		{
			public string MessageType;
			public string Time;
			public string Message;
		}

		//定时写新闻
		private static void writeNewsCallBack(object obj)
		{
			// The timer first fires 30 seconds after the class is initialised and then every 30
			// seconds. The flag is read outside the lock as a cheap early exit; an item queued
			// just after this check is picked up on the next tick.
			if (needWriteNews==false) return;
			lock(newsQueue)
			{
				try
				{
					// A missing file is first saved as an empty news root, so the Load below and
					// the doc["news"] lookup in writeNewsXml find the root.
					if(!File.Exists(m_NewsFilePath))
					{
						doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><news></news>");
						doc.CreateElement("news");
						doc.Save(m_NewsFilePath);
					}
					// Loading the file again keeps entries saved by earlier flushes and appends
					// the new ones after them.
					doc.Load(m_NewsFilePath);

					// The whole queue is drained before a single save: three queued items become
					// three "new" elements and one file write.
					while(newsQueue.Count>0)
					{
						writeNewsXml(newsQueue.Dequeue());
					}
					doc.Save(m_NewsFilePath);
					needWriteNews=false;
				}
				catch(Exception ex)
				{
					// Failures are only logged at Debug level, and the lock is released when this
					// method returns.
					log.Debug( m_NewsFilePath+" is error. Exception Message : "+ex.Message+". Exception Stack : "+ex.StackTrace );
				}
			}
		}

		//打开一个DTS客户端时写入日志开始
		public static void WriteBeginLog()
		{
			StringBuilder sb = new StringBuilder();
			string clientConfig = "";
            // A missing ClientConfig.xml in the startup folder makes the reader throw, and the
            // exception is not caught here.
            using (StreamReader read = new StreamReader(Application.StartupPath + "\\ClientConfig.xml"))
            {
                clientConfig = read.ReadToEnd();
            }
            sb.Append("ClientConfig:");
			sb.Append(clientConfig);
			// The raw config text is followed directly by this header, and the header and the
			// version line each end with a line break.
			sb.AppendLine("Client BuildTime");
			sb.AppendLine(GetApplicationBuildTime());

			log.Debug( sb.ToString() );
		}

		private static string GetApplicationBuildTime()
		{
			//启动Client的时间
			DateTime nowTime = DateTime.Now;
			// Despite its name, this holds the time of the call, which the result reports as the
			// start time.
			string appBuildTime = nowTime.ToString("yyyy/MM/dd HH:mm:ss");
			//取得Client的最后写入时间
			string appLastWriteTime = File.GetLastWriteTime(Application.ExecutablePath).ToString("yyyy/MM/dd HH:mm:ss");

			//返回格式:DTSClient Version *.*.*.*(最后写入时间),Start at:启动时间
			return string.Format("DTSClient Version {0}({1}),Start at:{2}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), appLastWriteTime, appBuildTime);
		}

		/// <summary>
		/// 取得当前日期，返回格式yyyyMMdd
		/// </summary>
		/// <returns></returns>
		private static string getNowDate()
		{
			string strMonth = string.Empty;
			DateTime datetimeNow = DateTime.Today;

			strMonth = strMonth+datetimeNow.Year;

			// Month and day are padded to two digits: month 3 gives "03", while day 15 stays "15",
			// so the result is always eight characters for four-digit years.
			strMonth += datetimeNow.Month<10?("0"+datetimeNow.Month):(datetimeNow.Month+"");
			strMonth += datetimeNow.Day<10?("0"+datetimeNow.Day):(datetimeNow.Day+"");
			return strMonth;
		}

	

		//写入新闻
		private static void writeNewsXml(News news)
		{
			try
			{
				// Each item becomes a "new" element with newsType, time and content children, in
				// that order.
				XmlElement xmlNew = doc.CreateElement("new");
				XmlElement messageType = doc.CreateElement("newsType");
				messageType.InnerText = news.MessageType;
				XmlElement time = doc.CreateElement("time");
				time.InnerText = news.Time;
				XmlElement content = doc.CreateElement("content");
				content.InnerText = news.Message;
				xmlNew.AppendChild(messageType);
				xmlNew.AppendChild(time);
				xmlNew.AppendChild(content);
			    // If the loaded document has no "news" root element, this throws and the item is
			    // dropped through the catch.
			    doc["news"].AppendChild(xmlNew);
			}
			catch(Exception ex)
			{
			    // On any failure the item is lost, and only the disk check runs.
			    CheckDisk();
			}
		}


		/// <summary>
		/// 写系统新闻
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="messageType"></param>
		/// <param name="time"></param>
		/// <param name="message"></param>
		public static void WriteNews(string filePath, string messageType, string time, string message)
		{
			News news = new News();
			// The path is taken from the most recent caller, so every item still queued is written
			// to whatever path is set when the timer flushes.
			m_NewsFilePath=filePath;
			news.MessageType = messageType;
			news.Time = time;
			news.Message = message;
			lock(newsQueue)
			{
				// Enqueuing and raising the flag happen together under the lock that the flush
				// holds, so a flush never clears the flag while an unflushed item sits in the
				// queue.
				newsQueue.Enqueue(news);
				needWriteNews=true;
			}
		}
        
		/// <summary>
		/// 写附件文件
		/// </summary>
		/// <param name="byteDoc"></param>
		/// <param name="strategyID"></param>
		/// <param name="attachID"> </param>
		/// <param name="fileType"></param>
		/// <param name="attachment"></param>
		public static void WriteAttach(string byteDoc, string strategyID, string attachID, string fileType, string attachment)
		{
			FileStream fs = null;
			BinaryWriter bw=null;
			try
			{
				//把byteDoc由字符串解析为byte[]
				StringReader sr = new StringReader(byteDoc);
				string tmpLine= null;

				List<byte> byteList = new List<byte>();
				while ((tmpLine = sr.ReadLine()) != null)
				{
					// Each line is split on single spaces and each token must be a decimal 0 to
					// 255: "72 105" gives bytes 72 and 105. An empty token, as from two spaces in
					// a row, makes Convert.ToByte throw into the catch.
					foreach (string s in tmpLine.Split(' '))
					{
						byteList.Add(Convert.ToByte(s));
					}
				}

				string dir = attachment + "\\"+strategyID;
				string path = dir + "\\" + attachID+fileType;

				// Resolving with a trailing backslash keeps the prefix test from matching a
				// sibling folder whose name only starts with the same text.
				string baseDir = Path.GetFullPath(attachment + "\\");
				// The folder and the file are both checked, so a strategyID or attachID that
				// climbs out with ".." is refused before anything is created.
				if (!isUnderFolder(baseDir, dir) || !isUnderFolder(baseDir, path))
				{
					log.Debug("Attachment path is outside the attachment folder: " + path);
					return;
				}

				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}

				//这里修改为直接覆盖
				if (File.Exists(path))
				{
					// An existing file is removed and then recreated, so the new bytes fully
					// replace the old ones.
					File.Delete(path);
				}

				fs = new FileStream(path, FileMode.Create);
				bw = new BinaryWriter(fs);
				bw.Write(byteList.ToArray());
			}
			catch(Exception ex)
			{
            	// Any failure, whether parsing, path or I/O, only triggers the disk check, and
            	// nothing is written.
            	CheckDisk();
			}
			finally
			{
				if (fs!=null)
				{
					fs.Close();
				}
				if (bw != null)
				{
					bw.Close();
				}
			}
		}


		/// <summary>
		/// 判断路径是否位于指定目录之下
		/// </summary>
		private static bool isUnderFolder(string baseDir, string target)
		{
			string full = Path.GetFullPath(target);
			// Adding the separator lets the base folder itself count as inside: with base "C:\a\",
			// target "C:\a" becomes "C:\a\" and passes, while "C:\ab\x" does not.
			if (!full.EndsWith("\\"))
			{
				full += "\\";
			}
			return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
		}

		#region
		/// <summary>
		/// 检查磁盘空间，如果可用空间小于1M，就提示用户，选择忽略时退出系统
		/// </summary>
		private static void CheckDisk() 
		{
			long freeSpace,totalSpace,totalFreeSpace;
			//取客户端程序所在盘符
			string diskChar = Application.StartupPath.Substring(0,1);

			// The drive letter is the first character of the startup path.
			GetDiskFreeSpaceEx( diskChar + ":"+"\\\\",out freeSpace,out totalSpace,out totalFreeSpace);
			//可使用空间，单位M
			long freeSpaceM=freeSpace/1024/1024;

			if (freeSpaceM<1)
			{
				DialogResult dr = BaseMessageBox.Show(string.Format("{0}驱动盘硬盘满，望整理硬盘后启动DTS系统",diskChar),CommonClass.DtsMsgTitle,MessageBoxButtons.AbortRetryIgnore,MessageBoxIcon.Asterisk);
				// Abort and Retry both just return; only Ignore ends the process, with exit code
				// 0.
				if (dr==DialogResult.Ignore)
				{
					//强制系统退出
					Environment.Exit(0);
				}
			}
		}
		#endregion

		#region 写客户端登录分段log。时间工具  时间以毫秒为单位。

		/// <summary>
		/// Callers stamp these at each login stage; all values are process-wide statics.
		/// </summary>
		public static DateTime Dt1{get;set;}
		public static DateTime Dt2{get;set;}
		public static DateTime Dt3{get;set;}
		public static DateTime Dt4{get;set;}
		public static DateTime Dt5{get;set;}
		public static DateTime Dt6{get;set;}
		public static DateTime Dt7{get;set;}
		public static DateTime Dt8{get;set;}
		public static DateTime Dt9{get;set;}
		public static DateTime Dt10 {get;set;}
		public static DateTime Dt11 {get;set;}

		/// <summary>
		/// Durations are TimeSpan differences. A stage that was never stamped keeps the default
		/// DateTime, so its durations come out as huge or negative spans.
		/// </summary>
		public static void WriteLoginLog()
		{
			log.InfoFormat("开始时间:{0}",Dt1);
			log.InfoFormat("开始备用线路检测:{0}",Dt2);
			log.InfoFormat("结束备用线路检测:{0},备用线路检测耗时:{1}",Dt3,Dt3-Dt2);
			log.InfoFormat("开始连接SCS:{0}", Dt4);
			log.InfoFormat("SCS连接成功:{0},SCS连接耗时:{1},",Dt5,Dt5-Dt4);
			log.InfoFormat("开始发消息到LoginSS:{0}",Dt6);
			log.InfoFormat("LoginSS回应:{0},LoginSS 耗时:{1}",Dt7,Dt7-Dt6);
			log.InfoFormat("取数据开始时间:{0} ,取数据结束时间:{1} 耗时:{2}",Dt8,Dt9,Dt9-Dt8);
			log.InfoFormat("打开Layout开始时间:{0} ,打开Layout 结束时间:{1},打开Layout耗时:{2}",Dt10,Dt11,Dt11-Dt10);
			log.InfoFormat("总共耗时:{0}",Dt11-Dt1);
		}
		#endregion

	}
}
