/*
 * Declares the group item interface and a base class whose icons come from the Programs special
 * folder instead of Path, cached in the shared icon fields.
 */
using System;

namespace HKPlugin
{
    public interface IHKPluginGroup : IHKPlugin, IHKPluginName { }


    public abstract class HKPluginGroup : HKPluginBase, IHKPluginGroup
    {
        public override System.Drawing.Icon IconSmall
        {
            get
            {
                // The fetched icon is stored in the cache field, so the shell is asked once and
                // Dispose destroys it.
                if (this.m_smallIcon != null) return this.m_smallIcon;


                // Resolved on each lookup for the current user; Path plays no part here.
                string programsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

                this.m_smallIcon = WindowsAPI.getSmallIcon(programsFolder);
                return this.m_smallIcon;
            }
        }

        public override System.Drawing.Icon IconLarge
        {
            get
            {
                if (this.m_largeIcon != null) return this.m_largeIcon;

                
                string programsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

                this.m_largeIcon = WindowsAPI.getLargeIcon(programsFolder);
                return this.m_largeIcon;
            }
        }
    }
}
