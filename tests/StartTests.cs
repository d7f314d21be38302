/*
 * Starts the launcher through Launcher from a settings folder each test builds, then checks
 * startup, menus, buttons, running items, the list and option dialogs, CSV import and saved window
 * places. Tests that check saving start a second Launcher on the same home, which reads back the
 * files the first one wrote; Launcher resets the static plugin list, so only the files carry over.
 * Texts turns a menu's items into their captions for comparison.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using HKPlugin;
using Xunit;

namespace HKLaunch.Tests
{
    /// <summary>
    /// The launcher's jobs, through form_HKLaunch as Program starts it.
    /// </summary>
    public class StartTests
    {
        private static string[] Texts(ToolStripItemCollection items) => items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();

        [Fact]
        public void FirstStartWithNoFilesUsesDefaultsMakesFoldersAndOpensTheListEditor()
        {
            // The home folder is not created here, so the launcher starts with no folders and no
            // files at all.
            string home = Path.Combine(Path.GetTempPath(), "hkl-first-" + System.Guid.NewGuid().ToString("N"));
            using (var app = new Launcher(home))
            {
                // With no plugins.xml, the list editor opens by itself, so the test waits for it
                // instead of calling WaitShown.
                form_pluginList list = app.WaitFor<form_pluginList>();
                Assert.True(Directory.Exists(app.PluginFolder));
                // The defaults are no popup key, a tray icon, and a hidden form.
                Assert.Equal(Keys.None, app.Do(f => f.PopupMenuHotKey));
                Assert.True(app.Do(f => f.ShowTaskTrayIcon));
                Assert.False(app.Do(f => f.ShowForm));
                Assert.Empty(app.Do(f => list.PluginList));
            }
        }

        [Fact]
        public void StartFromOwnFilesBuildsMenusButtonsAndRunsStartupOnce()
        {
            string home = Launcher.NewHome();
            string boot = Path.Combine(home, "boot.txt");
            Launcher.Script(home, "boot.sh", boot);
            // Turns the command buttons on with large icons, so the button size checked below is
            // 40 by 40.
            Launcher.Write(home, "<ShowCommandButton>true</ShowCommandButton><SmallIconCommandButton>false</SmallIconCommandButton>",
                Launcher.Entry("Editor", PluginType.Exe, "/bin/true", "<ShowButton>true</ShowButton>")
                + Launcher.Entry("Tools", PluginType.Group)
                + Launcher.Entry("Inner", PluginType.Web, "http://localhost/", "<GroupName>Tools</GroupName>")
                + Launcher.Entry("Boot", PluginType.Startup, Path.Combine(home, "boot.sh"))
                + Launcher.Entry("Off", "", "/bin/true", "<Enable>false</Enable>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                var menu = (ContextMenuStrip)Launcher.Field(app.Form, "menu_plugin");
                // Only Editor and Tools reach the top menu: Inner sits in its group, Boot is a
                // startup entry, and Off is disabled.
                Assert.Equal(new[] { "Editor", "Tools" }, app.Do(f => Texts(menu.Items)));
                Assert.Equal(new[] { "Inner" }, app.Do(f => Texts(((ToolStripMenuItem)menu.Items[1]).DropDownItems)));
                var panel = (FlowLayoutPanel)Launcher.Field(app.Form, "panel_button");
                // A button is made only for the entry with ShowButton, and the form is shown
                // because buttons are on.
                Assert.Equal(new[] { "Editor" }, app.Do(f => panel.Controls.Cast<Control>().Select(c => c.Name).ToArray()));
                Assert.Equal(new Size(40, 40), app.Do(f => panel.Controls[0].Size));
                Assert.True(app.Do(f => f.Visible));
                Assert.Equal("Off", app.Do(f => f.Plugins[4].Name));
                // Lines waits for one line and then pauses, so Single shows the startup entry ran
                // once and not again.
                Assert.Single(app.Lines(boot, 1));
            }
        }

        [Fact]
        public void ExeItemRunsFromItsMenuItemWithArgumentAndWorkingDirectory()
        {
            string home = Launcher.NewHome();
            string work = Directory.CreateDirectory(Path.Combine(home, "work")).FullName;
            string output = Path.Combine(home, "out.txt");
            string script = Launcher.Script(home, "run.sh", output);
            Launcher.Write(home, null,
                Launcher.Entry("Run", PluginType.Exe, script, $"<Argument>one two</Argument><WorkingDirectory>{work}</WorkingDirectory>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                var menu = (ContextMenuStrip)Launcher.Field(app.Form, "menu_plugin");
                app.Do(f => menu.Items[0].PerformClick());
                Assert.Equal(new[] { "one two @ " + work }, app.Lines(output, 1));
            }
        }

        [Fact]
        public void EntryAddedEditedAndRemovedInTheListIsSavedAndReadBack()
        {
            string home = Launcher.NewHome(null, Launcher.Entry("Old", PluginType.Exe, "/bin/true"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                app.Click(app.Form, "menu_edit");
                var list = app.WaitFor<form_pluginList>();
                var tree = (TreeView)Launcher.Field(list, "tree_plugins");

                // Adds a Web entry through the edit dialog, and the list's count reaching 2
                // confirms it.
                app.Click(list, "cmd_add");
                var edit = app.WaitFor<form_edit>();
                app.Do(f =>
                {
                    ((TextBox)Launcher.Field(edit, "txt_name")).Text = "New";
                    ((ComboBox)Launcher.Field(edit, "cmb_type")).SelectedItem = PluginType.Web;
                    ((TextBox)Launcher.Field(edit, "txt_path")).Text = "http://localhost/a";
                });
                app.Click(edit, "cmd_ok");
                app.Until(() => app.Do(f => list.PluginList.Count) == 2, "the new entry");

                // Tree nodes are looked up by text, not by index, because the new node's place is
                // not fixed.
                app.Do(f => tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "New"));
                app.Click(list, "cmd_edit");
                edit = app.WaitFor<form_edit>();
                app.Do(f => ((TextBox)Launcher.Field(edit, "txt_argument")).Text = "q=1");
                app.Click(edit, "cmd_ok");
                // The new argument shows in the list before anything is saved.
                app.Until(() => app.Do(f => list.PluginList.Single(p => p.Name == "New").Argument) == "q=1", "the edit");

                app.Do(f => tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Old"));
                app.Click(list, "cmd_remove");
                app.Until(() => app.Do(f => list.PluginList.Count) == 1, "the removal");
                // Only OK on the list writes plugins.xml, which the second launcher reads below.
                app.Click(list, "cmd_ok");
                app.Until(() => app.Do(f => !list.Visible), "the list to close");
            }
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                // Old was removed, so exactly one entry is left.
                PluginStatus entry = app.Do(f => f.Plugins.Single());
                Assert.Equal("New", entry.Name);
                // A Web entry is read back as HKWeb, with Path as its URL and Argument kept.
                Assert.IsType<HKWeb>(entry.Plugin);
                Assert.Equal("http://localhost/a", ((HKWeb)entry.Plugin).URL);
                Assert.Equal("q=1", ((HKWeb)entry.Plugin).Argument);
            }
        }

        [Fact]
        public void OptionsChangedAreSavedAndApplied()
        {
            string home = Launcher.NewHome(null, Launcher.Entry("A", PluginType.Exe, "/bin/true", "<ShowButton>true</ShowButton>")
                + Launcher.Entry("B", PluginType.Exe, "/bin/true", "<ShowButton>true</ShowButton>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                // Nothing turns buttons on yet, so the form starts hidden even though both entries
                // have ShowButton.
                Assert.False(app.Do(f => f.Visible));
                app.Click(app.Form, "menu_setting");
                var option = app.WaitFor<form_option>();
                app.Do(f =>
                {
                    ((CheckBox)Launcher.Field(option, "chk_showButton")).Checked = true;
                    ((ComboBox)Launcher.Field(option, "cmb_flowDirection")).SelectedValue = FlowDirection.TopDown;
                    ((NumericUpDown)Launcher.Field(option, "num_opacity")).Value = 80;
                });
                app.Click(option, "cmd_ok");
                // Turning buttons on shows the form, and the test waits for that.
                app.Until(() => app.Do(f => f.Visible), "the button bar");
                Assert.Equal(FlowDirection.TopDown, app.Do(f => f.ButtonFlowDirection));
                var buttons = (FlowLayoutPanel)Launcher.Field(app.Form, "panel_button");
                Point[] places = app.Do(f => buttons.Controls.Cast<Control>().Select(c => c.Location).ToArray());
                Assert.Equal(2, places.Length);
                // TopDown places the buttons in one column: same X, with the second lower down.
                Assert.Equal(places[0].X, places[1].X);
                Assert.True(places[1].Y > places[0].Y, "the second button stands under the first");
                Assert.Equal(0.8, app.Do(f => f.DeactivateOpacity), 3);
                // The file is read back with XmlSerializer to show the options were written and
                // not only applied.
                var saved = (Setting)new XmlSerializer(typeof(Setting)).Deserialize(new StringReader(File.ReadAllText(Path.Combine(app.AppDir, "HKLaunch.xml"))));
                Assert.True(saved.ShowCommandButton);
                Assert.Equal(FlowDirection.TopDown, saved.FlowDirectionCommandButton);
            }
        }

        [Fact]
        public void OldSettingsCsvIsImported()
        {
            string home = Launcher.NewHome(null, Launcher.Entry("Gone", PluginType.Exe, "/bin/true"));
            string csv = Path.Combine(home, "old.csv");
            // Two eight-field rows give Edit and Mail. The short line "short,line" adds no entry,
            // and Gone is replaced, so the count is 2.
            File.WriteAllText(csv, "\"Edit\",\"\",\"/bin/true\",\"-n\",\"/tmp\",\"Enable\",\"\",\"\"\n"
                + "\"Mail\",\"\",\"\",\"\",\"\",\"Disable\",\"\",\"\"\nshort,line\n");
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                app.Click(app.Form, "menu_edit");
                var list = app.WaitFor<form_pluginList>();
                app.Click(list, "cmd_readCSV");
                // Types the CSV path into the open file dialog, since the import asks for a file.
                app.OpenFile((FileDialog)Launcher.Field(list, "openFileDialog"), csv);
                // Waiting only for a count of 2 is not enough, so the first name is checked as
                // well.
                app.Until(() => app.Do(f => list.PluginList.Count == 2 && list.PluginList[0].Name == "Edit"), "the import");
                PluginStatus[] entries = app.Do(f => list.PluginList.ToArray());
                var exe = Assert.IsType<HKExe>(entries[0].Plugin);
                // The third, fourth and fifth fields become Path, Argument and WorkingDirectory,
                // and "Enable" sets Enable.
                Assert.Equal(("/bin/true", "-n", "/tmp"), (exe.Path, exe.Argument, exe.WorkingDirectory));
                Assert.True(entries[0].Enable);
                // An empty path field stays empty, and "Disable" clears Enable.
                Assert.Equal("", entries[1].Path);
                Assert.False(entries[1].Enable);
                var tree = (TreeView)Launcher.Field(list, "tree_plugins");
                // The tree is rebuilt from the imported list, with Gone no longer there.
                Assert.Equal(new[] { "Edit", "Mail" }, app.Do(f => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            }
        }

        [Fact]
        public void WindowReopensAtItsSavedPlaceAndSize()
        {
            string home = Launcher.NewHome(null, Launcher.Entry("A", PluginType.Exe, "/bin/true"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                app.Click(app.Form, "menu_edit");
                var list = app.WaitFor<form_pluginList>();
                // Moves and resizes the list editor before it closes.
                app.Do(f => { list.Location = new Point(120, 90); list.Size = new Size(400, 300); });
                // Even Cancel stores the window's place, so windowStyle.xml is written.
                app.Click(list, "cmd_cancel");
                app.Until(() => File.Exists(Path.Combine(app.AppDir, "windowStyle.xml")), "windowStyle.xml");

                app.Click(app.Form, "menu_edit");
                list = app.WaitFor<form_pluginList>();
                // Reopening the editor restores the place and size it had when it closed.
                Assert.Equal(new Point(120, 90), app.Do(f => list.Location));
                Assert.Equal(new Size(400, 300), app.Do(f => list.Size));
            }
        }
    }
}
