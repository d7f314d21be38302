/*
 * Declares the executable item interface and a base class that adds a working directory, a process
 * priority and an elevation flag to the shared launch settings. Execute takes the ProcessStartInfo
 * from PSI, applies these settings, starts the process and then sets its priority. copyDirectory
 * is a helper for derived classes. It mirrors a directory tree, copying only files that are newer
 * than their target copies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace HKPlugin
{
    public interface IHKPluginExe:IHKPlugin,IHKPluginName{}

    public abstract class HKPluginExe : HKPluginBase,IHKPluginExe
    {
        /// <summary>
        /// Empty means the ProcessStartInfo default is kept, because Execute sets the working
        /// directory only when this has text.
        /// </summary>
        private string m_workingDirectory = "";

        public virtual string WorkingDirectory
        {
            get { return this.m_workingDirectory;}
            set { this.m_workingDirectory = value; }
        }

        /// <summary>
        /// Normal means nothing is changed after start; any other value is applied to the started
        /// process.
        /// </summary>
        private ProcessPriorityClass m_priority = ProcessPriorityClass.Normal;
        public virtual ProcessPriorityClass Priority
        {
            get { return this.m_priority; }
            set { this.m_priority = value; }
        }

        private bool m_runas = false;
        public virtual bool RunAS
        {
            get { return this.m_runas; }
            set { this.m_runas = value; }
        }

        /// <summary>
        /// プロセスの実行
        /// </summary>
        /// <returns>起動したプロセス</returns>
        public override Process Execute()
        {
            try
            {
                ProcessStartInfo psi = PSI;

                if (RunAS)
                {
                    // The runas verb takes effect only through the shell, so UseShellExecute has
                    // to be turned on with it.
                    psi.UseShellExecute = true;
                    psi.Verb = "runas";
                }

                if (WorkingDirectory.Length > 0) psi.WorkingDirectory = WorkingDirectory;

                Process process = Process.Start(psi);
                // Priority is set only after start, and only when a new process started;
                // Process.Start returns null when no new process starts.
                if (process != null && Priority != ProcessPriorityClass.Normal) process.PriorityClass = Priority;

                return process;
            }catch
            {
                throw;
            }
        }
        
		#region file copy.
        /// <summary>
        /// Copies sourceDir into targetDir recursively, creating folders as needed. A missing
        /// source throws DirectoryNotFoundException with a resource message, and this check runs
        /// again at every level of recursion. Subfolders are copied before the files of the current
        /// folder.
        /// </summary>
        protected void copyDirectory(string sourceDir,string targetDir)
        {
            if (!System.IO.Directory.Exists(sourceDir))
            {
                throw new System.IO.DirectoryNotFoundException(Properties.Resources.MsgNoExistCopyDirectory);
            }
            try
            {
                if (!Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);

                DirectoryInfo sourceDI = new DirectoryInfo(sourceDir);

                
                //-----------------------------------
                // copy directory.
                //-----------------------------------
                foreach (DirectoryInfo subDI in sourceDI.GetDirectories())
                {
                    // Each subfolder maps to a folder of the same name under targetDir, which the
                    // recursive call creates.
                    copyDirectory(subDI.FullName, System.IO.Path.Combine(targetDir, subDI.Name));
                }

                //-----------------------------------
                // copy file.
                //-----------------------------------
                foreach (FileInfo subFI in sourceDI.GetFiles())
                {
                    string target = System.IO.Path.Combine(targetDir, subFI.Name);
                    // File.GetLastWriteTime returns a very early date for a missing file, so a
                    // file with no target copy is always copied. A source that is older than or
                    // equal to its target is skipped, and a newer one overwrites the target.
                    if (subFI.LastWriteTime > File.GetLastWriteTime(target))
                        subFI.CopyTo(target, true);
                }
            }catch
            {
                throw;
            }
        }
        #endregion


    }
}
