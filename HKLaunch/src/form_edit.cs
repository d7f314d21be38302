/*
 * Edits one launcher entry in a modal dialog. The constructor fills the window-style, priority,
 * special-folder, type and group lists, then copies each field of m_pluginDetail into the
 * controls. Setting those controls raises the type and check-box events, and each of them calls
 * setControlEnable, so the enabled fields follow the entry kind, the chosen type and the three
 * check boxes. The browse buttons and Leave handlers fill in the name, description and working
 * folder from a chosen path. cmd_ok_Click validates the input and checks the hotkey against
 * m_pluginList and a trial system registration. Only then does it write the controls back into
 * m_pluginDetail, and any failed check keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using HKPlugin;

namespace HKLaunch
{
    /// <summary>
    /// form_edit の概要の説明です。
    /// </summary>
    public class form_edit : form_base
    {
        #region フィールド

        /// <summary>
        /// Each pair holds the ProcessWindowStyle as Key and its display text from the resources as
        /// Value. The list is bound to cmb_windowStyle, so its order is the order in the drop-down.
        /// </summary>
        List<KeyValuePair<ProcessWindowStyle, String>> m_windowStyleList = new List<KeyValuePair<ProcessWindowStyle, string>>();      // プロセスの実行時の大きさのリスト
        /// <summary>
        /// Each pair holds the ProcessPriorityClass as Key and its display text as Value. The list
        /// is bound to cmb_priority, and cmd_ok_Click unboxes the selected Key straight into the
        /// entry.
        /// </summary>
        List<KeyValuePair<ProcessPriorityClass, String>> m_priorityList = new List<KeyValuePair<ProcessPriorityClass, string>>();   // プロセスの優先順位のリスト
        /// <summary>
        /// Key is the Environment.SpecialFolder name and Value is the title shown to the user. Only
        /// the Key is ever stored in the entry, and cmb_specialFolder_Leave copies the Value into
        /// the name box.
        /// </summary>
        List<KeyValuePair<String, String>> m_specialFolderList = new List<KeyValuePair<String, String>>();                         // 特殊フォルダのリスト

        /// <summary>
        /// setControlEnable reads IsPlugin and Type from this object to choose which fields are
        /// editable. cmd_ok_Click writes into it only after every check has passed.
        /// </summary>
        PluginDetail m_pluginDetail;    // このフォームで編集するプラグインの基本情報
        /// <summary>
        /// InitializeComponent never assigns this container, so the null test in Dispose is what
        /// keeps disposal from throwing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read only by the hotkey duplicate search in cmd_ok_Click. This form does not add entries
        /// to it or remove any.
        /// </summary>
        private List<PluginStatus> m_pluginList;

        private System.Windows.Forms.Button cmd_iconFile;
        private System.Windows.Forms.Button cmd_cancel;
        private System.Windows.Forms.Button cmd_ok;
        private System.Windows.Forms.ComboBox cmb_windowStyle;
        private System.Windows.Forms.Label lbl_windowStyle;
        private System.Windows.Forms.Button cmd_workingDirectory;
        private System.Windows.Forms.TextBox txt_workingDirectory;
        private System.Windows.Forms.TextBox txt_iconFile;
        private System.Windows.Forms.CheckBox chk_iconFile;
        private System.Windows.Forms.CheckBox chk_showButton;
        private System.Windows.Forms.CheckBox chk_enable;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label lbl_workingDirectory;
        private System.Windows.Forms.TextBox txt_argument;
        private System.Windows.Forms.Label lbl_argument;
        private System.Windows.Forms.Button cmd_path;
        private System.Windows.Forms.TextBox txt_path;
        private System.Windows.Forms.Label lbl_path;
        private System.Windows.Forms.CheckBox chk_showFolderTree;
        private System.Windows.Forms.ComboBox cmb_specialFolder;
        private System.Windows.Forms.CheckBox chk_specialFolder;
        private System.Windows.Forms.ComboBox cmb_type;
        private System.Windows.Forms.Label lbl_type;
        private System.Windows.Forms.TextBox txt_description;
        private System.Windows.Forms.Label lbl_description;
        private System.Windows.Forms.TextBox txt_name;
        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.Label lbl_hotkey;
        /// <summary>
        /// HotkeyControl holds the chosen key combination as a Keys value. The Windows key is not
        /// part of it and is kept separately in chk_LWin.
        /// </summary>
        private HotkeyControl hot_key;
        private System.Windows.Forms.CheckBox chk_group;
        private System.Windows.Forms.ComboBox cmb_group;
        private System.Windows.Forms.Label lbl_priority;
        private System.Windows.Forms.ComboBox cmb_priority;
        private System.Windows.Forms.CheckBox chk_LWin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chk_runas;

        #endregion

        #region コンストラクタ

        /// <summary>
        ///form_edit のコンストラクタ
        /// </summary>
        public form_edit( PluginDetail pluginDetail, String[] groupList, List<PluginStatus> pluginList )
        {
            // Must run first, because it creates every control used below and wires their events.
            // From this point on, setting cmb_type or the check boxes runs setControlEnable.
            InitializeComponent();

            // This is assigned before any control value is set, because the events raised by those
            // assignments call setControlEnable, which reads m_pluginDetail.
            m_pluginDetail = pluginDetail;
            m_pluginList = pluginList;

            #region 特殊フォルダリストの作成

            // 特殊フォルダのリストを作成する
            foreach (Environment.SpecialFolder folder in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                // Each folder is added on its own, so a folder whose path or title cannot be read
                // is left out without stopping the others.
                try
                {
                    // addSpecialFolder rethrows any error from reading the folder path or title.
                    // The empty catch around this call is what drops that one folder.
                    addSpecialFolder(folder);
                }
                catch
                {
                }
            }
            // The list is sorted by enum name, not by the shown title. The sort must finish before
            // the list is bound as DataSource below.
            m_specialFolderList.Sort(
                delegate(KeyValuePair<String, String> item1, KeyValuePair<String, String> item2)
                {
                    // The comparison is culture-aware, on the enum names. For example,
                    // "ApplicationData" sorts before "Desktop" whatever titles the two folders
                    // show.
                    return String.Compare(item1.Key, item2.Key);
                }
                );

            // The order of PluginType.PluginTypes becomes the drop-down order. Index 0 is also the
            // type a new entry starts with.
            foreach( String type in PluginType.PluginTypes )
            {
                // Types are added as plain strings. Later code compares cmb_type.Text with the
                // PluginType constants, so these strings must be the same values.
                cmb_type.Items.Add(type);
            }

            // The combo box shows each pair's Value, the title, while SelectedValue returns the
            // Key, the enum name.
            cmb_specialFolder.DataSource = m_specialFolderList; //リストと関連づける
            cmb_specialFolder.DisplayMember = "value";   //Valueを表示する
            cmb_specialFolder.ValueMember = "key";   // selectedvalue で取得する値

            #endregion

            #region プロセスの実行時の大きさのリストの作成

            // プロセスの実行時の大きさのリストを作成する
            addWindowStyle(ProcessWindowStyle.Normal, Properties.Resources.ProcessWindowStyleNormal);
            // The order of these calls sets the drop-down order: normal, minimized, maximized,
            // hidden.
            addWindowStyle(ProcessWindowStyle.Minimized, Properties.Resources.ProcessWindowStyleMinimized);
            addWindowStyle(ProcessWindowStyle.Maximized, Properties.Resources.ProcessWindowStyleMaximized);
            addWindowStyle(ProcessWindowStyle.Hidden, Properties.Resources.ProcessWindowStyleHidden);

            // The list order sets the order in the drop-down. SelectedValue returns the
            // ProcessWindowStyle itself, which is cast back directly when saving.
            cmb_windowStyle.DataSource = m_windowStyleList; //リストと関連づける
            cmb_windowStyle.DisplayMember = "value";   //Valueを表示する
            cmb_windowStyle.ValueMember = "key";   // selectedvalue で取得する値

            #endregion

            #region プロセスの優先順位のリストの作成

            // プロセスの優先順位のリストを作成する
            addPriority(ProcessPriorityClass.RealTime, Properties.Resources.ProcessPriorityClassRealTime);
            addPriority(ProcessPriorityClass.High, Properties.Resources.ProcessPriorityClassHigh);
            addPriority(ProcessPriorityClass.AboveNormal, Properties.Resources.ProcessPriorityClassAboveNormal);
            addPriority(ProcessPriorityClass.Normal, Properties.Resources.ProcessPriorityClassNormal);
            addPriority(ProcessPriorityClass.BelowNormal, Properties.Resources.ProcessPriorityClassBelowNormal);
            addPriority(ProcessPriorityClass.Idle, Properties.Resources.ProcessPriorityClassIdle);

            // The list is ordered from highest to lowest priority.
            cmb_priority.DataSource = m_priorityList; //リストと関連づける
            cmb_priority.DisplayMember = "value";   //Valueを表示する
            cmb_priority.ValueMember = "key";   // selectedvalue で取得する値

            #endregion

            // グループの一覧を表示する
            foreach( String item in groupList )
            {
                // Groups are plain strings. The stored GroupName is found by string equality
                // through Items.IndexOf.
                cmb_group.Items.Add( item );
            }

            // The hotkey is stored as a Keys name string. Enum.Parse throws if that string is
            // empty or not a Keys name, and the dialog then fails to open.
            hot_key.HotKey = (Keys)Enum.Parse(typeof(Keys), m_pluginDetail.HotKey);
            // The Windows-key flag is kept next to the key. Both take part in the duplicate check
            // in cmd_ok_Click.
            chk_LWin.Checked = m_pluginDetail.HotKeyLWin;
            txt_name.Text = m_pluginDetail.Name;
            txt_description.Text = m_pluginDetail.Description;

            // A stored type that is not in PluginType.PluginTypes gives IndexOf -1 and leaves no
            // type selected. The OK check then asks for a type.
            if (m_pluginDetail.Type.Length > 0)
            {
                // Changing SelectedIndex raises SelectedIndexChanged, which calls
                // setControlEnable. Type, SpecialFolder, IconFile and GroupName are all read
                // through Length, so none of them may be null.
                cmb_type.SelectedIndex = cmb_type.Items.IndexOf(m_pluginDetail.Type);
            }
            else
            {
                // A new entry with an empty type starts on the first type in the list.
                cmb_type.SelectedIndex = 0;
            }

            // A non-empty SpecialFolder marks an entry that points at a special folder rather than
            // at a typed path.
            if (m_pluginDetail.SpecialFolder.Length > 0)
            {
                // Ticking raises chk_specialFolder_CheckedChanged. For the folder type,
                // setControlEnable then enables the list and disables the path fields.
                chk_specialFolder.Checked = true;
                // The stored enum name is matched against the pair Keys, not the titles. If no
                // item ends up selected, the OK check asks for a special folder while the list is
                // enabled.
                cmb_specialFolder.SelectedValue = m_pluginDetail.SpecialFolder;
            }
            else
            {
                // Setting false on an unticked box raises no event, so this branch leaves the
                // enable state to the other assignments.
                chk_specialFolder.Checked = false;
                // -1 clears the selection that DataSource binding makes by default.
                cmb_specialFolder.SelectedIndex = -1;
            }

            // These values are copied as stored. The fields that the chosen type disables still
            // keep their text and are written back for non-plugin entries.
            chk_showFolderTree.Checked = m_pluginDetail.IsVisibleFolderTree;
            txt_path.Text = m_pluginDetail.Path;
            txt_argument.Text = m_pluginDetail.Argument;
            txt_workingDirectory.Text = m_pluginDetail.WorkingDirectory;

            // The boxed ProcessWindowStyle is matched against the pair Keys of the bound list.
            cmb_windowStyle.SelectedValue = m_pluginDetail.WindowStyle;
            // The same matching applies here against the six priority classes added above.
            cmb_priority.SelectedValue = m_pluginDetail.Priority;

            // A non-empty IconFile means the entry uses its own icon file.
            if (m_pluginDetail.IconFile.Length > 0)
            {
                // Ticking raises chk_iconFile_CheckedChanged, which enables the icon text box and
                // its browse button.
                chk_iconFile.Checked = true;
                txt_iconFile.Text = m_pluginDetail.IconFile;
            }
            else
            {
                chk_iconFile.Checked = false;
                txt_iconFile.Text = "";
            }

            // Enable and IsShowButton are copied as they are. Startup entries still load
            // IsShowButton, even though setControlEnable disables its check box.
            chk_enable.Checked = m_pluginDetail.Enable;
            chk_showButton.Checked = m_pluginDetail.IsShowButton;

            // If the stored group is not in groupList, IndexOf gives -1 and no group is shown,
            // although the check box below can still be ticked.
            cmb_group.SelectedIndex = cmb_group.Items.IndexOf(m_pluginDetail.GroupName);
            // The check box follows whether a group name is stored, not whether it was found in
            // the list. Ticking it raises chk_group_CheckedChanged, which enables cmb_group.
            if (m_pluginDetail.GroupName.Length > 0)
            {
                chk_group.Checked = true;
            }
            else
            {
                chk_group.Checked = false;
            }
            // For plugin entries and for types other than Exe and Startup, this box is disabled,
            // so the loaded value goes back unchanged on OK.
            chk_runas.Checked = m_pluginDetail.RunAS;
        }

        #endregion

        #region メソッド

        #region リスト作成用

        /// <summary>
        /// 特殊フォルダのリストに特殊フォルダを追加する
        /// 特殊フォルダのリストはフィールドの m_specialFolderList を書き換える
        /// </summary>
        /// <param name="folder"></param>
        private void addSpecialFolder(Environment.SpecialFolder folder)
        {
            // Anything thrown by getSpecialFolderTitle leaves this method before the list changes,
            // so a failed folder adds nothing.
            try
            {
                // The title is worked out before the duplicate scan, because the scan compares
                // titles as well as enum names.
                string folderTitle = getSpecialFolderTitle(folder);

                // 既存のデータならば、追加しない
                foreach (KeyValuePair<String, String> data in m_specialFolderList)
                {
                    // A folder is skipped if its enum name or its title is already listed. Enum
                    // names that share one value and folders that map to the same title therefore
                    // appear once, and the first one met is kept.
                    if (data.Key == folder.ToString() || data.Value == folderTitle)
                    {
                        // The scan is linear, which is enough for the few dozen values of
                        // Environment.SpecialFolder.
                        return;
                    }
                }

                // The pair is appended in enum order. The constructor sorts the list afterwards.
                m_specialFolderList.Add(
                    new KeyValuePair<String, String>(folder.ToString(), folderTitle)
                    );
            }
            catch
            {
                // The exception is rethrown with its stack unchanged. The constructor's loop
                // catches it and drops the folder.
                throw;
            }
        }

        /// <summary>
        /// 特殊フォルダのタイトルを取得する
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private string getSpecialFolderTitle(Environment.SpecialFolder folder)
        {
            // This initial value is replaced on every path that returns normally, so an empty
            // title only arises if getFolderTitle returns one.
            string ret = "";
            try
            {
                // Environment.GetFolderPath returns an empty string for a folder that does not
                // exist on this machine, and the check below tests for that.
                string path = Environment.GetFolderPath(folder);
                // A folder with no path on this machine is listed under its enum name.
                if (path.Length <= 0)
                {
                    // For example, a folder with no path here is listed with its enum name as both
                    // Key and Value.
                    return folder.ToString();
                }

                // The main form works out the title for the path. Any exception it throws goes
                // back through addSpecialFolder to the constructor's loop.
                ret = form_HKLaunch.Instance.getFolderTitle(path);
                // This title is replaced by the enum name, so that different folders that report
                // it do not collapse into one entry under the duplicate rule in addSpecialFolder.
                if (ret == "Application Data")
                {
                    ret = folder.ToString();
                }
            }
            catch
            {
                // The exception is rethrown with its stack unchanged, for the same caller-side
                // handling.
                throw;
            }

            return ret;
        }

        /// <summary>
        /// プロセスの実行時の大きさのリストにプロセスの実行時の大きさを追加する
        /// </summary>
        /// <param name="windowStyle"></param>
        /// <param name="description"></param>
        private void addWindowStyle(ProcessWindowStyle windowStyle, String description)
        {
            // Items appear in the drop-down in the order of these calls. Nothing here checks for
            // duplicates.
            m_windowStyleList.Add(
                new KeyValuePair<ProcessWindowStyle, string>(windowStyle, description)
                );
        }

        /// <summary>
        /// プロセスの優先順位のリストにプロセスの優先順位を追加する
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="description"></param>
        private void addPriority(ProcessPriorityClass priority, String description)
        {
            // The same append-only rule holds for the priority list.
            m_priorityList.Add(
                new KeyValuePair<ProcessPriorityClass, string>(priority, description)
                );
        }

        #endregion

        /// <summary>
        /// 入力可能なControlを制御する
        /// </summary>
        private void setControlEnable()
        {
            // A plugin entry's name, description, type and target fields are fixed. Only the
            // hotkey, window style, priority (for exe and startup types), icon, display, group and
            // enable settings stay editable.
            if (m_pluginDetail.IsPlugin)
            {
                // プラグインのとき
                lbl_hotkey.Enabled = true;
                // For plugin entries only the hotkey, window style, priority, icon and display
                // settings are left editable. The plugin branch decides by the stored Type,
                // because cmb_type is disabled.
                hot_key.Enabled = true;
                txt_name.ReadOnly = true;
                txt_description.ReadOnly = true;
                lbl_type.Enabled = false;
                cmb_type.Enabled = false;
                chk_specialFolder.Enabled = false;
                cmb_specialFolder.Enabled = false;
                chk_showFolderTree.Enabled = false;
                lbl_path.Enabled = false;
                txt_path.Enabled = false;
                cmd_path.Enabled = false;
                lbl_argument.Enabled = false;
                txt_argument.Enabled = false;
                lbl_workingDirectory.Enabled = false;
                txt_workingDirectory.Enabled = false;
                cmd_workingDirectory.Enabled = false;
                // A group plugin starts no window, so the window style stays disabled.
                // cmd_ok_Click still writes back the value selected at load.
                if (m_pluginDetail.Type == PluginType.Group)
                {
                    lbl_windowStyle.Enabled = false;
                    cmb_windowStyle.Enabled = false;
                }
                else
                {
                    lbl_windowStyle.Enabled = true;
                    cmb_windowStyle.Enabled = true;
                }

                // Priority is offered only for the types that start a process: Exe and Startup.
                if (m_pluginDetail.Type == PluginType.Exe || m_pluginDetail.Type == PluginType.Startup)
                {
                    lbl_priority.Enabled = true;
                    cmb_priority.Enabled = true;
                }
                else
                {
                    lbl_priority.Enabled = false;
                    cmb_priority.Enabled = false;
                }
                // In every branch the icon text box and its browse button follow chk_iconFile.
                // That is why chk_iconFile_CheckedChanged only needs to rerun this method.
                txt_iconFile.Enabled = chk_iconFile.Checked;
                cmd_iconFile.Enabled = chk_iconFile.Checked;
                chk_showButton.Enabled = true;
                chk_group.Enabled = true;
                cmb_group.Enabled = chk_group.Checked;
                // Running with administrator rights is never offered for plugin entries, and the
                // loaded value is saved back unchanged.
                chk_runas.Enabled = false;
            }
            else
            {
                // プラグインでないとき
                txt_name.ReadOnly = false;
                txt_description.ReadOnly = false;
                // Every branch below sets each control it controls. The result depends only on the
                // current type text and check boxes, never on earlier calls. A type text that
                // matches no branch leaves those controls as they were.
                cmb_type.Enabled = true;

                // For a non-plugin entry the enabled fields follow the type text currently chosen
                // in the combo box, not the stored type. So the fields change as soon as the user
                // picks another type.
                if (cmb_type.Text == PluginType.Group)
                {
                    // グループのとき
                    lbl_hotkey.Enabled = true;
                    hot_key.Enabled = true;
                    chk_specialFolder.Enabled = false;
                    cmb_specialFolder.Enabled = false;
                    chk_showFolderTree.Enabled = false;
                    lbl_path.Enabled = false;
                    // The path label is reset in each branch because the Web branch changes it to
                    // the URL label.
                    lbl_path.Text = Properties.Resources.LabelPath;
                    txt_path.Enabled = false;
                    cmd_path.Enabled = false;
                    lbl_argument.Enabled = false;
                    txt_argument.Enabled = false;
                    lbl_workingDirectory.Enabled = false;
                    txt_workingDirectory.Enabled = false;
                    cmd_workingDirectory.Enabled = false;
                    lbl_windowStyle.Enabled = false;
                    cmb_windowStyle.Enabled = false;
                    lbl_priority.Enabled = false;
                    cmb_priority.Enabled = false;
                    txt_iconFile.Enabled = chk_iconFile.Checked;
                    cmd_iconFile.Enabled = chk_iconFile.Checked;
                    chk_showButton.Enabled = true;
                    chk_group.Enabled = true;
                    cmb_group.Enabled = chk_group.Checked;
                    // In this method the run-as box is enabled only for the Exe and Startup types.
                    chk_runas.Enabled = false;
                }
                else if (cmb_type.Text == PluginType.Exe)
                {
                    // Exeのとき
                    lbl_hotkey.Enabled = true;
                    hot_key.Enabled = true;
                    chk_specialFolder.Enabled = false;
                    cmb_specialFolder.Enabled = false;
                    chk_showFolderTree.Enabled = false;
                    lbl_path.Enabled = true;
                    lbl_path.Text = Properties.Resources.LabelPath;
                    txt_path.Enabled = true;
                    cmd_path.Enabled = true;
                    lbl_argument.Enabled = true;
                    txt_argument.Enabled = true;
                    lbl_workingDirectory.Enabled = true;
                    txt_workingDirectory.Enabled = true;
                    cmd_workingDirectory.Enabled = true;
                    lbl_windowStyle.Enabled = true;
                    cmb_windowStyle.Enabled = true;
                    lbl_priority.Enabled = true;
                    cmb_priority.Enabled = true;
                    txt_iconFile.Enabled = chk_iconFile.Checked;
                    cmd_iconFile.Enabled = chk_iconFile.Checked;
                    chk_showButton.Enabled = true;
                    chk_group.Enabled = true;
                    cmb_group.Enabled = chk_group.Checked;
                    // Exe is the only type with every path, argument, working-folder, window-style
                    // and priority field on.
                    chk_runas.Enabled = true;
                }
                else if (cmb_type.Text == PluginType.Web)
                {
                    // Webのとき
                    lbl_hotkey.Enabled = true;
                    hot_key.Enabled = true;
                    chk_specialFolder.Enabled = false;
                    cmb_specialFolder.Enabled = false;
                    chk_showFolderTree.Enabled = false;
                    lbl_path.Enabled = true;
                    lbl_path.Text = Properties.Resources.LabelURL;
                    txt_path.Enabled = true;
                    // A web address has no file to browse for, so the browse button is off while
                    // the text box stays on.
                    cmd_path.Enabled = false;
                    lbl_argument.Enabled = true;
                    txt_argument.Enabled = true;
                    lbl_workingDirectory.Enabled = false;
                    txt_workingDirectory.Enabled = false;
                    cmd_workingDirectory.Enabled = false;
                    lbl_windowStyle.Enabled = true;
                    cmb_windowStyle.Enabled = true;
                    lbl_priority.Enabled = false;
                    cmb_priority.Enabled = false;
                    txt_iconFile.Enabled = chk_iconFile.Checked;
                    cmd_iconFile.Enabled = chk_iconFile.Checked;
                    chk_showButton.Enabled = true;
                    chk_group.Enabled = true;
                    cmb_group.Enabled = chk_group.Checked;
                    chk_runas.Enabled = false;
                }
                else if (cmb_type.Text == PluginType.Folder)
                {
                    // Folderのとき
                    lbl_hotkey.Enabled = true;
                    hot_key.Enabled = true;
                    // The special-folder check box and the folder-tree option are enabled only for
                    // the folder type.
                    chk_specialFolder.Enabled = true;
                    // For a folder, a special folder and a typed path exclude each other. Ticking
                    // the check box turns the path fields off and the list on.
                    cmb_specialFolder.Enabled = chk_specialFolder.Checked;
                    chk_showFolderTree.Enabled = true;
                    // For example, with the box ticked the path label, box and button are all off.
                    // Unticked, they are on and the list is off.
                    lbl_path.Enabled = !chk_specialFolder.Checked;
                    lbl_path.Text = Properties.Resources.LabelPath;
                    txt_path.Enabled = !chk_specialFolder.Checked;
                    cmd_path.Enabled = !chk_specialFolder.Checked;
                    lbl_argument.Enabled = false;
                    txt_argument.Enabled = false;
                    lbl_workingDirectory.Enabled = false;
                    txt_workingDirectory.Enabled = false;
                    cmd_workingDirectory.Enabled = false;
                    lbl_windowStyle.Enabled = true;
                    cmb_windowStyle.Enabled = true;
                    lbl_priority.Enabled = false;
                    cmb_priority.Enabled = false;
                    txt_iconFile.Enabled = chk_iconFile.Checked;
                    cmd_iconFile.Enabled = chk_iconFile.Checked;
                    chk_showButton.Enabled = true;
                    chk_group.Enabled = true;
                    cmb_group.Enabled = chk_group.Checked;
                    chk_runas.Enabled = false;
                }
                else if (cmb_type.Text == PluginType.File)
                {
                    // Fileのとき
                    lbl_hotkey.Enabled = true;
                    hot_key.Enabled = true;
                    chk_specialFolder.Enabled = false;
                    cmb_specialFolder.Enabled = false;
                    chk_showFolderTree.Enabled = false;
                    lbl_path.Enabled = true;
                    lbl_path.Text = Properties.Resources.LabelPath;
                    txt_path.Enabled = true;
                    cmd_path.Enabled = true;
                    lbl_argument.Enabled = false;
                    txt_argument.Enabled = false;
                    // A file gets a working folder but no arguments. This is the reverse of the
                    // web type, which has arguments but no working folder.
                    lbl_workingDirectory.Enabled = true;
                    txt_workingDirectory.Enabled = true;
                    cmd_workingDirectory.Enabled = true;
                    lbl_windowStyle.Enabled = true;
                    cmb_windowStyle.Enabled = true;
                    lbl_priority.Enabled = false;
                    cmb_priority.Enabled = false;
                    txt_iconFile.Enabled = chk_iconFile.Checked;
                    cmd_iconFile.Enabled = chk_iconFile.Checked;
                    chk_showButton.Enabled = true;
                    chk_group.Enabled = true;
                    cmb_group.Enabled = chk_group.Checked;
                    chk_runas.Enabled = false;
                }
                else if (cmb_type.Text == PluginType.Startup)
                {
                    // Startupのとき
                    lbl_hotkey.Enabled = false;
                    // Disabling the hotkey does not clear it. cmd_ok_Click still checks and stores
                    // whatever key the control holds.
                    hot_key.Enabled = false;
                    chk_specialFolder.Enabled = false;
                    cmb_specialFolder.Enabled = false;
                    chk_showFolderTree.Enabled = false;
                    lbl_path.Enabled = true;
                    lbl_path.Text = Properties.Resources.LabelPath;
                    txt_path.Enabled = true;
                    cmd_path.Enabled = true;
                    lbl_argument.Enabled = true;
                    txt_argument.Enabled = true;
                    lbl_workingDirectory.Enabled = true;
                    txt_workingDirectory.Enabled = true;
                    cmd_workingDirectory.Enabled = true;
                    lbl_windowStyle.Enabled = true;
                    cmb_windowStyle.Enabled = true;
                    lbl_priority.Enabled = true;
                    cmb_priority.Enabled = true;
                    txt_iconFile.Enabled = chk_iconFile.Checked;
                    cmd_iconFile.Enabled = chk_iconFile.Checked;
                    // Startup is the only type that turns the show-button option off.
                    chk_showButton.Enabled = false;
                    chk_group.Enabled = true;
                    cmb_group.Enabled = chk_group.Checked;
                    chk_runas.Enabled = true;
                }
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// タイプの値が変更されたとき
        /// </summary>
        private void cmb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every check box and the type combo box send their changes here, so every enable rule
            // lives in setControlEnable.
            setControlEnable();
        }

        /// <summary>
        /// 特殊フォルダの指定が変更されたとき
        /// </summary>
        private void chk_specialFolder_CheckedChanged(object sender, EventArgs e)
        {
            // Only the folder type reacts to this box. For other types setControlEnable keeps both
            // the box and the list disabled.
            setControlEnable();
        }

        /// <summary>
        /// アイコンファイルの指定が変更されたとき
        /// </summary>
        private void chk_iconFile_CheckedChanged(object sender, EventArgs e)
        {
            // This reruns all rules, and the icon text box and button then follow the new check
            // state.
            setControlEnable();
        }

        /// <summary>
        /// グループの指定が変更されたとき
        /// </summary>
        private void chk_group_CheckedChanged(object sender, System.EventArgs e)
        {
            // cmb_group is enabled exactly when this box is ticked, for every entry kind and type.
            setControlEnable();
        }

        /// <summary>
        /// OKボタンが押されたとき
        /// </summary>
        private void cmd_ok_Click(object sender, EventArgs e)
        {
            // 入力チェック

            // 名前が入力されたかどうか
            if (!txt_name.ReadOnly && txt_name.Text.Length <= 0)
            {
                // Every warning uses Application.ProductName as its caption and a message from the
                // resources.
                MessageBox.Show(Properties.Resources.MsgInputName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Focus goes to the field that failed, so the user can correct it at once.
                txt_name.Focus();
                // The OK button has DialogResult.OK in the designer, so the dialog would close on
                // click. Setting None here keeps it open after a failed check. Every failed check
                // below does the same and returns before anything is written to m_pluginDetail.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // タイプが選択されたかどうか
            if (cmb_type.Enabled && cmb_type.SelectedIndex == -1)
            {
                // The type check is skipped for plugin entries, because setControlEnable disables
                // cmb_type for them.
                MessageBox.Show(Properties.Resources.MsgSelectType, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmb_type.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // 特殊フォルダが選択されたかどうか
            if (cmb_specialFolder.Enabled && cmb_specialFolder.SelectedIndex == -1)
            {
                // The list is enabled only for a non-plugin folder entry with the special-folder
                // box ticked, so only that case needs a selection.
                MessageBox.Show(Properties.Resources.MsgSelectSpecialFolder, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmb_specialFolder.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // パスまたはURLが指定されているかどうか
            if (txt_path.Enabled)
            {
                // This check is skipped when the path box is disabled, for example for a group or
                // a folder chosen from the special-folder list.
                if (txt_path.Text.Length <= 0)
                {
                    // The same empty field is reported as a missing URL for the web type and as a
                    // missing path for every other type.
                    if (cmb_type.Text != PluginType.Web)
                    {
                        // The path text is not trimmed, so a path made only of spaces passes this
                        // test and is caught by the existence checks below.
                        MessageBox.Show(Properties.Resources.MsgSetPath, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MsgSetURL, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    txt_path.Focus();
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // パスが存在するかどうか
                if (cmb_type.Text == PluginType.Folder)
                {
                    // ディレクトリのとき
                    if (!txt_path.Text.StartsWith("::", StringComparison.Ordinal) && !Directory.Exists(txt_path.Text))
                    {
                        // Directory.Exists is false for a path that names a file, so a file path
                        // is refused for the folder type. A path starting with "::" is accepted
                        // without looking on disk.
                        MessageBox.Show(Properties.Resources.MsgNoExistFolder, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt_path.Focus();
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                }
                else if (cmb_type.Text != PluginType.Web)
                {
                    // ファイルのとき
                    if (!File.Exists(txt_path.Text))
                    {
                        // File.Exists is false for a directory, so Exe, File and Startup entries
                        // must name an existing file. A web address is not checked at all.
                        MessageBox.Show(Properties.Resources.MsgNoExistFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt_path.Focus();
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                }
            }

            // アイコンファイルが存在するかどうか
            if (chk_iconFile.Checked && !txt_iconFile.Text.StartsWith("::", StringComparison.Ordinal) && !File.Exists(txt_iconFile.Text))
            {
                // This check follows only the check box, not whether the icon fields are enabled.
                // The "::" prefix is let through here too.
                MessageBox.Show(Properties.Resources.MsgNoExistIconFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_iconFile.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // プロセスの実行時の大きさが選択されたかどうか
            if (cmb_windowStyle.Enabled && cmb_windowStyle.SelectedIndex == -1)
            {
                // An empty selection can occur only when the stored value matched no item at load,
                // because the list is a fixed drop-down.
                MessageBox.Show(Properties.Resources.MsgSelectWindowStyle, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmb_windowStyle.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // プロセスの優先順位が選択されたかどうか
            if (cmb_priority.Enabled && cmb_priority.SelectedIndex == -1)
            {
                // The same holds for the priority list: without a match at load, nothing is
                // selected.
                MessageBox.Show(Properties.Resources.MsgSelectPriorityClass, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmb_priority.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // ホットキーの重複チェック
            if (hot_key.HotKey != Keys.None || chk_LWin.Checked)
            {
                // Look for another entry that already uses the same key and the same Windows-key
                // flag. An entry with this entry's own name is skipped, so re-saving an unchanged
                // hotkey is not refused as a clash with itself.
                PluginStatus item = m_pluginList.Find(delegate(PluginStatus item2)
                {
                    // This runs before Name is overwritten below, so the comparison uses the name
                    // stored before the edit. For example, renaming entry "A" to "B" still skips
                    // every entry called "A".
                    return item2.Name != m_pluginDetail.Name && item2.HotKey == hot_key.HotKey && item2.HotKeyLWin == chk_LWin.Checked;
                }
                );
                // List.Find returns null when no entry matches, and only then does the check move
                // on to the system registration.
                if (item != null)
                {
                    MessageBox.Show(Properties.Resources.MsgDuplicateHotKey, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    hot_key.Focus();
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // Any exception from these two calls is swallowed, so a failing system call does
                // not stop the entry from being saved.
                try
                {
                    // Try to register the hotkey with the system under the main form's test id, to
                    // catch clashes with other programs as well as with other entries. A return of
                    // 0 means the registration failed, and that is reported as a duplicate too. On
                    // success the test registration is removed at once, so the test id is free for
                    // the next check.
                    if (WindowsAPI.SetHotKey(form_HKLaunch.Instance.Handle, form_HKLaunch.Instance.CONST_HOTKEY_ID_TEST, hot_key.HotKey, chk_LWin.Checked) == 0)
                    {
                        // A failed registration gets the same message as a clash with another
                        // entry, because the user cannot tell the two apart.
                        MessageBox.Show(Properties.Resources.MsgDuplicateHotKey, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        hot_key.Focus();
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                    else
                    {
                        // ホットキーを解除する
                        WindowsAPI.UnsetHotKey(form_HKLaunch.Instance.Handle, form_HKLaunch.Instance.CONST_HOTKEY_ID_TEST);
                    }
                }
                catch
                {
                }
            }

            // Only a non-plugin entry takes every field. A plugin entry keeps its name,
            // description, type, special folder, path, argument and working folder, which its
            // controls do not allow editing.
            if( !m_pluginDetail.IsPlugin )
            {
                // プラグインではない時に入力項目を変更する
                m_pluginDetail.HotKey = hot_key.HotKey.ToString();
                // The key is stored as its Keys name, such as the string that Enum.Parse reads
                // back in the constructor on the next edit.
                m_pluginDetail.HotKeyLWin = chk_LWin.Checked;
                m_pluginDetail.Name = txt_name.Text;
                m_pluginDetail.Description = txt_description.Text;
                // The display text of the type is stored as it is. It must match a PluginType
                // constant for setControlEnable to choose a branch the next time.
                m_pluginDetail.Type = cmb_type.Text;
                if (cmb_specialFolder.Enabled)
                {
                    // The stored value is the key of the selected pair, which is the
                    // Environment.SpecialFolder name, not the shown title. The constructor selects
                    // by this same key.
                    m_pluginDetail.SpecialFolder = cmb_specialFolder.SelectedValue.ToString();
                }
                else
                {
                    // An empty string marks "no special folder". The constructor tests its length
                    // to decide whether the check box starts ticked.
                    m_pluginDetail.SpecialFolder = "";
                }
                m_pluginDetail.IsVisibleFolderTree = chk_showFolderTree.Checked;
                // Path, argument and working folder are saved even when disabled, so values typed
                // for an earlier type stay in the entry.
                m_pluginDetail.Path = txt_path.Text;
                m_pluginDetail.Argument = txt_argument.Text;
                m_pluginDetail.WorkingDirectory = txt_workingDirectory.Text;
                // The casts need a selected item, or SelectedValue is null and the unboxing
                // throws. For types where the combo box is disabled, the value selected in the
                // constructor from the stored entry is written back unchanged.
                m_pluginDetail.WindowStyle = (ProcessWindowStyle)cmb_windowStyle.SelectedValue;
                m_pluginDetail.Priority = (ProcessPriorityClass)cmb_priority.SelectedValue;
                if (chk_iconFile.Checked)
                {
                    m_pluginDetail.IconFile = txt_iconFile.Text;
                }
                else
                {
                    m_pluginDetail.IconFile = "";
                }
                m_pluginDetail.Enable = chk_enable.Checked;
                m_pluginDetail.IsShowButton = chk_showButton.Checked;

                // グループの項目
                if (chk_group.Checked)
                {
                    // With the box ticked but no group chosen, cmb_group.Text is empty. The entry
                    // then stores no group, and the dialog reopens with the box unticked.
                    m_pluginDetail.GroupName = cmb_group.Text;
                }
                else
                {
                    m_pluginDetail.GroupName = "";
                }
                // Non-plugin entries end here. Control returns with DialogResult still OK, so the
                // form closes after the click.
                m_pluginDetail.RunAS = chk_runas.Checked;
            }
            else
            {
                // プラグインのとき
                m_pluginDetail.HotKey = hot_key.HotKey.ToString();
                // Plugin entries get only the settings that setControlEnable leaves editable for
                // them. Their name, type and target fields in the object stay as loaded.
                m_pluginDetail.HotKeyLWin = chk_LWin.Checked;
                // A disabled combo box still holds the value selected at load, so the cast gets
                // that value back unchanged.
                m_pluginDetail.WindowStyle = (ProcessWindowStyle)cmb_windowStyle.SelectedValue;
                m_pluginDetail.Priority = (ProcessPriorityClass)cmb_priority.SelectedValue;
                if (chk_iconFile.Checked)
                {
                    m_pluginDetail.IconFile = txt_iconFile.Text;
                }
                else
                {
                    m_pluginDetail.IconFile = "";
                }
                m_pluginDetail.Enable = chk_enable.Checked;
                m_pluginDetail.IsShowButton = chk_showButton.Checked;

                // グループの項目
                if (chk_group.Checked)
                {
                    m_pluginDetail.GroupName = cmb_group.Text;
                }
                else
                {
                    m_pluginDetail.GroupName = "";
                }
                // chk_runas is disabled for plugins, so this writes back the value loaded in the
                // constructor.
                m_pluginDetail.RunAS = chk_runas.Checked;
            }
        }

        /// <summary>
        /// パス参照ボタンが押されたとき
        /// </summary>
        private void cmd_path_Click(object sender, EventArgs e)
        {
            // The folder type browses with folderBrowserDialog. Every other type uses
            // openFileDialog, including Web, although its button is disabled.
            if (cmb_type.Text == PluginType.Folder)
            {
                // ディレクトリの参照の時
                if (txt_path.Text.Length > 0)
                {
                    // An existing path preselects that folder in the browser. An empty path leaves
                    // the dialog's last selection.
                    folderBrowserDialog.SelectedPath = txt_path.Text;
                }

                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // After a folder is chosen, the name is replaced by the product name the main
                    // form reads for that path, even if the user had already typed a name.
                    txt_path.Text = folderBrowserDialog.SelectedPath;
                    // プラグインの名前に、プラグインの名前を設定する
                    txt_name.Text = form_HKLaunch.Instance.getFileProductName(txt_path.Text);
                    // The description is filled in only when a name was found. An empty name
                    // leaves the old description in place.
                    if (txt_name.Text.Length > 0)
                    {
                        txt_description.Text = String.Format(Properties.Resources.PluginDescription, txt_name.Text);
                    }
                }
            }
            else
            {
                // ファイルの参照の時
                if (txt_path.Text.Length > 0)
                {
                    // Path.GetDirectoryName and GetFileName throw on malformed text. The dialog
                    // then opens with its previous folder and file name.
                    try
                    {
                        // For example, "C:\Tools\app.exe" opens the dialog in "C:\Tools" with
                        // "app.exe" already entered as the file name.
                        openFileDialog.InitialDirectory = Path.GetDirectoryName(txt_path.Text);
                        openFileDialog.FileName = Path.GetFileName(txt_path.Text);
                    }
                    catch { }
                }

                // ダイアログを表示する
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // After a file is chosen, the name is overwritten from the file's product
                    // name. Then, when the working folder is enabled, the folder is set to the
                    // file's folder, so "C:\Tools\app.exe" gives "C:\Tools".
                    txt_path.Text = openFileDialog.FileName;

                    // プラグインの名前に、プラグインの名前を設定する
                    txt_name.Text = form_HKLaunch.Instance.getFileProductName(txt_path.Text);
                    // Unlike txt_name_Leave, this replaces any description that is already there.
                    if (txt_name.Text.Length > 0)
                    {
                        txt_description.Text = String.Format(Properties.Resources.PluginDescription, txt_name.Text);
                    }

                    // 作業ディレクトリを設定する
                    if (txt_workingDirectory.Enabled)
                    {
                        // 作業ディレクトリが有効の時
                        txt_workingDirectory.Text = Path.GetDirectoryName(txt_path.Text);
                    }
                }
            }
        }

        /// <summary>
        /// 作業ディレクトリ参照ボタンが押されたとき
        /// </summary>
        private void cmd_workingDirectory_Click(object sender, EventArgs e)
        {
            // An existing working folder preselects that folder. Otherwise the browser opens at
            // the folder it showed last.
            if (txt_workingDirectory.Text.Length > 0)
            {
                folderBrowserDialog.SelectedPath = txt_workingDirectory.Text;
            }

            // This shares folderBrowserDialog with the folder path browse, so each browse starts
            // where the other one left off.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // A cancelled dialog leaves the text box unchanged.
                txt_workingDirectory.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// アイコンファイルの参照ボタンが押されたとき
        /// </summary>
        private void cmd_iconFile_Click(object sender, EventArgs e)
        {
            // This shares openFileDialog with the path browse, so the last folder and file name
            // set by either one carry over to the other.
            if (txt_iconFile.Text.Length > 0)
            {
                try
                {
                    // A malformed icon path is ignored here, and the dialog opens where it was
                    // last left.
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(txt_iconFile.Text);
                    openFileDialog.FileName = Path.GetFileName(txt_iconFile.Text);
                }
                catch { }
            }

            // A cancelled dialog leaves the icon path unchanged.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file is not checked here. cmd_ok_Click checks that it exists only if
                // the icon box is ticked.
                txt_iconFile.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 名前から離れたとき
        /// </summary>
        private void txt_name_Leave(object sender, EventArgs e)
        {
            // A default description is filled in only while the description is empty, so text the
            // user typed is never overwritten. A group uses its bare name. Other types use the
            // PluginDescription format with the name.
            if (txt_name.Text.Length > 0 && txt_description.Text.Length <= 0)
            {
                // For example, a group named "Tools" gets the description "Tools". An Exe named
                // "Tools" gets PluginDescription formatted with "Tools".
                if (cmb_type.Text == PluginType.Group)
                {
                    txt_description.Text = txt_name.Text;
                }
                else
                {
                    txt_description.Text = String.Format(Properties.Resources.PluginDescription, txt_name.Text);
                }
            }
        }

        /// <summary>
        /// 特殊フォルダから離れたとき
        /// </summary>
        private void cmb_specialFolder_Leave(object sender, EventArgs e)
        {
            // Leaving the list with a folder selected always replaces the name with the folder's
            // title.
            if (cmb_specialFolder.SelectedIndex != -1)
            {
                // cmb_specialFolder.Text is the shown title, not the enum name, so the entry is
                // named after what the user saw in the list.
                txt_name.Text = cmb_specialFolder.Text;
                // A folder listed under its enum name gets that name here, because its title and
                // Key are the same string.
                if (txt_name.Text.Length > 0)
                {
                    txt_description.Text = String.Format(Properties.Resources.PluginDescription, txt_name.Text);
                }
            }
        }

        /// <summary>
        /// パスから離れたとき
        /// </summary>
        private void txt_path_Leave(object sender, EventArgs e)
        {
            // An empty path changes nothing, so leaving the box blank keeps the name, description
            // and working folder as they are.
            if (txt_path.Text.Length > 0) {

                try
                {
                    // Unlike the browse button, leaving the path box keeps a name that is already
                    // entered, and fills one in only when the name is empty.
                    if (txt_name.Text.Length <= 0 )
                    {
                        // The main form reads the product name from the path. An exception from
                        // that call leaves the handler through the catch below.
                        txt_name.Text = form_HKLaunch.Instance.getFileProductName(txt_path.Text);
                    }

                    // The description is filled in only while it is empty. If a name could not be
                    // found, it stays empty.
                    if (txt_description.Text.Length <= 0 && txt_name.Text.Length > 0)
                    {
                        txt_description.Text = String.Format(Properties.Resources.PluginDescription, txt_name.Text);
                    }
                }
                catch {
                    // If reading the product name throws, the working folder is not filled in
                    // either.
                    return;
                }

                // The working folder is filled in only for the types that enable it: Exe, File and
                // Startup, never Web, Folder or Group.
                if (txt_workingDirectory.Enabled)
                {
                    // A working folder the user already entered is kept. Only an empty one is
                    // derived from the path.
                    if (txt_workingDirectory.Text.Length <= 0)
                    {
                        // 作業ディレクトリが未指定のとき
                        try
                        {
                            // For example, "C:\Tools\app.exe" gives "C:\Tools".
                            txt_workingDirectory.Text = Path.GetDirectoryName(txt_path.Text);
                        }
                        catch
                        {
                            // Text that is not a valid path leaves the working folder empty rather
                            // than raising an error.
                            txt_workingDirectory.Text = "";
                        }
                    }
                }
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls are disposed by
            // the base form through its Controls collection.
            if(disposing)
            {
                // The base form's Controls collection disposes the child controls. This class has
                // only the components container to dispose on its own.
                if(components != null)
                {
                    // Nothing is disposed when disposing is false, which is the finalizer path,
                    // because managed objects may already be gone then.
                    components.Dispose();
                }
            }
            // The base form has to finish its own disposal. This call comes last so the container
            // is released first.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmd_iconFile = new System.Windows.Forms.Button();
            this.cmd_cancel = new System.Windows.Forms.Button();
            this.cmd_ok = new System.Windows.Forms.Button();
            this.cmb_windowStyle = new System.Windows.Forms.ComboBox();
            this.lbl_windowStyle = new System.Windows.Forms.Label();
            this.cmd_workingDirectory = new System.Windows.Forms.Button();
            this.txt_workingDirectory = new System.Windows.Forms.TextBox();
            this.txt_iconFile = new System.Windows.Forms.TextBox();
            this.chk_iconFile = new System.Windows.Forms.CheckBox();
            this.chk_showButton = new System.Windows.Forms.CheckBox();
            this.chk_enable = new System.Windows.Forms.CheckBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.lbl_workingDirectory = new System.Windows.Forms.Label();
            this.txt_argument = new System.Windows.Forms.TextBox();
            this.lbl_argument = new System.Windows.Forms.Label();
            this.cmd_path = new System.Windows.Forms.Button();
            this.txt_path = new System.Windows.Forms.TextBox();
            this.lbl_path = new System.Windows.Forms.Label();
            this.chk_showFolderTree = new System.Windows.Forms.CheckBox();
            this.cmb_specialFolder = new System.Windows.Forms.ComboBox();
            this.chk_specialFolder = new System.Windows.Forms.CheckBox();
            this.cmb_type = new System.Windows.Forms.ComboBox();
            this.lbl_type = new System.Windows.Forms.Label();
            this.txt_description = new System.Windows.Forms.TextBox();
            this.lbl_description = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_hotkey = new System.Windows.Forms.Label();
            this.hot_key = new HotkeyControl();
            this.chk_group = new System.Windows.Forms.CheckBox();
            this.cmb_group = new System.Windows.Forms.ComboBox();
            this.lbl_priority = new System.Windows.Forms.Label();
            this.cmb_priority = new System.Windows.Forms.ComboBox();
            this.chk_LWin = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_runas = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmd_iconFile
            // 
            this.cmd_iconFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_iconFile.Location = new System.Drawing.Point(420, 306);
            this.cmd_iconFile.Name = "cmd_iconFile";
            this.cmd_iconFile.Size = new System.Drawing.Size(60, 20);
            this.cmd_iconFile.TabIndex = 28;
            this.cmd_iconFile.Text = "参照(&C)";
            this.cmd_iconFile.UseVisualStyleBackColor = true;
            this.cmd_iconFile.Click += new System.EventHandler(this.cmd_iconFile_Click);
            // 
            // cmd_cancel
            // 
            this.cmd_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_cancel.Location = new System.Drawing.Point(405, 407);
            this.cmd_cancel.Name = "cmd_cancel";
            this.cmd_cancel.Size = new System.Drawing.Size(75, 23);
            this.cmd_cancel.TabIndex = 34;
            this.cmd_cancel.Text = "キャンセル";
            this.cmd_cancel.UseVisualStyleBackColor = true;
            // 
            // cmd_ok
            // 
            this.cmd_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_ok.Location = new System.Drawing.Point(324, 407);
            this.cmd_ok.Name = "cmd_ok";
            this.cmd_ok.Size = new System.Drawing.Size(75, 23);
            this.cmd_ok.TabIndex = 33;
            this.cmd_ok.Text = "OK";
            this.cmd_ok.UseVisualStyleBackColor = true;
            this.cmd_ok.Click += new System.EventHandler(this.cmd_ok_Click);
            // 
            // cmb_windowStyle
            // 
            this.cmb_windowStyle.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cmb_windowStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_windowStyle.FormattingEnabled = true;
            this.cmb_windowStyle.Location = new System.Drawing.Point(136, 232);
            this.cmb_windowStyle.Name = "cmb_windowStyle";
            this.cmb_windowStyle.Size = new System.Drawing.Size(344, 20);
            this.cmb_windowStyle.TabIndex = 22;
            // 
            // lbl_windowStyle
            // 
            this.lbl_windowStyle.AutoSize = true;
            this.lbl_windowStyle.Location = new System.Drawing.Point(12, 235);
            this.lbl_windowStyle.Name = "lbl_windowStyle";
            this.lbl_windowStyle.Size = new System.Drawing.Size(97, 12);
            this.lbl_windowStyle.TabIndex = 21;
            this.lbl_windowStyle.Text = "実行時の大きさ(&Y):";
            // 
            // cmd_workingDirectory
            // 
            this.cmd_workingDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_workingDirectory.Location = new System.Drawing.Point(420, 207);
            this.cmd_workingDirectory.Name = "cmd_workingDirectory";
            this.cmd_workingDirectory.Size = new System.Drawing.Size(60, 20);
            this.cmd_workingDirectory.TabIndex = 20;
            this.cmd_workingDirectory.Text = "参照(&O)";
            this.cmd_workingDirectory.UseVisualStyleBackColor = true;
            this.cmd_workingDirectory.Click += new System.EventHandler(this.cmd_workingDirectory_Click);
            // 
            // txt_workingDirectory
            // 
            this.txt_workingDirectory.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txt_workingDirectory.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_workingDirectory.Location = new System.Drawing.Point(136, 207);
            this.txt_workingDirectory.Name = "txt_workingDirectory";
            this.txt_workingDirectory.Size = new System.Drawing.Size(278, 19);
            this.txt_workingDirectory.TabIndex = 19;
            // 
            // txt_iconFile
            // 
            this.txt_iconFile.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txt_iconFile.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_iconFile.Location = new System.Drawing.Point(136, 306);
            this.txt_iconFile.Name = "txt_iconFile";
            this.txt_iconFile.Size = new System.Drawing.Size(278, 19);
            this.txt_iconFile.TabIndex = 27;
            // 
            // chk_iconFile
            // 
            this.chk_iconFile.AutoSize = true;
            this.chk_iconFile.Location = new System.Drawing.Point(12, 308);
            this.chk_iconFile.Name = "chk_iconFile";
            this.chk_iconFile.Size = new System.Drawing.Size(106, 16);
            this.chk_iconFile.TabIndex = 26;
            this.chk_iconFile.Text = "アイコンファイル(&I):";
            this.chk_iconFile.UseVisualStyleBackColor = true;
            this.chk_iconFile.CheckedChanged += new System.EventHandler(this.chk_iconFile_CheckedChanged);
            // 
            // chk_showButton
            // 
            this.chk_showButton.AutoSize = true;
            this.chk_showButton.Location = new System.Drawing.Point(12, 352);
            this.chk_showButton.Name = "chk_showButton";
            this.chk_showButton.Size = new System.Drawing.Size(119, 16);
            this.chk_showButton.TabIndex = 30;
            this.chk_showButton.Text = "ボタンを表示する(&U)";
            this.chk_showButton.UseVisualStyleBackColor = true;
            // 
            // chk_enable
            // 
            this.chk_enable.AutoSize = true;
            this.chk_enable.Location = new System.Drawing.Point(12, 330);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = new System.Drawing.Size(63, 16);
            this.chk_enable.TabIndex = 29;
            this.chk_enable.Text = "有効(&E)";
            this.chk_enable.UseVisualStyleBackColor = true;
            // 
            // lbl_workingDirectory
            // 
            this.lbl_workingDirectory.AutoSize = true;
            this.lbl_workingDirectory.Location = new System.Drawing.Point(12, 210);
            this.lbl_workingDirectory.Name = "lbl_workingDirectory";
            this.lbl_workingDirectory.Size = new System.Drawing.Size(95, 12);
            this.lbl_workingDirectory.TabIndex = 18;
            this.lbl_workingDirectory.Text = "作業ディレクトリ(&K):";
            // 
            // txt_argument
            // 
            this.txt_argument.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txt_argument.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_argument.Location = new System.Drawing.Point(86, 182);
            this.txt_argument.Name = "txt_argument";
            this.txt_argument.Size = new System.Drawing.Size(394, 19);
            this.txt_argument.TabIndex = 17;
            // 
            // lbl_argument
            // 
            this.lbl_argument.AutoSize = true;
            this.lbl_argument.Location = new System.Drawing.Point(12, 185);
            this.lbl_argument.Name = "lbl_argument";
            this.lbl_argument.Size = new System.Drawing.Size(47, 12);
            this.lbl_argument.TabIndex = 16;
            this.lbl_argument.Text = "引数(&A):";
            // 
            // cmd_path
            // 
            this.cmd_path.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_path.Location = new System.Drawing.Point(420, 157);
            this.cmd_path.Name = "cmd_path";
            this.cmd_path.Size = new System.Drawing.Size(60, 20);
            this.cmd_path.TabIndex = 15;
            this.cmd_path.Text = "参照(&B)";
            this.cmd_path.UseVisualStyleBackColor = true;
            this.cmd_path.Click += new System.EventHandler(this.cmd_path_Click);
            // 
            // txt_path
            // 
            this.txt_path.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txt_path.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_path.Location = new System.Drawing.Point(86, 157);
            this.txt_path.Name = "txt_path";
            this.txt_path.Size = new System.Drawing.Size(328, 19);
            this.txt_path.TabIndex = 14;
            this.txt_path.Leave += new System.EventHandler(this.txt_path_Leave);
            // 
            // lbl_path
            // 
            this.lbl_path.AutoSize = true;
            this.lbl_path.Location = new System.Drawing.Point(12, 160);
            this.lbl_path.Name = "lbl_path";
            this.lbl_path.Size = new System.Drawing.Size(41, 12);
            this.lbl_path.TabIndex = 13;
            this.lbl_path.Text = "パス(&P):";
            // 
            // chk_showFolderTree
            // 
            this.chk_showFolderTree.AutoSize = true;
            this.chk_showFolderTree.Location = new System.Drawing.Point(86, 135);
            this.chk_showFolderTree.Name = "chk_showFolderTree";
            this.chk_showFolderTree.Size = new System.Drawing.Size(152, 16);
            this.chk_showFolderTree.TabIndex = 12;
            this.chk_showFolderTree.Text = "フォルダツリーを表示する(&F)";
            this.chk_showFolderTree.UseVisualStyleBackColor = true;
            // 
            // cmb_specialFolder
            // 
            this.cmb_specialFolder.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cmb_specialFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_specialFolder.FormattingEnabled = true;
            this.cmb_specialFolder.Location = new System.Drawing.Point(190, 111);
            this.cmb_specialFolder.Name = "cmb_specialFolder";
            this.cmb_specialFolder.Size = new System.Drawing.Size(290, 20);
            this.cmb_specialFolder.TabIndex = 11;
            this.cmb_specialFolder.Leave += new System.EventHandler(this.cmb_specialFolder_Leave);
            // 
            // chk_specialFolder
            // 
            this.chk_specialFolder.AutoSize = true;
            this.chk_specialFolder.Location = new System.Drawing.Point(86, 113);
            this.chk_specialFolder.Name = "chk_specialFolder";
            this.chk_specialFolder.Size = new System.Drawing.Size(98, 16);
            this.chk_specialFolder.TabIndex = 10;
            this.chk_specialFolder.Text = "特殊フォルダ(&S)";
            this.chk_specialFolder.UseVisualStyleBackColor = true;
            this.chk_specialFolder.CheckedChanged += new System.EventHandler(this.chk_specialFolder_CheckedChanged);
            // 
            // cmb_type
            // 
            this.cmb_type.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cmb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_type.FormattingEnabled = true;
            this.cmb_type.Location = new System.Drawing.Point(86, 87);
            this.cmb_type.Name = "cmb_type";
            this.cmb_type.Size = new System.Drawing.Size(394, 20);
            this.cmb_type.TabIndex = 9;
            this.cmb_type.SelectedIndexChanged += new System.EventHandler(this.cmb_type_SelectedIndexChanged);
            // 
            // lbl_type
            // 
            this.lbl_type.AutoSize = true;
            this.lbl_type.Location = new System.Drawing.Point(12, 90);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.Size = new System.Drawing.Size(48, 12);
            this.lbl_type.TabIndex = 8;
            this.lbl_type.Text = "タイプ(&T):";
            // 
            // txt_description
            // 
            this.txt_description.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txt_description.Location = new System.Drawing.Point(86, 62);
            this.txt_description.Name = "txt_description";
            this.txt_description.Size = new System.Drawing.Size(394, 19);
            this.txt_description.TabIndex = 7;
            // 
            // lbl_description
            // 
            this.lbl_description.AutoSize = true;
            this.lbl_description.Location = new System.Drawing.Point(12, 65);
            this.lbl_description.Name = "lbl_description";
            this.lbl_description.Size = new System.Drawing.Size(47, 12);
            this.lbl_description.TabIndex = 6;
            this.lbl_description.Text = "説明(&D):";
            // 
            // txt_name
            // 
            this.txt_name.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txt_name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txt_name.Location = new System.Drawing.Point(86, 37);
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(394, 19);
            this.txt_name.TabIndex = 5;
            this.txt_name.Leave += new System.EventHandler(this.txt_name_Leave);
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(12, 40);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(47, 12);
            this.lbl_name.TabIndex = 4;
            this.lbl_name.Text = "名前(&N):";
            // 
            // lbl_hotkey
            // 
            this.lbl_hotkey.AutoSize = true;
            this.lbl_hotkey.Location = new System.Drawing.Point(12, 15);
            this.lbl_hotkey.Name = "lbl_hotkey";
            this.lbl_hotkey.Size = new System.Drawing.Size(68, 12);
            this.lbl_hotkey.TabIndex = 0;
            this.lbl_hotkey.Text = "ホットキー(&H):";
            // 
            // hot_key
            // 
            this.hot_key.HotKey = System.Windows.Forms.Keys.None;
            this.hot_key.Location = new System.Drawing.Point(86, 12);
            this.hot_key.Name = "hot_key";
            this.hot_key.Size = new System.Drawing.Size(150, 19);
            this.hot_key.TabIndex = 1;
            // 
            // chk_group
            // 
            this.chk_group.AutoSize = true;
            this.chk_group.Location = new System.Drawing.Point(12, 376);
            this.chk_group.Name = "chk_group";
            this.chk_group.Size = new System.Drawing.Size(80, 16);
            this.chk_group.TabIndex = 31;
            this.chk_group.Text = "グループ(&G):";
            this.chk_group.UseVisualStyleBackColor = true;
            this.chk_group.CheckedChanged += new System.EventHandler(this.chk_group_CheckedChanged);
            // 
            // cmb_group
            // 
            this.cmb_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_group.FormattingEnabled = true;
            this.cmb_group.Location = new System.Drawing.Point(98, 374);
            this.cmb_group.Name = "cmb_group";
            this.cmb_group.Size = new System.Drawing.Size(382, 20);
            this.cmb_group.TabIndex = 32;
            // 
            // lbl_priority
            // 
            this.lbl_priority.AutoSize = true;
            this.lbl_priority.Location = new System.Drawing.Point(12, 283);
            this.lbl_priority.Name = "lbl_priority";
            this.lbl_priority.Size = new System.Drawing.Size(118, 12);
            this.lbl_priority.TabIndex = 24;
            this.lbl_priority.Text = "プロセスの優先順位(&R):";
            // 
            // cmb_priority
            // 
            this.cmb_priority.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cmb_priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_priority.FormattingEnabled = true;
            this.cmb_priority.Location = new System.Drawing.Point(136, 280);
            this.cmb_priority.Name = "cmb_priority";
            this.cmb_priority.Size = new System.Drawing.Size(344, 20);
            this.cmb_priority.TabIndex = 25;
            // 
            // chk_LWin
            // 
            this.chk_LWin.AutoSize = true;
            this.chk_LWin.Location = new System.Drawing.Point(259, 14);
            this.chk_LWin.Name = "chk_LWin";
            this.chk_LWin.Size = new System.Drawing.Size(88, 16);
            this.chk_LWin.TabIndex = 3;
            this.chk_LWin.Text = "&Windowsキー";
            this.chk_LWin.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(242, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "+";
            // 
            // chk_runas
            // 
            this.chk_runas.AutoSize = true;
            this.chk_runas.Location = new System.Drawing.Point(14, 258);
            this.chk_runas.Name = "chk_runas";
            this.chk_runas.Size = new System.Drawing.Size(154, 16);
            this.chk_runas.TabIndex = 23;
            this.chk_runas.Text = "管理者権限で実行する(&M)";
            this.chk_runas.UseVisualStyleBackColor = true;
            // 
            // form_edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmd_cancel;
            this.ClientSize = new System.Drawing.Size(492, 442);
            this.Controls.Add(this.chk_runas);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chk_LWin);
            this.Controls.Add(this.cmb_priority);
            this.Controls.Add(this.lbl_priority);
            this.Controls.Add(this.cmb_group);
            this.Controls.Add(this.chk_group);
            this.Controls.Add(this.hot_key);
            this.Controls.Add(this.lbl_hotkey);
            this.Controls.Add(this.cmd_iconFile);
            this.Controls.Add(this.cmd_cancel);
            this.Controls.Add(this.cmd_ok);
            this.Controls.Add(this.cmb_windowStyle);
            this.Controls.Add(this.lbl_windowStyle);
            this.Controls.Add(this.cmd_workingDirectory);
            this.Controls.Add(this.txt_workingDirectory);
            this.Controls.Add(this.txt_iconFile);
            this.Controls.Add(this.chk_iconFile);
            this.Controls.Add(this.chk_showButton);
            this.Controls.Add(this.chk_enable);
            this.Controls.Add(this.lbl_workingDirectory);
            this.Controls.Add(this.txt_argument);
            this.Controls.Add(this.lbl_argument);
            this.Controls.Add(this.cmd_path);
            this.Controls.Add(this.txt_path);
            this.Controls.Add(this.lbl_path);
            this.Controls.Add(this.chk_showFolderTree);
            this.Controls.Add(this.cmb_specialFolder);
            this.Controls.Add(this.chk_specialFolder);
            this.Controls.Add(this.cmb_type);
            this.Controls.Add(this.lbl_type);
            this.Controls.Add(this.txt_description);
            this.Controls.Add(this.lbl_description);
            this.Controls.Add(this.txt_name);
            this.Controls.Add(this.lbl_name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_edit";
            this.SaveWindowLocation = true;
            this.Text = "編集";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
