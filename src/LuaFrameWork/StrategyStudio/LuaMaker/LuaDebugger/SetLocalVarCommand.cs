using MyLuaDebugger;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// Debugger command "slv name type value": gives a local of the function stopped in a new string, number or
    /// boolean value.
    /// </summary>
    public class SetLocalVarCommand : Command
    {
        public SetLocalVarCommand(LuaDebugApp app)
            : base(app)
        {
            Cmd = "slv";
            AvailableWhileRunning = false;
        }

        protected override void Process(string[] args)
        {
            if (args.Length < 3)
                return;
            string text = string.Join(" ", args, 2, args.Length - 2);
            object value = text;
            if (args[1] == "number")
                value = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
            else if (args[1] == "boolean")
                value = bool.Parse(text);
            App.Debugger.SetLocalVar(App.LuaDebugAtStop, args[0], value);
        }
    }
}
