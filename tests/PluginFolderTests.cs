/*
 * Checks what the launcher does with assemblies it finds in the plugins folder of a fresh settings
 * home. ProbePlugin records, through its counters and the static Last, how the launcher calls each
 * interface it implements. StartWithProbe copies this test assembly into the plugin folder so that
 * the launcher creates a ProbePlugin of its own. Other tests use the example plugin assembly, a
 * plugin object used alone, and the balloon callback the launcher hands to a plugin.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HKPlugin;
using Xunit;

namespace HKLaunch.Tests
{
    /// <summary>
    /// A plugin of the tests' own, loaded from a copy of this assembly in the plugin folder.
    /// </summary>
    public class ProbePlugin : HKPluginExe, IHKPluginMenuItem, IHKPluginSetup, IHKPluginUpdate, IHKPluginBalloonTip
    {
        /// <summary>
        /// The constructor sets Last, so a test can reach the instance the launcher created from
        /// the copied assembly.
        /// </summary>
        public static ProbePlugin Last;
        /// <summary>
        /// Each counter rises once per call of Initialize, LoadSetup and Update.
        /// </summary>
        public int Initialized, Loaded, Updated;
        /// <summary>
        /// Holds the args passed back when the balloon is clicked, so the test can check they are
        /// the same object.
        /// </summary>
        public IBalloonClickedArgs Clicked;

        public ProbePlugin() { Last = this; }
        public override string Name => "Probe";
        public override string Description => "probe";
        public override void Initialize() => Initialized++;
        public ToolStripMenuItem MenuItem { get; } = new ToolStripMenuItem("Probe");
        public EventHandler MenuClickHandler => null;
        public string SetupFilename => "";
        public void LoadSetup() => Loaded++;
        public void SaveSetup() { }
        public bool IsNewest => false;
        public void Update() => Updated++;
        /// <summary>
        /// The launcher sets this delegate, and the tests call it to queue a balloon.
        /// </summary>
        public AddBalloonTipFunction AddBalloonTipList { get; set; }
    }

    /// <summary>
    /// Has no members; it exists only so the test can check that the same args object comes back.
    /// </summary>
    public class ProbeArgs : IBalloonClickedArgs { }

    /// <summary>
    /// Plugins from the plugin folder: loaded, listed, run, their icons released.
    /// </summary>
    public class PluginFolderTests
    {
        /// <summary>
        /// Starts a launcher whose plugin folder holds a copy of this assembly as probe.dll, and
        /// returns it already shown.
        /// </summary>
        private static Launcher StartWithProbe()
        {
            string home = Launcher.NewHome(null, Launcher.Entry("A", PluginType.Exe, "/bin/true"));
            Directory.CreateDirectory(Path.Combine(home, "HKLaunch", "plugins"));
            File.Copy(typeof(ProbePlugin).Assembly.Location, Path.Combine(home, "HKLaunch", "plugins", "probe.dll"));
            // Clearing Last first means a non-null value afterwards can only come from the
            // launcher's own instance.
            ProbePlugin.Last = null;
            var app = new Launcher(home);
            app.WaitShown();
            return app;
        }

        [Fact]
        public void ExamplePluginIsListedRunsAndKeepsItsHotKeyAndGroupAfterRestart()
        {
            // Only a Tools group is written; the example plugin's entry comes from the DLL copied
            // below.
            string home = Launcher.NewHome(null, Launcher.Entry("Tools", PluginType.Group));
            string plugins = Directory.CreateDirectory(Path.Combine(home, "HKLaunch", "plugins")).FullName;
            File.Copy(Path.Combine(AppContext.BaseDirectory, "HKPluginExample.dll"), Path.Combine(plugins, "HKPluginExample.dll"));
            string log = Path.Combine(home, "explorer.log");
            // The explorer command appends the arguments it gets to this log file, which is how
            // the click below is checked.
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                var menu = (ContextMenuStrip)Launcher.Field(app.Form, "menu_plugin");
                // The menu holds the Tools group and the example plugin's item.
                Assert.Equal(new[] { "Tools", "プラグインフォルダ" }, app.Do(f => menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
                app.Do(f => menu.Items[1].PerformClick());
                // Clicking the example plugin opens the plugins folder itself.
                Assert.Equal(new[] { plugins }, app.Lines(log, 1));

                app.Click(app.Form, "menu_edit");
                var list = app.WaitFor<form_pluginList>();
                // Index 1 is the plugin's entry.
                Assert.True(app.Do(f => list.PluginList[1].IsPlugin));
                var tree = (TreeView)Launcher.Field(list, "tree_plugins");
                app.Do(f => tree.SelectedNode = tree.Nodes[1]);
                app.Click(list, "cmd_edit");
                var edit = app.WaitFor<form_edit>();
                // A plugin entry's name cannot be edited.
                Assert.True(app.Do(f => ((TextBox)Launcher.Field(edit, "txt_name")).ReadOnly));
                // Gives the plugin Shift+F5 and puts it in Tools, then saves through both OK
                // buttons.
                app.Do(f =>
                {
                    ((HotkeyControl)Launcher.Field(edit, "hot_key")).HotKey = Keys.F5 | Keys.Shift;
                    ((CheckBox)Launcher.Field(edit, "chk_group")).Checked = true;
                    ((ComboBox)Launcher.Field(edit, "cmb_group")).SelectedItem = "Tools";
                });
                app.Click(edit, "cmd_ok");
                app.Until(() => app.Do(f => !edit.Visible), "the edit dialog to close");
                app.Click(list, "cmd_ok");
                app.Until(() => app.Do(f => !list.Visible), "the list to close");
            }
            // A second launcher on the same home reads back the saved entry.
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                PluginStatus entry = app.Do(f => f.Plugins.Single(p => p.IsPlugin));
                Assert.Equal(("プラグインフォルダ", Keys.F5 | Keys.Shift, "Tools"), (entry.Name, entry.HotKey, entry.GroupName));
                // The saved key was registered again at start.
                Assert.True(entry.HotKeyID >= 10);
                var menu = (ContextMenuStrip)Launcher.Field(app.Form, "menu_plugin");
                // The plugin now appears under the Tools group's drop-down instead of at the top
                // level.
                Assert.Equal(new[] { "プラグインフォルダ" }, app.Do(f => ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            }
        }

        [Fact]
        public void PluginGetsInitializeSetupAndUpdateWhenTheMenuIsBuilt()
        {
            using (var app = StartWithProbe())
            {
                ProbePlugin probe = ProbePlugin.Last;
                Assert.NotNull(probe);
                // Building the menu calls Initialize, LoadSetup and Update once each.
                Assert.Equal((1, 1, 1), (probe.Initialized, probe.Loaded, probe.Updated));
                Assert.Same(probe, app.Do(f => f.Plugins.Single(p => p.Name == "Probe").Plugin));
            }
        }

        [Fact]
        public void DisposedPluginNoLongerGivesItsDestroyedIcon()
        {
            var probe = new ProbePlugin();
            var icon = new Icon(SystemIcons.Application, 16, 16);
            // Puts an icon into the private field by reflection, so IconSmall returns that same
            // object before Dispose.
            typeof(HKPluginBase).GetField("m_smallIcon", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(probe, icon);
            Assert.Same(icon, probe.IconSmall);
            probe.Dispose();
            // After Dispose the disposed icon is no longer handed out.
            Assert.NotSame(icon, probe.IconSmall);
        }

        [Fact]
        public void PluginBalloonIsShownOnTheTrayAndItsClickRunsTheCallback()
        {
            using (var app = StartWithProbe())
            {
                ProbePlugin probe = ProbePlugin.Last;
                var args = new ProbeArgs();
                // The callback stores the args it receives in Clicked.
                app.Do(f => probe.AddBalloonTipList(new balloonTipInfo(ToolTipIcon.Info, "title", "text", a => probe.Clicked = a, args)));
                var tray = (NotifyIcon)Launcher.Field(app.Form, "notifyIcon");
                // The balloon is shown after the call returns rather than during it, so the test
                // polls for the title.
                app.Until(() => app.Do(f => tray.BalloonTipTitle) == "title", "the balloon");
                Assert.Equal("text", app.Do(f => tray.BalloonTipText));
                // Calls the click handler directly, which is expected to pass the queued args to
                // the callback.
                app.Do(f => Launcher.Call(f, "notifyIcon_BalloonTipClicked", tray, EventArgs.Empty));
                Assert.Same(args, probe.Clicked);
            }
        }
    }
}
