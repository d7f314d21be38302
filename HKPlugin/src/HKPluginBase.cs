/*
 * Holds the settings and behaviour shared by launchable plugin items: a target path, an argument
 * string, a window style, and shell icons fetched lazily for the path. Derived classes supply Name
 * and Description, and may override the icon getters, Path or Execute. PSI builds a new
 * ProcessStartInfo from Path, Argument and WindowStyle each time it is read, and the base Execute
 * starts it unchanged. The two icon fields are filled on first read and released by Dispose. The
 * finalizer also calls Dispose, so cached handles are destroyed at the latest when the object is
 * collected.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


namespace HKPlugin
{
    public abstract class HKPluginBase : IHKPluginName
    {
        private string m_path = "";
        /// <summary>
        /// Starts empty, not null, so the Argument.Length check in PSI works before any value is
        /// set. Setting null through Argument would make that check throw.
        /// </summary>
        private string m_argument = "";
        private ProcessWindowStyle m_windowStyle = ProcessWindowStyle.Normal;
        /// <summary>
        /// Protected so derived classes can fill this cache with icons for other paths. Whatever is
        /// stored here, and in the large icon field, is destroyed by Dispose.
        /// </summary>
        protected Icon m_smallIcon = null;
        protected Icon m_largeIcon = null;

        /// <summary>
        /// Destroys any icon handles still cached even when Dispose was never called.
        /// </summary>
        ~HKPluginBase()
        {
            Dispose();
        }

        #region IHKPluginName メンバー

        public abstract string Name
        {
            get;
        }
        public abstract string Description
        {
            get;
        }

        /// <summary>
        /// Always true here; derived classes may override it to report the item as disabled.
        /// </summary>
        public virtual bool Enable
        {
            get { return true; }
        }

        /// <summary>
        /// The icon is fetched from the shell for the current Path on first read and then kept.
        /// Changing Path does not refresh it until Dispose clears the cache. A failed lookup stores
        /// null, so the next read tries again.
        /// </summary>
        public virtual System.Drawing.Icon IconSmall
        {
            get
            {
                if (this.m_smallIcon != null) return this.m_smallIcon;

                
                this.m_smallIcon = WindowsAPI.getSmallIcon(Path);
                return this.m_smallIcon;
            }
        }

        /// <summary>
        /// Cached the same way as IconSmall, using the shell's large icon.
        /// </summary>
        public virtual System.Drawing.Icon IconLarge
        {
            get
            {
                if (this.m_largeIcon != null) return this.m_largeIcon;
                
                this.m_largeIcon = WindowsAPI.getLargeIcon(Path);
                return this.m_largeIcon;
            }
        }

        #endregion

        #region IHKPlugin メンバー
      

        /// <summary>
        /// Virtual so derived classes can compute the path on read. PSI and the icon getters read
        /// it through this property rather than the field.
        /// </summary>
        public virtual string Path
        {
            get { return this.m_path; }
            set { this.m_path = value; }
        }

        public virtual string Argument
        {
            get { return this.m_argument; }
            set { this.m_argument = value; }
        }

        public virtual ProcessWindowStyle WindowStyle
        {
            get { return this.m_windowStyle; }
            set { this.m_windowStyle = value; }
        }
        /// <summary>
        /// Builds a new instance on every read, so callers may change the returned object without
        /// affecting later calls. For Path notepad.exe and Argument a.txt, it starts notepad.exe
        /// with arguments a.txt. An empty Argument leaves Arguments unset.
        /// </summary>
        protected ProcessStartInfo PSI
        {
            get
            {
                try
                {
                    ProcessStartInfo psi = new ProcessStartInfo(Path);

                    if (Argument.Length > 0) psi.Arguments = Argument;

                    psi.WindowStyle = WindowStyle;

                    return psi;
                }catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Empty by default; derived classes override it, and AfterExpansionProcess, where they
        /// need extra steps.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public virtual void AfterExpansionProcess()
        {
        }

        #endregion

        /// <summary>
        /// Each handle is destroyed once and its cache cleared, so a second call or the finalizer
        /// after an explicit call does nothing, and the next read fetches the icon again.
        /// </summary>
        public void Dispose()
        {
            if (this.m_smallIcon != null)
            {
                WindowsAPI.destroyIcon(this.m_smallIcon);
                this.m_smallIcon = null;
            }
            if (this.m_largeIcon != null)
            {
                WindowsAPI.destroyIcon(this.m_largeIcon);
                this.m_largeIcon = null;
            }
        }

        /// <summary>
        /// Returns whatever Process.Start returns for PSI, and any exception from starting reaches
        /// the caller.
        /// </summary>
        public virtual Process Execute()
        {
            try
            {
                return Process.Start(PSI);
            }catch
            {
                throw;
            }
        }


    }
}
