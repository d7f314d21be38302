/*
 * Represents a named group entry in the launcher. The constructor builds a menu item that shows
 * the name, with an icon and tooltip when they can be loaded. Execute pops up the group's context
 * menu at the mouse cursor over the main launcher form. The context menu is created on first use
 * and reused by later calls. Execute returns null because no process is started.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using HKPlugin;
using HKLaunch.Properties;

namespace HKLaunch {
    public class HKGroup : HKPluginGroup, IHKPluginMenuItem, IHKDynamicPlugin {
        private string m_name;
        private string m_description;
        private ToolStripMenuItem m_menuItem;
        private ContextMenuStrip m_groupMenu;

        public HKGroup(string name, string description) {
            // Name and Description read these fields, so they must be set before the menu item
            // below uses them.
            m_name = name;
            m_description = description;

            // Create MenuItem
            m_menuItem = new ToolStripMenuItem(Name);
            // If getting or converting the icon throws, the exception is swallowed and the tooltip
            // is skipped too, leaving a text-only item.
            try {
                m_menuItem.Image = IconSmall.ToBitmap();
                m_menuItem.ToolTipText = Description;
            }
            catch {
            }
        }

        /// <summary>
        /// プラグイン名
        /// </summary>
        public override string Name {
            get { return m_name; }
        }

        /// <summary>
        /// プラグイン概説
        /// </summary>
        public override string Description {
            get { return m_description; }
        }

        /// <summary>
        /// メニューアイテム
        /// </summary>
        public virtual ToolStripMenuItem MenuItem {
            get { return m_menuItem; }
        }
        public ContextMenuStrip GroupMenu {
            get {
                // Created on first access and kept, so every later Execute shows this same menu
                // instance.
                if (m_groupMenu == null) {
                    m_groupMenu = new ContextMenuStrip();
                }
                return m_groupMenu;
            }
        }
        public EventHandler MenuClickHandler {
            get {
                return null;
            }
        }
        /// <summary>
        /// プラグイン実行
        /// </summary>
        /// <returns></returns>
        public override Process Execute() {
            form_HKLaunch.Instance.Activate();
            if (form_HKLaunch.Instance.ShowForm) {
                form_HKLaunch.Instance.Select();
            }
            // Cursor.Position is in screen coordinates, while Show(control, x, y) expects
            // coordinates relative to the form.
            Point p = form_HKLaunch.Instance.PointToClient(Cursor.Position);
            GroupMenu.Show(form_HKLaunch.Instance, p.X, p.Y);
            // Guards the empty menu, where Items[0] would throw.
            if (GroupMenu.Items.Count > 0) {
                GroupMenu.Items[0].Select();
            }
            return null;
        }
    }
}
