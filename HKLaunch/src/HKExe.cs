/*
 * Wraps one configured program as a launcher plugin that appears as a menu item. The constructor
 * copies the launch settings into inherited properties, then builds the menu item from the name,
 * small icon and description. Clicking the item runs the inherited Execute and shows any exception
 * in an error dialog.
 */
using System;
using HKPlugin;
using HKLaunch.Properties;
using System.Windows.Forms;
using System.Diagnostics;

namespace HKLaunch
{
    public class HKExe : HKPluginExe ,IHKPluginMenuItem,IHKPlugin,IHKDynamicPlugin
    {
        private string m_name = null;
        private string m_description = null;
        private ToolStripMenuItem m_menuItem;

        public HKExe(string name,string description, string path, string argument, string workingDirectory, ProcessWindowStyle windowStyle, ProcessPriorityClass priority, bool runas)
        {
            m_name = name;
            m_description = description;
            this.Path = path;
            this.Argument = argument;
            this.WorkingDirectory = workingDirectory;
            this.WindowStyle = windowStyle;
            this.Priority = priority;
            this.RunAS = runas;
            // Name reads m_name, so m_name must be assigned above before the item is created.
            m_menuItem = new System.Windows.Forms.ToolStripMenuItem(this.Name);
            try
            {
                // If IconSmall or ToBitmap throws, the tooltip below is skipped too, since both
                // lines share this try.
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
            get{ return m_menuItem; }
        }

        public EventHandler MenuClickHandler
        {
            get
            {
                // Each call returns a new delegate to the same menu_Click, so attaching it
                // elsewhere also runs the program.
                return new EventHandler(menu_Click);
            }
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
                // Errors from Execute are shown here rather than rethrown, so a failed launch does
                // not escape the click event.
                System.Windows.Forms.MessageBox.Show(
                    string.Format(Resources.MsgOpenError, this.Name) + Resources.MsgDetail + ex.Message, this.Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
