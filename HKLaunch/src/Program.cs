/*
 * Starts the launcher: the singleton main form loads its item list first, then runs the message
 * loop as the main window.
 */
using System;
using System.Windows.Forms;

namespace HKLaunch {
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            form_HKLaunch.Instance.readPlugins();
            Application.Run(form_HKLaunch.Instance);
        }
    }
}
