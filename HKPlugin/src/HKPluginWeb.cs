/*
 * Declares the web item interface and a base class that opens a URL with the shell's default
 * handler. URL is another name for the shared Path, and Execute appends Argument as a query
 * string. The icons come from the default browser program, which is found by reading the command
 * registered for the http scheme under HKEY_CLASSES_ROOT.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace HKPlugin
{
    public interface IHKPluginWeb : IHKPlugin, IHKPluginName { }

    public abstract class HKPluginWeb : HKPluginBase, IHKPluginWeb
    {
        /// <summary>
        /// Web items show the default browser icon, looked up once and cached until Dispose.
        /// </summary>
        public override System.Drawing.Icon IconSmall
        {
            get { return this.m_smallIcon ?? (this.m_smallIcon = WindowsAPI.getSmallIcon(GetDefaultBrowserExePath())); }
        }

        /// <summary>
        /// Uses the same browser lookup as IconSmall, with the large icon.
        /// </summary>
        public override System.Drawing.Icon IconLarge
        {
            get { return this.m_largeIcon ?? (this.m_largeIcon = WindowsAPI.getLargeIcon(GetDefaultBrowserExePath())); }
        }

        public virtual string URL
        {
            get{return base.Path;}
            set{base.Path = value;}
        }

        public override Process Execute()
        {
            try
            {

                string uri = URL;
                // For URL u and Argument q=1, the started string is u?q=1. The argument is
                // appended as given, without escaping.
                if (Argument.Length > 0) uri += ("?" + Argument);

                // The URI is used as the file name, so the shell picks the handler registered for
                // its scheme. WindowStyle is the only other setting.
                ProcessStartInfo psi = new ProcessStartInfo(uri);
                psi.WindowStyle = WindowStyle;

                return Process.Start(psi);
            }catch
            {
                throw;
            }
        }

        private static string GetDefaultBrowserExePath()
        {
            return _GetDefaultExePath(@"http\shell\open\command");
        }

        /// <summary>
        /// Returns the program path taken from the key's default value. It returns an empty string
        /// when the key or value is missing or blank.
        /// </summary>
        private static string _GetDefaultExePath(string keyPath)
        {
            string result = string.Empty;

            // The key is closed on every return path.
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyPath))
            if (key != null)
            {
                //Trim parameters.
                string programName = (string)key.GetValue(string.Empty);
                if (programName == null)
                    return result;

                programName = programName.Trim();
                if (programName.Length == 0)
                    return result;

                // A quoted command yields the text between the first pair of quotes, so
                // "C:\P\b.exe" %1 gives C:\P\b.exe. An unclosed quote yields an empty string.
                if (programName[0] == '"')
                {
                    int endIndex = programName.IndexOf('"', 1);
                    if (endIndex != -1)
                    {
                        result = programName.Substring(1, endIndex - 1);
                    }
                }
                else
                {
                    // An unquoted command is cut at the first space, so b.exe %1 gives b.exe. A
                    // command with no space is returned whole.
                    int endIndex = programName.IndexOf(' ');
                    if (endIndex != -1)
                    {
                        result = programName.Substring(0, endIndex);
                    }
                    else
                    {
                        result = programName;
                    }
                }
            }

            return result;
        }

    }
}
