/*
 * Drives the main form through saved-test files: opening a file fills the FileSelectValue list,
 * and selecting an entry redraws the tester screen from that record. Deleting entries marks the
 * form Changed until a save. The print, PDF and CSV menu items export whichever tests are
 * selected. Every test opens its file through Open, which resets the shared Language setting
 * first, and changes the selection through Select, which clears the old selection before setting
 * the new one. Screen checks look for a colour inside a rectangle of a captured bitmap, so each
 * assertion is tied to a screen region rather than to text.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NetTester.Tests
{
    public class SavedTestsTests
    {
        /// <summary>
        /// Red is used for FAIL marks and failing values, dark green for PASS.
        /// </summary>
        static readonly Color FailRed = Color.Red, PassGreen = Color.DarkGreen;

        /// <summary>
        /// Answer is called with the path before the open menu item is clicked, on a form built
        /// after Language is reset.
        /// </summary>
        static App Open(string path)
        {
            // StartTests changes this persisted setting and saves it, so it is reset here to get
            // the captions and list texts the assertions spell out.
            NetProwler.Properties.Settings.Default.Language = 0;
            App app = new App().Answer(path);
            app.Menu("openFileToolStripMenuItem");
            return app;
        }

        static ListBox List(App app)
        {
            return app.Get<ListBox>("FileSelectValue");
        }

        /// <summary>
        /// Replaces the whole selection, so Select(app, 1, 3) leaves exactly entries 1 and 3
        /// selected; SetSelected throws for an index outside the list.
        /// </summary>
        static void Select(App app, params int[] items)
        {
            ListBox list = List(app);
            list.ClearSelected();
            foreach (int item in items)
                list.SetSelected(item, true);
            // Runs between changing the selection and the caller's next capture or click.
            App.Pump(100);
        }

        [Fact]
        public void Open_lists_every_test_with_its_type_and_name()
        {
            string path = TestData.File("open.dat");
            using (App app = Open(path))
            {
                // Each entry is the test type, a tab, two spaces and the name; VOICE-3 is followed
                // by NET-5, so list positions and name numbers differ.
                Assert.Equal(new[] { "Coax\t  COAX-1", "Data\t  DATA-2", "Voice\t  VOICE-3", "Network\t  NET-5", "List\t  LIST-6" },
                    List(app).Items.Cast<string>().ToArray());
                Assert.Equal("open.dat", app.Text("FlashFileName"));
                // Opening selects the first entry and shows its name in TestName.
                Assert.Equal(0, List(app).SelectedIndex);
                Assert.Equal("COAX-1", app.Text("TestName"));
            }
        }

        [Fact]
        public void Each_test_draws_its_screen_from_its_record()
        {
            byte[] image = TestData.Image();
            // Appends SHORTS-8 to a copy of the image; after opening it is list index 5, after the
            // five records the image already holds.
            TestData.Record(image, 7, "SHORTS-8", 2 | 16 | 64 | 2048, xval: new byte[] { 42, 57, 72, 87, 102, 117, 132, 147, 0 },
                split: new byte[] { 2, 1, 4, 3, 6, 5, 0, 0, 0 });
            string path = Temp.File("draw.dat");
            File.WriteAllBytes(path, image);
            using (App app = Open(path))
            {
                Bitmap coax = app.Screen();
                // The coax screen's result box and length row are checked, and the region to their
                // right must hold no red.
                Assert.True(App.Shows(coax, new Rectangle(180, 70, 50, 16), PassGreen));      // PASS
                Assert.True(App.Shows(coax, new Rectangle(105, 136, 150, 16), Color.Black));  // Length = 120.5 ft
                Assert.False(App.Shows(coax, new Rectangle(250, 130, 70, 80), FailRed));

                // Selecting index 1 redraws the screen for DATA-2, where the same result box is
                // now red.
                Select(app, 1);
                Bitmap data = app.Screen();
                Assert.Equal("DATA-2", app.Text("TestName"));
                Assert.True(App.Shows(data, new Rectangle(180, 70, 50, 16), FailRed));        // FAIL
                Assert.True(App.Shows(data, new Rectangle(260, 136, 55, 16), FailRed));       // split pair 1-2
                Assert.True(App.Shows(data, new Rectangle(270, 156, 45, 16), FailRed));       // short pair 3-6
                Assert.True(App.Shows(data, new Rectangle(5, 196, 100, 16), Color.Brown));    // pair 7-8 row of data cable

                Select(app, 2);
                Bitmap voice = app.Screen();
                Assert.True(App.Shows(voice, new Rectangle(180, 70, 50, 16), PassGreen));
                Assert.False(App.Shows(voice, new Rectangle(105, 196, 150, 16), Color.Black)); // no fourth pair on voice

                Select(app, 3);
                Bitmap network = app.Screen();
                Assert.True(App.Shows(network, new Rectangle(5, 170, 130, 40), Color.Black));  // 100 Base-TX, MDI-X FDX
                Assert.True(App.Shows(network, new Rectangle(150, 170, 60, 40), FailRed));     // 44.5 V below 48 V
                Assert.True(App.Shows(network, new Rectangle(15, 70, 250, 36), Color.Black));  // capabilities

                Select(app, 5);
                Bitmap shorts = app.Screen();
                // three shorted pairs, each on its own level: 1-2 at the top, then 3-4, then 5-6
                Assert.True(App.Shows(shorts, new Rectangle(31, 73, 15, 4), FailRed));
                Assert.True(App.Shows(shorts, new Rectangle(53, 83, 15, 4), FailRed));
                Assert.True(App.Shows(shorts, new Rectangle(76, 93, 15, 4), FailRed));

                // Only the list-type test shows panel1 with its device table, whose first row is
                // the column header; selecting the coax test hides it again.
                Select(app, 4);
                Assert.True(app.Get<Control>("panel1").Visible);
                Assert.Equal(new[] { "Device Name\tIP\tMAC", "PRINTER\t192.168.1.20\t00:1B:2C:3D:4E:5F", "NAS\t192.168.1.30\tAA:BB:CC:01:02:03",
                    "CAMERA\t10.0.0.7\t10:20:30:40:50:60" }, app.Get<ListBox>("ListSelectValue").Items.Cast<string>().ToArray());
                Select(app, 0);
                Assert.False(app.Get<Control>("panel1").Visible);
            }
        }

        [Fact]
        public void Deletes_follow_in_the_list_and_reach_the_file_when_saved()
        {
            string path = TestData.File("delete.dat");
            using (App app = Open(path))
            {
                // Two entries that are not next to each other are deleted at once, and the rest
                // keep their order.
                Select(app, 1, 3);
                app.Click("Delete_Test");
                // The name is taken as the last space-separated part of each entry.
                Assert.Equal(new[] { "COAX-1", "VOICE-3", "LIST-6" }, List(app).Items.Cast<string>().Select(i => i.Split(' ').Last()).ToArray());
                Assert.True(app.Get<bool>("Changed"));
                // Saving clears Changed; reopening the path below shows three entries, so the
                // deletes reached the file.
                app.Menu("saveFileToolStripMenuItem");
                Assert.False(app.Get<bool>("Changed"));
            }
            using (App app = Open(path))
            {
                Assert.Equal(3, List(app).Items.Count);
                // This empties the list and TestName and leaves the form changed but unsaved when
                // it is disposed.
                app.Click("Delete_All_Tests");
                Assert.Empty(List(app).Items);
                Assert.Equal("", app.Text("TestName"));
            }
            // closing with unsaved changes saves them
            Assert.True(File.ReadAllBytes(path).Take(256 * 96).All(b => b == 0));
            // Bytes from ListStart onward still equal the untouched image, so clearing the tests
            // leaves that part of the file alone.
            Assert.Equal(TestData.Image().Skip(TestData.ListStart), File.ReadAllBytes(path).Skip(TestData.ListStart));
        }

        [Fact]
        public void Reports_hold_the_selected_tests()
        {
            using (App app = Open(TestData.File("reports.dat")))
            {
                Select(app, 1);
                string jpeg = Temp.File("screen.jpg");
                app.Answer(jpeg).Menu("printToolStripMenuItem");
                using (Bitmap image = new Bitmap(jpeg))
                {
                    // The JPEG is twelve times the 320 x 240 screen, so the FAIL box at (180, 70,
                    // 50, 16) maps to (2160, 840, 600, 192), checked here slightly shorter.
                    Assert.Equal(new Size(3840, 2880), image.Size);
                    Assert.True(App.Shows(image, new Rectangle(2160, 840, 600, 190), FailRed));
                    Assert.False(App.Shows(image, new Rectangle(1800, 1200, 540, 300), Color.Black));   // no menu over the screen
                }
                File.Delete(jpeg);

                // A PreviewPrintController renders the pages into memory instead of sending them
                // to a printer, so the page image can be inspected.
                PrintDocument document = app.Get<PrintDocument>("printDocument1");
                PreviewPrintController preview = new PreviewPrintController();
                document.PrintController = preview;
                app.Menu("printFileToolStripMenuItem");
                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                Assert.Single(pages);
                // the captured screen of DATA-2, 3.2 x 2.4 inches at one inch in: its frame, its FAIL and its soft-key bar
                Bitmap page = (Bitmap)pages[0].Image;
                // Screen points shift by the 100-pixel margin: FAIL at (180, 70) becomes (280,
                // 170), and the bar at y 220 lands near 320.
                Assert.True(App.Shows(page, new Rectangle(100, 100, 5, 5), Color.Black));
                Assert.True(App.Shows(page, new Rectangle(280, 170, 50, 16), FailRed));
                Assert.True(App.Shows(page, new Rectangle(100, 318, 320, 20), Color.FromArgb(0, 35, 102)));
                // Nothing black lies inside the margin or right of x 425, just past the 420 where
                // the 320-wide screen ends.
                Assert.False(App.Shows(page, new Rectangle(0, 0, 95, 95), Color.Black) || App.Shows(page, new Rectangle(425, 100, 300, 300), Color.Black));

                Select(app, 0, 1, 2, 3, 4);
                string pdf = Temp.File("report.pdf");
                app.Answer(pdf).Menu("savePDFToolStripMenuItem");
                File.Delete("temp.jpg");
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pdf);
                Assert.Equal(1, reader.NumberOfPages);
                string report = Encoding.ASCII.GetString(reader.GetPageContent(1));
                // Each drawn image ends with the PDF operator Do, so the number of pieces minus
                // one counts the images: one per selected test.
                Assert.Equal(5, report.Split(new[] { " Do" }, StringSplitOptions.None).Length - 1);
                // Every test name appears as a PDF string literal in parentheses.
                foreach (string name in TestData.Names)
                    Assert.Contains("(" + name + ")", report);

                // with nothing selected there is no report to make
                List(app).ClearSelected();
                string none = Temp.File("none.pdf");
                app.Answer(none).Menu("savePDFToolStripMenuItem");
                // No file is written, and Paint_enable is still true afterwards.
                Assert.False(File.Exists(none));
                Assert.True(app.Get<bool>("Paint_enable"));

                Select(app, 3, 4);
                string lists = Temp.File("lists.pdf");
                app.Answer(lists).Menu("createListPdfToolStripMenuItem");
                reader = new iTextSharp.text.pdf.PdfReader(lists);
                // The content of all pages is joined, so a table that runs onto later pages still
                // matches.
                string content = string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(p => Encoding.ASCII.GetString(reader.GetPageContent(p))));
                foreach (string cell in new[] { "Test Name LIST-6", "PRINTER", "192.168.1.20", "00:1B:2C:3D:4E:5F", "NAS", "CAMERA", "10.0.0.7" })
                    Assert.Contains("(" + cell + ")", content);
                // NET-5 was selected too but does not appear in the list PDF.
                Assert.DoesNotContain("NET-5", content);

                Select(app, 0, 1);
                string csv = Temp.File("report.csv");
                app.Answer(csv).Menu("createCSVReportToolStripMenuItem");
                string[] rows = File.ReadAllLines(csv);
                // A header row plus one row per selected test; names and types are quoted, the
                // result and numbers are not, and values the coax test lacks are 0.
                Assert.Equal(3, rows.Length);
                Assert.Equal("\"COAX-1\",\"Coax\",PASS,120.5,0,0,0,82.0,0,0", rows[1]);
                Assert.Equal("\"DATA-2\",\"Data\",FAIL,50.1,50.2,50.3,50.4,68.0,0,0", rows[2]);
            }
        }
    }
}
