using System.Collections.Generic;

namespace LuaFrameWork.SMGui.CustomerControls
{
    // A table or tree asks the other controls of a scope to refresh: graphs with values by
    // series index, tables with values by column name.
    public delegate void RefreshOtherGraph(string receiverScope, Dictionary<int, string> parameter);
    public delegate void RefreshOtherTable(string receiverScope, Dictionary<string, string> parameter);
}
