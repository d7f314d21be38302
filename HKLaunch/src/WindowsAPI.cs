/*
 * Wraps Win32 calls through P/Invoke for three jobs: looking up a file's shell icon, registering
 * and removing global hotkeys, and bringing a window to the front. The icon methods copy the
 * native icon into a managed Icon, destroy the native handle, and return null when the lookup
 * fails. SetHotKey converts a WinForms Keys value into RegisterHotKey's separate modifier bits and
 * key code. Every public wrapper rethrows any exception unchanged and otherwise passes the Win32
 * result straight back.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
namespace HKLaunch {
    /// <summary>
    /// Windows API の呼び出しを行います。
    /// </summary>
    public static class WindowsAPI {
	//	ファイル解析フラグ: SHGetFileInfoのuFlags
	private const uint SHGFI_ICON = 0x000100;			//アイコンを取得する	
	/// <summary>
	/// Being zero, this flag is the default, so passing SHGFI_ICON alone, as getLargeIcon does,
	/// requests the large icon.
	/// </summary>
	private const uint SHGFI_LARGEICON = 0x000000;		//大きいアイコン
	private const uint SHGFI_SMALLICON = 0x000001;		//小さいアイコン

	//	ホットキー修飾キー: RegisterHotKeyのfuModifier
	public const int MOD_ALT = 0x0001;
	public const int MOD_CONTROL = 0x0002;
	public const int MOD_SHIFT = 0x0004;
	public const int MOD_WIN = 0x0008;

	//	優先度:
	public const int NORMAL_PRIORITY_CLASS = 0x00000020;
	public const int IDLE_PRIORITY_CLASS = 0x00000040;
	public const int HIGH_PRIORITY_CLASS = 0x00000080;
	public const int REALTIME_PRIORITY_CLASS = 0x00000100;
	public const int BELOW_NORMAL_PRIORITY_CLASS = 0x00004000;
	public const int ABOVE_NORMAL_PRIORITY_CLASS = 0x00008000;

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        extern private static IntPtr SHGetFileInfo(
            string pszPath,				//ファイルの名前付きポインタ
            uint dwFileAttributes,		        //ファイルの属性
            ref SHFILEINFO psfi,		        //SHFILEINFO構造体
            uint cbSizeFileInfo,		        //SHFILEINFO構造体のサイズ
            uint uFlags					//解析フラグ
            );
        [DllImport("User32.dll", EntryPoint = "RegisterHotKey")]
        extern private static int RegisterHotKey(
            IntPtr HWnd,	//ウィンドウハンドル
            int ID,
            int MOD_KEY,
            int KEY
            );
        [DllImport("User32.dll", EntryPoint = "UnregisterHotKey")]
        extern private static int UnregisterHotKey(
            IntPtr HWnd,	//ウィンドウハンドル
            int ID
            );

        /// <summary>
        /// Public, so callers can use it directly as well as through ForegroundWindow.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Releases the icon handle that SHGetFileInfo fills in, once the managed copy has been
        /// made.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "DestroyIcon")]
        extern private static bool DestroyIcon(IntPtr hIcon);

	//	SHGetFileInfo関数: SHGetFileInfoへ渡す、受け取りデータ型
	private struct SHFILEINFO {
	    public IntPtr hIcon;						//アイコンのハンドル
	    public IntPtr iIcon;						//アイコンリストのインデックス
	    public uint dwAttributes;					//ファイルの属性値
	    /// <summary>
	    /// These fixed-length inline buffers count toward Marshal.SizeOf, which the icon methods
	    /// pass as cbSizeFileInfo, so the declared layout and the size handed to the API stay in
	    /// step.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	    public string szDisplayName;				//UNICODEディスプレイ名
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
	    public string szTypeName;					//アイテムの型を表す文字列
	};

        /// <summary>
        /// SmallIconを取得します。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <returns>SmallIcon</returns>
        public static Icon getSmallIcon(string path) {
            try {
                // A fresh struct per call, filled by SHGetFileInfo through the ref parameter.
                SHFILEINFO shinfo = new SHFILEINFO();
                // SHGetFileInfo関数
                IntPtr hSuccess = SHGetFileInfo(
                    path,
                    0,
                    ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    (SHGFI_ICON | SHGFI_SMALLICON));
                
                // With SHGFI_ICON set, a zero return signals failure, and null is returned without
                // touching hIcon.
                if (hSuccess != IntPtr.Zero) {
                    // アイコンのハンドルからIconを作成して返す
                    // 返すIconはハンドルの複製を持ち、元のハンドルは破棄する
                    Icon icon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
                    DestroyIcon(shinfo.hIcon);
                    return icon;
                }
                else {
                    return null;
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// LargeIconを取得します。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <returns>LargeIcon</returns>
        public static Icon getLargeIcon(string path) {
            try {
                SHFILEINFO shinfo = new SHFILEINFO();
                // SHGetFileInfo関数
                IntPtr hSuccess = SHGetFileInfo(
                    path,
                    0,
                    ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    (SHGFI_ICON));

                // Same handling as getSmallIcon: zero means failure and null is returned.
                if (hSuccess != IntPtr.Zero) {
                    // アイコンのハンドルからIconを作成して返す
                    // 返すIconはハンドルの複製を持ち、元のハンドルは破棄する
                    Icon icon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
                    DestroyIcon(shinfo.hIcon);
                    return icon;
                }
                else {
                    return null;
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// ホットキーを登録します。
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="id">ホットキーID</param>
        /// <param name="hotkey">キーを指定します。</param>
        /// <param name="LWin">LWin キーを押す場合は true</param>
        /// <returns>成功であれば 0 以外, 失敗であれば 0</returns>
        public static int SetHotKey(IntPtr hWnd, int id, Keys hotkey, bool LWin) {
            try {
                // The modifier collects RegisterHotKey MOD_* bits, which use different values from
                // the Keys modifier flags.
                int modifier = 0;

                // 修飾キーを設定
                if ((hotkey & Keys.Alt) == Keys.Alt) {
                    modifier |= MOD_ALT;
                }
                if ((hotkey & Keys.Control) == Keys.Control) {
                    modifier |= MOD_CONTROL;
                }
                if ((hotkey & Keys.Shift) == Keys.Shift) {
                    modifier |= MOD_SHIFT;
                }
                // Keys has no Windows-key modifier flag, so the Win key arrives as this separate
                // bool.
                if (LWin) {
                    modifier |= MOD_WIN;
                }
                // Stripping the three modifier flags leaves the bare key code; for example,
                // Keys.Control | Keys.A (0x20041) gives modifier MOD_CONTROL (2) and keyCode 0x41.
                int keyCode = (int)hotkey;
                keyCode = keyCode & ~(int)Keys.Shift;
                keyCode = keyCode & ~(int)Keys.Control;
                keyCode = keyCode & ~(int)Keys.Alt;
                
                // The same hWnd and id are needed later by UnsetHotKey to remove this
                // registration.
                return RegisterHotKey(hWnd, id, modifier, keyCode);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// ホットキーを解除します。
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="id">ホットキーID</param>
        /// <returns>成功であれば 0 以外, 失敗であれば 0</returns>
        public static int UnsetHotKey(IntPtr hWnd, int id) {
            try {
                return UnregisterHotKey(hWnd, id);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// ウィンドウを前面に表示します。
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <returns>成功であれば true, 失敗であれば false</returns>
        public static bool ForegroundWindow(IntPtr hWnd) {
            try {
                // Windows may refuse the foreground change, in which case false is returned.
                return SetForegroundWindow(hWnd);
            }
            catch {
                throw;
            }
        }
    } // class WindowsAPI
} // namespace HKLaunch
