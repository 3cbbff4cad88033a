/*
 * Starts the form fresh and checks the home screen's colours and captions, then checks that
 * choosing a language from the menu recaptions the window and is stored, so the next form starts
 * in it. Both tests depend on the persisted Language setting; the language test changes it and
 * restores 0 when it ends, pass or fail.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace NetTester.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_shows_the_home_screen_and_every_caption()
        {
            // The language test below may have saved another value, so 0 is set before the form is
            // built.
            NetProwler.Properties.Settings.Default.Language = 0;
            using (App app = new App())
            {
                Bitmap screen = app.Screen();
                // the soft-key bar in dark royal blue with "PoE" in white, the home selection box in dark blue
                Assert.True(App.Shows(screen, new Rectangle(0, 220, 320, 18), Color.FromArgb(0, 35, 102)));
                Assert.True(App.Shows(screen, new Rectangle(120, 218, 40, 20), Color.White));
                Assert.True(App.Shows(screen, new Rectangle(4, 44, 4, 138), Color.DarkBlue));
                Assert.Equal("Net Tester Controller", app.Form.Text);
                // Every listed control must have a caption in the current language.
                foreach (string control in new[] { "groupBox1", "label1", "label2", "label3", "label4", "FirmwareUpdateTab", "ThroughputTab",
                    "ConfigureTab", "ControlTab", "ReadFromCableProwler", "WriteToCableProwler", "Delete_Test", "Delete_All_Tests",
                    "Load_File", "Begin_Download", "buttonConnect", "sendConfig", "buttonStart", "result" })
                    Assert.NotEqual("", app.Text(control));
                Assert.Equal("Connect", app.Text("buttonConnect"));
                Assert.Equal("Start", app.Text("buttonStart"));
            }
        }

        [Fact]
        public void Each_language_recaptions_the_window_and_comes_back_at_the_next_start()
        {
            string[] items = { "englishToolStripMenuItem", "españolToolStripMenuItem", "françaisToolStripMenuItem", "deutschToolStripMenuItem", "italianoToolStripMenuItem" };
            // Holds, for each language i, the Load_File caption, the File menu text and the window
            // title joined by '|', as shown right after choosing it.
            string[] seen = new string[items.Length];
            try
            {
                for (int language = 0; language < items.Length; language++)
                {
                    using (App app = new App())
                    {
                        app.Menu(items[language]);
                        seen[language] = app.Text("Load_File") + "|" + app.Get<ToolStripMenuItem>("fileToolStripMenuItem").Text + "|" + app.Form.Text;
                        // These two captions stay the same whatever language was chosen.
                        Assert.Equal("Connect", app.Text("buttonConnect"));
                        Assert.Equal("Start", app.Text("buttonStart"));
                    }
                    // A second form, built after the first is disposed, must start in the language
                    // just chosen with the same three texts.
                    using (App next = new App())
                        Assert.Equal(seen[language], next.Text("Load_File") + "|" + next.Get<ToolStripMenuItem>("fileToolStripMenuItem").Text + "|" + next.Form.Text);
                }
                // Five distinct entries mean every language changed at least one of the three
                // texts.
                Assert.Equal(items.Length, new System.Collections.Generic.HashSet<string>(seen).Count);
                // Italiano is the last language chosen in the loop, so this form starts in it.
                using (App app = new App())
                    Assert.Equal("Italiano", app.Get<ToolStripMenuItem>("italianoToolStripMenuItem").Text);
            }
            finally
            {
                // Restores and saves language 0 even after a failed assertion, so later tests
                // start from it.
                NetProwler.Properties.Settings.Default.Language = 0;
                NetProwler.Properties.Settings.Default.Save();
            }
        }
    }
}
