using System.Collections.Generic;
using System.Security.Principal;


/// <summary>
/// Both tables start null; nothing here fills them.
/// </summary>
internal class LookupTables
{
    internal static Dictionary<string, int> KeyNameCodes;
    internal static Dictionary<string, int> KeyAliasCodes;
}
