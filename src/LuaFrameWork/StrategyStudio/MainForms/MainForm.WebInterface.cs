/*
 * Exposes entry points that a web page can call on the main form to run strategies in the
 * background, open the Lua editor, start back-testing, upgrade a strategy, open log monitoring,
 * and manage strategy PSV passwords. Each launcher follows the same path. It checks that a user is
 * logged in and resolves a DTSEnvironmentInfo, rejecting missing or expired environments. It then
 * locates the VELRITOR executable and builds a command line. That command line carries the form's
 * window handle (-h), the environment parameters, an operation switch, the login handle (-dzhh)
 * and -StrategyGUID, and adds -dzhu for non-DTS logins. It hands the result to
 * StartOrUpdateVELRITOR. The password methods resolve the environment and then delegate to
 * ManageStrategyPSVPassword or show a confirmation dialog. All of them rely on shared login state
 * in LogInfo and GlobalVariables.LogInType.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;
using log4net;
using StrategyStudio.Common;

#pragma warning disable 1591

namespace StrategyStudio.MainForms
{
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public partial class MainForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        #region 代码网页交互公共方法

        #region 策略静态库相关接口
        /// <summary>
        /// Web投研平台后台直接运行vm策略。
        /// finnal modified 2016年2月26日
        /// </summary>
        /// <param name="DTSSystemID">投研平台ID</param>
        /// <param name="openSM">登录信息参数(后台运行)</param>
        /// <param name="strategyGUID">策略Guid</param>
        /// <param name="version">策略版本</param>
        public void BackGroundRunStrategyVM(string DTSSystemID,string openSM, string strategyGUID,string version)
        {
            //判断是否已经登录
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                // Without a logged-in user ID the request ends here with a message box and a
                // normal return, so the web caller gets no exception and nothing is launched.
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The GUID check runs before any environment lookup, so an empty GUID fails fast with
            // NullReferenceException even when the system ID is also bad.
            if (string.IsNullOrEmpty(strategyGUID))
            { 
                throw new NullReferenceException("策略StrategyGuid不能为空。");
            }
            // The environment is looked up by the platform system ID. IsNull means no entry
            // matched and IsAvailable false means it has expired; both cases throw instead of
            // prompting the user.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(DTSSystemID);
            if (environmentInfo.IsNull)
            {
                throw new Exception("无法获取环境信息。");
            }
            if (!environmentInfo.IsAvailable)
            {
                log.Info("环境" + environmentInfo.DTSHostName + ":" + environmentInfo.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
            }
            // In a production environment, exactly one hard-coded strategy GUID is refused with a
            // warning and a silent return; every other GUID continues.
            if (environmentInfo.IsProduct && strategyGUID == "db5f48ecde164902997deb77029d9e3b")
            {
                MessageBox.Show("当前为生产环境不能使用此功能！", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The client mode is forced to the BackgroundRunVM hash code;
            // BackGroundRunStrategyCore later compares against this value to choose the VM branch
            // of its argument layout.
            int clientMode = Common.CommonFunction.GetEnumHashcode(StrategyStudio.Common.ClientModel.BackgroundRunVM);
            Model.OpenSM openSMModel = new Model.OpenSM();
            openSMModel.ClientModel = clientMode;

            // openSM is a positional comma list: PortfolioID, PortfolioCode, StrategyID,
            // StrategyName, VersionID, DTSUserID, StrategyGUID, StrategyVersion. Each field is
            // copied only if present, so "P1,C1,S1" fills the first three and leaves the rest at
            // their defaults.
            string[] openSMArrayValue = openSM.Split(',');
            if (openSMArrayValue.Length > 0)
            {
                openSMModel.PortfolioID = openSMArrayValue[0];
            }
            if (openSMArrayValue.Length > 1)
            {
                openSMModel.PortfolioCode = openSMArrayValue[1];
            }
            if (openSMArrayValue.Length > 2)
            {
                openSMModel.StrategyID = openSMArrayValue[2];
            }
            if (openSMArrayValue.Length > 3)
            {
                openSMModel.StrategyName = openSMArrayValue[3];
            }
            if (openSMArrayValue.Length > 4)
            {
                openSMModel.VersionID = openSMArrayValue[4];
            }
            if (openSMArrayValue.Length > 5)
            {
                openSMModel.DTSUserID = openSMArrayValue[5];
            }
            if (openSMArrayValue.Length > 6)
            {
                // This seventh field sets the model's StrategyGUID, which is separate from
                // startParams.StrategyGUID assigned from the method parameter below.
                openSMModel.StrategyGUID = openSMArrayValue[6];
            }
            if (openSMArrayValue.Length > 7)
            {
                openSMModel.StrategyVersion = openSMArrayValue[7];
            }

            // Marking the start type as Web happens before the model is wrapped, so the start
            // parameters built next carry it.
            openSMModel.StartType = Common.CommonFunction.GetEnumCode(StrategyStudio.Common.StartType.Web);
            // The model becomes the start parameters' operation. The environment is attached
            // because the core reads its DTSSystemID and company code, and the log prefix passed
            // on identifies this entry point.
            Model.VELRITORStartParams startParams = new Model.VELRITORStartParams(openSMModel);
            startParams.GetEnvironmentInfo(environmentInfo);
            startParams.StrategyGUID = strategyGUID;
            BackGroundRunStrategyCore(startParams, "Web启动VM策略后台运行，启动参数如下");


        }
        #endregion

        #region 运行SM相关接口
        /// <summary>
        /// Web投研平台启动SM运行策略。
        /// </summary>
        /// <param name="jsonVELRITORStartParams">启动参数Json串</param>
        public void WebRunStrategyJson(string jsonVELRITORStartParams)
        {
            // The JSON is parsed by AnalysisStartupParams and rejected if parsing yields null, no
            // operation entries, or no usable environment; the raw string is logged for diagnosis.
            Model.VELRITORStartParams dtsStartParms = AnalysisStartupParams(jsonVELRITORStartParams);
            if (dtsStartParms == null || dtsStartParms.OpenOperateParam.Count == 0 || dtsStartParms.EnvironmentInfo == null || dtsStartParms.EnvironmentInfo.IsNull)
            {
                log.ErrorFormat("网页传的Web新首页本地运行Json串格式错误。参数如下：{0}", jsonVELRITORStartParams);
                throw new ArgumentException("启动参数错误，请检查启动参数是否正确.");
            }
            //获取环境信息。
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(dtsStartParms.EnvironmentInfo.DTSSystemID);
            // The environment in the JSON is used only for its DTSSystemID; a fresh lookup
            // replaces it, and an expired result throws.
            if (!environmentInfo.IsAvailable)
            {
                log.InfoFormat("环境{0}已经过期!", environmentInfo);
                throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
            }

            // The executable path is the startup directory plus the
            // CommonConfig/VELRITORExeFilePath node of the common config file. If that names no
            // existing file, VELRITOR.exe in the startup directory is tried. If neither exists, a
            // message box is shown and the method returns.
            string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            string appPath = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
            if (string.IsNullOrEmpty(appPath) || !System.IO.File.Exists(appPath))
            {
                appPath = Application.StartupPath + "\\VELRITOR.exe";
                if (!System.IO.File.Exists(appPath))
                {
                    MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + appPath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            }

            // System info is filled in first, and then the freshly fetched environment overwrites
            // the parsed one, so later arguments use the current environment data.
            dtsStartParms.GetSystemInfo();
            dtsStartParms.GetEnvironmentInfo(environmentInfo);

             // Only the first operation entry is dispatched. Its type is trimmed and lower-cased,
             // so "OpenSM" and " opensm " both select the same case.
             string thisType = dtsStartParms.OpenOperateParam[0].Type.Trim().ToLower();
            switch (thisType)
            {
                case "opensm":
                    {
                        // For an OpenSM request the start type is forced to Web, and only the two
                        // background client modes are accepted.
                        Model.OpenSM openSMInfo =  dtsStartParms.OpenOperateParam[0] as Model.OpenSM;
                        openSMInfo.StartType = Common.CommonFunction.GetEnumCode(StrategyStudio.Common.StartType.Web);
                        if (openSMInfo.ClientModel == Common.CommonFunction.GetEnumHashcode(StrategyStudio.Common.ClientModel.BackgroundRunVM)
                            || openSMInfo.ClientModel == Common.CommonFunction.GetEnumHashcode(StrategyStudio.Common.ClientModel.BackgroundRunStrategy))
                        {
                            // The core repeats the environment and executable checks with these
                            // parameters, then builds and launches the command line.
                            BackGroundRunStrategyCore(dtsStartParms, "Web启动策略后台运行，启动参数如下");
                            return;
                        }
                        else
                        {
                            // Any other client mode in an OpenSM request is logged with the raw
                            // JSON and rejected.
                            log.ErrorFormat("Web调用投研平台，启动策略失败，未知操作类型。启动参数如下：{0}", jsonVELRITORStartParams);
                            throw new Exception("未知操作。");
                        }
                    }
                case "openluaeditor":
                    {
                        // The Lua editor case builds its own command line here instead of going
                        // through the core.
                        Model.OpenLuaEditor lua = dtsStartParms.OpenOperateParam[0] as Model.OpenLuaEditor;

                        string clientMode = Common.CommonFunction.GetEnumCode(StrategyStudio.Common.ClientModel.ServerLuaEditor);
                        StringBuilder sb = new StringBuilder();
                        sb.Append(string.Format("-h {0} ", this.Handle));
                        sb.Append(Common.CommonFunction.GetStartSMEnvironmentParamsInfo(environmentInfo, Common.StartType.Web));
                        // The -OpenLuaEditor list holds the mode, StrategyID, StrategyName,
                        // VersionID, PublicType and DTSUserID, then four empty slots, then
                        // PortfolioID as the eleventh field; the receiving side reads these by
                        // position.
                        sb.Append(string.Format(" -OpenLuaEditor {0},{1},{2},{3},{4},{5},,,,,{6} ", clientMode, lua.StrategyID, lua.StrategyName, lua.VersionID, lua.PublicType, lua.DTSUserID, lua.PortfolioID));
                        // The -StrategyGUID value is the plain concatenation PortfolioID +
                        // StrategyID + VersionID; for example "P1", "S2" and "V3" give "P1S2V3".
                        sb.Append(string.Format(" -dzhh {0} -StrategyGUID {1} ", LogInfo.DZHHandle,lua.PortfolioID + lua.StrategyID + lua.VersionID));

                        //新的登录方式
                        if (Common.GlobalVariables.LogInType != LogType.DTS)
                        {
                            // The user ID switch is added only when the login type is not DTS.
                            sb.Append(string.Format("-dzhu {0} ", LogInfo.DZHUserID));
                        }

                        // The company code selects the environment for StartOrUpdateVELRITOR, and
                        // the full argument string is included in the log message.
                        StartOrUpdateVELRITOR(environmentInfo.CompanyCode, appPath, sb.ToString(), "Web启动SM打开Lua编辑器，启动参数如下：" + sb.ToString());

                        break;
                    }
                default:
                    {
                        // Unrecognized operation types are logged with the original JSON and then
                        // thrown.
                        log.ErrorFormat("Web调用投研平台，启动策略失败，未知操作类型。启动参数如下：{0}", jsonVELRITORStartParams);
                        throw new Exception("未知操作。");
                    }
            }
        }

        /// <summary>
        /// Shared background launcher. It requires an environment and an OpenSM first operation,
        /// throwing ArgumentNullException otherwise. It re-fetches the environment, resolves the
        /// executable, and launches only for the BackgroundRunVM or BackgroundRunStrategy modes;
        /// any other mode returns without doing anything.
        /// </summary>
        private void BackGroundRunStrategyCore(Model.VELRITORStartParams startParms,string logMessage) 
        {
            if (startParms.EnvironmentInfo == null)
            {
                log.Info("后台运行启动参数错误,没有环境信息。");
                throw new ArgumentNullException("后台运行启动参数错误,没有环境信息。");
            }
            if (startParms.OpenOperateParam.Count < 1 || !(startParms.OpenOperateParam[0] is Model.OpenSM))
            {
                log.Info("后台运行启动参数错误,没有OpenSM信息。");
                throw new ArgumentNullException("后台运行启动参数错误,没有OpenSM信息。");
            }
            // The environment is fetched again by system ID, so expiry is checked against current
            // data even when the caller has already checked it.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(startParms.EnvironmentInfo.DTSSystemID);
            if (!environmentInfo.IsAvailable)
            {
                log.InfoFormat("环境{0}已经过期!", environmentInfo);
                throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
            }
            // The executable lookup and fallback are the same as in WebRunStrategyJson; a missing
            // executable ends in a message box, not an exception.
            string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            string appPath = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
            if (string.IsNullOrEmpty(appPath) || !System.IO.File.Exists(appPath))
            {
                appPath = Application.StartupPath + "\\VELRITOR.exe";
                if (!System.IO.File.Exists(appPath))
                {
                    MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + appPath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            Model.OpenSM openSMInfo = startParms.OpenOperateParam[0] as Model.OpenSM;
            int clientModel = Common.CommonFunction.GetEnumHashcode(StrategyStudio.Common.ClientModel.BackgroundRunVM);
            // Both accepted modes share the -OpenSM layout and differ only in the tail appended
            // below.
            if (openSMInfo.ClientModel == clientModel || openSMInfo.ClientModel == Common.CommonFunction.GetEnumHashcode(StrategyStudio.Common.ClientModel.BackgroundRunStrategy))
            {
                StringBuilder sb = new StringBuilder();
                // The form's window handle is passed with -h so that the launched process receives
                // this form's handle.
                sb.AppendFormat("-h {0} ", this.Handle);
                sb.AppendFormat(Common.CommonFunction.GetStartSMEnvironmentParamsInfo(environmentInfo, StrategyStudio.Common.StartType.Web));
                // Nine OpenSM fields are written, ending with a trailing comma, so the tail below
                // begins straight after StrategyVersion.
                sb.AppendFormat(" -OpenSM {0},{1},{2},{3},{4},{5},{6},{7},{8},", openSMInfo.ClientModel, openSMInfo.PortfolioID, openSMInfo.PortfolioCode, openSMInfo.StrategyID, openSMInfo.StrategyName, openSMInfo.VersionID, openSMInfo.DTSUserID, openSMInfo.StrategyGUID,openSMInfo.StrategyVersion);
                // The PSV check flag is encoded as "1" or "0".
                string needCheck = openSMInfo.CheckPSVPassword ? "1" : "0";

                // In VM mode the -StrategyGUID value is the concatenation PortfolioID + StrategyID
                // + VersionID. With fields P,C,S,N,V,U,G,R and the flag 0, the list ends
                // "R,,,,,,,,,,,0", then "-dzhh <handle> -StrategyGUID PSV".
                if (openSMInfo.ClientModel == clientModel)
                {
                    //根据提供的信息，运行策略。
                    sb.AppendFormat(",,,,,,,,,,{1} -dzhh {2} -StrategyGUID {3} ", openSMInfo.StrategyVersion, needCheck, Common.LogInfo.DZHHandle, openSMInfo.PortfolioID + openSMInfo.StrategyID + openSMInfo.VersionID);
                }
                else
                {
                    // In BackgroundRunStrategy mode, -StrategyGUID comes directly from the OpenSM
                    // StrategyGUID field.
                    sb.AppendFormat(",,,,,,,,,,{0} -dzhh {1} -StrategyGUID {2} ", needCheck, Common.LogInfo.DZHHandle, openSMInfo.StrategyGUID);
                }

                //新的登录方式
                if (Common.GlobalVariables.LogInType != LogType.DTS)
                {
                    sb.Append(string.Format("-dzhu {0}", LogInfo.DZHUserID));
                }

                // The company code comes from the passed-in environment, while the arguments above
                // use the re-fetched one.
                StartOrUpdateVELRITOR(startParms.EnvironmentInfo.CompanyCode, appPath, sb.ToString(), "Web启动SM运行策略，启动参数如下：" + sb.ToString());
            }
        }

        /// <summary>
        /// Web投研平台启动SM打开Lua编辑器。
        /// finnal modified 2016年2月26日
        /// </summary>
        /// <param name="DTSUserID">投研平台用户名</param>
        /// <param name="HOSTIP">投研平台IP</param>
        /// <param name="hostIPList">投研平台IP列表(逗号隔开)</param>
        /// <param name="hostPort">投研平台HostPort</param>
        /// <param name="sSLPort">投研平台SSLPort</param>
        /// <param name="sCSGUIEDIT">ServerGUIEdit的IP和端口</param>
        /// <param name="sCSMONITOR">ServerMonitor的IP和端口</param>
        /// <param name="sCSSSL">ServerSSL的IP和端口</param>
        /// <param name="hostName">投研平台HostName</param>
        /// <param name="openSM">登录信息参数</param>
        public void OpenLuaEditor(string DTSUserID, string HOSTIP,string hostIPList, string hostPort,string sSLPort, string sCSGUIEDIT, string sCSMONITOR, string sCSSSL, string hostName, string companyCode,  string openSM,string PSV)
        {
            //判断是否已经登录
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                // As in the other launchers, a missing login returns silently after a message box.
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The work runs inside try so that failures, including the environment exceptions
            // thrown below, are logged at Debug before being rethrown.
            try
            {
                string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath; 
                string appPath = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
                if (string.IsNullOrEmpty(appPath) || !System.IO.File.Exists(appPath))
                {
                    appPath = Application.StartupPath + "\\VELRITOR.exe";
                    if (!System.IO.File.Exists(appPath))
                    {
                        MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + appPath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                } 
                // The environment is resolved here by company code, not by system ID.
                VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
                if (environmentInfo.IsNull)
                {
                    throw new Exception("没有找到运行的环境");
                }
                //判断环境是否过期
                if (!environmentInfo.IsAvailable)
                {
                    log.Info("环境" + environmentInfo.DTSHostName + ":" + environmentInfo.WebServicesURL + "已经过期!");
                    throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
                } 
                // The ServerLuaEditor mode code is prefixed to the caller's openSM string, which
                // is passed through as received.
                string clientMode = Common.CommonFunction.GetEnumCode(StrategyStudio.Common.ClientModel.ServerLuaEditor);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(string.Format("-h {0} ", this.Handle));
                sb.Append(Common.CommonFunction.GetStartSMEnvironmentParamsInfo(environmentInfo, Common.StartType.Web));
                sb.Append(string.Format("-OpenLuaEditor {0}", clientMode + "," + openSM));

                // The caller's PSV value is sent as the -StrategyGUID argument.
                sb.Append(string.Format(" -dzhh {0} -StrategyGUID {1} ", LogInfo.DZHHandle, PSV));

                //新的登录方式
                if (Common.GlobalVariables.LogInType != LogType.DTS)
                {
                    sb.Append(string.Format("-dzhu {0} ", LogInfo.DZHUserID));
                }

                StartOrUpdateVELRITOR(companyCode, appPath, sb.ToString(), "Web启动SM打开Lua编辑器，启动参数如下：" + sb.ToString());

            }
            catch (Exception e)
            {
                // Only the exception message is logged, and then the same exception is rethrown to
                // the web caller.
                log.Debug("网页新建策略出错，具体信息如下：" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Web投研平台启动SM加回测功能。
        /// finnal modified 2016年2月26日
        /// </summary>
        /// <param name="DTSUserID">投研平台用户名</param>
        /// <param name="hostIP">投研平台IP</param>
        /// <param name="hostIPList">投研平台IP列表(逗号隔开)</param>
        /// <param name="hostPort">投研平台HostPort</param>
        /// <param name="sslPort">投研平台SSLPort</param>
        /// <param name="sCSGUIEDIT">ServerGUIEdit的IP和端口</param>
        /// <param name="sCSMONITOR">ServerMonitor的IP和端口</param>
        /// <param name="sCSSSL">ServerSSL的IP和端口</param>
        /// <param name="hostName">投研平台HostName</param>
        /// <param name="openSM">登录信息参数</param>
        /// <param name="PSV">策略PSV码</param>
        public void StartTest(string DTSUserID, string hostIP, string hostIPList, string hostPort, string sSLPort, string sCSGUIEDIT, string sCSMONITOR, string sCSSSL, string hostName, string companyCode, string openSM, string PSV)
        {
            //判断是否已经登录
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Exceptions from the executable lookup, the environment lookup and the launch all
            // pass through the catch below.
            try
            {
                string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
                string appPath = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
                if (string.IsNullOrEmpty(appPath) || !System.IO.File.Exists(appPath))
                {
                    appPath = Application.StartupPath + "\\VELRITOR.exe";
                    if (!System.IO.File.Exists(appPath))
                    {
                        MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + appPath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
                if (environmentInfo.IsNull)
                {
                    throw new Exception("没有找到运行的环境");
                }
                // Back-testing is refused in production by throwing, whereas OpenDM shows a
                // warning and returns.
                if (environmentInfo.IsProduct)
                {
                    throw new Exception("当前为生产环境不能使用此功能！");
                }
                //判断环境是否过期
                if (!environmentInfo.IsAvailable)
                {
                    log.Info("环境" + environmentInfo.DTSHostName + ":" + environmentInfo.WebServicesURL + "已经过期!");
                    throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
                }
                // The ServerTM mode code starts the -OpenTM value.
                string clientMode = Common.CommonFunction.GetEnumCode(StrategyStudio.Common.ClientModel.ServerTM);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(string.Format("-h {0}", this.Handle));
                sb.Append(Common.CommonFunction.GetStartSMEnvironmentParamsInfo(environmentInfo, Common.StartType.Web));
                // The value opens with a quote, then the mode, then openSM with its leading quotes
                // stripped. For example, openSM "\"X,Y\"" becomes "\"<mode>,X,Y\"", where the
                // closing quote comes from openSM itself.
                sb.Append(string.Format("-OpenTM {0}", "\"" + clientMode + "," + openSM.TrimStart('"')));
                // The PSV value becomes -StrategyGUID, the same as in OpenLuaEditor.
                sb.Append(string.Format(" -dzhh {0} -StrategyGUID {1} ", LogInfo.DZHHandle, PSV));

                //新的登录方式
                if (Common.GlobalVariables.LogInType != LogType.DTS)
                {
                    sb.Append(string.Format("-dzhu {0} ", LogInfo.DZHUserID));
                }

                StartOrUpdateVELRITOR(companyCode, appPath, sb.ToString(), "Web启动SM加回测功能，启动参数如下："+sb.ToString());

            }
            catch (Exception e)
            {
                // Logged at Debug with the message only, then rethrown.
                log.Debug("网页回测出错，具体信息如下：" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Web投研平台启动SM策略升级功能。
        /// finnal modified 2016年2月26日
        /// </summary>
        /// <param name="DTSUserID">投研平台用户名</param>
        /// <param name="HOSTIP">投研平台IP</param>
        /// <param name="hostIPList">投研平台IP列表(逗号隔开)</param>
        /// <param name="hostPort">投研平台HostPort</param>
        /// <param name="sslPort">投研平台SSLPort</param>
        /// <param name="sCSGUIEDIT">ServerGUIEdit的IP和端口</param>
        /// <param name="sCSMONITOR">ServerMonitor的IP和端口</param>
        /// <param name="sCSSSL">ServerSSL的IP和端口</param>
        /// <param name="hostName">投研平台HostName</param>
        /// <param name="UpgradePSV">策略PSV码</param>
        /// <param name="PSV">策略PSV码</param>
        public void UpgradePSV(string DTSUserID, string HOSTIP,string hostIPList, string hostPort, string sSLPort, string sCSGUIEDIT, string sCSMONITOR, string sCSSSL, string hostName, string companyCode, string UpgradePSV, string PSV)
        {
            //判断是否已经登录
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The environment checks sit outside the try, so a missing or expired environment
            // throws without the Debug log below.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
            if (environmentInfo.IsNull)
            {
                throw new Exception("没有找到运行的环境");
            }
            if (!environmentInfo.IsAvailable)
            {
                log.Info("环境" + environmentInfo.DTSHostName + ":" + environmentInfo.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
            }
            try
            {
                string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
                // Here the executable path comes only from the config node, and no existence check
                // or fallback is made in this method.
                string appPath = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
                // The ServerStrategyStudio mode is passed separately through -ClientMode instead
                // of being prefixed into a parameter list.
                string clientMode = Common.CommonFunction.GetEnumCode(StrategyStudio.Common.ClientModel.ServerStrategyStudio);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(string.Format("-h {0}", this.Handle));
                sb.Append(Common.CommonFunction.GetStartSMEnvironmentParamsInfo(environmentInfo, Common.StartType.Web));
                sb.Append(string.Format(" -ClientMode {0}", clientMode));
                // The strategy to upgrade goes in -UpgradePSV, and the PSV argument goes in
                // -StrategyGUID.
                sb.Append(string.Format(" -UpgradePSV {0} -dzhh {1} -StrategyGUID {2} ", UpgradePSV, LogInfo.DZHHandle, PSV));

                //新的登录方式
                if (Common.GlobalVariables.LogInType != LogType.DTS)
                {
                    sb.Append(string.Format("-dzhu {0} ", LogInfo.DZHUserID));
                }
                StartOrUpdateVELRITOR(companyCode, appPath, sb.ToString(), "Web启动SM策略升级功能，启动参数如下："+sb.ToString());
            }
            catch (Exception e)
            {
                // Only failures raised inside the try are logged here before being rethrown.
                log.Debug("策略升级出错，具体信息如下：" + e.Message);
                throw e;
            } 
        }

        /// <summary>
        /// 启动SM日志监控功能。
        /// </summary>
        /// <param name="DTSUserID">投研平台登录名</param>
        /// <param name="HOSTIP">投研平台IP</param>
        /// <param name="hostIPList">投研平台IP列表</param>
        /// <param name="hostPort">投研平台HostPort</param>
        /// <param name="sSLPrt">投研平台SSLPort</param>
        /// <param name="sCSGUIEDIT">GUI编辑服务IP和端口</param>
        /// <param name="sCSMONITOR">监控服务IP和端口</param>
        /// <param name="sCSSSL">策略服务IP和端口</param>
        /// <param name="hostName">投研平台名称</param>
        public void OpenDM(string DTSUserID, string HOSTIP, string hostIPList, string hostPort, string sSLPrt, string sCSGUIEDIT, string sCSMONITOR, string sCSSSL, string hostName, string companyCode, string OpenDMParams, string PSV)
        {
            // The web-supplied parameters here lack a client mode, so the private overload
            // prefixes one.
            OpenDM(companyCode, OpenDMParams, PSV, false);
        }

        /// <summary>
        /// 供网页端调用，启动SM，以使其打开日志监控功能，参数中已包含客户端模式。
        /// </summary>
        /// <param name="companyCode"></param>
        /// <param name="OpenDMParams"></param>
        /// <param name="PSV"></param>
        public void OpenDMWithClientModel(string companyCode, string OpenDMParams, string PSV)
        {
            // The parameters already start with a client mode and are forwarded unchanged.
            OpenDM(companyCode, OpenDMParams, PSV, true);
        }

        /// <summary>
        /// Shared log-monitor launcher. hasClientModel decides whether a mode is prefixed to the
        /// parameter string; production environments are refused with a warning and a return, while
        /// missing or expired environments throw.
        /// </summary>
        private void OpenDM(string companyCode, string OpenDM, string PSV, bool hasClientModel)
        {
            //判断是否已经登录
            if (string.IsNullOrEmpty(LogInfo.DZHUserID))
            {
                MessageBox.Show("您还没有登录，请先登录。", "未登录", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The environment is resolved by company code, the same as in the other company-code
            // launchers.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithCompanyCode(companyCode);
            if (environmentInfo.IsNull)
            {
                throw new Exception("没有找到运行的环境");
            }
            // This production refusal is a warning box and a silent return, not an exception.
            if (environmentInfo.IsProduct)
            {
                MessageBox.Show("当前为生产环境不能使用此功能！", "DTS客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //判断环境是否过期
            if (!environmentInfo.IsAvailable)
            {
                log.Info("环境" + environmentInfo.DTSHostName + ":" + environmentInfo.WebServicesURL + "已经过期!");
                throw new Exception("环境" + environmentInfo.DTSHostName + "已经过期!");
            }
            try
            {
                string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
                string appPath = Application.StartupPath + Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
                // The default mode is BackgroundRunVM and is used only when the caller's string
                // carries no mode.
                string clientModel = Common.CommonFunction.GetEnumCode(Common.ClientModel.BackgroundRunVM);

                // When no mode is supplied and the selected tab hosts a WebShownControl whose
                // IsL2C is true, the mode switches to ServerStrategyStudio; every null check is
                // needed because the tab or its control may be absent.
                if (!hasClientModel && tabControl.SelectedTab != null && tabControl.SelectedTab.Control != null &&
                    tabControl.SelectedTab.Control is DesignView.CustomControls.WebShownControl &&
                    (tabControl.SelectedTab.Control as DesignView.CustomControls.WebShownControl).IsL2C)
                {
                    //做空后台展示对应的客服端。
                    clientModel = Common.CommonFunction.GetEnumCode(Common.ClientModel.ServerStrategyStudio);
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(string.Format("-h {0}", this.Handle));
                sb.Append(Common.CommonFunction.GetStartSMEnvironmentParamsInfo(environmentInfo, Common.StartType.Web));
                 
                //新的登录方式
                if (Common.GlobalVariables.LogInType != LogType.DTS)
                {
                    // In this launcher -dzhu is appended before the operation switch, unlike the
                    // others, which append it last.
                    sb.Append(string.Format("-dzhu {0} ", LogInfo.DZHUserID));
                }


                if (!hasClientModel)
                {
                    // The value is wrapped in quotes as "<mode>,<params>", with the caller's
                    // leading quotes removed first; for example "\"a,b" becomes "\"<mode>,a,b\"".
                    sb.Append(string.Format("-OpenDM \"{0}\" -dzhh {1} -StrategyGUID {2}", clientModel + "," + OpenDM.TrimStart('"'), LogInfo.DZHHandle, PSV));
                }
                else
                {
                    // When the mode is already present, the caller's string is placed between the
                    // quotes as received.
                    sb.Append(string.Format("-OpenDM \"{0}\" -dzhh {1} -StrategyGUID {2}", OpenDM, LogInfo.DZHHandle, PSV)); 
                }
                 
                StartOrUpdateVELRITOR(companyCode, appPath, sb.ToString(), "Web启动SM日志监控功能，启动参数如下：" + sb.ToString());
            }
            catch (Exception e)
            {
                // Logged at Debug and rethrown; the environment exceptions above occur before the
                // try and skip this log.
                log.Debug("日志监控出错，具体信息如下：" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// 设置策略PSV密码。
        /// </summary>
        /// <param name="dtsSystemID">投研平台ID</param>
        /// <param name="portfolioID">组合PortfolioID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">版本ID</param>
        /// <param name="strategyName">策略名称</param>
        /// <param name="strategyGuid">策略Guid</param>
        /// <returns>添加或者验证成功，返回True，添加失败或者验证失败。返回False。</returns>
        public bool AddStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // A missing environment returns false instead of throwing, so the web caller sees the
            // same result as a failed operation.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (environmentInfo.IsNull)
            {
                return false;
            }
            // The Add operation type makes ManageStrategyPSVPassword set a new password; its
            // boolean result is returned directly.
            return ManageStrategyPSVPassword(environmentInfo, portfolioID, strategyID, versionID, strategyName, strategyGuid, StrategyStudio.Dialogs.PSVPwdManagerDialog.OperationTypes.Add);
        }

        /// <summary>
        /// 验证策略PSV密码
        /// </summary>
        /// <param name="dtsSystemID">投研平台ID</param>
        /// <param name="portfolioID">组合PortfolioID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">版本ID</param>
        /// <param name="strategyName">策略名称</param>
        /// <param name="strategyGuid">策略Guid</param>
        /// <returns>添加或者验证成功，返回True，添加失败或者验证失败。返回False。</returns>
        public bool ConfirmStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // The same lookup as in AddStrategyPSVPassword; a missing environment yields false.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (environmentInfo.IsNull)
            {
                return false;
            }
            // Confirm checks the entered password through the shared manager.
            return ManageStrategyPSVPassword(environmentInfo, portfolioID, strategyID, versionID, strategyName, strategyGuid, StrategyStudio.Dialogs.PSVPwdManagerDialog.OperationTypes.Confirm);
        }

        /// <summary>
        /// 确认并且获取策略密码。
        /// </summary>
        /// <param name="dtsSystemID">投研平台ID</param>
        /// <param name="portfolioID">组合PortfolioID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">版本ID</param>
        /// <param name="strategyName">策略名称</param>
        /// <param name="strategyGuid">策略Guid</param>
        /// <returns></returns>
        public string ConfirmStrategyPSVPWD(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // Unlike its boolean siblings, this method throws when the environment is missing,
            // after logging the strategy identifiers.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (environmentInfo.IsNull)
            {
                log.InfoFormat("确认策略密码失败，未能找到环境ID为{0}的环境信息。策略portfolioID：{1},strategyID:{2},versionID:{3},strategyName:{4}", dtsSystemID, portfolioID, strategyID, versionID, strategyName);
                throw new NullReferenceException(string.Format("未能找到环境ID为{0}的环境信息", dtsSystemID));
            }

            // If the environment does not require PSV checking, an empty string is returned
            // without any prompt.
            if (!BLL.BackgroundGlobalVariables.IsCheckPSVPassword(environmentInfo))
            {
                return string.Empty;
            }

            // The stored password is looked up by portfolio, strategy and version when no GUID is
            // given, and by GUID otherwise. If none is stored, an empty string is returned, so the
            // dialog appears only for protected strategies.
            if (string.IsNullOrEmpty(strategyGuid))
            {
                if (string.IsNullOrEmpty(Common.CommonFunction.GetPSVPassword(environmentInfo, portfolioID, strategyID, versionID)))
                {
                    return string.Empty;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(Common.CommonFunction.GetStrategyPassword(environmentInfo, strategyGuid)))
                {
                    return string.Empty;
                }
            }
            // The dialog receives every identifier, because the lookup path it uses depends on
            // whether StrategyGuid is empty.
            StrategyStudio.Dialogs.PSVPwdManagerDialog checkPWDDlg = new StrategyStudio.Dialogs.PSVPwdManagerDialog(environmentInfo);
            checkPWDDlg.PortfolioID = portfolioID;
            checkPWDDlg.StrategyID = strategyID;
            checkPWDDlg.SvnVersionID = versionID;
            checkPWDDlg.StrategyName = strategyName;
            checkPWDDlg.StrategyGuid = strategyGuid;

            checkPWDDlg.OperationType = StrategyStudio.Dialogs.PSVPwdManagerDialog.OperationTypes.Confirm;
            // IsBringToFront is true when the call comes from a thread other than the form's own,
            // as reported by InvokeRequired.
            checkPWDDlg.IsBringToFront = this.InvokeRequired;
            // The dialog is modal, so the method blocks until the user closes it.
            checkPWDDlg.ShowDialog();
            checkPWDDlg.Dispose();

            // The result is whatever PassWord holds after the dialog closes. An empty string also
            // results from the no-check and no-password paths above, so callers cannot tell those
            // cases apart from an empty entry.
            return checkPWDDlg.PassWord;
        }

        /// <summary>
        /// 将指定的策略密码删除
        /// </summary>
        /// <param name="dtsSystemID">投研平台ID</param>
        /// <param name="portfolioID">组合PortfolioID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">版本ID</param>
        /// <param name="strategyName">策略名称</param>
        /// <param name="strategyGuid">策略Guid</param>
        /// <returns>添加或者验证成功，返回True，添加失败或者验证失败。返回False。</returns>
        public bool RemoveStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // A missing environment returns false, the same as in the other boolean password
            // methods.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (environmentInfo.IsNull)
            {
                return false;
            }
            // Remove deletes the stored password through the shared manager.
            return ManageStrategyPSVPassword(environmentInfo, portfolioID, strategyID, versionID, strategyName, strategyGuid, StrategyStudio.Dialogs.PSVPwdManagerDialog.OperationTypes.Remove);
        }

        /// <summary>
        /// 删除原有的策略密码。然后重新修改密码。
        /// </summary>
        /// <param name="dtsSystemID">投研平台ID</param>
        /// <param name="portfolioID">组合PortfolioID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">版本ID</param>
        /// <param name="strategyName">策略名称</param>
        /// <param name="strategyGuid">策略Guid</param>
        /// <returns>添加或者验证成功，返回True，添加失败或者验证失败。返回False。</returns>
        public bool ChangeStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // The same environment lookup and false result as in the other boolean password
            // methods.
            VELRITOR.Common.DTSEnvironmentInfo environmentInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (environmentInfo.IsNull)
            {
                return false;
            }
            // ChangePassword lets the shared manager replace the existing password; its boolean
            // result is returned directly.
            return ManageStrategyPSVPassword(environmentInfo, portfolioID, strategyID, versionID, strategyName, strategyGuid, StrategyStudio.Dialogs.PSVPwdManagerDialog.OperationTypes.ChangePassword);
        }
        #endregion

        #endregion
    }
}
#pragma warning restore 1591
