/*
 * Turns one configured folder into a launcher plugin that shows up as a clickable menu entry. The
 * constructor stores the name and description and sets the folder location and display options on
 * the base class. It then builds a ToolStripMenuItem titled with Name, gives it the small icon and
 * tooltip when they can be read, and hooks its Click to menu_Click. On click, the folder is opened
 * through the base class's Execute, and any exception is shown to the user in an error dialog
 * instead of being rethrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using HKPlugin;

namespace HKLaunch
{
    /// <summary>
    /// フォルダのプラグインクラス
    /// </summary>
    public class HKFolder : HKPluginFolder, IHKPluginMenuItem, IHKDynamicPlugin
    {
        /// <summary>
        /// Backing fields for the Name and Description overrides; they must be set before the menu
        /// item is built, because the constructor reads this.Name and this.Description.
        /// </summary>
        private string m_name;
        private string m_description;

        // フォルダメニュー
        private ToolStripMenuItem m_menuItem;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">起動時に表示される名前（設定ファイルで指定された名前）</param>
        /// <param name="description">機能一覧で表示される詳細説明（設定ファイルで指定された説明）</param>
        /// <param name="specialFolder">特別フォルダの名前</param>
        /// <param name="path">フォルダのパス（設定ファイルの「ファイル名」で指定されたパス）</param>
        /// <param name="windowStyle">ウィンドウスタイル（Normal:通常、Minimized:最小化、Maximized:最大化）</param>
        /// <param name="visibleFolderTree">フォルダの表示形式（true:階層表示、false:１階層のみ）</param>
        public HKFolder(string name, string description, string specialFolder, string path, ProcessWindowStyle windowStyle, bool visibleFolderTree)
        {
            // 名前（起動時に表示される名前）
            m_name = name;

            // 詳細説明（機能一覧で表示される説明）
            m_description = description;

            // 特別フォルダ
            this.SpecialFolder = specialFolder;

            // フォルダのパス
            if (specialFolder.Length > 0)
            {
                // A non-empty specialFolder discards the path argument, leaving Path empty; a null
                // specialFolder would throw here on Length.
                this.Path = "";
            }
            else
            {
                this.Path = path;
            }

            // ウィンドウスタイル
            this.WindowStyle = windowStyle;

            // フォルダの表示形式
            this.VisibleFolderTree = visibleFolderTree;

            // フォルダメニューの作成
            m_menuItem = new ToolStripMenuItem(this.Name);
            // Reading IconSmall or converting it may fail; the item is still created, but
            // ToolTipText is also skipped, since it comes after the image in the same try.
            try
            {
                // メニューの画像（小アイコンを指定）
                m_menuItem.Image = this.IconSmall.ToBitmap();
                // メニューの説明
                m_menuItem.ToolTipText = this.Description;
            }
            catch
            {
                // 画像がセットできない場合でもスルーとす
            }
            // Attached outside the try so the click works even when icon setup failed.
            m_menuItem.Click += new EventHandler(menu_Click);
        }
        
        #endregion

        #region IHKPluginプロパティ実装
        public override string Name
        {
            get
            {
                return m_name;
            }
        }

        public override string Description
        {
            get
            {
                return m_description;
            }
        }
        #endregion
        
        #region IHKPluginMenuItem Members

        public virtual ToolStripMenuItem MenuItem
        {
            get
            {
                return m_menuItem;
            }
        }

        /// <summary>
        /// Each call returns a new delegate, but delegates with the same target and method compare
        /// equal, so one can still be removed with -= from another menu.
        /// </summary>
        public EventHandler MenuClickHandler
        {
            get
            {
                return new EventHandler(this.menu_Click);
            }
        }
        #endregion

        /// <summary>
        /// メニューがクリックされた
        /// </summary>
        private void menu_Click(object sender, EventArgs e)
        {
            try
            {
                this.Execute();
            }
            catch (Exception ex)
            {
                // The text is the open-error resource formatted with Name, then the detail
                // resource, then the exception's own message.
                MessageBox.Show(string.Format(Properties.Resources.MsgOpenError, this.Name) + Properties.Resources.MsgDetail + ex.Message, this.Name, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }

}
