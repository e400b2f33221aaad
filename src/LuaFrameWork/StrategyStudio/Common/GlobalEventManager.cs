/*
 * Decouples Studio components through static events: code raises one by calling its On method.
 * That method runs every subscribed handler synchronously on the calling thread, in subscription
 * order, and does nothing when none are subscribed. Handlers take only an event-args object, and
 * some args types carry data back, such as the Result of an SM command. Because the events are
 * static, a subscriber stays reachable until it removes its handler.
 */
using System;
using System.Collections.Generic;

namespace StrategyStudio.Common
{
    /// <summary>
    /// Studio内的全局事件：环境登录、注销、关闭，环境激活，方案变更，资金账号登录，SM进程发来的命令
    /// </summary>
    public static class GlobalEventManager
    {
        /// <summary>
        /// Handlers receive only the event data; unlike EventHandler, there is no sender argument.
        /// </summary>
        public delegate void EnvironmentHandler(EnvironmentEventArgs e);
        public delegate void SolutionChangedHandler(EnvironmentEventArgs e);
        public delegate void EnvironmentActivedHandler(ActiveEnvironmentEventArgs e);
        public delegate void VELRITORLoginHandler(VELRITORLoginEventArgs e);
        public delegate void VELRITORHandler(VELRITOREventArgs e);
        public delegate void CapitalAccountLoginSuccessHandler(CapitalAccountEventArgs e);
        public delegate void ExecuteSMCommandHandler(ExecuteSMCommandEventArgs e);

        /// <summary>
        /// Log-off is keyed by environment ID, while the other VELRITOR events carry a company
        /// code.
        /// </summary>
        public static event EnvironmentHandler VELRITORLogOff;
        public static event SolutionChangedHandler SolutionChanged;
        public static event EnvironmentActivedHandler EnvironmentActived;
        public static event VELRITORLoginHandler VELRITORLoginSuccess;
        public static event VELRITORHandler VELRITORClosed;
        public static event CapitalAccountLoginSuccessHandler CapitalAccountLoginSuccessed;
        public static event ExecuteSMCommandHandler ExecuteSMCommand;

        public static void OnVELRITORLogOff(EnvironmentEventArgs e)
        {
            // The null-conditional call reads the field once, so a handler removed on another
            // thread between the check and the call cannot cause a null reference. A handler that
            // throws stops the remaining handlers, and the exception reaches the raiser.
            VELRITORLogOff?.Invoke(e);
        }

        public static void OnSolutionChanged(EnvironmentEventArgs e)
        {
            SolutionChanged?.Invoke(e);
        }

        public static void OnEnvironmentActived(ActiveEnvironmentEventArgs e)
        {
            EnvironmentActived?.Invoke(e);
        }

        public static void OnVELRITORLoginSuccess(VELRITORLoginEventArgs e)
        {
            VELRITORLoginSuccess?.Invoke(e);
        }

        public static void OnVELRITORClosed(VELRITOREventArgs e)
        {
            VELRITORClosed?.Invoke(e);
        }

        public static void OnCapitalAccountLoginSuccessed(CapitalAccountEventArgs e)
        {
            CapitalAccountLoginSuccessed?.Invoke(e);
        }

        public static void OnExecuteSMCommand(ExecuteSMCommandEventArgs e)
        {
            ExecuteSMCommand?.Invoke(e);
        }
    }

    /// <summary>
    /// 与某个环境有关的事件
    /// </summary>
    public class EnvironmentEventArgs : EventArgs
    {
        public EnvironmentEventArgs(string dtsSystemID)
        {
            DTSSystemID = dtsSystemID;
        }

        /// <summary>
        /// Set only in the constructor, so handlers see fixed values.
        /// </summary>
        public string DTSSystemID { get; private set; }
    }

    /// <summary>
    /// 环境被激活
    /// </summary>
    public class ActiveEnvironmentEventArgs : EnvironmentEventArgs
    {
        public ActiveEnvironmentEventArgs(string dtsSystemID, bool isLoginState)
            : base(dtsSystemID)
        {
            IsLoginState = isLoginState;
        }

        public bool IsLoginState { get; private set; }
    }

    /// <summary>
    /// 某个公司代码的VELRITOR事件
    /// </summary>
    public class VELRITOREventArgs : EventArgs
    {
        public VELRITOREventArgs(string companyCode)
        {
            CompanyCode = companyCode;
        }

        public string CompanyCode { get; private set; }
    }

    /// <summary>
    /// VELRITOR登录成功
    /// </summary>
    public class VELRITORLoginEventArgs : VELRITOREventArgs
    {
        public VELRITORLoginEventArgs(string companyCode, UserType loginUserType)
            : base(companyCode)
        {
            LoginUserType = loginUserType;
        }

        public UserType LoginUserType { get; private set; }
    }

    /// <summary>
    /// 资金账号登录结果
    /// </summary>
    public class CapitalAccountEventArgs : VELRITOREventArgs
    {
        public CapitalAccountEventArgs(string companyCode, List<string> accountList, bool isRefreshData, bool isLoggedIn)
            : base(companyCode)
        {
            AccountList = accountList;
            IsRefreshData = isRefreshData;
            IsLoggedIn = isLoggedIn;
        }

        /// <summary>
        /// Stored as passed, not copied, so later changes to the list by the raiser are visible to
        /// handlers.
        /// </summary>
        public List<string> AccountList { get; private set; }

        public bool IsRefreshData { get; private set; }

        public bool IsLoggedIn { get; private set; }
    }

    /// <summary>
    /// SM进程发给Studio的命令，处理者把应答放在Result中
    /// </summary>
    public class ExecuteSMCommandEventArgs : EventArgs
    {
        public ExecuteSMCommandEventArgs(string dtsSystemID, string command, string[] param)
        {
            DTSSystemID = dtsSystemID;
            Command = command;
            // A null parameter array becomes empty, so handlers and ToString can use Param without
            // a null check.
            Param = param ?? new string[0];
            // Starts empty, so with no subscribed handler the reply is an empty string; with
            // several handlers, the last one to set Result wins.
            Result = string.Empty;
        }

        public string DTSSystemID { get; private set; }

        public string Command { get; private set; }

        public string[] Param { get; private set; }

        public string Result { get; set; }

        public override string ToString()
        {
            // Example: command Run with parameters a and b gives "Run(a$$b)"; with no parameters
            // it gives "Run()".
            return Command + "(" + string.Join("$$", Param) + ")";
        }
    }
}
