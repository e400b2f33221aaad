/*
 * Serializable value types carry strategy studio data: download requests, environment nodes,
 * running-strategy handles, role-based UI solutions, and strategy tree nodes with their platform
 * and version history. Several expose an IsNull check that treats a default or mostly blank
 * instance as a placeholder, and each check looks at different fields. EnvironmentSite is built
 * from a DTSEnvironmentInfo through FromDTSEnvrionmentInfo. SolutionInfo sorts numerically by its
 * ID, and StrategyNode creates its list properties on first read.
 */
using System;
using System.Collections.Generic;
using StrategyStudio.Model;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 下载策略时使用的结构体
    /// </summary>
    [Serializable]
    public struct PublishDownLoadStrategy
    {
        /// <summary>
        /// 策略ID
        /// </summary>
        public string StrategyID
        {
            get;
            set;
        }
        /// <summary>
        /// 策略类型
        /// </summary>
        public string StrategyType
        {
            get;
            set;
        }


    }
    
    /// <summary>
    /// 环境节点
    /// </summary>
    [Serializable]
    public struct EnvironmentSite
    {
        /// <summary>
        /// 登录地址
        /// </summary>
        public string L2CURL
        {
            get;
            set;
        }
        /// <summary>
        /// webservicesURL地址
        /// </summary>
        public string WebServicesURL
        {
            get;
            set;
        }
        /// <summary>
        /// dts网址
        /// </summary>
        public string GDTSWebURL
        {
            get;
            set;
        }
        /// <summary>
        /// 分类id
        /// </summary>
        public string DTSSystemID
        {
            get;
            set;
        }
        /// <summary>
        /// 是否需要登录
        /// </summary>
        public string NeedLogin
        {
            get;
            set;
        }
        /// <summary>
        /// 分类ID
        /// </summary>
        public string CategoryID
        {
            get;
            set;
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName
        {
            get;
            set;
        }
        /// <summary>
        /// 环境名称
        /// </summary>
        public string EnvrionmentName
        {
            get;
            set;
        }
        /// <summary>
        ///登录账号类型
        /// </summary>
        public string LoginAccountsType
        {
            get;
            set;
        }
        /// <summary>
        /// 开发商代码
        /// </summary>
        public string CompanyCode
        {
            get;
            set;
        }
        /// <summary>
        /// 登录方式
        /// </summary>
        public UserType LoginUserType
        {
            get;
            set;
        }
        /// <summary>
        /// 是否使用l2c登录
        /// </summary>
        public bool IsL2C
        {
            get;
            set;
        }
        /// <summary>
        /// 是否为虚拟节点
        /// </summary>
        public bool IsNull
        {
            get
            {
                // A site counts as a placeholder only when both DTSSystemID and CategoryID are
                // empty; setting either one makes it real.
                return string.IsNullOrEmpty(DTSSystemID) && string.IsNullOrEmpty(CategoryID);
            }
        }
        /// <summary>
        /// 通过环境信息来初始化EnvironmentSite
        /// </summary>
        /// <param name="environment"></param>
        /// <returns></returns>
        public static EnvironmentSite FromDTSEnvrionmentInfo(DTSEnvironmentInfo environment)
        {
            // Only eight fields are copied, and DTSHostName lands in EnvrionmentName. CategoryID,
            // CategoryName, LoginUserType and IsL2C keep their defaults (null, null, the enum's
            // default, false), so for a site built here IsNull depends on DTSSystemID alone.
            return new EnvironmentSite()
            {
                L2CURL = environment.L2CURL,
                WebServicesURL = environment.WebServicesURL,
                GDTSWebURL = environment.GDTSWebURL,
                DTSSystemID = environment.DTSSystemID,
                NeedLogin = environment.NeedLogin,
                EnvrionmentName = environment.DTSHostName,
                LoginAccountsType = environment.LoginAccountsType,
                CompanyCode = environment.CompanyCode,
            };
        }
    }


    /// <summary>
    ///PJ策略句柄使用的结构体
    /// </summary>
    [Serializable]
    public struct DTSStrategyHandle
    {
        /// <summary>
        /// 公司代码
        /// </summary>
        public string CompanyCode
        {
            get;
            set;
        }
        /// <summary>
        /// 运行时策略句柄，策略启动时生成
        /// </summary>
        public string GuidHandle
        {
            get;
            set;
        }
        /// <summary>
        /// 策略包的GUID
        /// </summary>
        public string StrategyGuid
        {
            get;
            set;
        }
        /// <summary>
        /// 策略的加载句柄
        /// </summary>
        public IntPtr SMHandle
        {
            get;
            set;
        }
        /// <summary>
        /// 客户端模式（回测，模拟，实时）
        /// </summary>
        public string ClientModel
        {
            get;
            set;
        }
        /// <summary>
        /// 策略版本
        /// </summary>
        public string StrategyVersion
        {
            get;
            set;
        }
        /// <summary>
        /// Set alongside the other handle fields but ignored by both IsNull and ToString.
        /// </summary>
        public StartType StartType
        {
            get;
            set;
        }

        public bool IsNull
        {
            get
            {
                // Only GuidHandle decides emptiness, so a handle with a StrategyGuid or SMHandle
                // but no GuidHandle still reads as empty.
                return string.IsNullOrEmpty(GuidHandle);
            }
        }
        public override string ToString()
        {
            // SMHandle prints as its numeric value, and StartType is left out of the text.
            return string.Format("CompanyCode:{0},GuidHandle:{1},StrategyGuid:{2},SMHandle:{3},ClientModel:{4},StrategyVersion:{5}",
                CompanyCode, GuidHandle, StrategyGuid, SMHandle.ToString(), ClientModel, StrategyVersion);
        }
    }

    /// <summary>
    /// 策略界面解决方案,包含了界面是否上显示，是否可以被点击等跟角色方案对应
    /// </summary>
    [Serializable]
    public struct SolutionInfo : IComparable
    {
        /// <summary>
        /// 角色方案对应方案ID
        /// </summary>
        public string RoleSolutionID
        {
            get;
            set;
        }
        /// <summary>
        /// 方案ID
        /// </summary>
        public string SolutionID
        {
            get;
            set;
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// 界面是否显示
        /// </summary>
        public string CanDisplay
        {
            get;
            set;
        }
        /// <summary>
        /// 界面是否能打开
        /// </summary>
        public string CanOpen
        {
            get;
            set;
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Enable
        {
            get
            {
                // Only the exact string "1" enables the solution; "true", " 1" or null all give
                // false.
                return CanOpen == "1";
            }
        }
        /// <summary>
        /// 界面是否可视
        /// </summary>
        public bool Visible
        {
            get
            {
                // The same exact-"1" rule as Enable, applied to CanDisplay.
                return CanDisplay == "1";
            }
        }
        /// <summary>
        /// 是否为虚拟解决方案
        /// </summary>
        public bool IsNull
        {
            get
            {
                // RoleSolutionID alone marks a real solution, so Empty below always reports IsNull
                // as true.
                return string.IsNullOrEmpty(RoleSolutionID);
            }
        }
        /// <summary>
        /// 返回一个空节点
        /// </summary>
        public static SolutionInfo Empty
        {
            get
            {
                // A default instance with every string null.
                return new SolutionInfo();
            }
        }
        /// <summary>
        /// Orders solutions by SolutionID read as an integer; a positive result means this one
        /// sorts after the argument.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            int compareResult = 0;
            // Unboxing means a null argument throws NullReferenceException and an argument of any
            // other type throws InvalidCastException.
            SolutionInfo tempA = (SolutionInfo)obj;
            // An argument with an empty SolutionID sorts before this one, unless this one's is empty too.
            if (string.IsNullOrEmpty(tempA.SolutionID))
            {
                // Two empty IDs are equal, and a non-empty ID sorts after an empty one.
                compareResult = string.IsNullOrEmpty(this.SolutionID) ? 0 : 1;
            }
            else
            {
                int idX = -1;
                int idY = -1;

                // TryParse writes 0 on failure, replacing the -1 start values, so a non-numeric or
                // empty ID compares as 0. For example, this "abc" against "5" gives 0 < 5 and
                // returns -1, and "abc" against "0" returns 0.
                int.TryParse(tempA.SolutionID, out idX);
                int.TryParse(this.SolutionID, out idY);
                // Example: this "10" and argument "9" give idY 10 > idX 9, so the result is 1 and
                // "10" sorts after "9", unlike an ordinal string comparison.
                if (idY > idX)
                {
                    compareResult = 1;
                }
                else if (idY < idX)
                {
                    compareResult = -1;
                }
            }
            return compareResult;
        }

    }

    /// <summary>
    /// Holds one node of the strategy tree: names, paths, file lists, web pages, web services and
    /// version history. The values are stored as given, with no validation.
    /// </summary>
    public struct StrategyNode
    {
        #region  属性列表
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 文件夹路径
        /// </summary>
        public string FullPath
        {
            get;
            set;
        }
        /// <summary>
        /// 节点类型
        /// </summary>
        public string NodeType
        {
            get;
            set;
        }
        /// <summary>
        /// 子节点类型
        /// </summary>
        public string NodeSubType
        {
            get;
            set;
        }
        /// <summary>
        /// 策略名称
        /// </summary>
        public string StrategyName
        {
            get;
            set;
        }
        /// <summary>
        /// 策略类型 Normal？
        /// </summary>
        public string StrategyType
        {
            get;
            set;
        }
        /// <summary>
        /// 策略本地路径
        /// </summary>
        public string StrategyPath
        {
            get;
            set;
        }
        /// <summary>
        /// 策略类别
        /// </summary>
        public string Category
        {
            get;
            set;
        }
        /// <summary>
        /// GUID
        /// </summary>
        public string StrategyGuid
        {
            get;
            set;
        }
        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get;
            set;
        }
        public string XmlFileName
        {
            get;
            set;
        }
        /// <summary>
        /// .lua文件名称
        /// </summary>
        public string LuaFileName
        {
            get;
            set;
        }
        /// <summary>
        /// 客户端 服务端
        /// </summary>
        public string StrategyKind
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public string CreateTime
        {
            get;
            set;
        }
        public string Author
        {
            get;
            set;
        }
        public string ChineseName
        {
            get;
            set;
        }
        public string FullXmlNodePath
        {
            get;
            set;
        }
        public PlatformInfo PlatformInfo
        {
            // PlatformInfo is a struct, so its properties cannot be set through this property in
            // place; build a PlatformInfo and assign it whole.
            get;
            set;
        }
        /// <summary>
        /// 图片
        /// </summary>
        public string Image
        {
            get;
            set;
        }
        /// <summary>
        /// Html文件的URL网址
        /// </summary>
        public string HtmlURL
        {
            get;
            set;
        }
        private List<string> htmlList;
        /// <summary>
        /// Html文件集合，包含子html
        /// </summary>
        public List<string> HtmlList
        {
            get
            {
                // The list is created on first read and stored in this instance's field. Because
                // StrategyNode is a struct, copies made before that read do not share the list,
                // while copies made after it refer to the same one.
                if (htmlList == null)
                {
                    htmlList = new List<string>();
                }
                return htmlList;
            }
            set
            {
                // Assigning null is allowed; the next read then creates a new empty list.
                htmlList = value;
            }
        }
        private List<string> mFileList;
        /// <summary>
        /// M文件列表
        /// </summary>
        public List<string> MFileList
        {
            get
            {
                if (mFileList == null)
                {
                    // Same first-read creation and copy rule as HtmlList.
                    mFileList = new List<string>();
                }
                return mFileList;
            }
            set
            {
                mFileList = value;
            }
        }

        private List<string> rFileList;
        /// <summary>
        /// R文件列表
        /// </summary>
        public List<string> RFileList
        {
            get
            {
                if (rFileList == null)
                {
                    // Same first-read creation and copy rule as HtmlList.
                    rFileList = new List<string>();
                }
                return rFileList;
            }
            set
            {
                rFileList = value;
            }
        }
        /// <summary>
        /// 记录创建时间 更新时间 描述 等，以及一些附加图片链接
        /// </summary>
        public List<VersionHistory> HistoryVersion;

        /// <summary>
        /// Unlike the list properties, the HistoryVersion field declared above has no lazy creation
        /// and stays null until it is assigned.
        /// </summary>
        public string URL
        {
            get;
            set;
        }

        public bool IsNUll
        {
            get
            {
                // A node counts as empty only when all four of StrategyGuid, StrategyName,
                // Category and NodeType are empty; paths, version and lists are not checked.
                return string.IsNullOrEmpty(StrategyGuid) && string.IsNullOrEmpty(StrategyName) && string.IsNullOrEmpty(Category) && string.IsNullOrEmpty(NodeType);
            }
        }

        private List<WebserviceInfo> webserviceList;
        /// <summary>
        /// Webservice列表
        /// </summary>
        public List<WebserviceInfo> WebserviceList
        {
            get
            {
                if (webserviceList == null)
                {
                    webserviceList = new List<WebserviceInfo>();
                }
                return webserviceList;
            }
            set
            {
                // Null may be assigned here too; the next read creates a new list.
                webserviceList = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// 平台信息
    /// </summary>
    public struct PlatformInfo
    {
        /// <summary>
        /// 是否过期
        /// </summary>
        public bool blOverdue
        {
            get;
            set;
        }
        /// <summary>
        /// 所属平台
        /// </summary>
        public PlatformType platformType
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 版本历史信息
    /// </summary>
    public struct VersionHistory
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 版本
        /// </summary>
        public string Ver
        {
            get;
            set;
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// 记录历史沉淀版本报告
        /// </summary>
        public string TestReport
        {
            get;
            set;
        }
        /// <summary>
        /// 截图
        /// </summary>
        public string ScreenShotPath
        {
            get;
            set;
        }
        /// <summary>
        /// 是否为空结构体
        /// </summary>
        public bool IsNull
        {
            get
            {
                // DateTime's default is DateTime.MinValue, so default(VersionHistory) reports
                // IsNull as true, and setting any one of the five fields makes it false.
                return CreateTime == DateTime.MinValue && string.IsNullOrEmpty(Ver)
                    && string.IsNullOrEmpty(Description) && string.IsNullOrEmpty(TestReport)
                    && string.IsNullOrEmpty(ScreenShotPath);
            }
        }
    }
}
