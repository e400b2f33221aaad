/*
 * Turns a space-separated option string into a DMSystemDataHandler, registers it in a dictionary
 * under a freshly generated Guid, and opens a DebugMonitorFrm built from that Guid. Callers reach
 * the one shared instance through GetInstance, which locks while creating it. The form receives
 * only the Guid string; code holding that string can fetch the parsed settings again through
 * GetSystemDataHandler. ShowMainForm drives the whole path: it parses, checks, registers, shows
 * the form, applies the saved geometry and stores the window handle back on the handler.
 */
using System;
using System.Collections.Generic;
using DebugMonitor.DMGui;
using DebugMonitor;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Web;

namespace DebugMonitor
{
    public class DebugMonitorHandler
    {
        /// <summary>
        /// Created lazily by GetInstance under thisLock, so concurrent first calls still produce a
        /// single instance.
        /// </summary>
        private static DebugMonitorHandler instance = null;
        /// <summary>
        /// Starts at 0 and is only advanced by the GetRequestID getter.
        /// </summary>
        private int requestID;
        public static DebugMonitorHandler GetInstance()
        {
            lock (thisLock)
            {
                if (instance == null)
                {
                    instance = new DebugMonitorHandler();
                }
            }
            return instance;
        }
        /// <summary>
        /// Keyed by the Guid that GetSDHByParamters assigns. An entry is added only when
        /// checkParameter passes in ShowMainForm.
        /// </summary>
        private Dictionary<string, DMSystemDataHandler> dicSystemDataHandler = new Dictionary<string, DMSystemDataHandler>();
        private DebugMonitorHandler()
        {

        }

        public int GetRequestID
        {
            get
            {
                // Post-increment returns the current value and then advances it, so successive
                // reads yield 0, 1, 2 and so on. Every read of the property consumes a number.
                return requestID++;
            }
        }
        public Dictionary<string, DMSystemDataHandler> DicSystemDataHandler
        {
            get { return dicSystemDataHandler; }
            set { dicSystemDataHandler = value; }
        }

        /// <summary>
        /// Returns null instead of throwing when the Guid was never registered.
        /// </summary>
        public DMSystemDataHandler GetSystemDataHandler(string guid)
        {
            if (dicSystemDataHandler.ContainsKey(guid))
            {
                return dicSystemDataHandler[guid];
            }
            return null;
        }

        /// <summary>
        /// Returns null without registering anything when checkParameter rejects the parsed values.
        /// Otherwise the handler is stored before the form is constructed, so the form's Guid can
        /// already be looked up.
        /// </summary>
        public Form ShowMainForm(string parameters)
        {
            DMSystemDataHandler sysDataHandler = GetSDHByParamters(parameters);
            if (sysDataHandler.checkParameter())
            {
                dicSystemDataHandler[sysDataHandler.Guid] = sysDataHandler;
                DebugMonitorFrm debugMonitorFrm = new DebugMonitorFrm(sysDataHandler.Guid);
                debugMonitorFrm.Show();
                // Geometry is restored only when LocationX is positive. A missing or unparsable -X
                // leaves 0 and keeps the default placement, and a window at exactly x = 0 is
                // treated the same way.
                if (sysDataHandler.LocationX > 0)
                {
                    debugMonitorFrm.Left = sysDataHandler.LocationX;
                    debugMonitorFrm.Top = sysDataHandler.LocationY;
                    debugMonitorFrm.Width = sysDataHandler.Width;
                    debugMonitorFrm.Height = sysDataHandler.Height;
                }
                // The form handle is kept on the handler so later code can reach the window
                // through its Guid.
                sysDataHandler.MainFormHandler = debugMonitorFrm.Handle;
                return debugMonitorFrm;
            }
            return null;
        }


