/*
 * Options dialog that edits a private Setting instance, which the caller reads back through
 * OptionSetting. The constructor fills m_setting from the caller's setting with CopyTo and binds
 * the flow-direction combo box. On Load, setToForm pushes the values into the controls. The OK
 * click rejects clashing hotkeys and otherwise writes the controls back with setFromForm. Cancel
 * never calls setFromForm, so m_setting keeps the values it had when the dialog opened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HKPlugin;

namespace HKLaunch
{
    public partial class form_option : form_base
    {
        #region コンストラクタ

        // 設定内容（コピー）
        private Setting m_setting;

        /// <summary>
        /// Data source for cmb_flowDirection; each entry pairs a FlowDirection with its display
        /// text from the resources.
        /// </summary>
        private List<KeyValuePair<FlowDirection, string>> m_flowDirectionList = new List<KeyValuePair<FlowDirection, string>>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setting">設定内容</param>
        public form_option(Setting setting)
        {
            // Must come first so that cmb_flowDirection exists before it is bound below.
            InitializeComponent();

            // The dialog works on its own Setting object rather than on the argument, so edits
            // only reach the caller through OptionSetting.
            m_setting = new Setting();
            setting.CopyTo(m_setting);

            m_flowDirectionList.Add(new KeyValuePair<FlowDirection, string>(FlowDirection.LeftToRight, Properties.Resources.FlowDirectionLeftToRight));
            m_flowDirectionList.Add(new KeyValuePair<FlowDirection, string>(FlowDirection.TopDown, Properties.Resources.FlowDirectionTopDown));
            m_flowDirectionList.Add(new KeyValuePair<FlowDirection, string>(FlowDirection.RightToLeft, Properties.Resources.FlowDirectionRightToLeft));
            m_flowDirectionList.Add(new KeyValuePair<FlowDirection, string>(FlowDirection.BottomUp, Properties.Resources.FlowDirectionBottomUp));

            // With Value as the display member and Key as the value member, SelectedValue reads
            // and writes the FlowDirection itself.
            cmb_flowDirection.DataSource = m_flowDirectionList;
            cmb_flowDirection.DisplayMember = "value";
            cmb_flowDirection.ValueMember = "key";
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 設定内容を取得
        /// </summary>
        public Setting OptionSetting
        {
            // Holds the edited values only after a successful OK; otherwise it holds the values
            // filled in by the constructor.
            get { return m_setting; }
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 設定内容をフォームにセットする
        /// </summary>
        private void setToForm()
        {
            // ボタンを表示する
            chk_showButton.Checked = m_setting.ShowCommandButton;
            // Set explicitly, because CheckedChanged fires only when Checked actually changes; if
            // the box is already unchecked, the handler would not disable the group.
            grp_button.Enabled = m_setting.ShowCommandButton;

            // 常に手前に表示する
            chk_topMost.Checked = m_setting.TopMostCommandButton;

            // 不透明度
            num_opacity.Value = (decimal)(m_setting.DeactivateOpacity * 100d);

            // アイコンサイズ
            if (m_setting.SmallIconCommandButton)
            {
                // The radio pair is set both ways by hand, so exactly one is checked in either
                // case.
                rad_smallIcon.Checked = true;
                rad_largeIcon.Checked = false;
            }
            else
            {
                rad_smallIcon.Checked = false;
                rad_largeIcon.Checked = true;
            }

            // ボタンの並び順
            cmb_flowDirection.SelectedValue = m_setting.FlowDirectionCommandButton;

            // 機能一覧の表示用ショートカットキー
            key_popupMenuHotKey.HotKey = (Keys)Enum.Parse(typeof(Keys), m_setting.PopupMenuHotKey);
            // Each hotkey is a Keys name string parsed above plus a separate Windows-key flag; the
            // string has to parse as Keys, as the ToString output saved by setFromForm does.
            chk_popupMenuHotKeyLWin.Checked = m_setting.PopupMenuHotKeyLWin;

            // ボタンフォームの表示用ショートカットキー
            key_menuHotKey.HotKey = (Keys)Enum.Parse(typeof(Keys), m_setting.MenuHotKey);
            chk_menuHotKeyLWin.Checked = m_setting.MenuHotKeyLWin;

            // ショートカットキーを無効/有効の切り替えキー
            key_toggleHotKey.HotKey = (Keys)Enum.Parse(typeof(Keys), m_setting.ToggleHotKey);
            chk_toggleHotKeyLWin.Checked = m_setting.ToggleHotKeyLWin;

            // タスクトレイにアイコンを表示する
            chk_showTaskTrayIcon.Checked = m_setting.ShowTaskTrayIcon;

            // プラグインフォルダ
            txt_pluginFolder.Text = m_setting.PluginFolder;
            // The browse dialog starts at the current plugin folder.
            folderBrowserDialog.SelectedPath = m_setting.PluginFolder;

        }


        /// <summary>
        /// フォームの設定内容をセットする
        /// </summary>
        private void setFromForm()
        {
            // ボタンを表示する
            m_setting.ShowCommandButton = chk_showButton.Checked;

            // 常に手前に表示する
            m_setting.TopMostCommandButton = chk_topMost.Checked;

            // 不透明度
            m_setting.DeactivateOpacity = (double)(num_opacity.Value * 0.01M);

            // アイコンサイズ
            m_setting.SmallIconCommandButton = rad_smallIcon.Checked;

            // ボタンの並び順
            m_setting.FlowDirectionCommandButton = (FlowDirection)cmb_flowDirection.SelectedValue;

            // 機能一覧の表示用ショートカットキー
            m_setting.PopupMenuHotKey = key_popupMenuHotKey.HotKey.ToString();
            // Keys.ToString writes modifier combinations as comma lists, for example "A, Control",
            // which Enum.Parse in setToForm reads back.
            m_setting.PopupMenuHotKeyLWin = chk_popupMenuHotKeyLWin.Checked;

            // ボタンフォームの表示用ショートカットキー
            m_setting.MenuHotKey = key_menuHotKey.HotKey.ToString();
            m_setting.MenuHotKeyLWin = chk_menuHotKeyLWin.Checked;

            // ショートカットキーを無効/有効の切り替えキー
            m_setting.ToggleHotKey = key_toggleHotKey.HotKey.ToString();
            m_setting.ToggleHotKeyLWin = chk_toggleHotKeyLWin.Checked;

            // タスクトレイにアイコンを表示する
            m_setting.ShowTaskTrayIcon = chk_showTaskTrayIcon.Checked;

            // プラグインフォルダ
            m_setting.PluginFolder = txt_pluginFolder.Text;
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 設定画面が読み込まれた
        /// </summary>
        private void form_option_Load(object sender, EventArgs e)
        {
            // フォームに設定内容をセットする
            setToForm();
        }

        /// <summary>
        /// 「ボタンフォームを表示する」の値が変更された
        /// </summary>
        private void chk_showButton_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is wired only to chk_showButton, so sender is that check box.
            CheckBox chk = sender as CheckBox;

            // ボタンフォームの設定を編集可能にする
            this.grp_button.Enabled = chk.Checked;
        }


        /// <summary>
        /// 「ＯＫ」ボタンが押された
        /// </summary>
        private void cmd_ok_Click(object sender, EventArgs e)
        {
            // 機能一覧の表示用ショートカットキーｈ、ボタンフォームの表示用ショートカットキーと同じだったらエラー
            if (key_popupMenuHotKey.HotKey != Keys.None && key_popupMenuHotKey.HotKey == key_menuHotKey.HotKey && chk_popupMenuHotKeyLWin.Checked == chk_menuHotKeyLWin.Checked)
            {
                // cmd_ok has DialogResult.OK, so clearing DialogResult to None keeps the form open
                // for correction. Two hotkeys clash only if the key is not None, the keys are
                // equal and the Windows-key flags match; for example, F12 with the Windows key and
                // F12 without it are allowed.
                MessageBox.Show(Properties.Resources.MsgSamePopupHotKeyAndMenuHotKey, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }
            // 機能一覧の表示用ショートカットキーｈ、ホットキーの有効/無効の切り替えキーと同じだったらエラー
            else if (key_popupMenuHotKey.HotKey != Keys.None && key_popupMenuHotKey.HotKey == key_toggleHotKey.HotKey && chk_popupMenuHotKeyLWin.Checked == chk_toggleHotKeyLWin.Checked)
            {
                MessageBox.Show(Properties.Resources.MsgSamePopupHotKeyAndToggleHotKey, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }
            // ボタンフォームの表示用ショートカットキーｈ、ホットキーの有効/無効の切り替えキーと同じだったらエラー
            else if (key_menuHotKey.HotKey != Keys.None && key_menuHotKey.HotKey == key_toggleHotKey.HotKey && chk_menuHotKeyLWin.Checked == chk_toggleHotKeyLWin.Checked)
            {
                MessageBox.Show(Properties.Resources.MsgSameMenuHotKeyAndToggleHotKey, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }

            // フォームの設定内容を設定にセットする
            setFromForm();
        }

        /// <summary>
        /// プラグインフォルダ参照ボタンをクリックした
        /// </summary>
        private void cmd_pluginFolder_Click(object sender, EventArgs e)
        {
            // Only an OK result updates the text box; cancelling the browse leaves it unchanged.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txt_pluginFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }
        #endregion

    }
}
