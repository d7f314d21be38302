/*
 * Holds one launcher item's editable settings and fills them in one of three ways: with fixed
 * defaults, from a loaded plugin's status through parsePlugin, or from a dropped path by checking
 * what the path is. Every property stores and returns its value unchanged except SpecialFolder,
 * which reads Type. Each fill path therefore assigns Type before SpecialFolder. The path
 * constructor gets display names through form_HKLaunch.Instance, so that form instance must exist
 * before a path is converted.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics;
using HKPlugin;
using System.IO;
using HKLaunch.Properties;

namespace HKLaunch {
    /// <summary>
    /// Holds one item's editable settings as plain values, taken from a dropped path or from a
    /// loaded plugin's status.
    /// </summary>
    public class PluginDetail {
        /// <summary>
        /// Each field backs the property of the same name. Only m_specialFolder is filtered on its
        /// way in and out.
        /// </summary>
        private string m_name;
        private string m_hotkey;
        private bool m_hotKeyLWin;
        private string m_description;
        private string m_type;
        /// <summary>
        /// Holds a non-empty value only if Type was Folder when SpecialFolder was assigned.
        /// Otherwise the setter stores an empty string here.
        /// </summary>
        private string m_specialFolder;
        private bool m_visibleFolderTree;
        private string m_path;
        private string m_argument;
        private string m_workingDirectory;
        /// <summary>
        /// Both enum fields start at their zero value until a constructor assigns them.
        /// ProcessWindowStyle.Normal is that zero value, but ProcessPriorityClass.Normal is not.
        /// </summary>
        private ProcessWindowStyle m_windowStyle;
        private ProcessPriorityClass m_priority;
        private bool m_enable;
        private bool m_plugin;
        private bool m_showButton;
        private string m_iconFile;
        private string m_groupName;
        private bool m_runas;

        /// <summary>
        /// Every string defaults to empty rather than null, and the hotkey to the text of
        /// Keys.None.
        /// </summary>
        public PluginDetail() {
            Name = "";
            // HotKey is kept as the text of a Keys value. The status constructor fills it the same
            // way, from the status hot key's ToString.
            HotKey = Keys.None.ToString();
            HotKeyLWin = false;
            Description = "";
            Type = "";
            // Type is still empty here, so the setter stores an empty string whatever is passed.
            SpecialFolder = "";
            IsVisibleFolderTree = false;
            Path = "";
            Argument = "";
            WorkingDirectory = "";
            WindowStyle = ProcessWindowStyle.Normal;
            Priority = ProcessPriorityClass.Normal;
            // New blank items start enabled. A path constructor call that matches no case leaves
            // Enable false.
            Enable = true;
            IsPlugin = false;
            IsShowButton = false;
            // These three fields are assigned directly rather than through their properties. The
            // effect is the same because those setters are plain.
            m_iconFile = "";
            m_groupName = "";
            m_runas = false;
        }
        /// <summary>
        /// The pluginStatus must carry a non-null Plugin, because parsePlugin reads it without a
        /// check.
        /// </summary>
        public PluginDetail(PluginStatus pluginStatus) {
            // No defaults are applied before parsePlugin. If no type branch there matches, Type,
            // Path and the other type-specific strings stay null, and Priority keeps its zero
            // value.
            parsePlugin(pluginStatus);
        }
        /// <summary>
        /// Classifies a dropped path in this order: folder, then existing file, then text starting
        /// with "http". Anything else leaves every field at its default, including null strings.
        /// </summary>
        public PluginDetail(string filename) {
            // Both Exists checks return false for null or empty text. A null filename then reaches
            // StartsWith below and throws.
            if (Directory.Exists(filename)) {
                // The folder's display title comes from the main form instance rather than from
                // the path text.
                Name = form_HKLaunch.Instance.getFolderTitle(filename);
                HotKey = Keys.None.ToString();
                // Name is passed as the only format argument to the resource text.
                Description = string.Format(Resources.PluginDescription, Name);
                // Type is set to Folder before SpecialFolder, but SpecialFolder is cleared anyway
                // because a dropped folder is stored by its path.
                Type = PluginType.Folder;
                SpecialFolder = "";
                IsVisibleFolderTree = false;
                Path = filename;
                Argument = "";
                WorkingDirectory = "";
                WindowStyle = ProcessWindowStyle.Normal;
                Priority = ProcessPriorityClass.Normal;
                Enable = true;
                IsPlugin = false;
                IsShowButton = false;
                m_iconFile = "";
                m_groupName = "";
                m_runas = false;
            }
            else if (File.Exists(filename)) {
                // The extension test ignores case, so ".EXE" and ".Bat" both count as executables.
                string ex = System.IO.Path.GetExtension(filename).ToLower();
                // A file with no extension gets an empty extension string here and falls to the
                // plain-file branch. For example, "readme" becomes a File item.
                if (ex == ".exe" || ex == ".bat") {
                    // The name comes from the file's product name as looked up by the main form,
                    // not from the file name.
                    Name = form_HKLaunch.Instance.getFileProductName(filename);
                    HotKey = Keys.None.ToString();
                    Description = string.Format(Resources.PluginDescription, Name);
                    Type = PluginType.Exe;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = filename;
                    Argument = "";
                    // Executables start in their own directory by default. Other files get no
                    // working directory.
                    WorkingDirectory = System.IO.Path.GetDirectoryName(filename);
                    WindowStyle = ProcessWindowStyle.Normal;
                    Priority = ProcessPriorityClass.Normal;
                    Enable = true;
                    IsPlugin = false;
                    IsShowButton = false;
                    m_iconFile = "";
                    m_groupName = "";
                    m_runas = false;
                }
                else {
                    Name = form_HKLaunch.Instance.getFileProductName(filename);
                    HotKey = Keys.None.ToString();
                    Description = string.Format(Resources.PluginDescription, Name);
                    Type = PluginType.File;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = filename;
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ProcessWindowStyle.Normal;
                    Priority = ProcessPriorityClass.Normal;
                    Enable = true;
                    IsPlugin = false;
                    IsShowButton = false;
                    m_iconFile = "";
                    m_groupName = "";
                    m_runas = false;
                }
            }
            else if (filename.StartsWith("http", StringComparison.Ordinal)) {
                // URLs are named through the same product-name lookup used for files.
                Name = form_HKLaunch.Instance.getFileProductName(filename);
                HotKey = Keys.None.ToString();
                // For web items the description is the name alone, not the formatted resource
                // text.
                Description = Name;
                Type = PluginType.Web;
                SpecialFolder = "";
                IsVisibleFolderTree = false;
                Path = filename;
                Argument = "";
                WorkingDirectory = "";
                WindowStyle = ProcessWindowStyle.Normal;
                Priority = ProcessPriorityClass.Normal;
                Enable = true;
                IsPlugin = false;
                IsShowButton = false;
                m_iconFile = "";
                m_groupName = "";
                m_runas = false;
            }
        }
        public string Name {
            get { return m_name; }
            set { m_name = value; }
        }
        public string HotKey {
            get { return m_hotkey; }
            set { m_hotkey = value; }
        }
        /// <summary>
        /// The Windows-key modifier is kept apart from HotKey, so both values must be saved and
        /// restored together.
        /// </summary>
        public bool HotKeyLWin {
            get { return m_hotKeyLWin; }
            set { m_hotKeyLWin = value; }
        }
        public string Description {
            get { return m_description; }
            set { m_description = value; }
        }
        /// <summary>
        /// Type holds one of the PluginType values. The branches in this class compare against
        /// those values to decide which other fields mean anything.
        /// </summary>
        public string Type {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// Worked example: with Type set to Exe, assigning "Desktop" stores an empty string.
        /// Changing Type to Folder afterwards still reads back an empty string, because the stored
        /// field was cleared.
        /// </summary>
        public string SpecialFolder {
            get {
                // SpecialFolder is kept only for folder items. Type must therefore be set before
                // SpecialFolder, or the value is discarded.
                if (Type == PluginType.Folder) {
                    return m_specialFolder;
                }
                else {
                    return "";
                }
            }
            set {
                if (Type == PluginType.Folder) {
                    m_specialFolder = value;
                }
                else {
                    m_specialFolder = "";
                }
            }
        }
        public bool IsVisibleFolderTree {
            get { return m_visibleFolderTree; }
            set { m_visibleFolderTree = value; }
        }
        /// <summary>
        /// Path holds a folder or file path, an executable path, or a URL for web items. It is
        /// empty for group items and for non-dynamic plugins.
        /// </summary>
        public string Path {
            get { return m_path; }
            set { m_path = value; }
        }
        public string Argument {
            get { return m_argument; }
            set { m_argument = value; }
        }
        /// <summary>
        /// WorkingDirectory is filled only for executable, startup and file items. Other types
        /// leave it empty.
        /// </summary>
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
        public bool Enable {
            get { return m_enable; }
            set { m_enable = value; }
        }
        /// <summary>
        /// IsPlugin is true only for status items whose plugin does not implement IHKDynamicPlugin.
        /// The default and path constructors leave it false.
        /// </summary>
        public bool IsPlugin {
            get { return m_plugin; }
            set { m_plugin = value; }
        }
        public bool IsShowButton {
            get { return m_showButton; }
            set { m_showButton = value; }
        }
        /// <summary>
        /// IconFile starts empty in the default and path constructors. Only parsePlugin copies a
        /// value, and it takes that value from the status.
        /// </summary>
        public string IconFile {
            get { return m_iconFile; }
            set { m_iconFile = value; }
        }
        /// <summary>
        /// グループ名取得
        /// </summary>
        public string GroupName {
            get { return m_groupName; }
            set { m_groupName = value; }
        }
        /// <summary>
        /// 管理者で実行
        /// </summary>
        public bool RunAS {
            get { return m_runas; }
            set { m_runas = value; }
        }

        /// <summary>
        /// PluginDetail <= PluginStatus
        /// </summary>
        /// <param name="pluginStatus"></param>
        private void parsePlugin(PluginStatus pluginStatus) {
            // pluginStatus itself must also be non-null, because its Plugin property is read
            // first.
            IHKPlugin plugin = pluginStatus.Plugin;
            //	name
            Name = plugin.Name;
            //	hotkey
            HotKey = pluginStatus.HotKey.ToString();
            //  LWin
            HotKeyLWin = pluginStatus.HotKeyLWin;
            //	description
            Description = plugin.Description;

            // Items that do not implement IHKDynamicPlugin count as plugins. Their paths and
            // arguments are not copied, and only the window style and priority are read.
            if (!(plugin is IHKDynamicPlugin)) {
                // Within each outer branch the type checks run in a fixed order, and the first
                // match wins. A plugin that matches no type keeps null strings for Type and Path.
                IsPlugin = true;
                // The Startup check must come before Exe, because a startup item such as HKStartup
                // derives from HKPluginExe and would otherwise be typed as Exe.
                if (plugin is HKPluginStartup) {
                    Type = PluginType.Startup;
                    // SpecialFolder is set after Type, but for a non-folder Type the setter stores
                    // an empty string anyway.
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginStartup)plugin).WindowStyle;
                    Priority = ((HKPluginStartup)plugin).Priority;
                }
                else if (plugin is HKPluginExe) {
                    Type = PluginType.Exe;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginExe)plugin).WindowStyle;
                    Priority = ((HKPluginExe)plugin).Priority;
                }
                else if (plugin is HKPluginWeb) {
                    Type = PluginType.Web;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginWeb)plugin).WindowStyle;
                    // Web, folder, file and group items do not carry a priority, so it is fixed at
                    // Normal.
                    Priority = ProcessPriorityClass.Normal;
                }
                else if (plugin is HKPluginFolder) {
                    // Non-dynamic folder items get no SpecialFolder, folder-tree flag or path
                    // here, even though Type is Folder.
                    Type = PluginType.Folder;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginFolder)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
                else if (plugin is HKPluginFile) {
                    Type = PluginType.File;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginFile)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
                else if (plugin is HKPluginGroup) {
                    Type = PluginType.Group;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginGroup)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
            }
            else {
                IsPlugin = false;
                // The dynamic branch tests the types in the same order as the non-dynamic one, so
                // both classify a given plugin the same way. The difference is that this branch
                // also copies paths and arguments.
                if (plugin is HKPluginStartup) {
                    Type = PluginType.Startup;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    // Startup items copy path, argument, working directory, window style and
                    // priority, the same set as executable items.
                    Path = ((HKPluginStartup)plugin).Path;
                    Argument = ((HKPluginStartup)plugin).Argument;
                    WorkingDirectory = ((HKPluginStartup)plugin).WorkingDirectory;
                    WindowStyle = ((HKPluginStartup)plugin).WindowStyle;
                    Priority = ((HKPluginStartup)plugin).Priority;
                }
                else if (plugin is HKPluginExe) {
                    Type = PluginType.Exe;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    Path = ((HKPluginExe)plugin).Path;
                    Argument = ((HKPluginExe)plugin).Argument;
                    WorkingDirectory = ((HKPluginExe)plugin).WorkingDirectory;
                    WindowStyle = ((HKPluginExe)plugin).WindowStyle;
                    Priority = ((HKPluginExe)plugin).Priority;
                }
                else if (plugin is HKPluginWeb) {
                    Type = PluginType.Web;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    // For web items Path holds the URL.
                    Path = ((HKPluginWeb)plugin).URL;
                    // Web items keep their argument but never a working directory.
                    Argument = ((HKPluginWeb)plugin).Argument;
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginWeb)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
                else if (plugin is HKPluginFolder) {
                    Type = PluginType.Folder;
                    // SpecialFolder is assigned after Type becomes Folder, so the setter keeps the
                    // value.
                    SpecialFolder = ((HKPluginFolder)plugin).SpecialFolder;
                    // The folder-tree flag is copied only for dynamic folder items. All other
                    // types set it to false.
                    IsVisibleFolderTree = ((HKPluginFolder)plugin).VisibleFolderTree;
                    Path = ((HKPluginFolder)plugin).Path;
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginFolder)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
                else if (plugin is HKPluginFile) {
                    Type = PluginType.File;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    // File items copy a path and a working directory but no argument.
                    Path = ((HKPluginFile)plugin).Path;
                    Argument = "";
                    WorkingDirectory = ((HKPluginFile)plugin).WorkingDirectory;
                    WindowStyle = ((HKPluginFile)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
                else if (plugin is HKPluginGroup) {
                    Type = PluginType.Group;
                    SpecialFolder = "";
                    IsVisibleFolderTree = false;
                    // Group items carry no path, argument or working directory, only a window
                    // style.
                    Path = "";
                    Argument = "";
                    WorkingDirectory = "";
                    WindowStyle = ((HKPluginGroup)plugin).WindowStyle;
                    Priority = ProcessPriorityClass.Normal;
                }
            }

            // These settings come from the status rather than the plugin, so they apply to every
            // type, and also when no type branch matched.
            Enable = pluginStatus.Enable;
            IsShowButton = pluginStatus.ShowButton;
            // IconFile, GroupName and RunAS are copied through their plain setters, so whatever
            // the status holds, including null, is stored as is.
            IconFile = pluginStatus.IconFile;
            GroupName = pluginStatus.GroupName;
            RunAS = pluginStatus.RunAs;
        }
    }
}
