namespace StrategyStudio.Common
{
	/// <summary>
	/// 客户端模式
	/// </summary>
	public enum ClientModel
	{
		/// <summary>
		/// DTS客户端
		/// </summary>
		DTSClient,
		/// <summary>
		/// SM投资者管理系统
		/// </summary>
		VELRITOR,
		/// <summary>
		/// 本地编辑器-取消
		/// </summary>
		LocalStrategyStudio,
		/// <summary>
		/// 服务器编辑器
		/// </summary>
		ServerStrategyStudio,
		/// <summary>
		/// 在线编辑器
		/// </summary>
		ServerLuaEditor,
		/// <summary>
		/// 交易管理
		/// </summary>
		ServerTM,
		/// <summary>
		/// 数据管理
		/// </summary>
		ServerDM,
		//以下枚举只能SM客户端调用
		/// <summary>
		/// 检查用户账号ID
		/// </summary>
		CheckUserID,
		/// <summary>
		/// 升级。。。
		/// </summary>
		UpgradePSV,
		/// <summary>
		/// 直接访问本机的SM
		/// </summary>
		LocalHostSM,

		/// <summary>
		/// Members are numbered by position, so inserting one before BackgroundRunVM shifts its
		/// value.
		/// </summary>
		LocalHostSMNotConnectServer,
        /// <summary>
        /// 后台运行VM
        /// </summary>
        BackgroundRunVM,
        /// <summary>
        /// 后台运行策略: the monitor's L2C background run, under the number VELRITOR reads.
        /// </summary>
        BackgroundRunStrategy = LuaFrameWork.ClientMode.BackgroundRunL2C
	}

    /// <summary>
    /// 面板类型
    /// </summary>
    public enum ControlPanelType
    {
        /// <summary>
        /// 事件对话框中
        /// </summary>
        InEventDialog,
        /// <summary>
        /// 事件控制面板
        /// </summary>
        ControlEventPanel,
        /// <summary>
        /// 命令事件面板
        /// </summary>
        CommandEventPanel
    }
	/// <summary>
	/// 窗口系统消息
	/// </summary>
	public enum DTSSMDWData : uint
	{
		/// <summary>
		/// The uint base matches COPYDATASTRUCT.dwData. The values are sparse (0, 10, 11, 2000), so
		/// a number cast to this type may match no member.
		/// </summary>
		None = 0,
		/// <summary>
		/// 更新母版
		/// </summary>
		UpdateHandle = 10,
		/// <summary>
		/// 获取投资者
		/// </summary>
		GetInvestor = 11,

		/// <summary>
		/// Remoting启动
		/// </summary>
		StartRemotingServer = 2000
	}

	/// <summary>
	/// 办公软件版本
	/// </summary>
	public enum EnumOfficeVersion
	{
		None = 0,
		/// <summary>
		/// Numbering runs from newest to oldest (Office2007 = 1 to OfficeEarly = 4), so a larger
		/// value means an older version.
		/// </summary>
		Office2007,
		Office2003,
		Office2000,
		OfficeEarly
	}

	public enum EnvironmentGroupType
	{
		None = 0,
		Transaction = 1,
		Simulate = 2,
	}

	/// <summary>
	/// 热键按键处理
	/// </summary>
	/// <param name="key">对应的按键值</param>
	public delegate void HotKeyEventHandler(int key);

	/// <summary>
	/// 热键修饰方式
	/// </summary>
	public enum KeyFlags
	{
		/// <summary>
		/// Each modifier is a single bit, so combine them with |: MOD_CONTROL | MOD_SHIFT = 2 | 4 =
		/// 6. Without [Flags], ToString() prints 6 rather than the member names.
		/// </summary>
		None = 0,
		MOD_ALT = 1,
		MOD_CONTROL = 2,
		MOD_SHIFT = 4,
		MOD_WIN = 8
	};


	public enum LogType
	{
		None = 0,
		DZH,
		/// <summary>
		/// 行情客户端(大智慧)登录，同DZH
		/// </summary>
		BRIVIFEN = DZH,
		DTS,
	}


	/// <summary>
	/// 编辑器文件相关操作的类型
	/// </summary>
	public enum LuaFileOperateEnum
	{
		/// <summary>
		/// 无操作
		/// </summary>
		None = 0,
		/// <summary>
		/// 打开Lua文件
		/// </summary>
		Open,
		/// <summary>
		/// 删除Lua文件
		/// </summary>
		Delete,
		/// <summary>
		/// 删除整个策略
		/// </summary>
		DeleteStrategy,
		/// <summary>
		/// 更改Lua文件名
		/// </summary>
		Rename,
		/// <summary>
		/// 解析并保存Lua文件
		/// </summary>
		Parse,
		/// <summary>
		/// 检查Lua文件的正确性
		/// </summary>
		CheckSyntax,
		/// <summary>
		/// 在某个目录下创建新的Lua文件
		/// </summary>
		CreateStrategy,
		/// <summary>
		/// 创建新的Lua文件
		/// </summary>
		CreateLua,
		/// <summary>
		/// 加载保存
		/// </summary>
		ReUse,
		/// <summary>
		/// 关闭文件
		/// </summary>
		Close,
		/// <summary>
		/// 重新刷新
		/// </summary>
		Refresh,
		/// <summary>
		/// 打开URL
		/// </summary>
		OpenURL,
		OpenEnvironmentURL,
		/// <summary>
		/// SVN更新当前策略
		/// </summary>
		SVNUpdate,
		/// <summary>
		/// 列出大类下的所有策略
		/// </summary>
		ListCategoryStartegys
	}

	/// <summary>
	/// 启动DTSSM的方式，以数字传给VELRITOR.exe的-StartType参数
	/// </summary>
	public enum StartType
	{
		None = 0,
		/// <summary>
		/// 客户端启动
		/// </summary>
		Client = 1,
		/// <summary>
		/// 网页启动
		/// </summary>
		Web = 2
	}

	/// <summary>
	/// 登录用户类型，VELRITOR的登录消息以名称传回
	/// </summary>
	public enum UserType
	{
		None,
		DTS,
		DZH,
		BRIVIFEN,
		Investor
	}

	/// <summary>
	/// 策略平台类型
	/// </summary>
	public enum PlatformType
	{
		WhiteBox,
		BlackBox,
		digital_strategy
	}
}
