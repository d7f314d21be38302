using System.IO;
using System.Linq;
using System.Windows.Forms;
using HKPlugin;
using Xunit;

namespace HKLaunch.Tests
{
    /// <summary>
    /// The launcher's jobs, through form_HKLaunch as Program starts it.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void FirstStartWithNoFilesUsesDefaultsMakesFoldersAndOpensTheListEditor()
        {
            string home = Path.Combine(Path.GetTempPath(), "hkl-first-" + System.Guid.NewGuid().ToString("N"));
            using (var app = new Launcher(home))
            {
                form_pluginList list = app.WaitFor<form_pluginList>();
                Assert.True(Directory.Exists(app.PluginFolder));
                Assert.Equal(app.PluginFolder.Replace('/', '\\'), app.Do(f => f.PluginFolder).Replace('/', '\\'));
                Assert.Equal(Keys.None, app.Do(f => f.PopupMenuHotKey));
                Assert.True(app.Do(f => f.ShowTaskTrayIcon));
                Assert.False(app.Do(f => f.ShowForm));
                Assert.Empty(app.Do(f => list.PluginList));
            }
        }
    }
}
