/*
 * Lets a plugin supply a menu item together with its click handler.
 */
using System;
using System.Windows.Forms;

namespace HKPlugin
{
    public interface IHKPluginMenuItem : IHKPlugin
    {
        ToolStripMenuItem MenuItem { get; }
        EventHandler MenuClickHandler { get; }
    }
}
