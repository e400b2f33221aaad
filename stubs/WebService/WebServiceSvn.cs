// Part of the SOAP stand-in (stubs/WebService, see WebServices4SLSM.asmx.cs): what the version store
// of QuaveTro (SV*) tells about a user's strategy folder.
using System;
using System.Data;

namespace WebService
{
    public partial class WebServices4SLSM
    {
        /// <summary>The name of the .gds file at the top of the strategy's folder in the version store
        /// (user\guid\, as the Studio's sync dialog commits it), or null while nothing is committed there.</summary>
        private static string SVStrategyFileName(string userID, string strategyGUID)
        {
            string prefix = SVPath(userID + "\\" + strategyGUID) + "/";
            foreach (DataRow row in Database.Table("gds", "select Path from SVFileTable where IsFolder = 0 and substr(Path, 1, @1) = @0 order by Revision", prefix, prefix.Length).Rows)
            {
                string name = row["Path"].ToString().Substring(prefix.Length);
                if (name.IndexOf('/') < 0 && name.EndsWith(".gds", StringComparison.OrdinalIgnoreCase)) return name;
            }
            return null;
        }
    }
}
