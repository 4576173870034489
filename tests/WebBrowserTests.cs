/*
 * Hosts the browser control on a shown form and checks it through its child URL text box and
 * new-window check box. The tests cover the start page, loading a file, ignoring a missing file,
 * setting Html directly, and keeping OpenNewWindows in step with the check box.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuaroZa.Tests
{
    public class WebBrowserTests
    {
        // Shows the control on a form, which loads the start page from the current directory.
        static Form Show(out Dalsavo.WebBrowser browser)
        {
            browser = new Dalsavo.WebBrowser { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(browser);
            // Disposing the returned form in each test also disposes the browser it contains.
            form.Show();
            return form;
        }

        [Fact]
        public void StartPageLoadsThenNavigateAndHtmlChangeThePage()
        {
            using (Show(out var browser))
            {
                // Single() also asserts that the control has exactly one direct TextBox child.
                var url = browser.Controls.OfType<TextBox>().Single();
                Assert.Equal(browser.StartHtm, url.Text);
                Assert.Contains("<h1>QuaroZa</h1>", browser.Html);

                var page = Path.GetTempFileName();
                File.WriteAllText(page, "<html><body bgcolor=\"white\"><p>Second</p></body></html>");
                browser.Navigate(page);
                Assert.Equal(page, url.Text);
                // Html returns only the body's inner markup, not the html element or the body
                // attributes.
                Assert.Equal("<p>Second</p>", browser.Html);

                // A missing file leaves both the URL text and the page as they were.
                browser.Navigate(page + ".missing");
                Assert.Equal(page, url.Text);
                Assert.Equal("<p>Second</p>", browser.Html);

                browser.Html = "<p>Replaced</p>";
                Assert.Equal("<p>Replaced</p>", browser.Html);
                File.Delete(page);
            }
        }

        [Fact]
        public void OpenNewWindowsFollowsTheNewCheckBox()
        {
            using (Show(out var browser))
            {
                var newWindows = browser.Controls.OfType<CheckBox>().Single();
                // The property and the check box must stay in step in both directions.
                browser.OpenNewWindows = true;
                Assert.True(newWindows.Checked);
                newWindows.Checked = false;
                Assert.False(browser.OpenNewWindows);
            }
        }
    }
}
