/*
 * Writes log entries to the Windows event log under the source TaskTOP in the log TaskTOPLog,
 * through one shared instance handed out by GetInstance. Each WriteTextLog overload first makes
 * sure the event source exists. It then fills a fresh LogContext and runs one of that context's
 * write methods on a new thread, so the caller does not wait for the write. Every LogContext write
 * method ends by aborting the thread it runs on, so calling one directly would abort the caller's
 * thread.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace ZentaTix.Windows.Framework.Utility
{
    public class zentaTixLogRecorder
    {
        private zentaTixLogRecorder()
        {
        }

        /// <summary>
        /// The instance is created on the first call, tracked by isFirstInstance, and the same
        /// instance is returned on every later call.
        /// </summary>
        public static zentaTixLogRecorder GetInstance()
        {
            if (!isFirstInstance)
            {
                theSingleton = new zentaTixLogRecorder();
                isFirstInstance = true;
                return theSingleton;
            }
            else
            {
                return theSingleton;
            }
        }


        /// <summary>
        /// Carries the data for one log write. Its fields are set before the thread running one of
        /// its methods starts, and each method reads only the fields its own format uses.
        /// </summary>
        public class LogContext
        {
            public string log;
            public StackTrace stacktrace;
            public string sourceName;
            public string exceptionStackTrace;

            public string fileName;
            public string methodName;
            public string lineNumber;

            public void WriteLogger()
            {
                // Uses one file per day in the application's startup folder, named from the year,
                // month and day without zero padding.
                string fileName = System.Windows.Forms.Application.StartupPath + "\\ " + DateTime.Today.Year.ToString() + "_" + DateTime.Today.Month.ToString() + "_" + DateTime.Today.Day.ToString() + ".log";
                // An existing file gets the full entry, including the file, method and line of the
                // first frame of stacktrace. A new file is created holding only the time and the
                // message.
                if (File.Exists(fileName))
                {
                    try
                    {
                        
                        FileInfo objFileInfo = new FileInfo(fileName);
                        StreamWriter logWriter = objFileInfo.AppendText();
                        //Append the text to log file
                        logWriter.WriteLine(
                            DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() +
                            "\r\nFile Name :: " + stacktrace.GetFrame(0).GetFileName() +
                            "\r\nMethod Name :: " + stacktrace.GetFrame(0).GetMethod().Name +
                            "\r\nLine :: " + stacktrace.GetFrame(0).GetFileLineNumber() +
                            "\r\n:: Log Message \"" + log + "\"\r\n");
                        
                        logWriter.Close();
                    }
                    catch (Exception e)
                    {
                        Thread.CurrentThread.Abort();
                        throw e;
                    }
                }
                else
                {
                    try
                    {
                        
                        // Text to be added
                        string[] s = { DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() + ":: Log Message \"" + log + "\"" };
                        System.IO.File.WriteAllLines(fileName, s);
                    }
                    catch (Exception e)
                    {
                        Thread.CurrentThread.Abort();
                        throw e;
                    }
                }
                // Aborting here ends the worker thread once the write is done.
                Thread.CurrentThread.Abort();
            }

            public void WriteWindowsLog()
            {
                // GetFileName and GetFileLineNumber give useful values only when the StackTrace
                // was captured with file information and symbols are present; otherwise they yield
                // null and 0.
                string message = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() +
                    "\r\nFile Name :: " + stacktrace.GetFrame(0).GetFileName() +
                    "\r\nMethod Name :: " + stacktrace.GetFrame(0).GetMethod().Name +
                    "\r\nLine :: " + stacktrace.GetFrame(0).GetFileLineNumber() +
                    "\r\n:: Log Message \"" + log + "\"";
                    try
                    {
                        // WriteEntry needs sourceName to be registered, which the WriteTextLog
                        // overloads ensure through CheckEventSource before they start the thread.
                        EventLog.WriteEntry(sourceName, message, EventLogEntryType.Information);
                    }
                    catch (Exception e)
                    {
                        Thread.CurrentThread.Abort();
                        throw e;
                    }
                Thread.CurrentThread.Abort();
            }

            public void WriteWindowsLogWithException()
            {
                // The stack trace here is text supplied by the caller, and the entry is written
                // with type Error rather than Information.
                string message = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() +
                    "\r\n" + exceptionStackTrace +
                    "\r\n:: Log Message \"" + log + "\"";
                    try
                    {
                        EventLog.WriteEntry(sourceName, message, EventLogEntryType.Error);
                    }
                    catch (Exception e)
                    {
                        Thread.CurrentThread.Abort();
                        throw e;
                    }
                Thread.CurrentThread.Abort();
            }

            public void WriteWindowsLogWithfileInfo()
            {
                // Uses the caller-supplied file, method and line instead of a StackTrace, so no
                // frame lookup is needed.
                string message = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond.ToString() +
                    "\r\nFile Name :: " + fileName +
                    "\r\nMethod Name :: " + methodName +
                    "\r\nLine :: " + lineNumber +
                    "\r\n:: Log Message \"" + log + "\"";
                    try
                    {
                        EventLog.WriteEntry(sourceName, message, EventLogEntryType.Information);
                    }
                    catch (Exception e)
                    {
                        Thread.CurrentThread.Abort();
                        throw e;
                    }
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Registers sourceName in logName if it is not yet registered, which usually requires
        /// administrative rights. The check and creation run on the calling thread before any
        /// worker starts.
        /// </summary>
        public void CheckEventSource()
        {
            if (!System.Diagnostics.EventLog.SourceExists(sourceName))
            {
                System.Diagnostics.EventLog.CreateEventSource(sourceName, logName);
            }
        }

        private static zentaTixLogRecorder theSingleton;
        private static bool isFirstInstance = false;

        private string sourceName = "TaskTOP";
        private string logName = "TaskTOPLog";
    
    


        public void WriteTextLog(string message, StackTrace st)
        {
            CheckEventSource();
            LogContext objLogContext = new LogContext();
            // The thread is bound to objLogContext, so its fields can still be filled in after the
            // thread is constructed, as long as that happens before Start.
            Thread t = new Thread(objLogContext.WriteWindowsLog);
            objLogContext.log = message;
            objLogContext.sourceName = sourceName;
            objLogContext.stacktrace = st;
            t.Start();
        }

        public void WriteTextLog(string exceptionMessage, string exceptionStackTrace)
        {
            CheckEventSource();
            LogContext objLogContext = new LogContext();
            Thread t = new Thread(objLogContext.WriteWindowsLogWithException);
            objLogContext.sourceName = sourceName;
            objLogContext.log = exceptionMessage;
            objLogContext.exceptionStackTrace = exceptionStackTrace;
            t.Start();
        }

        /// <summary>
        /// lineNumber is converted to text here because LogContext stores it as a string.
        /// </summary>
        public void WriteTextLog(string message, string fileName, string methodName, int lineNumber)
        {
            CheckEventSource();
            LogContext objLogContext = new LogContext();
            Thread t = new Thread(objLogContext.WriteWindowsLogWithfileInfo);
            objLogContext.sourceName = sourceName;
            objLogContext.fileName = fileName;
            objLogContext.methodName = methodName;
            objLogContext.lineNumber = lineNumber.ToString();
            objLogContext.log = message;
            t.Start();
        }
    }
}
