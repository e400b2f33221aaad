/*
 * Contract for handling system key-value messages: account checks, investor and order-strategy
 * lists, screen lock and unlock, exit, login status checks, and starting the task manager or the
 * strategy monitor for an investor. Every argument is a string, including flags such as
 * strategyVisible and showCheckInvestorForm, so any parsing falls to the implementer.
 */
using LuaInterface;
using System.Windows.Forms;
using System.Net.Sockets;
using StrategyMonitor.Server;

using System.Runtime.Serialization.Formatters.Binary;

using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using LuaFrameWork.LocalLuaVM;


namespace LuaFrameWork.LocalLuaVM
{
     public interface IDTSSysKVMsgHandler
    {
        /// <summary>
        /// Takes its parameters as a raw string array, and the interface fixes neither their count
        /// nor their order.
        /// </summary>
        void DZHCheckAccount(string[] param);


        void GetInvestorIDList();

        void GetOrderStrategyList();

        void CheckSendOrderStrategyStatus();

        void LockScrean();

        void ShowUnLockDialog();

        void CloseMeByStrategyStudio(string parameter);

        void ExitDTS();

        void CheckLoginSSStatus();

        void StartTaskManager(string investorID);

        void OpenSM(string investorID, string strategyName, string smMode, string strategyVisible, string strategyGUID,
           string showCheckInvestorForm);

        void PrepareStrategyListMsg(object obj);
        /// <summary>
        /// Takes the same arguments as OpenSM plus dzhRunVELRITOR, and returns a bool where OpenSM
        /// returns nothing.
        /// </summary>
        bool StartAllTypeSM(string investorID, string strategyName, string smMode, string strategyVisible, string strategyGUID, string showCheckInvestorForm, string dzhRunVELRITOR);
    }
}
