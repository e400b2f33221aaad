using System;
using System.Windows.Forms;

namespace FileEncryptTool
{
    static class Program
    {
        /// <summary>
        /// Starts the tool; the first argument, when given, names the output folder.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 ? new FileEncMain(args[0]) : new FileEncMain());
        }
    }
}
