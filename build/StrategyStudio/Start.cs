// StrategyStudio.exe's entry: the IDE's Main is DesignView.Program (src/LuaFrameWork/DesignView/Program.cs),
// built into the core beside the MainForm that sets its exit flag; this exe only starts it.
using System;

internal static class Start
{
    [STAThread]
    private static void Main(string[] args)
    {
        DesignView.Program.Main(args);
    }
}
