using System.Windows.Forms;
using LuaInterface;

/// <summary>
/// Callback with no arguments or result, used to ask listeners to refresh stock data.
/// </summary>
public delegate void RefreshStock();
