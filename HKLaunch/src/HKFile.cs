/*
 * Wraps one file entry as a menu item. The constructor stores the name, description and launch
 * settings, builds a ToolStripMenuItem with the entry's icon and tooltip, and wires its Click to
 * run the base class's Execute. A failing Execute is caught and shown in an error message box, so
 * an error in Execute is caught at the click handler and does not reach its caller.
 */
using System;
using HKPlugin;
using HKLaunch.Properties;
using System.Windows.Forms;
using System.Diagnostics;

namespace HKLaunch
{
    /// <summary>
    /// Menu entry for one file: opens it through its associated program from a menu item, and
    /// reports any failure in a message box.
    /// </summary>
    public class HKFile : HKPluginFile, IHKPluginMenuItem, IHKDynamicPlugin
    {
        private string m_name = null;
        private string m_description = null;
        private ToolStripMenuItem m_menuItem;

        public HKFile(string name, string description, string path, string workingDirectory, ProcessWindowStyle windowStyle)
        {
            m_name = name;
            m_description = description;
            this.Path = path;
            this.WorkingDirectory = workingDirectory;
            this.WindowStyle = windowStyle;
            // The item's caption is read through Name, so m_name must already be set above;
            // swapping the order would give an item with no text.
            m_menuItem = new System.Windows.Forms.ToolStripMenuItem(this.Name);
            // Both settings share one try block, so if the icon cannot be read the tooltip is not
            // set either.
            try
            {
                m_menuItem.Image = this.IconSmall.ToBitmap();
                m_menuItem.ToolTipText = this.Description;
            }
            catch
            {
                //ignore icon loading fail. it just not display.
            }
            m_menuItem.Click += new EventHandler(menu_Click);
        }

        public override string Name
        {
            get { return m_name; }
        }

        public override string Description
        {
            get { return m_description; }
        }

        #region IHKPluginMenuItem メンバ

        public virtual ToolStripMenuItem MenuItem
        {
            get { return m_menuItem; }
        }

        public EventHandler MenuClickHandler
        {
            get { return new EventHandler(menu_Click); }
        }
        #endregion

        private void menu_Click(Object sender, EventArgs e)
        {
            try
            {
                this.Execute();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    string.Format(Resources.MsgOpenError, this.Name) + Resources.MsgDetail + ex.Message, this.Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
