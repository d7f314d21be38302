/*
 * Application settings held as plain read/write properties for XML serialization, with their
 * defaults set in the field initializers. Each of the three hotkeys is stored as a Keys name in a
 * string, together with its own flag for the left Windows key. CopyTo copies all fourteen
 * properties onto another instance.
 */
using System;
using System.Windows.Forms;

namespace HKLaunch {
    /// <summary>
    /// HKLaunch.xml に保存する設定。ホットキーは Keys の名前で持ちます。
    /// </summary>
    public class Setting {
        #region フィールド
        private string m_pluginFolder = "";
        private bool m_showCommandButton = false;
        private bool m_topMostCommandButton = true;
        private double m_deactivateOpacity = 0.5;
        private bool m_smallIconCommandButton = true;
        private FlowDirection m_flowDirectionCommandButton = FlowDirection.LeftToRight;
        private int m_balloonTimeOut = 10000;
        /// <summary>
        /// Keys.None.ToString() gives "None", so an unset hotkey is stored as that string and
        /// parses back to Keys.None.
        /// </summary>
        private string m_popupMenuHotKey = Keys.None.ToString();
        private bool m_popupMenuHotKeyLWin = false;
        private string m_menuHotKey = Keys.None.ToString();
        private bool m_menuHotKeyLWin = false;
        private string m_toggleHotKey = Keys.None.ToString();
        private bool m_toggleHotKeyLWin = false;
        private bool m_showTaskTrayIcon = true;
        #endregion

        #region プロパティ
        public string PluginFolder {
            get { return m_pluginFolder; }
            set { m_pluginFolder = value; }
        }
        public bool ShowCommandButton {
            get { return m_showCommandButton; }
            set { m_showCommandButton = value; }
        }
        public bool TopMostCommandButton {
            get { return m_topMostCommandButton; }
            set { m_topMostCommandButton = value; }
        }
        public double DeactivateOpacity {
            get { return m_deactivateOpacity; }
            set { m_deactivateOpacity = value; }
        }
        public bool SmallIconCommandButton {
            get { return m_smallIconCommandButton; }
            set { m_smallIconCommandButton = value; }
        }
        public FlowDirection FlowDirectionCommandButton {
            get { return m_flowDirectionCommandButton; }
            set { m_flowDirectionCommandButton = value; }
        }
        public int BalloonTimeOut {
            get { return m_balloonTimeOut; }
            set { m_balloonTimeOut = value; }
        }
        /// <summary>
        /// Kept as a string, so the XML holds a readable name such as "A, Control"; it has to be
        /// parsed into Keys before it can be used as a key value.
        /// </summary>
        public string PopupMenuHotKey {
            get { return m_popupMenuHotKey; }
            set { m_popupMenuHotKey = value; }
        }
        /// <summary>
        /// Keys has no modifier bit for the Windows key, so the left Windows key is kept as a
        /// separate flag next to the key string.
        /// </summary>
        public bool PopupMenuHotKeyLWin {
            get { return m_popupMenuHotKeyLWin; }
            set { m_popupMenuHotKeyLWin = value; }
        }
        public string MenuHotKey {
            get { return m_menuHotKey; }
            set { m_menuHotKey = value; }
        }
        public bool MenuHotKeyLWin {
            get { return m_menuHotKeyLWin; }
            set { m_menuHotKeyLWin = value; }
        }
        public string ToggleHotKey {
            get { return m_toggleHotKey; }
            set { m_toggleHotKey = value; }
        }
        public bool ToggleHotKeyLWin {
            get { return m_toggleHotKeyLWin; }
            set { m_toggleHotKeyLWin = value; }
        }
        public bool ShowTaskTrayIcon {
            get { return m_showTaskTrayIcon; }
            set { m_showTaskTrayIcon = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 設定内容を別の設定へ写します。
        /// </summary>
        /// <param name="target">写し先</param>
        public void CopyTo(Setting target) {
            target.PluginFolder = PluginFolder;
            target.ShowCommandButton = ShowCommandButton;
            target.TopMostCommandButton = TopMostCommandButton;
            target.DeactivateOpacity = DeactivateOpacity;
            target.SmallIconCommandButton = SmallIconCommandButton;
            target.FlowDirectionCommandButton = FlowDirectionCommandButton;
            target.BalloonTimeOut = BalloonTimeOut;
            target.PopupMenuHotKey = PopupMenuHotKey;
            target.PopupMenuHotKeyLWin = PopupMenuHotKeyLWin;
            target.MenuHotKey = MenuHotKey;
            target.MenuHotKeyLWin = MenuHotKeyLWin;
            target.ToggleHotKey = ToggleHotKey;
            target.ToggleHotKeyLWin = ToggleHotKeyLWin;
            target.ShowTaskTrayIcon = ShowTaskTrayIcon;
        }
        #endregion
    }
}
