/*
 * Remotely published object, reached by RMClient4SM, whose methods forward to one host-supplied
 * IPureCLILuaVM4SM implementation. Until AddInterface4SM supplies one, each forwarding method
 * returns a fixed default (false, an empty StrategyInfo, an empty string, -1 or null) or does
 * nothing, so early callers get no null-reference failure. GetStrategyConfigDataPath differs: it
 * asks event subscribers instead of the implementation.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using log4net;
    using System.Reflection;
    using LuaCLI;

    public delegate string GetStrategyConfigDataPathHandler();
    public delegate void SwapMemoryDelegate();
    public delegate void WriteAplLogDelegate(string logString);
    public delegate void RegisterTimerByNameDelegate(string name, string interval, string functions);
    public delegate void StopTimerByNameDelegate(string name);

    public interface IPureCLILuaVM4SM
    {
        bool ISendToUI(string eventID, object obj);

        bool ISendToUIWithCond(string eventID, string condition, object obj);

        StrategyInfo IGetStrategyInfo();

        string IDealInEvent
        (
            string portfolioID,
            string strategyID,
            string versionID,
            string eventID,
            object fields
        );

        void ISendToUIScript(string eventID, object obj);

        int IRegistOutEvent
        (
            string portfolioID,
            string strategyID,
            string versionID,
            string eventID,
            string condition,
            string cbFuncName
        );

        void IControlSS
        (
            string operationType,
            string portfolioID,
            string strategyID,
            string versionID
        );

        void IVMLuaStarted(int errorCode);

        LuaTable IGetStrategyInfo4LuaTable();

        string IQuerySMData
        (
            string tableName,
            string condition
        );
    }
    public class RemotingServer4SM : MarshalByRefObject
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only one implementation is held; each AddInterface4SM call replaces the previous one,
        /// and passing null returns the wrappers to their defaults.
        /// </summary>
        private IPureCLILuaVM4SM iPureCLILuaVM4SMOne;

        public void AddInterface4SM(IPureCLILuaVM4SM iPureCLILuaVM4SM)
        {
            this.iPureCLILuaVM4SMOne = iPureCLILuaVM4SM;
        }

        /// <summary>
        /// Event subscribers that have thrown; they are skipped from then on and never removed.
        /// </summary>
        private List<Delegate> m_CorruptDelegate = new List<Delegate>();

        public event GetStrategyConfigDataPathHandler GetStrategyConfigDataPathEvent;
        /// <summary>
        /// Returns the result of the first subscriber that answers without an exception; later
        /// subscribers are not called. Example: with A throwing and B returning "p", the first call
        /// logs A, marks it and returns "p"; later calls skip A and go straight to B. With no
        /// subscriber, or all of them failed, the result is an empty string.
        /// </summary>
        public string GetStrategyConfigDataPath()
        {
            if (this.GetStrategyConfigDataPathEvent != null)
            {
                GetStrategyConfigDataPathHandler GetStrategyConfigDataPathTemp = null;
                foreach (Delegate del in GetStrategyConfigDataPathEvent.GetInvocationList())
                {
                    GetStrategyConfigDataPathTemp = (GetStrategyConfigDataPathHandler)del;
                    if (m_CorruptDelegate.Contains(GetStrategyConfigDataPathTemp))
                        continue;
                    try
                    {
                        // Returning inside the loop is what stops after the first success.
                        return GetStrategyConfigDataPathTemp();
                    }
                    catch (Exception exc)
                    {
                        log.Error(exc);
                        m_CorruptDelegate.Add(del);
                    }
                }
            }
            return string.Empty;
        }

        public bool SendToUI(string eventID, object obj)
        {
            if (iPureCLILuaVM4SMOne== null)
            {
                return false;
            }
            else
            {
                return iPureCLILuaVM4SMOne.ISendToUI(eventID, obj);
            }
        }
        public bool SendToUIWithCond(string eventID, string condition, object obj)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                return false;
            }
            else
            {
                return iPureCLILuaVM4SMOne.ISendToUIWithCond(eventID, condition, obj);
            }
        }

        /// <summary>
        /// A fresh StrategyInfo has empty strings, LuaFileIsEncrypted false and IsEncode "0".
        /// </summary>
        public StrategyInfo GetStrategyInfo()
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                return new StrategyInfo();
            }
            else
            {
                return iPureCLILuaVM4SMOne.IGetStrategyInfo();
            }

        }

        public string DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fields)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                // An empty string here cannot be told apart from an empty answer from the
                // implementation.
                return string.Empty;
            }
            else
            {
                return iPureCLILuaVM4SMOne.IDealInEvent(portfolioID, strategyID, versionID, eventID, fields);
            }

        }

        public void SendToUIScript(string eventID, object obj)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                // Without an implementation the call is dropped without notice; the remote caller
                // cannot tell it was not delivered.
                return;
            }
            else
            {
                iPureCLILuaVM4SMOne.ISendToUIScript(eventID, obj);
                return;
            }
        }

        public int RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                // -1 is returned when no implementation has been added; the implementation's own
                // results pass through unchanged.
                return -1;
            }
            else
            {
                return iPureCLILuaVM4SMOne.IRegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
            }
        }

        public void ControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                return;
            }
            else
            {
                iPureCLILuaVM4SMOne.IControlSS(operationType, portfolioID, strategyID, versionID);
                return;
            }
        }

        public void VMLuaStarted(int errorCode)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                return;
            }
            else
            {
                iPureCLILuaVM4SMOne.IVMLuaStarted(errorCode);
                return;
            }
        }

        public LuaTable GetStrategyInfo4LuaTable()
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                // Null here, unlike the empty string of DealInEvent, is the missing-implementation
                // value.
                return null;
            }
            else
            {
                return iPureCLILuaVM4SMOne.IGetStrategyInfo4LuaTable();
            }
        }

        public string QuerySMData(string tableName, string condition)
        {
            if (iPureCLILuaVM4SMOne == null)
            {
                return null;
            }
            else
            {
                return iPureCLILuaVM4SMOne.IQuerySMData(tableName, condition);
            }
        }

        /// <summary>
        /// A null lease keeps remoting from disconnecting the object when a lease would expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
