/*
 * Declares P/Invoke bindings to FixApi.dll and the integer constants used with them, all as static
 * members of one class. By their signatures, Fix_Connect yields a connection handle,
 * Fix_AllocateSession turns that handle into a session handle, and the request, run, read and
 * answer calls all take the session. Fix_ReleaseSession and Fix_Close take those handles back.
 * Three public static handle fields let callers share one connection, session and service across
 * the program. Native calls that fill text buffers are hidden behind private raw imports, with
 * public wrappers that size a StringBuilder, make the call and copy the text out. Wrappers that
 * take long ids narrow them to int first.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LuaFrameWork
{
    /// <summary>
    /// Every member is static, const or a nested delegate, so an instance holds nothing of its own.
    /// All code reaches the members through the type name, and every caller sees the same three
    /// handle fields.
    /// </summary>
    public class EncapsulationDll
    {
        /// <summary>
        /// Public and writable, so any code can replace the shared connection handle. Nothing in
        /// this class assigns it, so it stays IntPtr.Zero until some caller stores a handle here,
        /// such as the one Fix_Connect returns.
        /// </summary>
        static public IntPtr HANDLE_CONN = IntPtr.Zero;
        /// <summary>
        /// Shared session slot of the IntPtr type that Fix_AllocateSession returns. It also starts
        /// as IntPtr.Zero and is only set by code outside this class.
        /// </summary>
        static public IntPtr HANDLE_SESSION = IntPtr.Zero;
        /// <summary>
        /// Shared service slot matching the IntPtr that Fix_RegisterSvc returns. Fix_UnRegisterSvc
        /// takes it together with a connection handle, so the two fields are used as a pair.
        /// </summary>
        static public IntPtr HANDLE_SVC = IntPtr.Zero;

        /// <summary>
        /// Base of the function-number block. Each code below is this base plus an offset:
        /// UI_FUNC_AUTH is 602030, offset 30. The block has gaps, for example 602007 and 602011 to
        /// 602019 are not defined.
        /// </summary>
        public const int UI_FUNC_BEGIN=602000;
        public const int UI_FUNC_USER_QUERY           =602001;
        public const int UI_FUNC_USER_ADD           =602002;
        public const int UI_FUNC_USER_DEL           =602003;
        public const int UI_FUNC_USER_MODIFY        =602004;
        public const int UI_FUNC_ACCOUNT_BY_USERID =602005;
        public const int UI_FUNC_USER_SETPWD        =602006;
        public const int UI_FUNC_USER_MODIFYPWD     =602008;
        public const int UI_FUNC_UNLOCK_USER = 602009;
        public const int UI_FUNC_QUERY_USER_STATUS = 602010;

        /// <summary>
        /// Sits at 602307, far from the 602001 to 602010 user codes it is listed with. Callers must
        /// use the value as it stands, not its position in the list.
        /// </summary>
        public const int UI_FUNC_RESERVED_UPDATE = 602307;

        public const int UI_FUNC_ACCOUNT_QUERY      =602020;
        public const int UI_FUNC_ACCOUNT_ADD        =602021;
        public const int UI_FUNC_ACCOUNT_DEL        =602022;
        public const int UI_FUNC_ACCOUNT_MODIFY     =602023;
        public const int UI_FUNC_ACCOUNT_SETPWD     =602024;
        public const int UI_FUNC_ACCOUNT_MODIFYPWD  =602025;
        
        /// <summary>
        /// Authentication codes run from 602030 to 602035, and 602031 has no constant.
        /// </summary>
        public const int UI_FUNC_AUTH               =602030;
        public const int UI_FUNC_AUTH_BY_TOKEN      =602032;
        public const int UI_FUNC_LOGOUT             =602033;
        public const int UI_FUNC_GETPWD_BY_TOKEN    =602034;
        public const int UI_FUNC_PREAUTH            =602035;

        /// <summary>
        /// Log codes start a separate 602100 group, apart from the 6020xx user and account codes.
        /// </summary>
        public const int UI_FUNC_QUERY_LOG   =602100;
        public const int UI_FUNC_APPEND_LOG   =602101;
        public const int UI_FUNC_QUERY_LASTLOG =602102;

        /// <summary>
        /// Password-protection codes take 602310 to 602315, one per constant, in order.
        /// </summary>
        public const int UI_FUNC_ADD_PASSPROTECT = 602310;
        public const int UI_FUNC_DELETE_PASSPROTECT = 602311;
        public const int UI_FUNC_MODIFY_PASSPROTECT = 602312;
        public const int UI_FUNC_QUERY_PASSPROTECT = 602313;
        public const int UI_FUNC_FORGET_PASS = 602314;
        public const int UI_FUNC_AUTH_PASSPROTECT = 602315;

        public const int UI_FUNC_ADD_FEATURECODE = 602320;
        public const int UI_FUNC_DELETE_FEATURECODE = 602321;
        public const int UI_FUNC_MODIFY_FEATURECODE = 602322;
        public const int UI_FUNC_QUERY_FEATURECODE = 602323;

        /// <summary>
        /// Dynamic-code operations fill 602330 to 602339. UI_FUNC_ERRINFO_CHECKIN continues the run
        /// at 602340, and the temp-code pair follows at 602341 and 602342.
        /// </summary>
        public const int UI_FUNC_ADD_DYNAMICCODE = 602330;
        public const int UI_FUNC_DELETE_DYNAMICCODE = 602331;
        public const int UI_FUNC_MODIFY_DYNAMICCODE = 602332;
        public const int UI_FUNC_QUERY_DYNAMICCODE = 602333;
        public const int UI_FUNC_SYNC_DYNAMICCODE = 602334;
        public const int UI_FUNC_BIND_DYNAMICCODE = 602335;
        public const int UI_FUNC_SMS_DYNAMICCODE = 602336;
        public const int UI_FUNC_UNBIND_DYNAMICCODE = 602337;
        public const int UI_FUNC_REPLACE_DYNAMICCODE = 602338;
        public const int UI_FUNC_QUERY_DYNAMICCODE_LIST = 602339;
        public const int UI_FUNC_ERRINFO_CHECKIN = 602340;

        public const int UI_FUNC_SET_DYNAMICTEMPCODE = 602341;
        public const int UI_FUNC_GET_DYNAMICTEMPCODE = 602342;

        /// <summary>
        /// The dictionary query is 602050 even though it is listed after the 6023xx codes.
        /// </summary>
        public const int UI_FUNC_QUERY_DICT         =602050;
        
        /// <summary>
        /// Base of the field-id block. UI_FID_DISABLE at 2408 falls among the 2400-range
        /// dynamic-code ids further down, not near this base.
        /// </summary>
        public const int UI_FID_BEGIN =2000;
        public const int UI_FID_DISABLE =2408;

        //2000-3999公共
        
        // 0-用户 1-昵称 2-邮箱 3-手机1 4-账户号 5-账户昵称
        public const int UI_FID_UIDTYPE =2001;
        /// <summary>
        /// The BEGIN/END pair spans 0 through 5 inclusive, which is exactly the six UIDTYPE codes
        /// below. A value v passes a check BEGIN &lt;= v &lt;= END only if it is one of them.
        /// </summary>
        public const int UI_DICT_UIDTYPE_BEGIN = 0;
        public const int UI_DICT_UIDTYPE_END = 5;
        public const int UI_DICT_UIDTYPE_USER = 0;
        public const int UI_DICT_UIDTYPE_NICKNAME = 1;
        public const int UI_DICT_UIDTYPE_EMAIL = 2;
        public const int UI_DICT_UIDTYPE_MOBILE = 3;
        public const int UI_DICT_UIDTYPE_ZHH = 4;
        public const int UI_DICT_UIDTYPE_ACCOUNT_NICKNAME = 5;

        public const int UI_FID_USERID             =2002;     
        public const int UI_FID_ZT                 =2003;
        /// <summary>
        /// The range 1 to 3 covers only COMM, LOSS and HANDUP. BAOFEI 4, JINYONG 5 and WEIQIYONG 0
        /// all fall outside it, so a BEGIN..END check turns those three away.
        /// </summary>
        public const int UI_DICT_ZT_BEGIN = 1;
        public const int UI_DICT_ZT_END = 3;
        public const int UI_DICT_ZT_COMM = 1;
        public const int UI_DICT_ZT_LOSS = 2;
        public const int UI_DICT_ZT_HANDUP = 3;
        public const int UI_DICT_ZT_BAOFEI = 4;
        public const int UI_DICT_ZT_JINYONG = 5;
        public const int UI_DICT_ZT_WEIQIYONG = 0;
        
       
        // 1-内部员工 2-公司员工 3-内外部客户 4-内外部法人 5-非营销员工 6-营销员工
        public const int UI_FID_USERTYPE             =2004;
        /// <summary>
        /// The range 1 to 4 covers NBYG through QZYH. FYXYG 5 and YXYG 6, also named in the comment
        /// above, lie outside it.
        /// </summary>
        public const int UI_DICT_USERTYPE_BEGIN = 1;
        public const int UI_DICT_USERTYPE_END = 4;
        public const int UI_DICT_USERTYPE_NBYG = 1;
        public const int UI_DICT_USERTYPE_GSYH = 2;
        public const int UI_DICT_USERTYPE_QYYH = 3;
        public const int UI_DICT_USERTYPE_QZYH = 4;
        public const int UI_DICT_USERTYPE_FYXYG = 5;
        public const int UI_DICT_USERTYPE_YXYG  = 6;

        public const int UI_FID_NAME               =2005;
        public const int UI_FID_EMAIL              =2006;
        public const int UI_FID_NICKNAME           =2007;
        public const int UI_FID_ZJH =2008;  // 证件号
        public const int UI_FID_ZJLX = 2009;    // 证件类型
        public const int UI_FID_MOBILE                  =2010;  // 手机1
        public const int UI_FID_TEL                     =2011;  // 手机2
        public const int UI_FID_DLSJ                =2012;  // 登录时间
        public const int UI_FID_DLSC                =2013;  // 登录时长
        public const int UI_FID_XGSJ                =2014;  // 修改时间
        public const int UI_FID_MM                  =2015;  // 密码
        public const int UI_FID_MMLX    =2016;  // 密码类型
        public const int UI_FID_OLDMM =2017;    // 旧密码
        public const int UI_FID_KHRQ =2018; // 开户日期
        public const int UI_FID_RIGHT           =2019; // 权限
        public const int UI_FID_ZHH                         =2020;  // 账户号
        public const int UI_FID_ZHLX                        =2021;  // 账户类型

        // 2030-2039，授权
        public const int UI_FID_APPID                   =2030;
        public const int UI_FID_TOKEN   =2031;  // 令牌
        public const int UI_FID_SUB_TOKEN   =2032;
        public const int UI_FID_NOTOKEN =2033; // 不使用原有令牌
        public const int UI_FID_MMQX =2034; // 消息权限
        
        public const int UI_FID_ORGID               =2035;      // 所属机构
        public const int UI_FID_OWNERORGID          =2036;      // 创建人机构号
        public const int UI_FID_ORGPARENTID         =2037;      // 上级机构
        public const int UI_FID_ORGTYPE             =2038;      // 机构类别
        public const int UI_FID_ORGPATH             =2039;      // 路径

        public const int UI_FID_RZFS               = 2040;  // 认证方式
        public const int UI_FID_ORGNAME             =2140;
        public const int UI_FID_ACCOUNT_NICKNAME =2141;     // 账户昵称
        public const int UI_FID_LASTLOGININFO     =2142;     // 最后登录信息
        public const int UI_FID_LASTLOGINTIME   =2143;  // 最后登录时间
        public const int UI_FID_FEATURECODE_CNT =2144;  // 特征吗个数
        public const int UI_FID_LOGINCOUNT =2145;   //登陆次数
        public const int UI_FID_WEIGHT =2146;   // 权重

        /// <summary>
        /// CODE and MESSAGE use 507 and 508, outside the 2000-based numbering. MESSAGE2 instead
        /// continues the 2140s block at 2147.
        /// </summary>
        public const int UI_FID_CODE =507;
        public const int UI_FID_MESSAGE =508;
        public const int UI_FID_MESSAGE2 =2147; // 变更前密码消息

        /// <summary>
        /// The dictionary fields take 2042 to 2048 as a run, while UI_FID_DICTTYPE further down is
        /// 2152.
        /// </summary>
        public const int UI_FID_XMLDATA =2042;  // 字典xml信息

        // 字典名称
        public const int UI_FID_DICTNAME = 2043;
        // 字典ID
        public const int UI_FID_DICTID              =2044;
        // 字典备注
        public const int UI_FID_DICTNOTE = 2045;
        // 字典关键字
        public const int UI_FID_KEYWORD =2046;
        // 字典提示
        public const int UI_FID_TIP =2047;
        // 扩展参数（Tip替换后使用）
        public const int UI_FID_DICTEX =2048;
        /// <summary>
        /// Lies apart from the 2043 to 2048 dictionary ids, in the 2140s/2150s range used by later
        /// additions such as 2147.
        /// </summary>
        public const int UI_FID_DICTTYPE =2152;

        // 角色用户键
        public const int UI_FID_USERKEY =2049;
        // 角色扩展键
        public const int UI_FID_USEREXTEND_KEY =2050;
        // 角色值（通过扩展键得到的值）
        public const int UI_FID_USEREXTEND_VALUE =2051;

        // 云金开户时设置的密码明密文标识
        public const int UI_FID_MMKEY = 2110;
        // 角色信息
        public const int UI_FID_ROLEID =2111;
        /// <summary>
        /// Role fields run 2111 to 2113, directly after UI_FID_MMKEY at 2110.
        /// </summary>
        public const int UI_FID_ROLENAME =2112;
        public const int UI_FID_ROLEID4APP =2113; // 应用方角色ID

        // 操作
        public const int UI_FID_OPERIP      =2052;  // 操作ip地址
        public const int UI_FID_OPERMEMO    =2053;  // 操作备注
        public const int UI_FID_OPERSTIME   =2054;  // 操作开始时间
        public const int UI_FID_OPERETIME   =2055;  // 操作结束时间
        public const int UI_FID_OPERID      =2056;  // 操作员ID
        /// <summary>
        /// OPERTIME is 2058 and is listed before OPERDEST at 2057. Only the values carry meaning,
        /// not the order of the lines.
        /// </summary>
        public const int UI_FID_OPERTIME    =2058;  // 操作时间    时间点
        public const int UI_FID_OPERDEST    =2057;  // 操作对象
        public const int UI_FID_OPERSRC     =2059;  // 操作结果
        public const int UI_FID_OPERNAME    =2060;  // 操作人名
        /// <summary>
        /// The machine MAC and disk ids are 2357 and 2358, well away from the 2052 to 2060
        /// operation block.
        /// </summary>
        public const int UI_FID_OPERMAC     =2357;   // 操作人机器mac地址
        public const int UI_FID_OPERDISK     =2358;  // 操作人机器硬盘序列号

        // 2100-2999UAM
        public const int UI_FID_PAGEINDEX =2061;
        public const int UI_FID_PAGETOTAL =2062;
        public const int UI_FID_PAGESIZE =2063;

        
        /// <summary>
        /// The accepted range is 1 to 2. The value 0, which the comment calls the default, lies
        /// outside BEGIN..END and has no named constant.
        /// </summary>
        public const int UI_FID_MMGS  =2071; // 0-默认 1-明文 2-密文
        public const int UI_DICT_MMGS_BEGIN = 1;
        public const int UI_DICT_MMGS_END = 2;
        public const int UI_DICT_MMGS_PLAIN = 1;
        public const int UI_DICT_MMGS_CIPHER =2;
        

        // 金证CRK密码验证接口
        public const int UI_FID_KD_CUSTORGID =2080;
        public const int UI_FID_KD_NETADDR =2081;
        public const int UI_FID_KD_ORGID =2082;
        public const int UI_FID_KD_OPERWAY =2083;
        public const int UI_FID_KD_INPUTTYPE =2084;
        public const int UI_FID_KD_CUSTPROP =2085;
        public const int UI_FID_KD_MARKET =2086;
        public const int UI_FID_KD_SECUID =2087;
        public const int UI_FID_KD_NAME =2088;
        public const int UI_FID_KD_FUNDID =2089;
        public const int UI_FID_KD_CUSTID =2090;
        public const int UI_FID_KD_CUSTNAME =2091;
        public const int UI_FID_KD_BANKCODE =2093;
        public const int UI_FID_KD_IDENTITYSIGN =2094;
        public const int UI_FID_KD_TIMEOUTFLAG =2095;
        public const int UI_FID_KD_AUTHLEVEL =2096;
        public const int UI_FID_KD_PWDERRTIMES =2097;
        public const int UI_FID_KD_CUSTCERT =2098;
        public const int UI_FID_KD_CODE =2099;
        public const int UI_FID_KD_MESSAGE =2100;

        //3000-3999CA
        public const int UI_FID_SIGNTYPE = 2300;
        /// <summary>
        /// The range 0 to 2 covers all three signing values below. Those values carry a UI_FID_
        /// prefix, but they are values of field 2300, not field ids.
        /// </summary>
        public const int UI_DICT_SIGNTYPE_BEGIN = 0;
        public const int UI_DICT_SIGNTYPE_END = 2;
        public const int UI_FID_SIGNTYPE_PKCS7ATTACH =0;
        public const int UI_FID_SIGNTYPE_PKCS7DETACH=1;
        public const int UI_FID_SIGNTYPE_NORMAL    =2;
        public const int UI_FID_ORIGINDATA          =2301;
        public const int UI_FID_SIGNEDDATA          =2302;
        public const int UI_FID_CERTDATA            =2303;

        public const int   UI_FID_NOSIGN            =2308   ;
        public const int UI_FID_NODYNAMIC_CODE = 2309;
        public const int UI_FID_NOFEATURE_CODE = 2402;

        /// <summary>
        /// Dynamic-code ids fill 2400 to 2406 out of listing order. Among them, 2402 is
        /// UI_FID_NOFEATURE_CODE and 2403 has no constant.
        /// </summary>
        public const int UI_FID_DYNAMIC_CODE         =2400;          // 动态口令
        public const int   UI_FID_DYNAMIC_CODE_PDATA  =2405 ;
        public const int   UI_FID_DYNAMIC_CODE_SN     =2401;
        public const int   UI_FID_DYNAMIC_CODE_EXPIRY =2404;
        public const int   UI_FID_DYNAMIC_CODE_PERIOD =2406;
        public const int   UI_FID_RESERVED_INFO       =2307;

        /// <summary>
        /// Password-protection and feature-code fields take 2601 to 2608 in sequence.
        /// </summary>
        public const int UI_FID_PASSPROTECT_ID = 2601;
        public const int UI_FID_PASSPROTECT_QUESTION = 2602;
        public const int UI_FID_PASSPROTECT_ANSWER = 2603;
        public const int UI_FID_FEATURECODE_ID = 2604;
        public const int UI_FID_FEATURECODE = 2605;
        public const int UI_FID_USEFEATURECODE = 2606;
        public const int UI_FID_FEATURECODE_NAME = 2607;
        public const int UI_FID_NO_PASSPROTECT = 2608;

        /// <summary>
        /// 3000 stands alone, after the 2700 business ids below.
        /// </summary>
        public const int UI_FID_DEBUG_INFO = 3000;

        /// <summary>
        /// UI_FID_BUSINESS and UI_FID_TUSERID are 2700 and 2701, a block of their own.
        /// </summary>
        public const int UI_FID_BUSINESS = 2700;
        public const int UI_FID_TUSERID = 2701;

        /**********************本地**********************/        
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Initialize();

        /// <summary>
        /// Each LPStr argument is copied into a temporary ANSI buffer, encoded with the system code
        /// page, that exists only for the duration of the call.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetAppInfo(
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszAppName,
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszVer);

        /// <summary>
        /// Its parameter names match the per-session setters Fix_SetWTFS, Fix_SetFBDM and
        /// Fix_SetDestFBDM below. Unlike those, it takes no session handle.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetDefaultInfo(
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszUser,
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszWTFS,
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszFBDM,
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszDestFBDM);

        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetDefaultQYBM(
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszQYBM);

        /// <summary>
        /// Returns the connection handle that Fix_Close, Fix_AllocateSession, Fix_RegisterSvc and
        /// Fix_IsConnect take as conn. nTimeOut goes through as a plain 32-bit int.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr Fix_Connect(
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszAddr,
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszUser,
                [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszPwd,
                int nTimeOut);

        /// <summary>
        /// Takes only an address and no connection handle, so its signature ties it to no
        /// particular connection.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_AddBackupSvrAddr(
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string pszAddr);

        /// <summary>
        /// Takes the handle Fix_Connect returned. Any copy kept in HANDLE_CONN is not cleared by
        /// this call.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Close(
            IntPtr conn
        );

        /// <summary>
        /// Turns a connection handle into the session handle that nearly every request and reply
        /// call below needs.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr Fix_AllocateSession(
            IntPtr conn
        );

        /// <summary>
        /// Takes back a handle from Fix_AllocateSession. Any copy kept in HANDLE_SESSION is not
        /// reset here.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_ReleaseSession(
            IntPtr sess
        );

        /// <summary>
        /// Sets a timeout per session. Fix_Connect's nTimeOut is a separate value given at connect
        /// time.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetTimeOut(
            IntPtr sess, int timeout);

        /// <summary>
        /// Sets the string on one session, unlike Fix_SetDefaultInfo, which has no handle.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetWTFS(
            IntPtr sess,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val
        );

        /// <summary>
        /// Same shape as Fix_SetWTFS: a session handle plus one ANSI string.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetFBDM(
            IntPtr sess,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val
        );

        /// <summary>
        /// Per-session partner of the pszDestFBDM argument of Fix_SetDefaultInfo.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetDestFBDM(
           IntPtr sess,
           [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val
       );
        /// <summary>
        /// Another per-session string setter with the same marshalling as those above.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetNode(
            IntPtr sess,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val
        );

        /// <summary>
        /// Per-session string setter. Its value has no default counterpart in this class.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetGYDM(
            IntPtr sess,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val
        );

        /// <summary>
        /// Bound to a decorated symbol, not the plain name, so the name Fix_CreateHead itself is
        /// never looked up. If the DLL lacks that exact export, the first call throws
        /// EntryPointNotFoundException.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "?Fix_CreateHead@@YAHJJ@Z")]
        public static extern int Fix_CreateHead(
            IntPtr sess, int nFunc
        );

        /// <summary>
        /// Same parameters as Fix_CreateHead, but bound to the plain exported name.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_CreateReq(
            IntPtr sess,
            int nFunc
        );

        /// <summary>
        /// This overload and the int overload below bind the same decorated export. The native
        /// symbol stays the same whichever of them is called. The managed overload chosen only
        /// decides whether a string pointer or an int is pushed as the third argument.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "?Fix_SetItem@@YAHJJJ@Z")]
        public static extern int Fix_SetItem(
            IntPtr sess,
            int id,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val);

        /// <summary>
        /// A string setter with its own export, unlike the string overload of Fix_SetItem, which
        /// goes through the decorated symbol.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetString(
            IntPtr sess,
            int id,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string val);

        /// <summary>
        /// val is a 64-bit C# long passed as is.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetLong(
            IntPtr sess,
            int id,
            long val);

        /// <summary>
        /// Called directly by name. The double overload of Fix_SetItem also ends up at this same
        /// export.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetDouble(
            IntPtr sess,
            int id,
            double val);


        /// <summary>
        /// C# overload resolution picks this overload for int, short, byte and char arguments. A
        /// long argument has no implicit conversion to int but does have one to double, so
        /// Fix_SetItem(sess, id, 5L) selects the double overload and calls Fix_SetDouble.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "?Fix_SetItem@@YAHJJJ@Z")]
        public static extern int Fix_SetItem(
            IntPtr sess,
            int id,
            int val);

        /// <summary>
        /// Selected for double values. It binds the Fix_SetDouble export, which takes a double.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_SetDouble")]
        public static extern int Fix_SetItem(
            IntPtr sess,
            int id,
            double val);

        /// <summary>
        /// Takes only the session, so whatever request has been built on that session is what runs.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Run(
            IntPtr sess);

        /// <summary>
        /// Shares the session handle with Fix_Run and Fix_AsyncRun.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Cancel(
            IntPtr sess);

        /// <summary>
        /// Same signature as Fix_Run. Its result can be checked with Fix_IsReplyed on the same
        /// session.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_AsyncRun(
            IntPtr sess);

        /// <summary>
        /// nMSec is passed through as a 32-bit int.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_IsReplyed(
            IntPtr sess, 
            int nMSec);

        /// <summary>
        /// Returns the native int unchanged. Error text comes separately through Fix_GetErrMsg.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_GetCode(
            IntPtr sess);

        /// <summary>
        /// Sizes the builder to outlen and gives the same number to the native side so the two
        /// agree. The IntPtr the raw import returns is discarded, and only the builder's text is
        /// returned. With outlen 256 the builder holds 256 characters.
        /// </summary>
        public static String Fix_GetErrMsg(
            IntPtr sess, String outstr, int outlen)
        {
            System.Text.StringBuilder sb = new StringBuilder(outlen);
            Fix_GetErrMsg_raw(sess, sb, outlen);
            return sb.ToString();
        }

        /// <summary>
        /// Private so that callers go through the builder-sizing wrapper above. The StringBuilder
        /// is marshalled as a writable ANSI buffer and copied back after the call.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetErrMsg")]
        private static extern IntPtr Fix_GetErrMsg_raw(
            IntPtr sess, System.Text.StringBuilder outstr, int outlen);

        /// <summary>
        /// Widens the native int count to long. The value does not change, so a count of 12 comes
        /// back as 12L.
        /// </summary>
        public static long Fix_GetCount(
            IntPtr sess)
        {
            return Fix_GetCount_raw(sess);
        }

        /// <summary>
        /// Private raw import that returns a 32-bit int.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetCount")]
        private static extern int Fix_GetCount_raw(
            IntPtr sess);

        /// <summary>
        /// This calls the raw export. The wrapper below gives it a StringBuilder sized to outlen so
        /// the native side has writable memory of that size.
        /// </summary>
        public static String Fix_GetItem_old(
            IntPtr sess, int id, System.Text.StringBuilder outstr, int outlen, int row)
        {
            // The returned pointer may be the native copy of outstr, which the marshaller frees on
            // return, so the text is read from outstr.
            return Fix_GetItem_raw(sess, id, outstr, outlen, row) == IntPtr.Zero ? null : outstr.ToString();
        }

        /// <summary>
        /// Private, and reached only through Fix_GetItem_old, which turns a zero return into null.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetItem")]
        private static extern IntPtr Fix_GetItem_raw(
            IntPtr sess, int id, System.Text.StringBuilder outstr, int outlen, int row);
        /// <summary>
        /// Allocates a new builder of outlen characters on each call, so the incoming value of
        /// outstr is replaced, not read. When the native call returns a zero pointer, the result is
        /// null while outstr still receives the builder's text. Otherwise the result and outstr
        /// hold the same string.
        /// </summary>
        public static String Fix_GetItem(
            IntPtr sess, int id, ref String outstr, int outlen, int row)
        {
            System.Text.StringBuilder sb = new StringBuilder(outlen);
            String ss = Fix_GetItem_old(sess, id, sb, outlen, row);
            outstr = sb.ToString();
            return ss;
        }

        /// <summary>
        /// Takes int id and row directly, unlike Fix_GetDouble and Fix_HaveItem, which accept long
        /// and narrow it.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_GetLong(
            IntPtr sess, int id, int row);

        /// <summary>
        /// Narrows id and row with plain casts, which keep only the low 32 bits in the default
        /// unchecked context. For example, id 4294967297 reaches the native side as 1.
        /// </summary>
        public static double Fix_GetDouble(
            IntPtr sess, long id, long row)
        {
            return Fix_GetDouble_raw(sess, (int)id, (int)row);
        }

        /// <summary>
        /// Private import for the long-taking wrapper above.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetDouble")]
        private static extern double Fix_GetDouble_raw(
            IntPtr sess, int id, int row);

        /// <summary>
        /// Uses the same narrowing as Fix_GetDouble and returns the native int unchanged.
        /// </summary>
        public static int Fix_HaveItem(
            IntPtr sess, long id, long row)
        {
            return Fix_HaveItem_raw(sess, (int)id, (int)row);
        }

        /// <summary>
        /// Private import behind Fix_HaveItem.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_HaveItem")]
        private static extern int Fix_HaveItem_raw(
            IntPtr sess, int id, int row);

        /// <summary>
        /// Unattributed String parameters marshal as ANSI LPStr because CharSet is Ansi.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_UploadFile(
            IntPtr sess, String pszName, String pszFileName);

        /// <summary>
        /// Same marshalling as Fix_UploadFile.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_DownloadFile(
            IntPtr sess, String pszName, String pszFileName);

        /// <summary>
        /// Narrows func from long to int. pFunc is passed as a string, not a delegate, so no
        /// callback lifetime applies here.
        /// </summary>
        public static IntPtr Fix_RegisterSvc(
            IntPtr conn, long func, String name, String pFunc,
                [In]String pszCondition)
        {
            return Fix_RegisterSvc_raw(conn, (int)func, name, pFunc, pszCondition);
        }

        /// <summary>
        /// Private import for the wrapper above.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_RegisterSvc")]
        private static extern IntPtr Fix_RegisterSvc_raw(
            IntPtr conn, int func, String name, String pFunc,
                [In]String pszCondition);

        /// <summary>
        /// Takes the connection and service handle pair, which matches HANDLE_CONN and HANDLE_SVC.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_UnRegisterSvc(
            IntPtr conn, IntPtr svc);

        /// <summary>
        /// Each answer call takes only the session, so whatever reply is being built stays tied to
        /// that session handle.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_CreateAnswer(
            IntPtr sess);

        /// <summary>
        /// Same session-only signature as Fix_CreateAnswer.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_CreateAnswerMul(
            IntPtr sess);

        /// <summary>
        /// Session-only, like the other answer calls.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_CreateNextAnswer(
            IntPtr sess);

        /// <summary>
        /// Session-only, like the other answer calls.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_CreateEndMark(
            IntPtr sess);

        /// <summary>
        /// Session-only, like Fix_Run.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Write(
            IntPtr sess);

        /// <summary>
        /// Returns its result as a managed string through the marshaller, not through a buffer that
        /// the caller sizes.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern String Fix_Encode(
            String pData);

        // 获得令牌
        public static String Fix_GetToken(
            IntPtr sess, String outstr, int outlen)
        {
            // Follows the same pattern as Fix_GetErrMsg: a builder of outlen characters, a native
            // fill, and the builder's text returned while the raw pointer is ignored.
            System.Text.StringBuilder sb = new StringBuilder(outlen);
            Fix_GetToken_raw(sess, sb, outlen);
            return sb.ToString();
        }

        /// <summary>
        /// Private import behind Fix_GetToken.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetToken")]
        private static extern IntPtr Fix_GetToken_raw(
            IntPtr sess, System.Text.StringBuilder outstr, int outlen);

        // 增加令牌
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetToken(
            IntPtr sess,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String val);

        // 加密密码
        public static int YHCG_Encode(
            String pPwd, ref String pOut, int nLen)
        {
            // pOut receives the builder's text whatever ret is, so any call replaces it, and ret
            // is passed back unchanged. nLen both sizes the builder and tells the native side the
            // limit.
            System.Text.StringBuilder sb = new StringBuilder(nLen);
            int ret = YHCG_Encode_raw(pPwd, sb, nLen);
            pOut = sb.ToString();
            return ret;
        }

        /// <summary>
        /// pPwd goes in as a read-only ANSI copy, and pOut is the writable buffer.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "YHCG_Encode")]
        private static extern int YHCG_Encode_raw(
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String pPwd,
             System.Text.StringBuilder pOut, int nLen);

        // 解密密码
        public static int YHCG_Decode(
            String pPwd, ref String pOut, int nLen)
        {
            // Mirrors YHCG_Encode: a builder of nLen characters, pOut always overwritten, and ret
            // returned as is.
            System.Text.StringBuilder sb = new StringBuilder(nLen);
            int ret = YHCG_Decode_raw(pPwd, sb, nLen);
            pOut = sb.ToString();
            return ret;
        }

        /// <summary>
        /// Same shape as the encode import.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "YHCG_Decode")]
        private static extern int YHCG_Decode_raw(
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String pPwd,
             System.Text.StringBuilder pOut, int nLen);        
        // 日志开关 0-不记 1-记录
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_WriteLog(int bWrite);


        /// <summary>
        /// Marshal.PtrToStringAnsi copies the native text into a new managed string and returns
        /// null for a zero pointer. Managed code does not free the native buffer here. id and row
        /// are narrowed to int as in Fix_GetDouble.
        /// </summary>
        public static String Fix_GetStringItem(
            IntPtr sess, long id, long row)
        {
            return Marshal.PtrToStringAnsi(Fix_GetStringItem_raw(sess, (int)id, (int)row));
        }

        /// <summary>
        /// Private import that returns the raw pointer.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetStringItem")]
        private static extern IntPtr Fix_GetStringItem_raw(
            IntPtr sess, int id, int row);

        /// <summary>
        /// Takes an ANSI string, not a delegate, and returns nothing.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern void Fix_RegGlobalPublishFunc(
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] String pFunc);

        /// <summary>
        /// When passed to an import, a delegate becomes a native function pointer, and the
        /// marshaller keeps it alive only for that call. If native code may invoke it later, the
        /// caller must hold a reference, for example in a static field, for as long as that can
        /// happen. Otherwise the garbage collector may collect it.
        /// </summary>
        public delegate void PData(
            IntPtr conn);

        /// <summary>
        /// nSubs is the native 32-bit long, as the int the raw imports take for it elsewhere.
        /// </summary>
        public delegate void PFunc(
            IntPtr conn,
            IntPtr sess,                   // 回调函数消息结构
            int nSubs,                     // 订阅编号
            [In]PData pData);


        /// <summary>
        /// Widens the native int result to long. The delegate lifetime rule described on PData
        /// applies to both pFunc and pData.
        /// </summary>
        public static long Fix_Subscibe(
            IntPtr sess,                       // 订阅时指定连接
            [In]PFunc pFunc,                    // 回调函数
            [In]PData pData)
        {
            return Fix_Subscibe_raw(sess, pFunc, pData);
        }

        /// <summary>
        /// Private import that returns a 32-bit int.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_Subscibe")]
        private static extern int Fix_Subscibe_raw(
            IntPtr sess, [In]PFunc pFunc, [In]PData pData);

        /// <summary>
        /// Takes the subscription number in the long form that Fix_Subscibe returns.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Unsubscibe(
            IntPtr sess,                       // 订阅时指定连接
            long nSubs);

        // 发布前，应先通过handle.CreateChild创建一个handle
        // 往child内填充数据
        // 通过child发布数据
        // 要发布的对象发布前应先填充child中的dest
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_Publish(
            IntPtr sess);

        /// <summary>
        /// Takes a session handle and returns an IntPtr.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr Fix_AddRefSession( IntPtr sess);


        /// <summary>
        /// Takes a connection handle and returns the native int unchanged.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_IsConnect(
            IntPtr conn);

        /// <summary>
        /// Copies the native text with Marshal.PtrToStringAnsi, so a zero pointer gives null, and
        /// the native memory is left where it is.
        /// </summary>
        public static string Fix_GetSessDataString(
            IntPtr hSess)
        {
            return Marshal.PtrToStringAnsi(Fix_GetSessDataString_raw(hSess));
        }

        /// <summary>
        /// Private import that returns the raw pointer.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi, EntryPoint = "Fix_GetSessDataString")]
        private static extern IntPtr Fix_GetSessDataString_raw(
            IntPtr hSess);

        /// <summary>
        /// pszData is marshalled as ANSI under CharSet.Ansi.
        /// </summary>
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetSessDataString(
            IntPtr hSess, string pszData);

        // 设置发数据
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetWriteString(
            IntPtr hSess, string pszData);

        // 设置回包回调
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_RegReplyCallFunc([In] PFunc pFunc);

        // 设置回包优先级
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetLevel(IntPtr hSess, int nVal);

        // 设置数据编码方式：0-UTF8 1-GBK 2-ASIC?
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetDataType(IntPtr hSess, int nVal);

        // 动态加密库管理（Crypto负责DES，Signer负责数字签名，空字符串表示去掉）（多对象问题：暂只支持每进程一种)
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetCrypto(string pszName);

        //设置主备连接转换事件
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetConnEvent(
            IntPtr conn,
            [In] PFunc pFunc);

        //1-断开连接
        //2-Connected
        //3-连接中
        //4-断线重连中
        //5-重连成功
        //6-断线
        //99-主备切换

        // 设置订阅条件
        [DllImport("FixApi.dll", CharSet = CharSet.Ansi)]
        public static extern int Fix_SetSubsCondi(IntPtr conn, long id, string val);
    }
}
