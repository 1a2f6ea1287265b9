using System;
using System.Drawing;
using System.Windows.Forms;
using TwiCasViewer;
using Xunit;

namespace TwiCas.Tests
{
    public class DropAndNavigationTests
    {
        [Fact]
        public void LinkDroppedOnTheTopBarShowsThatBroadcaster()
        {
            Viewer.Run(form =>
            {
                Control top = Viewer.Find<Panel>(form, "panelTop");
                Label label = Viewer.Find<Label>(form, "labelUser");
                // The stub engine prints every document write. So the filled-in page should carry
                // the user and title and no leftover placeholder.
                string page = Viewer.Printed(() => Viewer.Drop(top, "http://twitcasting.tv/alice"));
                Assert.Equal("alice さんのライブ", label.Text);
                Assert.Contains("<title>TwiCas Viewer - alice</title>", page);
                Assert.Contains("user=alice&lang=ja", page);
                Assert.DoesNotContain("__USER__", page);

                // A link without a user name writes nothing and keeps the previous broadcaster.
                Assert.Equal("", Viewer.Printed(() => Viewer.Drop(top, "http://twitcasting.tv/")));
                Assert.Equal("alice さんのライブ", label.Text);
            });
        }

        [Fact]
        public void LinkDroppedOnTheCoverShowsThatBroadcasterAndHidesTheCover()
        {
            Viewer.Run(form =>
            {
                // The cover shows while the pointer is in the browser area, also after a resize.
                WebBrowser browser = Viewer.Find<WebBrowser>(form, "webBrowserTwiCasView");
                // The cover's area is the browser's client area in screen coordinates, and it must
                // follow a resize.
                Assert.Equal(browser.RectangleToScreen(browser.ClientRectangle), Viewer.Private(form, "ScreenClientRectangle"));
                form.Size = new Size(form.Width + 100, form.Height + 50);
                // Setting Size does not raise ResizeEnd, which WinForms raises only when the user
                // finishes a resize, so the handler is called directly.
                Viewer.Private(form, "OnResizeEnd", EventArgs.Empty);
                Assert.Equal(browser.RectangleToScreen(browser.ClientRectangle), Viewer.Private(form, "ScreenClientRectangle"));

                FormCover cover = (FormCover)Viewer.Private(form, "formCoverPanel");
                Viewer.Private(form, "showHideFormCoverPanel", true);
                Assert.True(cover.Visible);
                string page = Viewer.Printed(() => Viewer.Drop(cover, "https://twitcasting.tv/bob/movie/1"));
                Assert.Contains("user=bob&lang=ja", page);
                Assert.False(cover.Visible);
            });
        }

        [Fact]
        public void NavigationShowsBroadcasterLinksAndCancelsTheRest()
        {
            Viewer.Run(form =>
            {
                WebBrowser browser = Viewer.Find<WebBrowser>(form, "webBrowserTwiCasView");
                bool cancelled = false;
                // This holds the Cancel value of the latest navigation.
                browser.Navigating += (sender, e) => cancelled = e.Cancel;

                Assert.Contains("user=carol&lang=ja", Viewer.Printed(() => browser.Navigate("http://twitcasting.tv/carol")));
                Assert.False(cancelled);

                Viewer.Printed(() => browser.Navigate("http://example.com/"));
                Assert.True(cancelled);
                // A broadcaster link that comes after a cancelled navigation is cancelled too, and
                // no page is written for that user.
                Assert.DoesNotContain("user=dave", Viewer.Printed(() => browser.Navigate("http://twitcasting.tv/dave")));
                Assert.True(cancelled);
            });
        }
    }
}
