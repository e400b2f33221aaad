/*
 * Starts the Windows Forms application with visual styles on and runs FrmSetProxy as the main
 * window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ProxySetting
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmSetProxy());
        }
               
    }
}
