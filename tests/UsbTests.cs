/*
 * Exercises the firmware tab and the transfer of saved tests to and from a tester, which App is
 * built with from an image file and a hardware letter. Cyacd writes a firmware file, Load picks it
 * through Load_File and waits for the button to come back, and Begin_Download then programs it.
 * Warnings and errors are read from app.Messages in the order they appeared, and tests clear that
 * list between steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NetTester.Tests
{
    public class UsbTests
    {
        /// <summary>A .cyacd file: a header line, then rows of 128 bytes, each with the checksum that sums its line to 0.</summary>
        static string Cyacd(string name, int rows, bool badChecksum = false)
        {
            StringBuilder text = new StringBuilder("1E9602AA0000\r\n");
            for (int row = 0; row < rows; row++)
            {
                // 5 header bytes, 128 data bytes and one checksum byte give 134 bytes per row;
                // bytes 0 and 1 stay zero, byte 2 is the row number, and bytes 3 and 4 give the
                // length 128.
                byte[] line = new byte[5 + 128 + 1];
                line[2] = (byte)row;
                line[3] = 0;
                line[4] = 128;
                // Data starts at row * 7, so every row differs.
                for (int i = 0; i < 128; i++)
                    line[5 + i] = (byte)(row * 7 + i);
                // The checksum is the negated sum cast to a byte, so the whole line sums to 0
                // modulo 256: bytes summing to 300 get 212, and 300 + 212 = 512. badChecksum adds
                // 1 to the last row only, so that line sums to 1.
                line[line.Length - 1] = (byte)(-line.Take(line.Length - 1).Sum(b => b) + (badChecksum && row == rows - 1 ? 1 : 0));
                // Rows are written as a colon and uppercase hex with the dashes removed.
                text.Append(":" + BitConverter.ToString(line).Replace("-", "") + "\r\n");
            }
            string path = Temp.File(name);
            File.WriteAllText(path, text.ToString());
            return path;
        }

        static void Load(App app, string cyacd)
        {
            app.Answer(cyacd).Click("Load_File");
            // Returns only once Load_File is enabled again, so the caller's assertions see the
            // loaded file.
            App.WaitFor(() => app.Get<Button>("Load_File").Enabled);
        }

        [Fact]
        public void Load_file_shows_its_name_and_warns_of_a_version_mismatch()
        {
            string image = TestData.File("tester.img");
            using (App app = new App(image, "E"))
            {
                // Both files hold the same rows and differ only in name, so the version warnings
                // come from the file name: on hardware E a version C file gives two warnings and a
                // version E file none.
                Load(app, Cyacd("firmware version c.cyacd", 2));
                Assert.Equal("firmware version c.cyacd", app.Text("textBox1"));
                Assert.Equal(new[] { "Warning! Wrong version for non Version C hardware", "Warning! Wrong version for Version E hardware" }, app.Messages);
                app.Messages.Clear();
                Load(app, Cyacd("firmware version e.cyacd", 2));
                Assert.Empty(app.Messages);
            }
            using (App app = new App(image, "C"))
            {
                // On hardware C the warnings swap.
                Load(app, Cyacd("firmware version e.cyacd", 2));
                Assert.Equal(new[] { "Warning! Wrong version for Version C hardware", "Warning! Wrong version for non Version E hardware" }, app.Messages);
            }
            using (App app = new App())
            {
                // With no tester no version warning is raised.
                Load(app, Cyacd("firmware.cyacd", 2));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void Begin_download_restarts_the_tester_into_its_bootloader_and_programs_every_row()
        {
            using (App app = new App(TestData.File("tester.img"), "E"))
            {
                Load(app, Cyacd("update version e.cyacd", 4));
                app.Click("Begin_Download");
                // Starting from a running tester, the log opens with "Please wait" and must reach
                // "finished"; the bar ends at 100 and the button is usable again.
                App.WaitFor(() => app.Text("textBox_StatusLog").Contains("finished"));
                Assert.StartsWith("Please wait", app.Text("textBox_StatusLog"));
                Assert.Equal(100, app.Get<ProgressBar>("progressBar1").Value);
                Assert.Empty(app.Messages);
                Assert.True(app.Get<Button>("Begin_Download").Enabled);
            }
        }

        [Fact]
        public void Begin_download_needs_a_file_and_a_tester_and_stops_at_a_bad_checksum()
        {
            // A tester already in its bootloader is programmed without the "Please wait" step, and
            // the result is there as soon as Click returns.
            using (App app = new App(bootloader: true))
            {
                app.Click("Begin_Download");
                Assert.Equal(new[] { "No programming file chosen" }, app.Messages);

                Load(app, Cyacd("good.cyacd", 3));
                app.Click("Begin_Download");
                Assert.Contains("finished", app.Text("textBox_StatusLog"));
                Assert.DoesNotContain("Please wait", app.Text("textBox_StatusLog"));

                app.Messages.Clear();
                Load(app, Cyacd("bad.cyacd", 3, badChecksum: true));
                app.Click("Begin_Download");
                // The bad checksum on the last row stops programming with a single message and
                // resets the bar to 0.
                Assert.Single(app.Messages);
                Assert.StartsWith("Programming failed", app.Messages[0]);
                Assert.Equal(0, app.Get<ProgressBar>("progressBar1").Value);
            }
            using (App app = new App())
            {
                // A loaded file with no tester is refused with the detection message.
                Load(app, Cyacd("good.cyacd", 3));
                app.Click("Begin_Download");
                Assert.Equal(new[] { "No Net Tester detected." }, app.Messages);
            }
        }

        [Fact]
        public void Read_and_write_tester_move_the_saved_tests()
        {
            string image = TestData.File("tester.img");
            using (App app = new App())
            {
                app.Click("ReadFromCableProwler");
                Assert.Equal(new[] { "No Net Tester detected." }, app.Messages);
            }
            using (App app = new App(image, "E"))
            {
                app.Click("ReadFromCableProwler");
                // Reading fills the list with the tester's tests and marks the form Changed.
                Assert.Equal(TestData.Names, app.Get<ListBox>("FileSelectValue").Items.Cast<string>().Select(i => i.Split(' ').Last()).ToArray());
                Assert.True(app.Get<bool>("Changed"));
                app.Get<ListBox>("FileSelectValue").ClearSelected();
                app.Get<ListBox>("FileSelectValue").SetSelected(1, true);
                app.Click("Delete_Test");
                app.Click("WriteToCableProwler");
            }
            // Deleting list entry 1 and writing must clear only the 96 bytes starting at 2 * 96 =
            // 192 of the tester image.
            byte[] expected = TestData.Image();
            Array.Clear(expected, 2 * 96, 96);
            Assert.Equal(expected, File.ReadAllBytes(image));
        }
    }
}
