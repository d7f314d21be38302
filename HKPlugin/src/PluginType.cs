/*
 * Exposes the display names of the six plugin kinds, read from resource strings on each access.
 * PluginTypes gathers them into one array.
 */
namespace HKPlugin
{
    public static class PluginType
    {
        public static string Exe
        {
            get { return Properties.Resources.pluginType_Exe; }
        }
        public static string Folder
        {
            get { return Properties.Resources.pluginType_Folder; }
        }
        public static string File
        {
            get { return Properties.Resources.pluginType_File; }
        }
        public static string Web
        {
            get { return Properties.Resources.pluginType_Web; }
        }
        public static string Startup
        {
            get { return Properties.Resources.pluginType_Startup; }
        }
        public static string Group
        {
            get { return Properties.Resources.pluginType_Group; }
        }

        /// <summary>
        /// Builds a new array on each read in the order Exe, Folder, File, Web, Startup, Group, so
        /// callers may change it freely.
        /// </summary>
        public static string[] PluginTypes
        {
            get
            {
                string[] pt = new string[6];
                pt[0] = PluginType.Exe;
                pt[1] = PluginType.Folder;
                pt[2] = PluginType.File;
                pt[3] = PluginType.Web;
                pt[4] = PluginType.Startup;
                pt[5] = PluginType.Group;
                return pt;
            }
        }
    }
}
