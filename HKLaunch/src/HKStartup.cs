/*
 * Defines a startup entry that keeps its own name and description. It hands every launch setting
 * given to the constructor (path, arguments, working directory, window style, priority and run-as
 * flag) to properties inherited from HKPluginExe.
 */
using System.Diagnostics;
using System.Windows.Forms;
using HKPlugin;

namespace HKLaunch {
    public class HKStartup : HKPluginExe, IHKPluginStartup, IHKDynamicPlugin {
        private string m_name;
        private string m_description;

        public HKStartup(string name, string description, string path, string argument, string workingDirectory,
            ProcessWindowStyle windowStyle, ProcessPriorityClass priority, bool runas) {
            m_name = name;
            m_description = description;

            // These are assigned only here; this class adds no launch logic of its own.
            Path = path;
            Argument = argument;
            WorkingDirectory = workingDirectory;
            WindowStyle = windowStyle;
            Priority = priority;
            RunAS = runas;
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
    } // class HKStartup
} // namespace HKLaunch
