using System;
using System.Diagnostics;
using System.Windows.Forms;
using TwiCasViewer;
using TwiCasViewer.Properties;
using Xunit;

namespace TwiCas.Tests
{
    public class ViewerWindowTests
    {
        [Fact]
        public void UserNameIsTakenFromBroadcasterLinksOnly()
        {
            Assert.Equal("alice", TwicasUrl.getUserNameFromUrl("http://twitcasting.tv/alice"));
            Assert.Equal("alice", TwicasUrl.getUserNameFromUrl("https://www.twitcasting.tv/alice/movie/123?x=1#top"));
            Assert.Equal("alice", TwicasUrl.getUserNameFromUrl("https://twitcasting.tv/alice?lang=ja"));
            // about:blank is returned as is, not as null.
            Assert.Equal("about:blank", TwicasUrl.getUserNameFromUrl("about:blank"));
            // Null, empty, no user path, another host, another scheme and a missing scheme all
            // give null.
            foreach (string url in new[] { null, "", "http://twitcasting.tv/", "http://example.com/alice",
                                           "ftp://twitcasting.tv/alice", "twitcasting.tv/alice" })
            {
                Assert.Null(TwicasUrl.getUserNameFromUrl(url));
            }
        }

        // Starts the program as its users do, before its first page has loaded, and reads what the
        // page engine prints until the page is written or the program ends.
        [Fact]
        public void StartWithALinkShowsThatBroadcaster()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "TwiCasViewer.exe http://twitcasting.tv/alice 40 60");
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // This makes Mono load the stub engine, which prints each navigation and write to
            // standard output.
            start.EnvironmentVariables["MONO_BROWSER_ENGINE"] = "webkit";
            using (Process viewer = Process.Start(start))
            {
                string line;
                // ReadLine gives null once the program ends and its output closes. A null line
                // therefore means the page was never written.
                do line = viewer.StandardOutput.ReadLine();
                while (line != null && !line.Contains("user=alice&lang=ja"));
                // The viewer keeps its window open after writing the page, so it has to be ended
                // here.
                if (!viewer.HasExited) viewer.Kill();
                Assert.NotNull(line);
            }
        }

        [Fact]
        public void ClosingSavesTheTopMostSetting()
        {
            bool before = Settings.Default.TopMost;
            FormTwiCasViewerMain shown = Viewer.Run(form =>
            {
                Viewer.Menu(form, "toolStripMenuItemTopMost").PerformClick();
                Assert.Equal(!before, form.TopMost);
                Viewer.Find<Button>(form, "buttonClose").PerformClick();
            });
            Assert.True(shown.IsDisposed);
            // Reload rereads the saved values, which shows that closing saved the setting rather
            // than only changing it in memory.
            Settings.Default.Reload();
            Assert.Equal(!before, Settings.Default.TopMost);
            // The stored template still holds its __WIDTH__ placeholder after pages have been
            // built from it.
            Assert.Contains("__WIDTH__", Settings.Default.htmlcode);

            shown = Viewer.Run(form =>
            {
                Viewer.Menu(form, "toolStripMenuItemTopMost").PerformClick();
                // The menu's close saves as well. Toggling a second time restores the original
                // value.
                Viewer.Menu(form, "toolStripMenuItemClose").PerformClick();
            });
            Assert.True(shown.IsDisposed);
            Settings.Default.Reload();
            Assert.Equal(before, Settings.Default.TopMost);
        }

        [Fact]
        public void FormMenuTogglesTheFrame()
        {
            Viewer.Run(form =>
            {
                ToolStripMenuItem item = (ToolStripMenuItem)Viewer.Menu(form, "toolStripMenuItemForm");
                item.PerformClick();
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.False(item.Checked);
                item.PerformClick();
                Assert.NotEqual(FormBorderStyle.None, form.FormBorderStyle);
                Assert.True(item.Checked);
            });
        }
    }
}
