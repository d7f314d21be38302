/*
 * Declares the folder item interface and a base class that opens a folder in explorer.exe. The
 * target is either the stored Path or, when SpecialFolder holds a name, a path resolved from
 * Environment.SpecialFolder each time Path is read. VisibleFolderTree adds an explorer switch to
 * the arguments.
 */
using System;
using System.Diagnostics;

namespace HKPlugin
{
    public interface IHKPluginFolder:IHKPlugin,IHKPluginName{}

    public abstract class HKPluginFolder : HKPluginBase,IHKPluginFolder
    {
        private bool m_visibleFolderTree = false;

        public bool VisibleFolderTree
        {
            get { return this.m_visibleFolderTree; }
            set { this.m_visibleFolderTree = value; }
        }

        private string m_specialFolder = "";
        public string SpecialFolder
        {
            get { return this.m_specialFolder; }
            set { this.m_specialFolder = value; }
        }


        public override string Path
        {
            get
            {
                // A non-empty SpecialFolder overwrites the stored path on every read, so a value
                // set through Path is replaced. An unknown name stores an empty string.
                if (SpecialFolder.Length > 0)
                {
                    base.Path = this.getSpecialFolderPath(SpecialFolder);
                }
                return base.Path;
               
            }
            set
            {
                base.Path = value;
            }
        }

        public override Process Execute()
        {
            try
            {

                // Path is passed to explorer.exe as an argument instead of being started directly,
                // and Argument is not used.
                ProcessStartInfo psi = new ProcessStartInfo("explorer.exe");
                psi.Arguments = Path;

                // For Path C:\Work with VisibleFolderTree true, the arguments become C:\Work,/e.
                if (VisibleFolderTree) psi.Arguments += ",/e";


                psi.WindowStyle = WindowStyle;

                return Process.Start(psi);
            }catch
            {
                throw;
            }
        }

        private string getSpecialFolderPath(string specialFolder)
        {
            string path = "";
            // The name is compared with the enum name as text. MyComputer gets a fixed shell
            // namespace string instead of a GetFolderPath result.
            if (specialFolder == Environment.SpecialFolder.MyComputer.ToString())
            {
                path = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            }
            else
            {
                // Matches the name against every enum name, also names that share a value with
                // another; an unknown name yields an empty path.
                foreach (string sf in
                 Enum.GetNames(typeof(Environment.SpecialFolder)))
                {
                    if (specialFolder == sf)
                    {
                        // The name comes from GetNames, so parsing it back to the enum value
                        // cannot fail.
                        path = Environment.GetFolderPath((Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), sf));
                        break;
                    }
                }
            }
            return path;
        }
    }
}
