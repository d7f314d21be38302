/*
 * UI tests that start the launcher on a home built with three entries: a group G, an executable In
 * inside G, and a top-level executable After. Each test then opens the item list from the edit
 * menu. They drive the list and the edit dialog through the Launcher helper and check both the
 * order of PluginList and the nodes of the TreeView.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HKPlugin;
using HKLaunch.Properties;
using Xunit;

namespace HKLaunch.Tests
{
    /// <summary>
    /// The plugin list and the edit dialog: a name is asked for, a new entry leaves a group, a
    /// dropped URL goes into a group, a group is not dropped into itself.
    /// </summary>
    public class EditSlipTests
    {
        private static (Launcher, form_pluginList, TreeView) OpenList()
        {
            // The indices used below depend on this order: tree node 0 is G with In as its only
            // child, and node 1 is After.
            string home = Launcher.NewHome(null, Launcher.Entry("G", PluginType.Group)
                + Launcher.Entry("In", PluginType.Exe, "/bin/true", "<GroupName>G</GroupName>")
                + Launcher.Entry("After", PluginType.Exe, "/bin/true"));
            var app = new Launcher(home);
            app.WaitShown();
            app.Click(app.Form, "menu_edit");
            var list = app.WaitFor<form_pluginList>();
            return (app, list, (TreeView)Launcher.Field(list, "tree_plugins"));
        }

        [Fact]
        public void EditDialogAsksForTheNameOfATypedEntry()
        {
            var (app, list, tree) = OpenList();
            using (app)
            {
                // Selects the top-level After before adding, so the only thing missing from the
                // new entry is its name.
                app.Do(f => tree.SelectedNode = tree.Nodes[1]);
                app.Click(list, "cmd_add");
                var edit = app.WaitFor<form_edit>();
                // Only the type is chosen and the name is left empty, so pressing OK must bring up
                // the name prompt that Answer reads back.
                app.Do(f => ((ComboBox)Launcher.Field(edit, "cmb_type")).SelectedItem = PluginType.Group);
                app.Ok(edit);
                Assert.Equal(Resources.MsgInputName, app.Answer());
            }
        }

        [Fact]
        public void EntryAddedWithoutGroupFromInsideAGroupGoesToTheTopLevel()
        {
            var (app, list, tree) = OpenList();
            using (app)
            {
                // In sits inside G, so the dialog opens with the group box ticked, as the first
                // check below confirms.
                app.Do(f => tree.SelectedNode = tree.Nodes[0].Nodes[0]);
                app.Click(list, "cmd_add");
                var edit = app.WaitFor<form_edit>();
                app.Do(f =>
                {
                    Assert.True(((CheckBox)Launcher.Field(edit, "chk_group")).Checked);
                    ((CheckBox)Launcher.Field(edit, "chk_group")).Checked = false;
                    ((TextBox)Launcher.Field(edit, "txt_name")).Text = "Top";
                    ((ComboBox)Launcher.Field(edit, "cmb_type")).SelectedItem = PluginType.Web;
                    ((TextBox)Launcher.Field(edit, "txt_path")).Text = "http://localhost/";
                });
                app.Click(edit, "cmd_ok");
                // Stops waiting as soon as the list grows from three to four entries or a message
                // box appears, so a refused save is caught by the Null check.
                app.Until(() => app.Do(f => list.PluginList.Count) == 4 || app.Message() != null, "the new entry");
                Assert.Null(app.Message());
                Assert.Equal("", app.Do(f => list.PluginList.Single(p => p.Name == "Top").GroupName));
                // After is expected before Top: the new top-level entry is appended at the end
                // rather than placed next to the group it was added from.
                Assert.Equal(new[] { "G", "After", "Top" }, app.Do(f => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            }
        }

        [Fact]
        public void UrlDroppedOnAGroupGoesLastIntoItInListAndTree()
        {
            var (app, list, tree) = OpenList();
            using (app)
            {
                app.Do(f =>
                {
                    var data = new DataObject();
                    // The same URL is offered both as a link and as plain text.
                    data.SetData("UniformResourceLocator", "http://localhost/x");
                    data.SetData(DataFormats.Text, "http://localhost/x");
                    // The drop point is just inside the left edge, halfway down G's row, and is
                    // converted to screen coordinates because DragEventArgs carries screen
                    // positions.
                    Rectangle bounds = tree.Nodes[0].Bounds;
                    Point at = tree.PointToScreen(new Point(bounds.X + 2, bounds.Y + bounds.Height / 2));
                    Launcher.Call(list, "tree_plugins_DragDrop", tree, new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Link, DragDropEffects.Link));
                });
                // The URL becomes an entry named after itself and is appended last in the list,
                // even though it belongs to G.
                Assert.Equal(new[] { "G", "In", "After", "http://localhost/x" }, app.Do(f => list.PluginList.Select(p => p.Name).ToArray()));
                Assert.Equal("G", app.Do(f => list.PluginList[3].GroupName));
                Assert.Equal(new[] { "In", "http://localhost/x" }, app.Do(f => tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            }
        }

        [Fact]
        public void GroupDroppedOnItsOwnChildStaysWhereItWas()
        {
            var (app, list, tree) = OpenList();
            using (app)
            {
                app.Post(f =>
                {
                    // A collapsed child's Bounds are empty, so G is expanded first to give In's
                    // row real coordinates to drop onto.
                    tree.ExpandAll();
                    Rectangle bounds = tree.Nodes[0].Nodes[0].Bounds;
                    Point at = tree.PointToScreen(new Point(bounds.X + 2, bounds.Y + bounds.Height / 2));
                    // Drops G onto its own child In; the checks below expect no message and no
                    // change in the tree or the list.
                    Launcher.Call(list, "tree_plugins_DragDrop", tree, new DragEventArgs(new DataObject(tree.Nodes[0]), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
                });
                Assert.Null(app.Message());
                Assert.Equal(new[] { "G", "After" }, app.Do(f => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.Equal(new[] { "In" }, app.Do(f => tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.Equal(new[] { "G", "In", "After" }, app.Do(f => list.PluginList.Select(p => p.Name).ToArray()));
            }
        }
    }
}
