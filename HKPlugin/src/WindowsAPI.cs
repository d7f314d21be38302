/*
 * Wraps the shell and user32 calls used for item icons. getSmallIcon and getLargeIcon ask
 * SHGetFileInfo for the icon of a path and wrap the returned handle in an Icon. They return null
 * when the call fails or throws. Icon.FromHandle does not take ownership of the native handle, so
 * each icon from these getters must be passed to destroyIcon, as HKPluginBase.Dispose does.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace HKPlugin
{
    public static class WindowsAPI
    {
        /// <summary>
        /// Filled in by SHGetFileInfo; only hIcon is read here.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Combined with OR in the getters. The large flag is zero, so a large request amounts to
        /// the icon flag alone.
        /// </summary>
        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;

        public static System.Drawing.Icon getSmallIcon(string path)
        {
            try
            {
                SHFILEINFO shinfo = new SHFILEINFO();

                IntPtr hSuccess = SHGetFileInfo(
                    path,
                    0,
                    ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    SHGFI_ICON | SHGFI_SMALLICON);

                // A zero return means the call failed and no handle was written, so null is
                // returned instead of wrapping a handle.
                if (hSuccess != IntPtr.Zero) return Icon.FromHandle(shinfo.hIcon);

                return null;

            }
            catch (Exception) { return null; }
        }
        public static System.Drawing.Icon getLargeIcon(string path)
        {
            try
            {
                SHFILEINFO shinfo = new SHFILEINFO();

                IntPtr hSuccess = SHGetFileInfo(
                    path,
                    0,
                    ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    SHGFI_ICON | SHGFI_LARGEICON);

                // Same failure handling as the small icon getter.
                if (hSuccess != IntPtr.Zero) return Icon.FromHandle(shinfo.hIcon);

                return null;

            }
            catch (Exception) { return null; }
        }
        /// <summary>
        /// Frees the native handle behind the icon, so that Icon object must not be used
        /// afterwards. A null icon throws, and the exception reaches the caller.
        /// </summary>
        public static bool destroyIcon(System.Drawing.Icon icon)
        {
            try
            {
                return (DestroyIcon(icon.Handle));
            }catch
            {
                throw;
            }
        }
    }
}
