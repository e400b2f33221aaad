// The data classes of the SOAP stand-in (see WebServices4SLSM.asmx.cs), with the members the suite's
// proxies send and read.
using System;
using System.Web.Services.Protocols;

namespace WebService
{
    public class MySoapHeader : SoapHeader
    {
        public string UserID;
        public string Password;
        public string Session;
    }

    public class Result
    {
        public bool Success;
        public string ReturnMessage;
        public object Data;
        public string StrData;
    }

    public class GDTSStrategyAccountInfo
    {
        public string DTSUserID { get; set; }
        public string PortfolioID { get; set; }
        public string StrategyID { get; set; }
        public string VersionID { get; set; }
        public string AccountName { get; set; }
        public string AccountType { get; set; }
        public string SubAccountName { get; set; }
    }

    [System.Xml.Serialization.XmlInclude(typeof(ReleaseStrategy))]
    public class GDTSStrategy
    {
        public string StrategyGUID;
        public string StrategyName;
    }

    public class ReleaseStrategy : GDTSStrategy
    {
        public string GDSFileName;
    }

    public class GDTSRole
    {
        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
    }

    public class GDTSRoleMapDTSUser
    {
        public int RoleID { get; set; }
        public string DTSUserID { get; set; }
        public string Description { get; set; }
    }

    public class GDTSSolution
    {
        public int SolutionID { get; set; }
        public string DisplayName { get; set; }
        public string IconURL { get; set; }
        public string ReserveString { get; set; }
        public string Description { get; set; }
        public DateTime CreateTime { get; set; }
        public string ManagerID { get; set; }
    }

    public class GDTSSolutionRole
    {
        public int RoleSolutionID { get; set; }
        public int RoleID { get; set; }
        public int SolutionID { get; set; }
        public int CanOpen { get; set; }
        public int CanDisplay { get; set; }
        public int SortOrder { get; set; }
        public string ReserveString { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class GDTSModule
    {
        public int ModuleID { get; set; }
        public string DisplayName { get; set; }
        public string IconURL { get; set; }
        public string LogicModuleID { get; set; }
        public string ReserveString { get; set; }
        public string Description { get; set; }
        public DateTime CreateTime { get; set; }
        public string CreateUserID { get; set; }
    }

    public class GDTSModuleRole
    {
        public int RoleModuleID { get; set; }
        public int RoleID { get; set; }
        public int ModuleID { get; set; }
        public int CanOpen { get; set; }
        public int CanDisplay { get; set; }
        public int RoleSolutionID { get; set; }
        public int SortOrder { get; set; }
    }

    public class GDTSModuleItemRole
    {
        public int RoleModuleItemID { get; set; }
        public int RoleModuleID { get; set; }
        public int RoleID { get; set; }
        public int IsVMLuaSS { get; set; }
        public string TemplateStrategyID { get; set; }
        public string TemplateVersionID { get; set; }
        public char PublishType { get; set; }
        public string StrategyGUID { get; set; }
        public string StrategyName { get; set; }
        public string VMLuaSS_Version { get; set; }
        public string DTSUserID { get; set; }
        public int CanOpen { get; set; }
        public int CanDisplay { get; set; }
        public string IconURL { get; set; }
        public int SortOrder { get; set; }
        public string ReserveString { get; set; }
        public string Description { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class GDTSModuleItemDTSUser
    {
        public int UserModuleItemID { get; set; }
        public int RoleModuleItemID { get; set; }
        public int RoleModuleID { get; set; }
        public string DTSUserID { get; set; }
        public int IsVMLuaSS { get; set; }
        public int MapID { get; set; }
        public string PortfolioID_L2C { get; set; }
        public string TemplateStrategyID { get; set; }
        public string TemplateVersionID { get; set; }
        public char PublishType { get; set; }
        public string StrategyGUID { get; set; }
        public string StrategyName { get; set; }
        public string VMLuaSS_Version { get; set; }
        public int CanOpen { get; set; }
        public int CanDisplay { get; set; }
        public string IconURL { get; set; }
        public int SortOrder { get; set; }
        public string ReserveString { get; set; }
        public string Description { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
