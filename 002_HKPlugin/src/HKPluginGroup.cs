using System;

namespace HKPlugin
{
    public interface IHKPluginGroup : IHKPlugin, IHKPluginName { }


    /// <summary>
    /// Groups show the Start menu Programs folder icon instead of an icon for their own path.
    /// </summary>
    public abstract class HKPluginGroup : HKPluginBase, IHKPluginGroup
    {
        public override System.Drawing.Icon IconSmall
        {
            get
            {
                // The fetched icon is never stored in the cache field, so each read asks the shell
                // again.
                if (this.m_smallIcon != null) return this.m_smallIcon;


                string smStartup = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

                return WindowsAPI.getSmallIcon(smStartup);
            }
        }

        public override System.Drawing.Icon IconLarge
        {
            get
            {
                if (this.m_largeIcon != null) return this.m_largeIcon;

                
                string smStartup = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

                return WindowsAPI.getLargeIcon(smStartup);
            }
        }
    }
}
