/*
 * Checks the launcher's hotkeys end to end. Each test writes settings and item entries into a
 * fresh folder, starts the launcher on its UI thread, and then presses keys by posting WM_HOTKEY
 * ids through Launcher.HotKey or drives the dialogs by clicking their buttons. Item ids are read
 * back from Plugins[i].HotKeyID after start, because the launcher hands them out; the launcher's
 * own keys come from LauncherKeys. Results are read from files that scripts or the explorer
 * command write, from message box texts, and from form state read on the UI thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HKPlugin;
using HKLaunch.Properties;
using Xunit;

namespace HKLaunch.Tests
{
    /// <summary>
    /// Hotkeys and folder items with the stand-ins for the Windows host (stubs/).
    /// </summary>
    public class HotKeyTests
    {
        /// <summary>
        /// Body of HKLaunch.xml giving the launcher's three keys as Control+F9, Control+F10 and
        /// Control+F11; Write wraps it in Setting.
        /// </summary>
        private const string LauncherKeys = "<PopupMenuHotKey>F9, Control</PopupMenuHotKey><MenuHotKey>F10, Control</MenuHotKey><ToggleHotKey>F11, Control</ToggleHotKey>";

        [Fact]
        public void StartWithHotKeysShowsNoErrorAndGivesTheItemItsHotKeyID()
        {
            // NewHome writes both files at once, and this item asks for Shift+F6.
            string home = Launcher.NewHome(LauncherKeys, Launcher.Entry("A", PluginType.Exe, "/bin/true", "<HotKey>F6, Shift</HotKey>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                // Null means no message box is open, so registering the launcher keys and the item
                // key raised no error.
                Assert.Null(app.Message());
                Assert.Equal(Keys.F9 | Keys.Control, app.Do(f => f.PopupMenuHotKey));
                // The test expects item ids of 10 or more, which keeps them apart from id 3, the
                // id the toggle test delivers for the toggle key.
                Assert.True(app.Do(f => f.Plugins[0].HotKeyID) >= 10);
                // the launcher holds the key: nobody else can register it
                Assert.Equal(0, app.Do(f => WindowsAPI.SetHotKey(IntPtr.Zero, 1, Keys.F6 | Keys.Shift, false)));
            }
        }

        [Fact]
        public void HotKeyRunsItsItemOrOpensItsGroupMenu()
        {
            string home = Launcher.NewHome();
            string output = Path.Combine(home, "out.txt");
            // The script appends one line, "arguments @ working folder", to out.txt on each run,
            // so every run can be counted.
            string script = Launcher.Script(home, "run.sh", output);
            // Passing null leaves HKLaunch.xml unwritten. Inner belongs to the Tools group through
            // GroupName.
            Launcher.Write(home, null,
                Launcher.Entry("Run", PluginType.Exe, script, "<Argument>hot</Argument><HotKey>F6</HotKey>")
                + Launcher.Entry("Tools", PluginType.Group, "", "<HotKey>F7</HotKey>")
                + Launcher.Entry("Inner", PluginType.Exe, "/bin/true", "<GroupName>Tools</GroupName>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                app.HotKey(app.Do(f => f.Plugins[0].HotKeyID));
                // Argument hot reaches the script. StartsWith is used because the working folder
                // after the @ is not fixed here.
                Assert.StartsWith("hot @ ", app.Lines(output, 1).Single());

                // For a Group entry the same message opens the group's menu instead of running
                // anything. The message is posted, so the next step polls.
                app.HotKey(app.Do(f => f.Plugins[1].HotKeyID));
                var group = (HKGroup)app.Do(f => f.Plugins[1].Plugin);
                app.Until(() => app.Do(f => group.GroupMenu.Visible), "the group menu");
                // The group menu lists only the entries whose GroupName is Tools, here just Inner.
                Assert.Equal(new[] { "Inner" }, app.Do(f => group.GroupMenu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            }
        }

        [Fact]
        public void ToggleReleasesAndRestoresItemHotKeys()
        {
            string home = Launcher.NewHome();
            string output = Path.Combine(home, "out.txt");
            string script = Launcher.Script(home, "run.sh", output);
            Launcher.Write(home, LauncherKeys, Launcher.Entry("Run", PluginType.Exe, script, "<HotKey>F6</HotKey>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                // The private controls are read by reflection, and the tray icon is kept
                // beforehand so a change can be seen.
                var toggle = (ToolStripMenuItem)Launcher.Field(app.Form, "menu_toggleHotKey");
                var tray = (NotifyIcon)Launcher.Field(app.Form, "notifyIcon");
                int id = app.Do(f => f.Plugins[0].HotKeyID);
                Icon on = app.Do(f => tray.Icon);

                // Id 3 is the one delivered for the toggle key from LauncherKeys. It is posted, so
                // the check waits on EnablePluginHotKey.
                app.HotKey(3);
                app.Until(() => !app.Do(f => f.EnablePluginHotKey), "the toggle");
                Assert.Equal(Resources.MenuPluginHotKeyToEnabled, app.Do(f => toggle.Text));
                Assert.NotSame(on, app.Do(f => tray.Icon));
                // -1 marks an item whose hotkey has been released.
                Assert.Equal(-1, app.Do(f => f.Plugins[0].HotKeyID));
                // the list editor, closed, leaves them released
                app.Click(app.Form, "menu_edit");
                // Cancelling the list editor must not register the item keys again while the
                // toggle is off.
                app.Click(app.WaitFor<form_pluginList>(), "cmd_cancel");
                app.Until(() => app.Do(f => f.ShowingDialog == null), "the list to close");
                Assert.Equal(-1, app.Do(f => f.Plugins[0].HotKeyID));
                // The old id is pressed while released. Post and Do share the UI queue, so this
                // message is handled before the click below, and the missing output file later
                // shows it ran nothing.
                app.HotKey(id);
                app.Do(f => toggle.PerformClick());
                Assert.True(app.Do(f => f.EnablePluginHotKey));
                Assert.Equal(Resources.MenuPluginHotKeyToDisabled, app.Do(f => toggle.Text));
                Assert.False(File.Exists(output));

                // The id is read again after the toggle rather than reused from before.
                app.HotKey(app.Do(f => f.Plugins[0].HotKeyID));
                // Single shows the restored key ran the script exactly once.
                Assert.Single(app.Lines(output, 1));
            }
        }

        [Fact]
        public void EditAndOptionDialogsRefuseTakenHotKeys()
        {
            // A holds F6. B has no key and is the entry that gets edited.
            string home = Launcher.NewHome(null, Launcher.Entry("A", PluginType.Exe, "/bin/true", "<HotKey>F6</HotKey>")
                + Launcher.Entry("B", PluginType.Exe, "/bin/true"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                app.Click(app.Form, "menu_edit");
                var list = app.WaitFor<form_pluginList>();
                var tree = (TreeView)Launcher.Field(list, "tree_plugins");
                app.Do(f => tree.SelectedNode = tree.Nodes[1]);
                app.Click(list, "cmd_edit");
                var edit = app.WaitFor<form_edit>();
                var key = (HotkeyControl)Launcher.Field(edit, "hot_key");

                app.Do(f => key.HotKey = Keys.F6);
                // Only the OK handler runs, so the dialog stays open and its refusal can be
                // checked.
                app.Ok(edit);
                // F6 is already A's, so the duplicate message appears; Answer reads it and closes
                // the box.
                Assert.Equal(Resources.MsgDuplicateHotKey, app.Answer());

                // another program holds F7
                Assert.Equal(1, app.Do(f => WindowsAPI.SetHotKey((IntPtr)12345, 50, Keys.F7, false)));
                app.Do(f => key.HotKey = Keys.F7);
                app.Ok(edit);
                Assert.Equal(Resources.MsgDuplicateHotKey, app.Answer());
                // None shows the refusal left the dialog open.
                Assert.Equal(DialogResult.None, app.Do(f => edit.DialogResult));
                // Releasing F7 keeps it from staying held for later steps and tests, because
                // Dispose frees only the form's own ids.
                app.Do(f => WindowsAPI.UnsetHotKey((IntPtr)12345, 50));

                app.Do(f => key.HotKey = Keys.F8);
                app.Click(edit, "cmd_ok");
                app.Until(() => app.Do(f => !edit.Visible), "the edit dialog to close");
                // The list holds F8 for B before anything is saved, and the list is then
                // cancelled.
                Assert.Equal(Keys.F8, app.Do(f => list.PluginList[1].HotKey));
                app.Click(list, "cmd_cancel");
                app.Until(() => app.Do(f => !list.Visible), "the list to close");

                app.Click(app.Form, "menu_setting");
                var option = app.WaitFor<form_option>();
                app.Do(f =>
                {
                    ((HotkeyControl)Launcher.Field(option, "key_popupMenuHotKey")).HotKey = Keys.F9;
                    ((HotkeyControl)Launcher.Field(option, "key_menuHotKey")).HotKey = Keys.F9;
                });
                app.Ok(option);
                // Using one key for both the popup menu and the menu is refused with a message of
                // its own, and the dialog stays open.
                Assert.Equal(Resources.MsgSamePopupHotKeyAndMenuHotKey, app.Answer());
                Assert.Equal(DialogResult.None, app.Do(f => option.DialogResult));
            }
        }

        [Fact]
        public void FolderItemOpensExplorerWithPathSpecialFolderAndTree()
        {
            string home = Launcher.NewHome();
            string log = Path.Combine(home, "explorer.log");
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            Launcher.Write(home, null,
                Launcher.Entry("Plain", PluginType.Folder, home)
                + Launcher.Entry("Docs", PluginType.Folder, "", $"<SpecialFolder>{Environment.SpecialFolder.Personal}</SpecialFolder>")
                + Launcher.Entry("Tree", PluginType.Folder, home, "<VisibleFolderTree>true</VisibleFolderTree>"));
            using (var app = new Launcher(home))
            {
                app.WaitShown();
                var menu = (ContextMenuStrip)Launcher.Field(app.Form, "menu_plugin");
                for (int i = 0; i < 3; i++)
                {
                    app.Do(f => menu.Items[i].PerformClick());
                    app.Lines(log, i + 1);
                }
                Assert.Equal(new[] { home, Environment.GetFolderPath(Environment.SpecialFolder.Personal), home + ",/e" }, app.Lines(log, 3));
            }
        }
    }
}