        /// <summary>
        /// Scans the tokens and, for each recognised flag, reads the token that follows it. Flags
        /// are upper-cased, so "-p" and "-P" match alike. For example, "-P 12 -S 7" sets
        /// PortfolioID to "12" and StrategyID to "7". The value tokens match no flag, and for flags
        /// other than -U a repeated flag keeps its last value. Two spaces in a row produce an empty
        /// token, which matches nothing.
        /// </summary>
        public DMSystemDataHandler GetSDHByParamters(string parameters)
        {
            string paramStr = parameters;
            string[] parameterArry = paramStr.Split(new char[] { ' ' });
            DMSystemDataHandler sysDataHandler = new DMSystemDataHandler();
            if (parameterArry.Length > 0)
            {
                for (int i = 0; i < parameterArry.Length; i++)
                {
                    if (parameterArry[i].ToUpper().Trim() == "-P")
                    {
                        sysDataHandler.PortfolioID = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-S")
                    {
                        sysDataHandler.StrategyID = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-V")
                    {
                        sysDataHandler.VersionID = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-U")
                    {
                        // A later -U is ignored once UserID is no longer string.Empty, so the
                        // first non-empty user wins.
                        if (sysDataHandler.UserID == string.Empty)
                        {
                            sysDataHandler.UserID = parameterArry[i + 1].Trim();
                        }
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-I")
                    {
                        sysDataHandler.HostIP = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-T")
                    {
                        sysDataHandler.HostPort = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-B")
                    {
                        // The senders put '◎' for each space in a name.
                        sysDataHandler.UserName = parameterArry[i + 1].Trim().Replace("◎", " ");
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-N")
                    {
                        sysDataHandler.StrategyName = parameterArry[i + 1].Trim().Replace("◎", " ");
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-A")
                    {
                        String strHandle = parameterArry[i + 1].Trim();
                        // Convert.ToInt32 throws on a non-numeric value, whereas the -X, -Y, -W
                        // and -H options below use TryParse and fall back to 0.
                        int handle = Convert.ToInt32(strHandle);
                        IntPtr ParentHandle = new IntPtr(handle);
                        sysDataHandler.ParentHandler = ParentHandle;
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-X")
                    {
                        int locationX;
                        int.TryParse(parameterArry[i + 1].Trim(), out locationX);
                        sysDataHandler.LocationX = locationX;
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-Y")
                    {
                        int locationY;
                        int.TryParse(parameterArry[i + 1].Trim(), out locationY);
                        sysDataHandler.LocationY = locationY;
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-W")
                    {
                        int width;
                        int.TryParse(parameterArry[i + 1].Trim(), out width);
                        sysDataHandler.Width = width;
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-H")
                    {
                        int height;
                        int.TryParse(parameterArry[i + 1].Trim(), out height);
                        sysDataHandler.Height = height;
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-C")
                    {
                        sysDataHandler.ScsGuiEditSubject = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-D")
                    {
                        sysDataHandler.ScsMonitorSubject = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper().Trim() == "-ENCRYPT")
                    {
                        sysDataHandler.IsEncrypt = parameterArry[i + 1].Trim();
                    }
                    if (parameterArry[i].ToUpper() == "-SSL")
                    {
                        sysDataHandler.SslCalpSubject = parameterArry[i + 1];
                    }
                    if (parameterArry[i].ToUpper() == "-ISCHARGE")
                    {
                        sysDataHandler.IsCharge = parameterArry[i + 1];
                    }
                    if (parameterArry[i].ToUpper() == "-CLIENTMODE")
                    {
                        sysDataHandler.ClientMode = parameterArry[i + 1];
                    }
                }
                // Each parse gets a new Guid, so showing the same parameters twice registers two
                // separate entries.
                sysDataHandler.Guid = Guid.NewGuid().ToString();
            }
            return sysDataHandler;
        }







        /// <summary>
        /// Static and initialised when the type is initialised, so it exists before the first
        /// GetInstance call locks on it.
        /// </summary>
        private static object thisLock = new object();
    }
}
