/*
 * Declares COM interfaces for interop. With InterfaceIsIUnknown, calls go by vtable slot, so
 * members must stay in the order shown, and none may be inserted before one that is in use.
 */
using System;
using System.Runtime.InteropServices;

namespace StrategyStudio.CustomControls.ControlEx
{
    // The COM interfaces WebBrowserEx takes part in as the browser's OLE client site, declared in
    // their vtable order with the members the code calls.

    [ComImport, Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleObject
    {
        /// <summary>
        /// Only SetClientSite, the first slot after IUnknown, is declared; calling any later method
        /// would first need the methods before it declared.
        /// </summary>
        void SetClientSite(IOleClientSite pClientSite);
    }

    [ComImport, Guid("00000118-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleClientSite
    {
        void SaveObject();
        void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk);
        void GetContainer(Object ppContainer);
        void ShowObject();
        void OnShowWindow(bool fShow);
        void RequestNewObjectLayout();
    }

    [ComImport, Guid("6d5140c1-7436-11ce-8034-00aa006009fa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServiceProvider
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, so a failure code such as
        /// E_NOINTERFACE goes back to COM unchanged.
        /// </summary>
        [PreserveSig]
        int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject);
    }

    [ComImport, Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAuthenticate
    {
        [PreserveSig]
        int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword);
    }
}
