/*
 * Runs a hotkey launcher from a borderless bar of command buttons and a notification-area icon. On
 * construction it loads an XML settings file, falling back to defaults. It then loads plugin
 * classes from DLLs in a plugin folder and matches them against a saved plugin list to build a
 * nested menu and the button bar. Global hotkeys arrive through WndProc, which opens a menu,
 * toggles plugin hotkeys or runs a plugin. Dialogs unregister hotkeys while they are open and
 * register them again afterwards. Plugins queue balloon notifications through a shared delegate,
 * and a one-second timer shows them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using HKPlugin;

namespace HKLaunch {
    /// <summary>
    /// Only one instance is reachable, through Instance, because the constructor is private; the
    /// plugin list, balloon queue and balloon delegate are static, so they outlive a disposed form
    /// and are seen by the next one.
    /// </summary>
    public sealed class form_HKLaunch : form_base {
        #region 定数定義
        /// <summary>
        /// Fixed hotkey IDs 1 to 4 are reserved for the launcher itself; plugin hotkeys are
        /// numbered from HOTKEY_PLUGIN upward, so any ID of 10 or more in WndProc or
        /// clearPluginHotKey means a plugin registration.
        /// </summary>
        private const int HOTKEY_ID_POPUPMENU = 1;
        private const int HOTKEY_ID_MENU = 2;
        private const int HOTKEY_ID_TOGGLE = 3;
        private const int HOTKEY_ID_TEST = 4;
        private const int HOTKEY_PLUGIN = 10;
        /// <summary>
        /// Win32 WM_HOTKEY message; its WParam carries the ID that was passed when the hotkey was
        /// registered.
        /// </summary>
        private const int WM_HOTKEY = 0x0312;
        #endregion

        #region フィールド
        /// <summary>
        /// Flat list of every entry, top-level and grouped alike; nesting comes from each entry's
        /// GroupName, which is resolved when the menus are expanded.
        /// </summary>
        private static List<PluginStatus> m_plugins = new List<PluginStatus>();

        /// <summary>
        /// Queue filled by plugins through m_addBalloonTipList and drained one item per timer tick;
        /// shown items stay in the list with IsShown set and are removed only when their balloon is
        /// clicked.
        /// </summary>
        private static List<balloonTipInfo> m_balloonTipList = new List<balloonTipInfo>();

        private System.ComponentModel.IContainer components;
        private static form_HKLaunch m_instance;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip menu_plugin;
        private FlowLayoutPanel panel_top;
        private Panel panel_title;
        private FlowLayoutPanel panel_button;
        private ToolTip toolTip;
        private ContextMenuStrip menu_HKLaunch;
        private ToolStripMenuItem menu_exit;
        /// <summary>
        /// Delegate handed to every plugin that implements IHKPluginBalloonTip during expansion; it
        /// is rebuilt in each constructor, so it always points at the newest form's addBalloonList.
        /// </summary>
        private static AddBalloonTipFunction m_addBalloonTipList;

        /// <summary>
        /// Every persisted option lives here; most public properties below read from it or write
        /// through to it, and saveSetting serializes it as is.
        /// </summary>
        private Setting m_setting;   // 設定ファイルXML用構造体

        private String m_applicationDataFolder = null;  // 設定フォルダ
        private String m_setting_filename = null;       // 設定ファイル
        private String m_plugins_filename = null;       // プラグインファイル
        private String m_windowStyle_filename = null;   // ウィンドウスタイルファイル
        /// <summary>
        /// Grab point inside panel_title, in panel coordinates, recorded on mouse down and used as
        /// the reference for each drag step.
        /// </summary>
        private Point m_mousePoint;                      // マウスポインタの位置保存用
        /// <summary>
        /// While not null, every hotkey only brings this dialog forward, and the tray icon loses
        /// its context menu.
        /// </summary>
        private Form m_showingDialog;                   // 表示中のダイアログ
        private ToolStripMenuItem menu_setting;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menu_about;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menu_edit;
        private ToolStripMenuItem menu_toggleHotKey;
        private Timer timer_balloon;

        /// <summary>
        /// Tracks whether plugin hotkeys are registered; the fixed launcher hotkeys are registered
        /// independently of it.
        /// </summary>
        private bool m_enablePluginHotKey;    // プラグインホットキーの有効フラグ
        /// <summary>
        /// True from BalloonTipShown until the balloon closes or is clicked; the timer shows
        /// nothing new while it is set.
        /// </summary>
        private bool m_isShowBalloonTip;
        /// <summary>
        /// Queue item behind the balloon currently shown, so a click can run its callback and
        /// remove it from the queue.
        /// </summary>
        private balloonTipInfo m_shownBalloonTipInfo;   // 表示中のバルーンTip情報
        #endregion

        #region 外部サブルーチン／関数
        #endregion

        #region 内部サブルーチン／関数
        /// <summary>
        /// アンマネージリソースの解放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // The designer container owns the tray icon, menus, tooltip and timer, so disposing it
            // releases all of them together.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// コンポーネントディレクタによりジェネレートされるフォームコード
        /// 自フォームのプロパティの設定、指定コンポーネントをフォームに追加
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_HKLaunch));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menu_HKLaunch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_setting = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_toggleHotKey = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_about = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_plugin = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel_top = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_title = new System.Windows.Forms.Panel();
            this.panel_button = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer_balloon = new System.Windows.Forms.Timer(this.components);
            this.menu_HKLaunch.SuspendLayout();
            this.panel_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.menu_HKLaunch;
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.BalloonTipClosed += new System.EventHandler(this.notifyIcon_BalloonTipClosed);
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.BalloonTipShown += new System.EventHandler(this.notifyIcon_BalloonTipShown);
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            // 
            // menu_HKLaunch
            // 
            this.menu_HKLaunch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_edit,
            this.menu_setting,
            this.menu_toggleHotKey,
            this.toolStripSeparator1,
            this.menu_about,
            this.toolStripSeparator2,
            this.menu_exit});
            this.menu_HKLaunch.Name = "menu_HKLaunch";
            resources.ApplyResources(this.menu_HKLaunch, "menu_HKLaunch");
            // 
            // menu_edit
            // 
            this.menu_edit.Image = global::HKLaunch.Properties.Resources.Edit;
            this.menu_edit.Name = "menu_edit";
            resources.ApplyResources(this.menu_edit, "menu_edit");
            this.menu_edit.Click += new System.EventHandler(this.menu_edit_Click);
            // 
            // menu_setting
            // 
            this.menu_setting.Image = global::HKLaunch.Properties.Resources.Options;
            this.menu_setting.Name = "menu_setting";
            resources.ApplyResources(this.menu_setting, "menu_setting");
            this.menu_setting.Click += new System.EventHandler(this.menu_setting_Click);
            // 
            // menu_toggleHotKey
            // 
            this.menu_toggleHotKey.Image = global::HKLaunch.Properties.Resources.Keyboard;
            this.menu_toggleHotKey.Name = "menu_toggleHotKey";
            resources.ApplyResources(this.menu_toggleHotKey, "menu_toggleHotKey");
            this.menu_toggleHotKey.Click += new System.EventHandler(this.menu_toggleHotKey_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menu_about
            // 
            this.menu_about.Image = global::HKLaunch.Properties.Resources.HKLaunch_img_small;
            this.menu_about.Name = "menu_about";
            resources.ApplyResources(this.menu_about, "menu_about");
            this.menu_about.Click += new System.EventHandler(this.menu_about_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menu_exit
            // 
            this.menu_exit.Image = global::HKLaunch.Properties.Resources.Close;
            this.menu_exit.Name = "menu_exit";
            resources.ApplyResources(this.menu_exit, "menu_exit");
            this.menu_exit.Click += new System.EventHandler(this.menu_exit_Click);
            // 
            // menu_plugin
            // 
            this.menu_plugin.Name = "menu_plugin";
            resources.ApplyResources(this.menu_plugin, "menu_plugin");
            // 
            // panel_top
            // 
            resources.ApplyResources(this.panel_top, "panel_top");
            this.panel_top.Controls.Add(this.panel_title);
            this.panel_top.Controls.Add(this.panel_button);
            this.panel_top.Name = "panel_top";
            // 
            // panel_title
            // 
            resources.ApplyResources(this.panel_title, "panel_title");
            this.panel_title.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel_title.ContextMenuStrip = this.menu_HKLaunch;
            this.panel_title.Name = "panel_title";
            this.panel_title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_title_MouseMove);
            this.panel_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_title_MouseDown);
            this.panel_title.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_title_MouseUp);
            // 
            // panel_button
            // 
            resources.ApplyResources(this.panel_button, "panel_button");
            this.panel_button.Name = "panel_button";
            // 
            // timer_balloon
            // 
            this.timer_balloon.Interval = 1000;
            this.timer_balloon.Tick += new System.EventHandler(this.timer_balloon_Tick);
            // 
            // form_HKLaunch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "form_HKLaunch";
            this.SaveWindowLocation = true;
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.form_HKLaunch_Deactivate);
            this.Load += new System.EventHandler(this.form_HKLaunch_Load);
            this.Shown += new System.EventHandler(this.form_HKLaunch_Shown);
            this.Activated += new System.EventHandler(this.form_HKLaunch_Activated);
            this.menu_HKLaunch.ResumeLayout(false);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private form_HKLaunch() {
            // InitializeComponent must run first, because the statements below touch notifyIcon
            // and menu_toggleHotKey.
            InitializeComponent();

            // A blank Setting is in place before any folder property is read; PluginFolder fills
            // its empty path with the default under ApplicationDataFolder.
            m_setting = new Setting();
            ShowingDialog = null;
            // Setting this runs setPluginHotKey, which reads Handle and so creates the window
            // handle here; on a first instance the static plugin list is still empty, so no plugin
            // key is registered yet.
            EnablePluginHotKey = true;

            // 設定フォルダが無ければ作る
            if( !Directory.Exists( ApplicationDataFolder ) ) {
                // PluginFolder is read from the blank Setting, before loadSetting replaces it, so
                // the folder created here is the default one under the application data folder.
                Directory.CreateDirectory( ApplicationDataFolder );
            }

            // プラグインフォルダが無ければ作る
            if( !Directory.Exists( PluginFolder ) ) {
                Directory.CreateDirectory( PluginFolder );
            }
            // Created before plugins are expanded, because expandPlugins passes this delegate to
            // balloon-capable plugins.
            m_addBalloonTipList = new AddBalloonTipFunction(addBalloonList);

            // 設定ファイルの読み込み
            try {
                // loadSetting rethrows any failure, including a missing file on first run, which
                // lands in the catch below.
                loadSetting();
            } catch {
                // If deserialization fails, m_setting is still the blank Setting made above, so
                // these lines fill in the defaults: a 10000 ms balloon timeout, 0.5 inactive
                // opacity, small icons, left-to-right layout and a visible tray icon.
                m_setting.PluginFolder = ApplicationDataFolder + @"\plugins";
                m_setting.ShowCommandButton = false;
                m_setting.TopMostCommandButton = true;
                m_setting.DeactivateOpacity = 0.5;
                m_setting.SmallIconCommandButton = true;
                m_setting.FlowDirectionCommandButton = FlowDirection.LeftToRight;
                m_setting.BalloonTimeOut = 10000;
                m_isShowBalloonTip = false;

                // Stored as the string of Keys.None, which Enum.Parse turns back into 0; the
                // hotkey properties and setAllHotKey treat 0 as "no hotkey".
                m_setting.PopupMenuHotKey = Keys.None.ToString();
                m_setting.MenuHotKey = Keys.None.ToString();
                m_setting.ToggleHotKey = Keys.None.ToString();
                m_setting.ShowTaskTrayIcon = true;
            }

            // タスクトレイアイコンセット
            notifyIcon.Icon = Properties.Resources.HKLaunch_small;
            // Uses either the loaded value or the default true, so the icon is visible on first
            // run.
            notifyIcon.Visible = ShowTaskTrayIcon;
        }
        #endregion

        #region プロパティ
        public static form_HKLaunch Instance {
            get {
                // The form is built lazily and rebuilt after it has been closed and disposed, so
                // callers must not keep a reference across a close.
                if (m_instance == null || m_instance.IsDisposed) {
                    m_instance = new form_HKLaunch();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// 設定フォルダプロパティ
        /// </summary>
        public String ApplicationDataFolder {
            get {
                if (m_applicationDataFolder == null || m_applicationDataFolder.Length <= 0) {
                    // Per-user roaming application data folder plus the executing assembly's name;
                    // for an assembly named HKLaunch the path ends in \HKLaunch. The value is
                    // cached after the first call.
                    m_applicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + Assembly.GetExecutingAssembly().GetName().Name;
                }
                return m_applicationDataFolder;
            }
        }

        /// <summary>
        /// プラグインファイルパスプロパティ
        /// </summary>
        public String PluginFolder {
            get {
                // An empty or missing folder in the loaded settings is replaced with the default
                // and written back into m_setting, so the next save persists it.
                if (m_setting.PluginFolder == null ||
                     m_setting.PluginFolder.Length <= 0) {
                    m_setting.PluginFolder = ApplicationDataFolder + @"\plugins";
                }
                return m_setting.PluginFolder;
            }
            set {
                m_setting.PluginFolder = value;
            }
        }

        /// <summary>
        /// 設定ファイルパスプロパティ
        /// </summary>
        public String SettingXML {
            get {
                if (m_setting_filename == null || m_setting_filename.Length <= 0) {
                    m_setting_filename = ApplicationDataFolder + @"\HKLaunch.xml";
                }
                return m_setting_filename;
            }
        }

        /// <summary>
        /// プラグインファイルパスプロパティ
        /// </summary>
        public String PluginsXML {
            get {
                if (m_plugins_filename == null || m_plugins_filename.Length <= 0) {
                    m_plugins_filename = ApplicationDataFolder + @"\plugins.xml";
                }
                return m_plugins_filename;
            }
            set {
                m_plugins_filename = value;
            }
        }

        /// <summary>
        /// ウィンドウスタイルファイルパスプロパティ
        /// </summary>
        public String WindowStyleFilename {
            get {
                if (m_windowStyle_filename == null ||
                    m_windowStyle_filename.Length <= 0) {
                    m_windowStyle_filename = ApplicationDataFolder + @"\windowStyle.xml";
                }
                return m_windowStyle_filename;
            }
            set {
                m_windowStyle_filename = value;
            }
        }

        /// <summary>
        /// コマンドボタンの表示フラグプロパティ
        /// </summary>
        public bool ShowForm {
            get {
                return m_setting.ShowCommandButton;
            }
            set {
                m_setting.ShowCommandButton = value;
                if (value) {
                    // Asking for the bar still leaves it hidden when no plugin has ShowButton set,
                    // so an empty bar is never displayed.
                    if (m_plugins.Find(item => item.ShowButton) != null) {
                        Visible = true;
                    } else {
                        Visible = false;
                    }
                } else {
                    Visible = value;
                }
            }
        }

        /// <summary>
        /// コマンドボタンの常時前面表示プロパティ
        /// </summary>
        public bool TopMostCommandButton {
            get {
                return TopMost;
            }
            set {
                m_setting.TopMostCommandButton = value;
                TopMost = value;
            }
        }
        /// <summary>
        /// コマンドボタンのフォーカス喪失時の不透明度の設定
        /// </summary>
        public Double DeactivateOpacity {
            get {
                return m_setting.DeactivateOpacity;
            }
            set {
                m_setting.DeactivateOpacity = value;
            }
        }
        /// <summary>
        /// コマンドボタンのアイコンサイズプロパティ
        /// </summary>
        public bool SmallIcon {
            get {
                return m_setting.SmallIconCommandButton;
            }
            set {
                m_setting.SmallIconCommandButton = value;

                // 表示されているコマンドボタンのアイコンを入れ替える
                foreach (Control item in panel_button.Controls) {
                    if (item is Button) {
                        Button cmd = item as Button;
                        // Buttons are matched to plugins by name, because expandPlugins gives each
                        // button its plugin's Name; a button with no matching entry keeps its
                        // image and is only resized.
                        PluginStatus ps = m_plugins.Find(p => p.Plugin is IHKPluginName && ((IHKPluginName)p.Plugin).Name == cmd.Name);
                        if (ps != null) {
                            if (SmallIcon) {
                                if (ps.IconSmall != null) {
                                    cmd.Image = ps.IconSmall.ToBitmap();
                                }
                            } else {
                                if (ps.IconLarge != null) {
                                    cmd.Image = ps.IconLarge.ToBitmap();
                                }
                            }
                        }

                        // ボタンの大きさを再設定
                        int iconWidth;
                        // Without an image the button is sized for the icon size that was asked
                        // for: 16 pixels for small and 32 for large.
                        int iconHeight;
                        if (cmd.Image != null) {
                            iconWidth = cmd.Image.Width;
                            iconHeight = cmd.Image.Height;
                        } else if (SmallIcon) {
                            iconWidth = 16;
                            iconHeight = 16;
                        } else {
                            iconWidth = 32;
                            iconHeight = 32;
                        }
                        // Size is the icon plus padding; a 16×16 icon with the padding of 4 that
                        // expandPlugins sets gives a 24×24 button, and a 32×32 icon gives 40×40.
                        cmd.Width = iconWidth + cmd.Padding.Left + cmd.Padding.Right;
                        cmd.Height = iconHeight + cmd.Padding.Top + cmd.Padding.Bottom;
                    }
                }
            }
        }
        /// <summary>
        /// コマンドボタンの配置プロパティ
        /// </summary>
        public FlowDirection ButtonFlowDirection {
            get {
                return panel_top.FlowDirection;
            }
            set {
                m_setting.FlowDirectionCommandButton = value;
                // panel_title is the drag handle. It is 10 pixels deep along the flow and anchored
                // to the edge where the flow starts, so it precedes the buttons; the zero
                // cross-size is left to the anchors to stretch. Values outside the four cases
                // change only the stored setting.
                switch (value) {
                    case FlowDirection.LeftToRight:
                        panel_title.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left);
                        panel_title.Width = 10;
                        panel_title.Height = 0;
                        panel_top.FlowDirection = value;
                        panel_button.FlowDirection = value;
                        break;
                    case FlowDirection.RightToLeft:
                        panel_title.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right);
                        panel_title.Width = 10;
                        panel_title.Height = 0;
                        panel_top.FlowDirection = value;
                        panel_button.FlowDirection = value;
                        break;
                    case FlowDirection.TopDown:
                        panel_title.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
                        panel_title.Width = 0;
                        panel_title.Height = 10;
                        panel_top.FlowDirection = value;
                        panel_button.FlowDirection = value;
                        break;
                    case FlowDirection.BottomUp:
                        panel_title.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
                        panel_title.Width = 0;
                        panel_title.Height = 10;
                        panel_top.FlowDirection = value;
                        panel_button.FlowDirection = value;
                        break;
                }
            }
        }
        /// <summary>
        /// バルーンTIPタイムアウトプロパティ
        /// </summary>
        public Int32 BalloonTimeout {
            get {
                return m_setting.BalloonTimeOut;
            }
            set {
                m_setting.BalloonTimeOut = value;
            }
        }

        /// <summary>
        /// ポップアップメニュー呼出ホットキープロパティ
        /// </summary>
        public Keys PopupMenuHotKey {
            get {
                // Reads the stored string back into a Keys value, so a setting written as "None"
                // gives 0.
                return (Keys)Enum.Parse(typeof(Keys), m_setting.PopupMenuHotKey);
            }
            set {
                try {
                    // The key is registered with the LWin flag as it is at this moment, so
                    // PopupMenuHotKeyLWin must be set before this property for the flag to take
                    // effect.
                    if (value == 0) {
                        WindowsAPI.UnsetHotKey(this.Handle, HOTKEY_ID_POPUPMENU);
                    } else {
                        WindowsAPI.SetHotKey(this.Handle, HOTKEY_ID_POPUPMENU, value, PopupMenuHotKeyLWin);
                    }
                    // Any failure above is swallowed, and this line is then skipped, so the stored
                    // key keeps its old value.
                    m_setting.PopupMenuHotKey = value.ToString();
                } catch { }
            }
        }
        /// <summary>
        /// ポップアップメニュー呼出ホットキー(LWin)プロパティ
        /// </summary>
        public Boolean PopupMenuHotKeyLWin {
            get {
                return m_setting.PopupMenuHotKeyLWin;
            }
            set {
                m_setting.PopupMenuHotKeyLWin = value;
            }
        }

        /// <summary>
        /// ポップアップメニュー呼出ホットキープロパティ
        /// </summary>
        public Keys MenuHotKey {
            get {
                return (Keys)Enum.Parse(typeof(Keys), m_setting.MenuHotKey);
            }
            set {
                try {
                    if (value == 0) {
                        WindowsAPI.UnsetHotKey(this.Handle, HOTKEY_ID_MENU);
                    } else {
                        WindowsAPI.SetHotKey(this.Handle, HOTKEY_ID_MENU, value, MenuHotKeyLWin);
                    }
                    m_setting.MenuHotKey = value.ToString();
                } catch { }
            }
        }
        /// <summary>
        /// ポップアップメニュー呼出ホットキー(LWin)プロパティ
        /// </summary>
        public Boolean MenuHotKeyLWin {
            get {
                return m_setting.MenuHotKeyLWin;
            }
            set {
                m_setting.MenuHotKeyLWin = value;
            }
        }

        /// <summary>
        /// プラグインホットキー有効無効切替ホットキープロパティ
        /// </summary>
        public Keys ToggleHotKey {
            get {
                return (Keys)Enum.Parse(typeof(Keys), m_setting.ToggleHotKey);
            }
            set {
                try {
                    if (value == 0) {
                        WindowsAPI.UnsetHotKey(this.Handle, HOTKEY_ID_TOGGLE);
                    } else {
                        WindowsAPI.SetHotKey(this.Handle, HOTKEY_ID_TOGGLE, value, ToggleHotKeyLWin);
                    }
                    m_setting.ToggleHotKey = value.ToString();
                } catch { }
            }
        }
        /// <summary>
        /// プラグインホットキー有効無効切替ホットキー(LWin)プロパティ
        /// </summary>
        public Boolean ToggleHotKeyLWin {
            get {
                return m_setting.ToggleHotKeyLWin;
            }
            set {
                m_setting.ToggleHotKeyLWin = value;
            }
        }

        /// <summary>
        /// タスクトレイアイコン表示プロパティ
        /// </summary>
        public bool ShowTaskTrayIcon {
            get {
                return m_setting.ShowTaskTrayIcon;
            }
            set {
                m_setting.ShowTaskTrayIcon = value;
                notifyIcon.Visible = value;
            }
        }

        /// <summary>
        /// プラグインリストプロパティ
        /// </summary>
        public List<PluginStatus> Plugins {
            get {
                return m_plugins;
            }
            set {
                m_plugins = value;
            }
        }

        /// <summary>
        /// 表示中のダイアログプロパティ
        /// </summary>
        public Form ShowingDialog {
            get {
                return m_showingDialog;
            }
            set {
                m_showingDialog = value;
                // While a dialog is open the tray icon shows no context menu; notifyIcon_MouseDown
                // brings the dialog forward instead.
                if (value != null) {
                    // タスクトレイのポップアップメニューを解除
                    notifyIcon.ContextMenuStrip = null;
                } else {
                    notifyIcon.ContextMenuStrip = menu_HKLaunch;
                }
            }
        }

        /// <summary>
        /// プラグインホットキーの有効フラグプロパティ
        /// </summary>
        public Boolean EnablePluginHotKey {
            get {
                return m_enablePluginHotKey;
            }
            set {
                // Besides registering or unregistering plugin hotkeys, this swaps the tray icon
                // and the text of the toggle menu item so the current state is visible. A
                // registration error is rethrown after the flag has already changed.
                m_enablePluginHotKey = value;
                if (value) {
                    menu_toggleHotKey.Text = Properties.Resources.MenuPluginHotKeyToDisabled;
                    try {
                        setPluginHotKey();
                        notifyIcon.Icon = Properties.Resources.HKLaunch_small;
                    } catch {
                        throw;
                    }
                } else {
                    menu_toggleHotKey.Text = Properties.Resources.MenuPluginHotKeyToEnabled;
                    try {
                        clearPluginHotKey();
                        notifyIcon.Icon = Properties.Resources.HKLaunch_nokey;
                    } catch {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the reserved ID 4 to callers; nothing in this class registers or handles it.
        /// </summary>
        public int CONST_HOTKEY_ID_TEST {
            get {
                return HOTKEY_ID_TEST;
            }
        }

        #endregion

        #region 外部サブルーチン／関数
        /// <summary>
        /// 設定ファイル、プラグインの読込
        /// </summary>
        public void readPlugins() {
            // Collects instances found in DLLs; each entry is removed when a saved entry claims
            // it, so what remains at the end are plugins that the saved list does not mention.
            List<IHKPlugin> allPlugins = new List<IHKPlugin>();
            // Holds the DLL file name or list entry name being processed, so the rethrown
            // exception begins with the item that failed.
            String tempPluginName = "";    // 実行時エラー用

            // プラグインファイル読込
            try {
                // プラグインフォルダのDLLから、IHKPluginを実装したクラスを作る
                if (Directory.Exists(PluginFolder)) {
                    // Every DLL in the plugin folder is loaded; a missing folder yields no plugins
                    // instead of an error.
                    foreach (string dll in Directory.GetFiles(PluginFolder, "*.dll")) {
                        tempPluginName = Path.GetFileName(dll);
                        foreach (Type type in Assembly.LoadFrom(dll).GetExportedTypes()) {
                            // Only concrete exported classes that implement IHKPlugin are
                            // instantiated, through their parameterless constructor; one DLL may
                            // yield several plugins.
                            if (type.IsClass && !type.IsAbstract && typeof(IHKPlugin).IsAssignableFrom(type)) {
                                IHKPlugin plugin = (IHKPlugin)Activator.CreateInstance(type);
                                if (plugin is HKPluginBase) {
                                    ((HKPluginBase)plugin).Initialize();
                                }
                                allPlugins.Add(plugin);
                            }
                        }
                    }
                }
                // Cleared between phases, so a failure in opening or reading the XML file itself
                // reports no item name.
                tempPluginName = "";

                // This object is used only for its file name here; the loaded copy replaces it
                // below.
                PluginXML pluginxml = new PluginXML(this.PluginsXML, m_plugins);
                if (File.Exists(pluginxml.XmlFilename)) {
                    XmlSerializer pluginSerializer = new XmlSerializer(typeof(PluginXML));
                    using (FileStream fs = new FileStream(pluginxml.XmlFilename, FileMode.Open)) {
                        PluginXML loadedPluginXml = (PluginXML)pluginSerializer.Deserialize(fs);
                        // Saved order is kept. Entries that are not plugins are added as they are,
                        // and a plugin entry whose Name matches no discovered plugin is dropped.
                        foreach (PluginStatus item in loadedPluginXml.Plugins) {
                            tempPluginName = item.Name;
                            if (item.IsPlugin) {
                                IHKPlugin foundPlugin = allPlugins.Find(p => (p is IHKPluginName && ((IHKPluginName)p).Name == item.Name));
                                if (foundPlugin == null) {
                                    continue;
                                }
                                item.Plugin = foundPlugin;
                                // Each discovered plugin satisfies at most one saved entry; if two
                                // entries share a name, the second finds nothing and is dropped.
                                allPlugins.Remove(foundPlugin);
                            }
                            m_plugins.Add(item);
                        }
                    }
                }

                // どの項目にも対応しなかったプラグインは、トップレベルの新しい項目にする
                foreach (IHKPlugin plugin in allPlugins) {
                    // Unmatched plugins are appended with an empty GroupName, which places them at
                    // the top level of the menu.
                    PluginStatus newPlugin = new PluginStatus();
                    newPlugin.Name = plugin.Name;
                    // IsPlugin is set after Plugin, so the plugin keeps its own window style and
                    // priority until they are edited.
                    newPlugin.Plugin = plugin;
                    newPlugin.IsPlugin = true;
                    m_plugins.Add(newPlugin);
                }
            } catch (Exception ex) {
                // Any failure in discovery or loading aborts the whole load and surfaces as an
                // exception whose message starts with the item name, for example "sample.dll" on
                // one line and then the original message.
                throw new Exception(tempPluginName + Environment.NewLine + ex.Message);
            }

            // Expansion and hotkey errors are shown to the user instead of being thrown, and
            // ResumeLayout runs on both paths.
            try {
                this.SuspendLayout();
                panel_button.Controls.Clear();
                // Passing true as startup runs IHKPluginStartup plugins once, during this first
                // expansion only.
                expandPlugins( true, null, menu_plugin.Items );
                // ホットキーの登録
                setAllHotKey();
                this.ResumeLayout();
            } catch (Exception ex) {
                this.ResumeLayout();
                MessageBox.Show(Properties.Resources.MsgPluginExpandError + Properties.Resources.MsgDetail + ex.Message
                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 内部サブルーチン／関数
        /// <summary>
        /// フォルダのタイトルを取得
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>タイトル</returns>
        public String getFolderTitle(String path) {
            String title = "";
            try {
                // Uses late-bound COM calls on the Windows Shell object: NameSpace(path) gives a
                // folder object, and its Title property is the name the shell displays for that
                // folder.
                Type typeShell = Type.GetTypeFromProgID("Shell.Application");
                Object objShell = Activator.CreateInstance(typeShell);
                /** シェルウィンドウの名前空間の作成メソッド呼出 **/
                Object objFolder = typeShell.InvokeMember("NameSpace",
                                                BindingFlags.InvokeMethod,
                                                null,
                                                objShell,
                                                new Object[] { path });
                /** 名前空間のタイトルプロパティを設定変数に格納 **/
                title = (String)typeShell.InvokeMember("Title",
                                                BindingFlags.GetProperty,
                                                null,
                                                objFolder,
                                                null);
            } catch {
                throw;
            }
            return title;
        }

        /// <summary>
        /// ファイルのプロダクト名を取得
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>プロダクト名</returns>
        public String getFileProductName(String path) {
            string productName = "";
            // Checked in order: an existing file, then an existing directory, then a string
            // starting with "http"; anything else returns an empty string.
            if (System.IO.File.Exists(path)) {
                try {
                    FileVersionInfo version = FileVersionInfo.GetVersionInfo(path);
                    // A file without a product name in its version resource falls back to its file
                    // name, for example "tool.exe".
                    if (version.ProductName != null && version.ProductName.Length > 0) {
                        productName = version.ProductName;
                    } else {
                        productName = System.IO.Path.GetFileName(path);
                    }
                } catch {
                    throw;
                }
            } else if (System.IO.Directory.Exists(path)) {
                try {
                    productName = getFolderTitle(path);
                } catch {
                    throw;
                }
            } else if (path.Length >= 4 && path.Substring(0, 4) == "http") {
                productName = path;
            }
            return productName;
        }

        /// <summary>
        /// OSからのメッセージ処理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m) {
            // The base handler runs first, so the form processes every message as usual and only
            // the hotkey branch is added.
            base.WndProc( ref m );
            if( m.Msg == WM_HOTKEY ) {
                // ダイアログを表示中の場合は最優先
                if( ShowingDialog != null ) {
                    // While a dialog is open any hotkey, whatever its ID, only brings the dialog
                    // to the front; no menu opens and no plugin runs.
                    activate();
                    ShowingDialog.Activate();
                    ShowingDialog.Select();
                } else {
                    // WParam holds the ID given at registration: 1 to 3 for the launcher's own
                    // keys and 10 or more for plugins.
                    int id = (int)m.WParam;
                    if( id == HOTKEY_ID_POPUPMENU ) {
                        // 他のウィンドウのハンドルがアクティブでなければHKLaunchのhWndをアクティブに
                        activate();

                        // ContextMenuStrip.Show with a control expects coordinates relative to
                        // that control, so the screen cursor position is converted to client
                        // coordinates to open the menu at the pointer.
                        Point cPos = this.PointToClient( Cursor.Position );
                        menu_plugin.Show( this, cPos.X, cPos.Y );
                        menu_plugin.Focus();
                        // Selecting the first item lets the keyboard drive the menu at once; the
                        // check skips this when no plugin was expanded.
                        if( menu_plugin.Items.Count > 0 ) {
                            menu_plugin.Items[0].Select();
                        }
                    } else if( id == HOTKEY_ID_MENU ) {
                        // 他のウィンドウのハンドルがアクティブでなければHKLaunchのhWndをアクティブに
                        activate();

                        Point cPos = this.PointToClient( Cursor.Position );
                        menu_HKLaunch.Show( this, cPos.X, cPos.Y );
                        menu_HKLaunch.Focus();
                        menu_HKLaunch.Items[0].Select();
                    } else if( id == HOTKEY_ID_TOGGLE ) {
                        // プラグインホットキーの有効フラグを切り替える
                        if( EnablePluginHotKey ) {
                            try {
                                EnablePluginHotKey = false;
                            } catch(Exception ex) {
                                MessageBox.Show(Properties.Resources.MsgUnsetHotKeyError + Properties.Resources.MsgDetail + ex.Message
                                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        } else {
                            try {
                                EnablePluginHotKey = true;
                            } catch(Exception ex) {
                                MessageBox.Show(Properties.Resources.MsgSetHotKeyError + Properties.Resources.MsgDetail + ex.Message
                                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    } else {
                        // プラグイン起動
                        PluginStatus item = m_plugins.Find(p=>p.HotKeyID == id);
                        // Hotkey IDs are looked up among the current entries; an entry that is
                        // disabled, or not found, does nothing.
                        if (item != null && item.Enable) {
                            try {
                                // The group menu is built only when it is empty; expandPlugins
                                // clears it on every expansion, so it is rebuilt once after each
                                // expansion.
                                if (item.Plugin is HKGroup) {
                                    // グループメニューが未展開の場合のみ展開する
                                    activate();
                                    if (((HKGroup)item.Plugin).GroupMenu.Items.Count <= 0) {
                                        expandGroupMenu(item, ((HKGroup)item.Plugin).GroupMenu.Items);
                                    }
                                }
                                ((HKPluginBase)item.Plugin).Execute();
                            } catch(Exception ex) {
                                MessageBox.Show(string.Format(Properties.Resources.MsgExecutePluginError, item.Name) + Properties.Resources.MsgDetail + ex.Message
                                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 他のウィンドウのハンドルがアクティブでなければHKLaunchのhWndをアクティブに
        /// </summary>
        private void activate() {
            // Activation alone may not bring the form forward, and a hidden form is also selected,
            // so SetForegroundWindow makes its handle the foreground window before a menu is
            // shown.
            Activate();
            if (!Visible) {
                Select();
            }
            WindowsAPI.SetForegroundWindow( this.Handle );
        }

        /// <summary>
        /// プラグインの展開
        /// </summary>
        /// <param name="startup">起動時は真</param>
        /// <param name="groupPlugin">展開対象の親グループ（nullなら親なし）</param>
        /// <param name="menuItems">展開先メニュー</param>
        private void expandPlugins( bool startup, PluginStatus groupPlugin, ToolStripItemCollection menuItems ) {
            // プラグインリストを「クリア」
            menuItems.Clear();
            // 未展開のプラグインリスト取得と、展開
            foreach( PluginStatus ps in m_plugins.FindAll(item => item.GroupName == (groupPlugin == null? "" : groupPlugin.Name)) ) {
                // Members of the given group are selected by GroupName equal to the group's Name,
                // with "" for the top level; disabled entries and disabled HKPluginBase plugins
                // are skipped along with their subtrees.
                if( ps.Enable ) {
                    if( !(ps.Plugin is HKPlugin.HKPluginBase) || ((HKPlugin.HKPluginBase)ps.Plugin).Enable ) {
                        IHKPlugin item = ps.Plugin;


                        try {
                            // An entry with no plugin object fails every type test in this block
                            // and adds nothing.
                            if( item is IHKPluginBalloonTip ) {
                                ((IHKPluginBalloonTip)item).AddBalloonTipList = m_addBalloonTipList;
                            }
                            // Plugin setup is loaded on each expansion, so reopening the plugin
                            // list reloads each plugin's own settings.
                            if( item is IHKPluginSetup ) {
                                ((IHKPluginSetup)item).LoadSetup();
                            }
                            if( item is IHKPluginMenuItem ) {
                                // Executable plugins that report an out-of-date state are updated
                                // before their menu item is taken.
                                if( item is HKPlugin.HKPluginExe && item is IHKPluginUpdate && !((IHKPluginUpdate)item).IsNewest ) {
                                    ((IHKPluginUpdate)item).Update();
                                }
                                ToolStripMenuItem menuItem = ((IHKPluginMenuItem)item).MenuItem;
                                // The plugin's own menu item is used, and its image is replaced
                                // only when the entry has an icon file and that icon loaded.
                                if( ps.IconFile.Length > 0 && ps.IconSmall != null ) {
                                    menuItem.Image = ps.IconSmall.ToBitmap();
                                }
                                menuItems.Add( menuItem );

                                // Each button's Name is the plugin's Name, so cmd_Click and the
                                // SmallIcon setter can find the plugin again; this assumes any
                                // plugin with ShowButton also implements IHKPluginName.
                                if( ps.ShowButton ) {
                                    Button cmd = new Button();
                                    cmd.Name = ((IHKPluginName)item).Name;
                                    cmd.Margin = new Padding( 0 );
                                    cmd.Padding = new Padding( 4 );

                                    if( SmallIcon ) {
                                        if( ps.IconSmall != null ) {
                                            cmd.Image = ps.IconSmall.ToBitmap();
                                        } else {
                                            cmd.Image = null;
                                        }
                                    } else {
                                        if( ps.IconLarge != null ) {
                                            cmd.Image = ps.IconLarge.ToBitmap();
                                        } else {
                                            cmd.Image = null;
                                        }
                                    }
                                    int iconWidth;
                                    int iconHeight;
                                    if( cmd.Image != null ) {
                                        iconWidth = cmd.Image.Width;
                                        iconHeight = cmd.Image.Height;
                                    } else if( SmallIcon ) {
                                        iconWidth = 16;
                                        iconHeight = 16;
                                    } else {
                                        iconWidth = 32;
                                        iconHeight = 32;
                                    }
                                    // The same size rule as the SmallIcon setter: icon size plus 4
                                    // pixels of padding on each side.
                                    cmd.Width = iconWidth + cmd.Padding.Left + cmd.Padding.Right;
                                    cmd.Height = iconHeight + cmd.Padding.Top + cmd.Padding.Bottom;
                                    cmd.Parent = panel_button;
                                    this.toolTip.SetToolTip(cmd, ((IHKPluginName)item).Description);
                                    cmd.Click += new EventHandler(cmd_Click);
                                }

                                // Groups recurse into their own menu item's drop-down, so nesting
                                // in the menu follows GroupName chains.
                                if( item is IHKPluginGroup ) {
                                    // The HKGroup's separate group menu is emptied here; WndProc
                                    // and executePlugin rebuild it only when it is empty.
                                    if( item is HKGroup ) {
                                        // リストをクリアして最新の状態に展開する
                                        ((HKGroup)item).GroupMenu.Items.Clear();
                                    }
                                    expandPlugins( startup, ps, menuItem.DropDownItems );
                                }
                            }

                            // Runs for every expanded HKPluginBase, after its menu item and button
                            // exist.
                            if( item is HKPluginBase ) {
                                ((HKPluginBase)item).AfterExpansionProcess();
                            }
                            // Runs only on the startup expansion from readPlugins; rebuilds after
                            // editing pass false, so startup plugins do not run again.
                            if (startup && (item is IHKPluginStartup)) {
                                    ((HKPluginBase)item).Execute();
                            }
                        } catch( Exception ex ) {
                            // Failures are wrapped with the plugin name when there is one, and
                            // they end the whole expansion, so later entries are left unexpanded.
                            if( item is IHKPluginName ) {
                                throw new Exception(((IHKPluginName)item).Name + Environment.NewLine + ex.Message);
                            } else {
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グループメニューの展開
        /// </summary>
        /// <param name="groupPlugin"></param>
        /// <param name="menuItems"></param>
        private void expandGroupMenu( PluginStatus groupPlugin, ToolStripItemCollection menuItems ) {
            // プラグインリストを「クリア」
            menuItems.Clear();
            // 未展開のプラグインリスト取得と、展開
            foreach( PluginStatus ps in m_plugins.FindAll(item => item.GroupName == (groupPlugin == null? "" : groupPlugin.Name)) ) {
                // Same selection and skip rules as expandPlugins, but without setup, buttons,
                // updates or startup execution.
                if( ps.Enable ) {
                    if( !(ps.Plugin is HKPlugin.HKPluginBase) || ((HKPlugin.HKPluginBase)ps.Plugin).Enable ) {
                        IHKPlugin item = ps.Plugin;

                        try {
                            if( item is IHKPluginMenuItem ) {
                                // A new menu item is made instead of reusing the plugin's own
                                // MenuItem, because a ToolStripItem can belong to only one
                                // collection, and adding it here would take it out of the main
                                // menu.
                                ToolStripMenuItem menuItem = new ToolStripMenuItem(ps.Name);
                                if( ps.IconSmall != null ) {
                                    menuItem.Image = ps.IconSmall.ToBitmap();
                                }
                                // The click is forwarded to the plugin's handler when it has one;
                                // an item without a handler only shows.
                                if( ((IHKPluginMenuItem)item).MenuClickHandler != null ) {
                                    menuItem.Click += new EventHandler(((IHKPluginMenuItem)item).MenuClickHandler.Invoke);
                                }
                                menuItems.Add( menuItem );

                                // Nested groups are built recursively into the new item's
                                // drop-down.
                                if( item is IHKPluginGroup ) {
                                    expandGroupMenu( ps, menuItem.DropDownItems );
                                }
                            }
                        } catch {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// プラグインの実行
        /// </summary>
        /// <param name="pluginName">実行対象のプラグイン名</param>
        private void executePlugin( String pluginName ) {
            // Called from command buttons, whose Name is the plugin's Name; an unknown name does
            // nothing.
            PluginStatus item = m_plugins.Find( p=>p.Plugin is IHKPluginName && ((IHKPluginName)p.Plugin).Name == pluginName );
            if (item != null) {
                try {
                    // As with hotkeys, an empty group menu is built before the group runs.
                    if( item.Plugin is HKGroup && ((HKGroup)item.Plugin).GroupMenu.Items.Count <= 0 ) {
                        expandGroupMenu( item, ((HKGroup)item.Plugin).GroupMenu.Items );
                    }
                    ((HKPluginBase)item.Plugin).Execute();
                } catch(Exception ex) {
                    throw new Exception(
                        string.Format(Properties.Resources.MsgExecutePluginError, ((IHKPluginName)item.Plugin).Name)
                        + Properties.Resources.MsgDetail + ex.Message);
                }
            }
        }

        /// <summary>
        /// 設定ファイルの読込
        /// </summary>
        private void loadSetting() {
            try {
                XmlSerializer xs = new XmlSerializer(typeof(Setting));
                // FileMode.Open throws when the file does not exist; the whole Setting object is
                // replaced only on success.
                using( FileStream fs = new FileStream( SettingXML, FileMode.Open ) ) {
                    m_setting = (Setting)xs.Deserialize( fs );
                }
            } catch {
                throw;
            }
        }
        /// <summary>
        /// 設定ファイルの書込
        /// </summary>
        private void saveSetting() {
            try {
                XmlSerializer xs = new XmlSerializer(typeof(Setting));
                // FileMode.Create overwrites any existing file.
                using( FileStream fs = new FileStream( SettingXML, FileMode.Create ) ) {
                    xs.Serialize( fs, m_setting );
                }
            } catch {
                throw;
            }
        }
        /// <summary>
        /// プラグインリストの書込
        /// </summary>
        private void savePlugins() {
            try {
                // The current plugin list is wrapped with the plugins file path, and the whole
                // object is serialized, which overwrites the file.
                PluginXML pluginxml = new PluginXML(this.PluginsXML, m_plugins);
                XmlSerializer xs = new XmlSerializer(typeof(PluginXML));
                using (FileStream fs = new FileStream(pluginxml.XmlFilename, FileMode.Create)) {
                    xs.Serialize(fs, pluginxml);
                }
            } catch {
                throw;
            }
        }
        /// <summary>
        /// 設定の反映
        /// </summary>
        private void reflectSetting() {
            // Each stored value is pushed back through its property so the side effects happen:
            // visibility, TopMost, button icons and sizes, layout direction and tray icon.
            this.ShowForm = m_setting.ShowCommandButton;
            this.TopMostCommandButton = m_setting.TopMostCommandButton;
            this.DeactivateOpacity = m_setting.DeactivateOpacity;
            this.SmallIcon = m_setting.SmallIconCommandButton;
            this.ButtonFlowDirection = m_setting.FlowDirectionCommandButton;
            this.ShowTaskTrayIcon = m_setting.ShowTaskTrayIcon;

            // The hotkey properties go last, so each registers with the LWin flag already present
            // in m_setting; a key of 0 unregisters that ID.
            this.PopupMenuHotKey = (Keys)Enum.Parse( typeof( Keys ), m_setting.PopupMenuHotKey );
            this.MenuHotKey = (Keys)Enum.Parse( typeof( Keys ), m_setting.MenuHotKey );
            this.ToggleHotKey = (Keys)Enum.Parse( typeof( Keys ), m_setting.ToggleHotKey );
        }

        /// <summary>
        /// バルーンTip表示リストに追加デリゲート イベント追加
        /// </summary>
        /// <param name="item">追加するバルーンTip情報</param>
        private void addBalloonList(balloonTipInfo item) {
            // Only queues the item; timer_balloon_Tick decides when it appears.
            m_balloonTipList.Add( item );
        }
        /// <summary>
        /// プラグインリスト設定表示
        /// </summary>
        private void showPluginListDialog() {
            // The dialog gets the current list, and the edited result is read back from its
            // PluginList only on OK.
            form_pluginList form_plugin = new form_pluginList( m_plugins );
            // Set before the hotkeys are cleared, so a hotkey that is still delivered only brings
            // the dialog forward.
            ShowingDialog = form_plugin;

            // ホットキーの解除
            try {
                // Plugin hotkeys are released while m_plugins still holds their HotKeyID values;
                // after the list is replaced below, those IDs could no longer be found.
                clearAllHotKey();
            } catch(Exception ex) {
                MessageBox.Show(Properties.Resources.MsgUnsetHotKeyError + Properties.Resources.MsgDetail + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            if (form_plugin.ShowDialog() == DialogResult.OK) {
                // 編集内容の反映
                try {
                    // The static list is replaced with a new list object holding the edited
                    // entries, and that list is then written to the plugins file.
                    m_plugins.Clear();
                    m_plugins = new List<PluginStatus>(form_plugin.PluginList);
                    savePlugins();
                } catch(Exception ex) {
                    MessageBox.Show(Properties.Resources.MsgPluginSaveError + Properties.Resources.MsgDetail + ex.Message,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }

                try {
                    this.SuspendLayout();
                    // The old buttons and their images are released before the bar is rebuilt.
                    while (panel_button.Controls.Count > 0) {
                        // Disposing a control removes it from its parent's collection, so index 0
                        // advances and the loop ends when the panel is empty.
                        Button cmd = (Button)panel_button.Controls[0];
                        if (cmd.Image != null) {
                            cmd.Image.Dispose();
                        }
                        cmd.Dispose();
                    }
                    panel_button.Controls.Clear();
                    // Rebuilds the menu and buttons from the edited list with startup false, so
                    // startup plugins do not run a second time.
                    expandPlugins(false, null, menu_plugin.Items);
                    this.ResumeLayout();
                } catch (Exception ex) {
                    this.ResumeLayout();
                    MessageBox.Show(Properties.Resources.MsgPluginExpandError + Properties.Resources.MsgDetail + ex.Message,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Assigning the property again re-checks whether any entry still has ShowButton,
                // and hides or shows the bar to match.
                if (ShowForm) {
                    ShowForm = true;
                }
            }
            // Cleared before the hotkeys are registered again, so they act normally once they are
            // back.
            ShowingDialog = null;

            // Registration happens whether the dialog ended with OK or not, because every hotkey
            // was released when the dialog opened.
            try {
                // ホットキーの再設定
                setAllHotKey();
            } catch(Exception ex) {
                MessageBox.Show(Properties.Resources.MsgSetHotKeyError + Properties.Resources.MsgDetail + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// ホットキーの登録
        /// </summary>
        private void setAllHotKey() {
            try {
                // A fixed hotkey of 0 means none is configured, so nothing is registered for it.
                if( this.PopupMenuHotKey != 0 ) {
                    WindowsAPI.SetHotKey( this.Handle, HOTKEY_ID_POPUPMENU, this.PopupMenuHotKey, this.PopupMenuHotKeyLWin );
                }
                if( this.MenuHotKey != 0 ) {
                    WindowsAPI.SetHotKey( this.Handle, HOTKEY_ID_MENU, this.MenuHotKey, this.MenuHotKeyLWin );
                }
                if( this.ToggleHotKey != 0 ) {
                    WindowsAPI.SetHotKey( this.Handle, HOTKEY_ID_TOGGLE, this.ToggleHotKey, this.ToggleHotKeyLWin );
                }
                // Plugin hotkeys are registered only while they are enabled from the tray menu.
                if( EnablePluginHotKey ) {
                    setPluginHotKey();
                }
            } catch {
                throw;
            }
        }

        /// <summary>
        /// プラグインのホットキー登録
        /// </summary>
        private void setPluginHotKey() {
            try {
                // IDs start at 10 and advance only when a registration succeeds, so they stay
                // contiguous; entries A, B and C where B fails get 10, nothing and 11.
                int hotKeyID = HOTKEY_PLUGIN;

                // プラグインのホットキー登録
                foreach (PluginStatus item in m_plugins) {
                    // Entries without a key are skipped; a nonzero return from SetHotKey is
                    // treated as a successful registration.
                    if (item.HotKey != 0 && WindowsAPI.SetHotKey(Handle, hotKeyID, item.HotKey, item.HotKeyLWin) != 0) {
                        item.HotKeyID = hotKeyID;
                        hotKeyID++;
                    }
                }
            } catch {
                throw;
            }
        }

        /// <summary>
        /// ホットキーの解除
        /// </summary>
        private void clearAllHotKey() {
            try {
                if( this.PopupMenuHotKey != 0 ) {
                    WindowsAPI.UnsetHotKey( this.Handle, HOTKEY_ID_POPUPMENU );
                }
                if( this.MenuHotKey != 0 ) {
                    WindowsAPI.UnsetHotKey( this.Handle, HOTKEY_ID_MENU );
                }
                if( this.ToggleHotKey != 0 ) {
                    WindowsAPI.UnsetHotKey( this.Handle, HOTKEY_ID_TOGGLE );
                }
                clearPluginHotKey();
            } catch {
                throw;
            }
        }

        /// <summary>
        /// プラグインのホットキー登録解除
        /// </summary>
        private void clearPluginHotKey() {
            try {
                foreach (PluginStatus item in m_plugins) {
                    // An ID of 10 or more marks a registered plugin key; it is reset to -1 so
                    // WndProc no longer matches it and a second clear skips it.
                    if (item.HotKeyID >= HOTKEY_PLUGIN) {
                        WindowsAPI.UnsetHotKey(this.Handle, item.HotKeyID);
                        item.HotKeyID = -1;
                    }
                }
            } catch {
                throw;
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// form load時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_HKLaunch_Load( object sender, EventArgs e ) {
        }

        /// <summary>
        /// form表示時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_HKLaunch_Shown( object sender, EventArgs e ) {
            // Settings are applied here instead of in the constructor; the hotkey setters register
            // against the form's handle.
            reflectSetting();

            // With no entries at all, the plugin list editor opens at once so the user can add
            // some.
            if( m_plugins.Count <= 0 ) {
                showPluginListDialog();
            }
            // Balloon display starts only after the form has been shown and configured.
            timer_balloon.Enabled = true;
        }

        /// <summary>
        /// プラグインの実行イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Click(Object sender, EventArgs e) {
            // The sender is a command button whose Name is its plugin's Name; errors are shown in
            // a message box instead of being thrown.
            Control c = sender as Control;
            try {
                executePlugin(c.Name);
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// フォームアクティブ時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_HKLaunch_Activated( object sender, EventArgs e ) {
            panel_title.BackColor = SystemColors.ActiveCaption;
            // Only a topmost bar is dimmed when inactive, so opacity is restored only in that
            // case; the title colour follows activation either way.
            if( TopMost ) {
                Opacity = 1;
            }
        }
        /// <summary>
        /// フォームDeactiveイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_HKLaunch_Deactivate( object sender, EventArgs e ) {
            panel_title.BackColor = SystemColors.InactiveCaption;
            // Uses the stored value directly, for example 0.5 makes an inactive topmost bar half
            // transparent.
            if( TopMost ) {
                Opacity = m_setting.DeactivateOpacity;
            }
        }

        /// <summary>
        /// 移動パネルマウスダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_title_MouseDown( object sender, MouseEventArgs e ) {
            if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left ) {
                // Only the left button starts a drag; the point is relative to panel_title, and
                // the cursor changes to show the move.
                m_mousePoint = new Point( e.X, e.Y );
                Cursor = Cursors.SizeAll;
            }
        }
        /// <summary>
        /// 移動パネルマウスムーブイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_title_MouseMove( object sender, MouseEventArgs e ) {
            if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left ) {
                // Moves the form by the pointer's offset from the grab point; pressing at (5,3)
                // and moving to (9,1) shifts Left by +4 and Top by -2. The panel moves with the
                // form, so the grab point stays under the pointer.
                Left += e.X - m_mousePoint.X;
                Top += e.Y - m_mousePoint.Y;
            }
        }
        /// <summary>
        /// 移動パネルマウスアップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_title_MouseUp( object sender, MouseEventArgs e ) {
            if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left ) {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// タスクトレイマウスダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_MouseDown( Object sender, MouseEventArgs e ) {
            // 他のウィンドウのハンドルがアクティブでなければHKLaunchのhWndをアクティブに
            Activate();
            // Same activation steps as activate() but without SetForegroundWindow.
            if( !Visible ) {
                Select();
            }
            // While a dialog is open, clicking the tray icon only brings the dialog forward and
            // opens no menu.
            if( ShowingDialog != null ) {
                ShowingDialog.Activate();
                ShowingDialog.Select();
                return;
            }

            if (e.Button == MouseButtons.Left) {
                Point cPos = this.PointToClient( Cursor.Position );
                // The left-click menu is offset by its own width and height so that its
                // bottom-right corner sits at the pointer. A right click uses the icon's own
                // context menu.
                menu_plugin.Show( this, cPos.X - menu_plugin.Width, cPos.Y - menu_plugin.Height );
                menu_plugin.Focus();
            }
        }

        /// <summary>
        /// 終了メニュークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_exit_Click( Object sender, EventArgs e ) {
            if( MessageBox.Show( Properties.Resources.MsgExit, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ) == DialogResult.No ) {
                return;
            }
            // The tray icon is hidden before closing, so it does not remain in the notification
            // area after exit.
            notifyIcon.Visible = false;
            this.Close();
            Application.Exit();
        }

        /// <summary>
        /// バージョン情報メニュークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_about_Click( Object sender, EventArgs e ) {
            AboutBox aboutBox = new AboutBox();
            // Marking the about box as the open dialog makes hotkeys and tray clicks bring it
            // forward until it closes.
            ShowingDialog = aboutBox;
            aboutBox.ShowDialog();
            ShowingDialog = null;
        }
        /// <summary>
        /// プラグインホットキーの有効無効切替メニュークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_toggleHotKey_Click( Object sender, EventArgs e ) {
            // The EnablePluginHotKey setter registers or unregisters the plugin keys and updates
            // the icon and menu text.
            EnablePluginHotKey = !EnablePluginHotKey;
        }
        /// <summary>
        /// オプションメニュークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_setting_Click( Object sender, EventArgs e ) {
            // Only the three fixed hotkeys are released while the options dialog is open; plugin
            // hotkeys stay registered.
            WindowsAPI.UnsetHotKey( this.Handle, HOTKEY_ID_POPUPMENU );
            WindowsAPI.UnsetHotKey( this.Handle, HOTKEY_ID_MENU );
            WindowsAPI.UnsetHotKey( this.Handle, HOTKEY_ID_TOGGLE );

            form_option form_opt = new form_option( m_setting );
            // The dialog receives m_setting, and its result is copied into m_setting only on OK.
            if( form_opt.ShowDialog() == DialogResult.OK ) {
                try {
                    // reflectSetting then registers the fixed hotkeys again through the property
                    // setters, using the new keys.
                    form_opt.OptionSetting.CopyTo( m_setting );
                    // The settings are applied even when saving fails, so the released hotkeys
                    // are registered again.
                    try {
                        saveSetting();
                    } finally {
                        reflectSetting();
                    }
                } catch(Exception ex) {
                    MessageBox.Show(Properties.Resources.MsgSaveSettingError + Properties.Resources.MsgDetail + ex.Message
                        , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            } else {
                // On cancel the existing keys are registered again, because they were released
                // before the dialog opened.
                if( this.PopupMenuHotKey != 0 ) {
                    WindowsAPI.SetHotKey( this.Handle, HOTKEY_ID_POPUPMENU, this.PopupMenuHotKey, this.PopupMenuHotKeyLWin );
                }
                if( this.MenuHotKey != 0 ) {
                    WindowsAPI.SetHotKey( this.Handle, HOTKEY_ID_MENU, this.MenuHotKey, this.MenuHotKeyLWin );
                }
                if( this.ToggleHotKey != 0 ) {
                    WindowsAPI.SetHotKey( this.Handle, HOTKEY_ID_TOGGLE, this.ToggleHotKey, this.ToggleHotKeyLWin );
                }
            }
        }

        /// <summary>
        /// プラグイン編集メニュークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_edit_Click(Object sender, EventArgs e) {
            showPluginListDialog();
        }

        /// <summary>
        /// バルーンTipクリックのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_BalloonTipClicked(Object sender, EventArgs e) {
            // A click removes the item from the queue and runs its callback with the stored
            // argument; the flag is cleared so the next tick can show another balloon.
            if(m_shownBalloonTipInfo != null){
                m_balloonTipList.Remove(m_shownBalloonTipInfo);
                m_shownBalloonTipInfo.BalloonClickedFunction(m_shownBalloonTipInfo.BalloonClickedArgs);
                m_isShowBalloonTip = false;
            }
        }
        /// <summary>
        /// バルーンTip表示のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <seealso cref="notifyIcon_BalloonTipClosed"/>
        private void notifyIcon_BalloonTipShown(object sender, EventArgs e){
            // Paired with BalloonTipClosed: the timer waits while a balloon is on screen.
            m_isShowBalloonTip = true;
        }
        /// <summary>
        /// バルーンTip表示終了のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <seealso cref="notifyIcon_BalloonTipShown"/>
        private void notifyIcon_BalloonTipClosed(object sender, EventArgs e){
            // Clearing the flag lets the next tick show the next queued balloon.
            m_isShowBalloonTip = false;
        }
        /// <summary>
        /// バルーンTip表示のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_balloon_Tick(object sender, EventArgs e){
            // Runs once a second; nothing new is shown while a balloon is on screen.
            if(m_isShowBalloonTip) return;
            if(m_balloonTipList.Count > 0){
                // Takes the first item that has not been shown yet, in queue order; it is marked
                // shown at once so it never appears twice, even if it is never clicked.
                foreach(balloonTipInfo item in m_balloonTipList){
                    if(!item.IsShown){
                        m_shownBalloonTipInfo = item;
                        item.IsShown = true;
                        notifyIcon.BalloonTipIcon = item.BalloonTipIcon;
                        notifyIcon.BalloonTipTitle = item.BalloonTitle;
                        notifyIcon.BalloonTipText = item.BalloonText;
                        // The display time is the BalloonTimeout setting in milliseconds, 10000 by
                        // default.
                        notifyIcon.ShowBalloonTip(this.BalloonTimeout);
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
