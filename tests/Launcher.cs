using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HKLaunch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HKLaunch.Tests
{
    /// <summary>
    /// Starts the launcher as Program does (readPlugins, then Application.Run) on a UI thread of
    /// its own, with a settings folder of its own, and drives it from the test thread.
    /// </summary>
    public sealed class Launcher : IDisposable
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs"));
        public readonly string Home;
        public string AppDir => Path.Combine(Home, "HKLaunch");
        public string PluginFolder => Path.Combine(AppDir, "plugins");
        public form_HKLaunch Form { get; private set; }

        private readonly Thread m_thread;
        private Control m_invoker;
        private Exception m_error;

        /// <summary>A settings folder of its own, with the files the test puts there.</summary>
        public static string NewHome(string settingXml = null, string pluginsXml = null)
        {
            string home = Path.Combine(Path.GetTempPath(), "hkl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "HKLaunch"));
            Write(home, settingXml, pluginsXml);
            return home;
        }

        /// <summary>Writes HKLaunch.xml and plugins.xml into a settings folder, where given.</summary>
        public static void Write(string home, string settingXml, string pluginsXml)
        {
            if (settingXml != null) File.WriteAllText(Path.Combine(home, "HKLaunch", "HKLaunch.xml"), "<Setting>" + settingXml + "</Setting>");
            if (pluginsXml != null) File.WriteAllText(Path.Combine(home, "HKLaunch", "plugins.xml"), "<PluginXML><Plugins>" + pluginsXml + "</Plugins></PluginXML>");
        }

        /// <summary>One entry of plugins.xml.</summary>
        public static string Entry(string name, string type, string path = "", string more = "")
        {
            return $"<PluginStatus><Name>{name}</Name><Type>{type}</Type><Path>{path}</Path>{more}</PluginStatus>";
        }

        /// <summary>An executable script that appends its arguments and working folder to out.</summary>
        public static string Script(string dir, string name, string @out)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "#!/bin/sh\necho \"$* @ $(pwd)\" >> '" + @out + "'\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        public Launcher(string home)
        {
            Home = home;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(Stubs))
                Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            // The plugin list is static: a new process starts with it empty.
            typeof(form_HKLaunch).GetField("m_plugins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new List<PluginStatus>());
            typeof(form_HKLaunch).GetField("m_balloonTipList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new List<HKPlugin.balloonTipInfo>());

            m_thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += (s, e) => m_error = e.Exception;
                    m_invoker = new Control();
                    m_invoker.CreateControl();
                    Form = form_HKLaunch.Instance;
                    Form.readPlugins();
                    Application.Run(Form);
                }
                catch (Exception ex) { m_error = ex; }
            });
            m_thread.SetApartmentState(ApartmentState.STA);
            m_thread.IsBackground = true;
            m_thread.Start();
            Until(() => m_invoker != null && m_invoker.IsHandleCreated, "the UI thread");
        }

        /// <summary>Runs on the UI thread and waits for it.</summary>
        public T Do<T>(Func<form_HKLaunch, T> action) => (T)m_invoker.Invoke(new Func<T>(() => action(Form)));
        public void Do(Action<form_HKLaunch> action) => m_invoker.Invoke(new Action(() => action(Form)));

        /// <summary>Runs on the UI thread without waiting: for what opens a modal dialog.</summary>
        public void Post(Action<form_HKLaunch> action) => m_invoker.BeginInvoke(new Action(() => action(Form)));

        public void Until(Func<bool> condition, string what, int seconds = 20)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (m_error != null) throw new Exception("UI thread failed", m_error);
                if (sw.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("waiting for " + what + "; open: " + Do(f => string.Join(", ", Application.OpenForms.Cast<Form>().Select(x => x.GetType().Name + " " + x.Visible))));
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits until the form has been shown (settings applied, balloon timer on).</summary>
        public void WaitShown() => Until(() => Form != null && Do(f => ((System.Windows.Forms.Timer)Field(f, "timer_balloon")).Enabled), "the launcher to be shown");

        /// <summary>Waits for an open, visible dialog of type T.</summary>
        public T WaitFor<T>() where T : Form
        {
            T found = null;
            Until(() => (found = Do(f => Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible))) != null, typeof(T).Name);
            return found;
        }

        /// <summary>The text of the open message box, if any.</summary>
        public string Message() => Do(f => MessageBoxes().Select(m => (string)Field(m, "msgbox_text")).LastOrDefault());

        /// <summary>Waits for a message box, answers it and returns its text.</summary>
        public string Answer(DialogResult answer = DialogResult.OK)
        {
            string text = null;
            Until(() => (text = Message()) != null, "a message box");
            Do(f => MessageBoxes().Last().DialogResult = answer);
            Until(() => Message() != text, "the message box to close");
            return text;
        }

        private static IEnumerable<Form> MessageBoxes() => Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList();

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null) return fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Clicks a button or menu item of a form, as the user would.</summary>
        public void Click(object form, string name) => Post(f =>
        {
            object c = Field(form, name);
            if (c is Button b) b.PerformClick(); else ((ToolStripItem)c).PerformClick();
        });

        /// <summary>
        /// Runs a dialog's OK handler alone. Mono closes a modal dialog as soon as a button with a
        /// DialogResult is clicked, where Windows keeps it open when the handler sets None; a
        /// refused input is checked this way.
        /// </summary>
        public void Ok(Form dialog) => Post(f => Call(dialog, "cmd_ok_Click", null, EventArgs.Empty));

        /// <summary>Types a file name into the open file dialog and presses its Open button.</summary>
        public void OpenFile(FileDialog dialog, string path)
        {
            Until(() => Do(f => Application.OpenForms.Cast<Form>().Any(x => x.Visible && x.GetType().Name == "DialogForm")), "the file dialog");
            Post(f =>
            {
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            });
        }

        /// <summary>Presses a hotkey as Windows delivers it: WM_HOTKEY to the form's WndProc.</summary>
        public void HotKey(int id) => Post(f =>
        {
            Message m = System.Windows.Forms.Message.Create(f.Handle, 0x0312, (IntPtr)id, IntPtr.Zero);
            Call(f, "WndProc", m);
        });

        /// <summary>Waits for a file to hold the given number of lines, and returns them.</summary>
        public string[] Lines(string path, int count)
        {
            Until(() => File.Exists(path) && File.ReadAllLines(path).Length >= count, path);
            Thread.Sleep(300);
            return File.ReadAllLines(path);
        }

        public void Dispose()
        {
            try
            {
                // Windows frees the hotkeys of a window that is destroyed; the stand-in is told.
                Do(f => { for (int id = 1; id < 100; id++) WindowsAPI.UnsetHotKey(f.Handle, id); });
                for (int i = 0; i < 20 && m_thread.IsAlive; i++)
                {
                    Post(f =>
                    {
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(x => x != f && x.Modal);
                        if (top != null) top.DialogResult = DialogResult.Cancel;
                        else f.Close();
                    });
                    m_thread.Join(500);
                }
            }
            catch (InvalidOperationException) { }
            Assert.False(m_thread.IsAlive, "the launcher did not close");
            if (m_error != null) throw new Exception("UI thread failed", m_error);
        }
    }
}
