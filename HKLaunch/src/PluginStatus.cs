/*
 * One entry of the launcher's item list, written to XML by XmlSerializer, plus runtime-only state
 * marked XmlIgnore: the hotkey ID, the item instance and cached icons. For a non-plugin entry the
 * stored type, path, arguments and options are turned into a concrete item (folder, file, web,
 * startup, group or executable) on the first read of Plugin, or again whenever edit-dialog values
 * are applied. For a plugin entry Plugin stays null until assigned, and then only window style and
 * priority are pushed into it. Icons are looked up lazily and dropped whenever IconFile or Plugin
 * changes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using HKPlugin;

namespace HKLaunch {
    /// <summary>
    /// 機能一覧の一項目。plugins.xml に保存され、プラグインでない項目はここに持つ値から自分の
    /// 機能(HKExe など)を作ります。
    /// </summary>
    public class PluginStatus {
        #region フィールド
        private string m_name = "";
        private Keys m_hotKey = Keys.None;
        private bool m_hotKeyLWin = false;
        private int m_hotKeyID = -1;
        private bool m_enable = true;
        private bool m_showButton = false;
        private string m_iconFile = "";
        private string m_groupName = "";
        private bool m_runas = false;
        private bool m_isPlugin = false;
        private string m_description = "";
        private string m_type = "";
        private string m_specialFolder = "";
        private bool m_visibleFolderTree = false;
        private string m_path = "";
        private string m_argument = "";
        private string m_workingDirectory = "";
        private ProcessWindowStyle m_windowStyle = ProcessWindowStyle.Normal;
        private ProcessPriorityClass m_priority = ProcessPriorityClass.Normal;
        /// <summary>
        /// Null until needed; the Plugin getter fills it itself only for non-plugin entries.
        /// </summary>
        private IHKPlugin m_plugin = null;
        /// <summary>
        /// Null means not looked up yet, so a getter retries the lookup on every read for as long
        /// as it keeps yielding null.
        /// </summary>
        private Icon m_iconSmall = null;
        private Icon m_iconLarge = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// XmlSerializer 用のコンストラクタ
        /// </summary>
        public PluginStatus() {
        }

        /// <summary>
        /// 編集内容から項目を作ります。
        /// </summary>
        public PluginStatus(PluginDetail pluginDetail) {
            // IsPlugin has to be set before expandValue, because that method branches on it to
            // decide whether to copy every field and build an item.
            IsPlugin = pluginDetail.IsPlugin;
            expandValue(pluginDetail);
        }
        #endregion

        #region プロパティ
        public string Name {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// Left out of the XML so the value is not written twice; HotKeyName carries it instead.
        /// </summary>
        [XmlIgnore]
        public Keys HotKey {
            get { return m_hotKey; }
            set { m_hotKey = value; }
        }
        /// <summary>
        /// ホットキーを Keys の名前で保存します。
        /// </summary>
        [XmlElement("HotKey")]
        public string HotKeyName {
            get { return m_hotKey.ToString(); }
            // Keys is a flags enum, so Control|A is written as "A, Control" and Enum.Parse turns
            // that back into the same value. An unknown name throws, and loading the whole file
            // then fails.
            set { m_hotKey = (Keys)Enum.Parse(typeof(Keys), value); }
        }
        public bool HotKeyLWin {
            get { return m_hotKeyLWin; }
            set { m_hotKeyLWin = value; }
        }
        /// <summary>
        /// 登録中のホットキーID(実行時のみ、未登録は -1)
        /// </summary>
        [XmlIgnore]
        public int HotKeyID {
            get { return m_hotKeyID; }
            set { m_hotKeyID = value; }
        }
        public bool Enable {
            get { return m_enable; }
            set { m_enable = value; }
        }
        public bool ShowButton {
            get { return m_showButton; }
            set { m_showButton = value; }
        }
        public string IconFile {
            get { return m_iconFile; }
            // Clearing both caches here makes the next IconSmall or IconLarge read load from the
            // new file.
            set { m_iconFile = value; m_iconSmall = null; m_iconLarge = null; }
        }
        public string GroupName {
            get { return m_groupName; }
            set { m_groupName = value; }
        }
        public bool RunAs {
            get { return m_runas; }
            set { m_runas = value; }
        }
        public bool IsPlugin {
            get { return m_isPlugin; }
            set { m_isPlugin = value; }
        }
        public string Description {
            get { return m_description; }
            set { m_description = value; }
        }
        public string Type {
            get { return m_type; }
            set { m_type = value; }
        }
        public string SpecialFolder {
            get { return m_specialFolder; }
            set { m_specialFolder = value; }
        }
        public bool VisibleFolderTree {
            get { return m_visibleFolderTree; }
            set { m_visibleFolderTree = value; }
        }
        public string Path {
            get { return m_path; }
            set { m_path = value; }
        }
        public string Argument {
            get { return m_argument; }
            set { m_argument = value; }
        }
        public string WorkingDirectory {
            get { return m_workingDirectory; }
            set { m_workingDirectory = value; }
        }
        public ProcessWindowStyle WindowStyle {
            get { return m_windowStyle; }
            set { m_windowStyle = value; }
        }
        public ProcessPriorityClass Priority {
            get { return m_priority; }
            set { m_priority = value; }
        }

        /// <summary>
        /// 機能(実行時のみ)。プラグインでない項目は、初めて読まれたときに保存された値から作ります。
        /// プラグインの項目は、保存された実行時の大きさと優先順位をプラグインに渡します。
        /// </summary>
        [XmlIgnore]
        public IHKPlugin Plugin {
            get {
                // Only non-plugin entries are built here, and since createPlugin never returns
                // null this happens once. A plugin entry returns null until an instance is
                // assigned.
                if (m_plugin == null && !IsPlugin) {
                    m_plugin = createPlugin();
                }
                return m_plugin;
            }
            set {
                // A new item may have a different icon, so both cached icons are cleared; plugin
                // entries then receive the stored window style and priority.
                m_plugin = value;
                m_iconSmall = null;
                m_iconLarge = null;
                if (IsPlugin) {
                    applyPluginStyle();
                }
            }
        }

        /// <summary>
        /// 小アイコン: アイコンファイルの指定があればそこから、なければ機能のアイコン
        /// </summary>
        [XmlIgnore]
        public Icon IconSmall {
            get {
                if (m_iconSmall == null) {
                    // An explicit icon file takes precedence over the item's own icon. If neither
                    // yields an icon, null is returned and the lookup is repeated next time.
                    if (IconFile.Length > 0) {
                        m_iconSmall = WindowsAPI.getSmallIcon(IconFile);
                    } else if (Plugin is IHKPluginName) {
                        m_iconSmall = ((IHKPluginName)Plugin).IconSmall;
                    }
                }
                return m_iconSmall;
            }
        }

        /// <summary>
        /// 大アイコン: アイコンファイルの指定があればそこから、なければ機能のアイコン
        /// </summary>
        [XmlIgnore]
        public Icon IconLarge {
            get {
                if (m_iconLarge == null) {
                    if (IconFile.Length > 0) {
                        m_iconLarge = WindowsAPI.getLargeIcon(IconFile);
                    } else if (Plugin is IHKPluginName) {
                        m_iconLarge = ((IHKPluginName)Plugin).IconLarge;
                    }
                }
                return m_iconLarge;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 編集ダイアログで変えた値を反映します。プラグインでない項目はすべての値を受け取り、
        /// 機能を作り直します。プラグインの項目はダイアログで変えられる値だけを受け取ります。
        /// </summary>
        /// <param name="pluginDetail">編集内容</param>
        public void expandValue(PluginDetail pluginDetail) {
            // If the dialog's hotkey text is not a Keys name this throws, and none of the values
            // below are applied.
            HotKey = (Keys)Enum.Parse(typeof(Keys), pluginDetail.HotKey);
            HotKeyLWin = pluginDetail.HotKeyLWin;
            WindowStyle = pluginDetail.WindowStyle;
            Priority = pluginDetail.Priority;
            // Assigned through the property, so the cached icons are cleared as well.
            IconFile = pluginDetail.IconFile;
            Enable = pluginDetail.Enable;
            ShowButton = pluginDetail.IsShowButton;
            GroupName = pluginDetail.GroupName;
            // Plugin entries stop here. Their name, description, type and path stay unchanged, and
            // only window style and priority are pushed into the existing instance.
            if (IsPlugin) {
                applyPluginStyle();
                return;
            }
            Name = pluginDetail.Name;
            Description = pluginDetail.Description;
            Type = pluginDetail.Type;
            SpecialFolder = pluginDetail.SpecialFolder;
            VisibleFolderTree = pluginDetail.IsVisibleFolderTree;
            Path = pluginDetail.Path;
            Argument = pluginDetail.Argument;
            WorkingDirectory = pluginDetail.WorkingDirectory;
            RunAs = pluginDetail.RunAS;
            // Rebuilt through the setter rather than the field, so the icon caches are cleared and
            // an edited type or path gets a fresh icon.
            Plugin = createPlugin();
        }

        /// <summary>
        /// 保存された値から、タイプに合った機能を作ります。タイプが空なら実行ファイルです。
        /// </summary>
        private IHKPlugin createPlugin() {
            // Types are checked in order against the PluginType constants. Any other value,
            // including the empty default, falls through to an executable; for example, Type ""
            // builds HKExe from Path, Argument, WorkingDirectory, Priority and RunAs. A group
            // receives only its name and description.
            if (Type == PluginType.Folder) {
                return new HKFolder(Name, Description, SpecialFolder, Path, WindowStyle, VisibleFolderTree);
            } else if (Type == PluginType.File) {
                return new HKFile(Name, Description, Path, WorkingDirectory, WindowStyle);
            } else if (Type == PluginType.Web) {
                return new HKWeb(Name, Description, Path, Argument, WindowStyle);
            } else if (Type == PluginType.Startup) {
                return new HKStartup(Name, Description, Path, Argument, WorkingDirectory, WindowStyle, Priority, RunAs);
            } else if (Type == PluginType.Group) {
                return new HKGroup(Name, Description);
            }
            return new HKExe(Name, Description, Path, Argument, WorkingDirectory, WindowStyle, Priority, RunAs);
        }

        /// <summary>
        /// プラグインに実行時の大きさと優先順位を渡します。
        /// </summary>
        private void applyPluginStyle() {
            // Reads the field, not the property, so no item is created lazily here. With nothing
            // assigned yet, both type checks fail and nothing changes.
            if (m_plugin is HKPluginBase) {
                ((HKPluginBase)m_plugin).WindowStyle = WindowStyle;
            }
            if (m_plugin is HKPluginExe) {
                ((HKPluginExe)m_plugin).Priority = Priority;
            }
        }
        #endregion
    }
}
