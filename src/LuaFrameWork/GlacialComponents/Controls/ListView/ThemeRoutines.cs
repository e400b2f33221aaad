/*
 * Exposes uxtheme.dll, the Windows visual styles API, through P/Invoke so drawing code can check
 * whether theming is on and paint themed parts. A handle from OpenThemeData feeds the Draw calls
 * and is released with CloseThemeData. partId and stateId pick the part and its state within the
 * theme class that the handle was opened for.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;

namespace GlacialComponents.Controls.ListView
{
    /// <summary>
    /// Holds only static extern declarations and keeps no state of its own.
    /// </summary>
    internal sealed class ThemeRoutines
    {
        /// <summary>
        /// Returns a Win32 BOOL, nonzero while visual styles are active.
        /// </summary>
        [DllImport("uxtheme.dll")]
        public static extern int IsThemeActive();

        [DllImport("uxtheme.dll")]
        public static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPTStr)] String classList);

        [DllImport("uxtheme.dll")]
        public static extern void CloseThemeData(IntPtr hTheme);

        [DllImport("uxtheme.dll")]
        public static extern void DrawThemeBackground(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, ref RECT clipRect);

        [DllImport("uxtheme.dll")]
        public static extern void DrawThemeEdge(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT destRect, uint edge, uint flags, ref RECT contentRect);

        [DllImport("uxtheme.dll")]
        public static extern void DrawThemeIcon(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, IntPtr hIml, int imageIndex);

        [DllImport("uxtheme.dll")]
        public static extern void DrawThemeText(IntPtr hTheme, IntPtr hDC, int partId, int stateId, [MarshalAs(UnmanagedType.LPTStr)] String text, int charCount, uint textFlags, uint textFlags2, ref RECT rect);

        [DllImport("uxtheme.dll")]
        public static extern void DrawThemeParentBackground(IntPtr hWnd, IntPtr hDC, ref RECT rect);

        [DllImport("uxtheme.dll")]
        public static extern void SetWindowTheme(IntPtr hWnd, string subAppName, string subIdList);
    }
}
