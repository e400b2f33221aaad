using System.Runtime.CompilerServices;

// The programs whose starts build apart from the core call its internal classes, as they did when
// each program held them: the Studio calls DesignView.Program.Main, TestMonitor.exe IniFileTools.
[assembly: InternalsVisibleTo("StrategyStudio")]
[assembly: InternalsVisibleTo("TestMonitor")]
