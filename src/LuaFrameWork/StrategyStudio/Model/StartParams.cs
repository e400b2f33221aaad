using System;

namespace StrategyStudio.Model
{
    /// <summary>
    /// Plain holder of launch values passed in from the host client; no field is validated here, so
    /// handles may be IntPtr.Zero and strings null.
    /// </summary>
    public class StartParams
    {
        public string DZHUserID { get; set; } //通达信客户端id

        public IntPtr DZHHandle { get; set; } //通达信的句柄

        public IntPtr DTSHandle { get; set; } // 策略宝stustdio.exe a 的主窗口句柄

        public int LocationX { get; set; } //通达信客户端x坐标

        public int LocationY { get; set; } //通达信客户端y坐标

        public int Width { get; set; } //通达信客户端宽度

        public int Height { get; set; } //通达信客户端高度

        public string Cookie{ get; set; } //通达信 cookie

        public string LogonID { get; set; } //策略宝 登录id
    }
}
