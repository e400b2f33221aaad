using System;
using System.Windows.Forms;
using Pridedor.Liger.Remoting;

namespace VMSSLua
{
    static class Program
    {
        /// <summary>
        ///  策略监控（SM）启动的Lua虚拟机进程：VMSSLua.exe -g guid -h hwnd -n name -m 0|1
        ///  -g 为IPC服务名，-h 为SM主窗口句柄，-n 为策略名，-m 为"0"时是无DZH模式
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The monitor starts LuaJIT\VMSSLua.exe by a Windows path; Mono then takes the folder
            // above LuaJIT as the application base, so the libraries beside the exe are looked up
            // here before a method that uses them is compiled.
            string folder = System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
            {
                string file = System.IO.Path.Combine(folder, new System.Reflection.AssemblyName(e.Name).Name + ".dll");
                return System.IO.File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null;
            };
            Start(args);
        }

        static void Start(string[] args)
        {
            string guid = string.Empty;
            string strategyName = string.Empty;
            string mode = "1";
            IntPtr smHandle = IntPtr.Zero;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "-g":
                        guid = args[i + 1];
                        break;
                    case "-h":
                        smHandle = new IntPtr(long.Parse(args[i + 1]));
                        break;
                    case "-n":
                        strategyName = args[i + 1];
                        break;
                    case "-m":
                        mode = args[i + 1];
                        break;
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Mainform(guid, smHandle, strategyName, mode == "0"));
            RMServer4VMLua.GetInstance().StopIpcVMLuaServer(guid);
        }
    }
}
