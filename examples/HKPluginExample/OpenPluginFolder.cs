using System;
using System.Windows.Forms;
using HKPlugin;

namespace HKPluginExample
{
    /// <summary>
    /// An example plugin: a menu item that opens the plugin folder in Explorer. The launcher makes
    /// it with its parameterless constructor, calls Initialize, and adds its MenuItem to the menu.
    /// </summary>
    public class OpenPluginFolder : HKPluginExe, IHKPluginMenuItem
    {
        private ToolStripMenuItem m_menuItem;

        public override string Name
        {
            get { return "プラグインフォルダ"; }
        }

        public override string Description
        {
            get { return "プラグインフォルダをエクスプローラーで開きます。"; }
        }

        public override void Initialize()
        {
            Path = "explorer.exe";
            Argument = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
            m_menuItem = new ToolStripMenuItem(Name);
            m_menuItem.ToolTipText = Description;
            m_menuItem.Click += MenuClickHandler;
        }

        #region IHKPluginMenuItem メンバ

        public ToolStripMenuItem MenuItem
        {
            get { return m_menuItem; }
        }

        public EventHandler MenuClickHandler
        {
            get { return new EventHandler(menu_Click); }
        }
        #endregion

        private void menu_Click(object sender, EventArgs e)
        {
            try
            {
                Execute();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
