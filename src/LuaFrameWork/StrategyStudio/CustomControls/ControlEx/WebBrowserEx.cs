/*
 * WebBrowser control that sends traffic through a proxy and answers the proxy's credential
 * request. SetProxyParam stores the username and password and sets WinINet's proxy for the process
 * through InternetSetOption. ActivationProxy then makes this control the OLE client site of the
 * browser object, so the browser's service queries reach QueryService. QueryService hands out this
 * object's IAuthenticate, and Authenticate returns the stored credentials. CancelProxy switches
 * WinINet back to direct access, and Dispose detaches and releases the client-site link.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace StrategyStudio.CustomControls.ControlEx
{
    /// <summary>
    /// Callers must hold full trust when code-access security is enforced.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class WebBrowserEx : WebBrowser, IOleClientSite, IServiceProvider, IAuthenticate
    {
        /// <summary>
        /// Set by ActivationProxy and released in Dispose.
        /// </summary>
        public IOleObject oc;
        private IContainer components;
        /// <summary>
        /// Laid out to match WinINet's proxy-info structure: the access type, then pointers to the
        /// ANSI proxy and bypass strings; StructureToPtr copies fields in declared order, so the
        /// order must not change.
        /// </summary>
        public struct Struct_INTERNET_PROXY_INFO
        {
            public int dwAccessType;
            public IntPtr proxy;
            public IntPtr proxyBypass; 
        }
        public string m_strProxyUsername = "";
        public string m_strProxyPassword = "";
        public const int S_OK = 0;
        /// <summary>
        /// Returned by QueryService for any service it does not provide, so the browser falls back
        /// to its default handling.
        /// </summary>
        public const int INET_E_DEFAULT_ACTION = unchecked((int)0x800C0011);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        public WebBrowserEx()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 设置代理
        /// </summary>
        /// <param name="strProxy"></param>
        /// <param name="strProxyUsername"></param>
        /// <param name="strProxyPassword"></param>
        public void SetProxyParam(string strProxy, string strProxyUsername, string strProxyPassword)
        {
            m_strProxyUsername = strProxyUsername;
            m_strProxyPassword = strProxyPassword;

            //INTERNET_PROXY_INFO 结构体
            Struct_INTERNET_PROXY_INFO proxyInfo;
            proxyInfo.dwAccessType = 3; // INTERNET_OPEN_TYPE_PROXY
            // Both strings are copied into unmanaged ANSI memory because the structure carries
            // pointers, not managed strings; "local" is passed as the bypass list.
            proxyInfo.proxy = Marshal.StringToHGlobalAnsi(strProxy);
            proxyInfo.proxyBypass = Marshal.StringToHGlobalAnsi("local");

            IntPtr intPtrStruct = Marshal.AllocCoTaskMem(Marshal.SizeOf(proxyInfo));
            Marshal.StructureToPtr(proxyInfo, intPtrStruct, true);
           
            // A zero handle applies the option to WinINet's process-wide settings, so every
            // browser in the process is affected, not just this control.
            InternetSetOption(IntPtr.Zero, 38, intPtrStruct, Marshal.SizeOf(proxyInfo));
            
        }

        /// <summary>
        /// 激活代理
        /// </summary>
        public void ActivationProxy()
        {
            string strUrl = "about:blank";
            // Navigating creates the underlying ActiveX object; ActiveXInstance is read only after
            // this.
            this.Navigate(strUrl);

            Object ax = this.ActiveXInstance;
            oc = ax as IOleObject;
            // From here on the browser asks this object for services, which is how QueryService
            // and Authenticate get called.
            oc.SetClientSite(this);
        }

        /// <summary>
        /// 取消代理
        /// </summary>
        public void CancelProxy()
        {
            Struct_INTERNET_PROXY_INFO proxyInfo;
            // The same call as SetProxyParam, but with direct access and an empty proxy string;
            // the stored username and password are kept.
            proxyInfo.dwAccessType = 1; // INTERNET_OPEN_TYPE_DIRECT
            proxyInfo.proxy = Marshal.StringToHGlobalAnsi("");
            proxyInfo.proxyBypass = Marshal.StringToHGlobalAnsi("local");

            IntPtr intPtrStruct = Marshal.AllocCoTaskMem(Marshal.SizeOf(proxyInfo));
            Marshal.StructureToPtr(proxyInfo, intPtrStruct, true);

            InternetSetOption(IntPtr.Zero, 38, intPtrStruct, Marshal.SizeOf(proxyInfo));

        }

        public void SaveObject()
        {
        }

        public void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk)
        {
        }

        public void GetContainer(Object ppContainer)
        {
            ppContainer = this;
        }

        public void ShowObject()
        {
        }

        public void OnShowWindow(bool fShow)
        {
        }

        public void RequestNewObjectLayout()
        {
        }

        public static Guid IID_IAuthenticate = new Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b");
        /// <summary>
        /// Returns a COM pointer for this object's IAuthenticate with S_OK only when both
        /// guidService and riid equal IID_IAuthenticate; any other pair gets a zero pointer and
        /// INET_E_DEFAULT_ACTION.
        /// </summary>
        public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            int n = guidService.CompareTo(IID_IAuthenticate);
            if (0 == n)
            {
                n = riid.CompareTo(IID_IAuthenticate);
                if (0 == n)
                {
                    ppvObject = Marshal.GetComInterfaceForObject(this, typeof(IAuthenticate));
                    return S_OK;
                }
            }
            ppvObject = new IntPtr();
            return INET_E_DEFAULT_ACTION;
        }

        /// <summary>
        /// IAuthenticate 接口代理验证
        /// </summary>
        /// <param name="phwnd"></param>
        /// <param name="pszUsername"></param>
        /// <param name="pszPassword"></param>
        /// <returns></returns>
        public int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword)
        {
            // Each call copies the current fields into new COM task memory and hands out the
            // pointers; phwnd is left unchanged.
            IntPtr user = Marshal.StringToCoTaskMemAuto(m_strProxyUsername);
            IntPtr pass = Marshal.StringToCoTaskMemAuto(m_strProxyPassword);
            pszUsername = user;
            pszPassword = pass;
            return S_OK;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (oc != null)
            {
                // The client site is detached before ReleaseComObject, because the wrapper cannot
                // be used after release; failures here are ignored so the release still happens.
                try
                {
                    //将客户端站点设置为空
                    oc.SetClientSite(null);
                }
                catch
                {
                }
                Marshal.ReleaseComObject(oc);
                oc = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    
    }
}
