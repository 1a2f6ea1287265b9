using System.Windows.Forms;
using TwiCasViewer.Properties;
using Xunit;

namespace TwiCas.Tests
{
    public class SizeAndReloadTests
    {
        [Fact]
        public void SizeMenuRebuildsThePageForTheStoredUser()
        {
            Viewer.Run(form =>
            {
                // The size menu rebuilds the page from the stored user, so the setting is set
                // directly rather than by a drop.
                Settings.Default.User = "erin";
                ToolStripMenuItem half = (ToolStripMenuItem)Viewer.Menu(form, "toolStripMenuItemSize50");
                ToolStripMenuItem full = (ToolStripMenuItem)Viewer.Menu(form, "toolStripMenuItemSize100");

                string page = Viewer.Printed(() => full.PerformClick());
                Assert.Contains("user=erin&lang=ja", page);
                // At full size the page is 640 by 396. The 50% item halves both values to 320 by
                // 198.
                Assert.Contains("width=\"640\" height=\"396\"", page);
                Assert.DoesNotContain("__WIDTH__", page);
                Assert.True(full.Checked);
                Assert.False(half.Checked);

                page = Viewer.Printed(() => half.PerformClick());
                Assert.Contains("width=\"320\" height=\"198\"", page);
                Assert.True(half.Checked);
                Assert.False(full.Checked);
            });
        }

        [Fact]
        public void ReloadWritesThePageOnShowAgain()
        {
            Viewer.Run(form =>
            {
                Button reload = Viewer.Find<Button>(form, "buttonReload");
                // Before any broadcaster has been chosen, reload writes nothing.
                Assert.Equal("", Viewer.Printed(() => reload.PerformClick()));

                Viewer.Drop(Viewer.Find<Panel>(form, "panelTop"), "http://twitcasting.tv/frank");
                Assert.Contains("user=frank&lang=ja", Viewer.Printed(() => reload.PerformClick()));
            });
        }
    }
}
