/*
 * Declares the file item interface and a base class that opens its target through the shared PSI,
 * setting the working directory only when it has text.
 */
using System.Diagnostics;

namespace HKPlugin
{
    public interface IHKPluginFile:IHKPlugin,IHKPluginName{}

    public abstract class HKPluginFile : HKPluginBase,IHKPluginFile
    {
        private string m_workingDirectory = "";
        public virtual string WorkingDirectory
        {
            get { return this.m_workingDirectory;}
            set { this.m_workingDirectory = value; }
        }


        public override Process Execute()
        {
            try
            {

                ProcessStartInfo psi = PSI;
                if (WorkingDirectory.Length > 0) psi.WorkingDirectory = WorkingDirectory;

                return Process.Start(psi);
            }catch
            {
                throw;
            }
        }
    }
}
