/*
 * Drives the real MainForm from xunit tests on the test thread. App opens the window and pumps its
 * messages by hand. On each timer tick it answers every other visible form, using file paths
 * queued by Answer and recording message texts. Tests read and set MainForm's private fields by
 * name through reflection, click as a user would, and wait with Settle or WaitFor. Temp hands out
 * fresh file paths. Tests run one at a time because open forms and environment variables are
 * shared across the whole process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NetProwler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetTester.Tests
{
    /// <summary>The program's main window, opened as a user opens it, with its dialogs answered like a user.</summary>
    sealed class App : IDisposable
    {
        public readonly MainForm Form;
        /// <summary>
        /// Holds the text of each answered message box, in answer order, taken from a private
        /// msgbox_text field. Dialogs without that field are answered but not recorded.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        readonly Queue<string> files = new Queue<string>();
        readonly Dictionary<Form, int> seen = new Dictionary<Form, int>();
        /// <summary>
        /// A WinForms timer ticks only while messages are being dispatched, by Pump or by a modal
        /// dialog's own loop. That is how a dialog opened with ShowDialog still gets answered.
        /// </summary>
        readonly System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 50 };

        public App(string usbImage = null, string usbVersion = null, bool bootloader = false)
        {
            // These variables are set before MainForm is created. A null value removes the
            // variable, so an App made without arguments keeps none of an earlier App's values.
            Environment.SetEnvironmentVariable("TESTER_USB_IMAGE", usbImage);
            Environment.SetEnvironmentVariable("TESTER_USB_VERSION", usbVersion);
            Environment.SetEnvironmentVariable("TESTER_USB_BOOTLOADER", bootloader ? "1" : null);
            // Installs a WinForms synchronization context on the test thread, so work posted back
            // to this thread runs when Pump dispatches messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new MainForm();
            Form.Show();
            driver.Tick += Answer_Dialogs;
            driver.Start();
            Pump(300);
        }

        /// <summary>The next file dialog is answered with this path.</summary>
        public App Answer(string path)
        {
            files.Enqueue(path);
            return this;
        }

        void Answer_Dialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToArray())
            {
                // a file dialog's folder view is let settle first: Mono's thumbnail maker can deadlock a quick answer
                seen[dialog] = seen.TryGetValue(dialog, out int ticks) ? ticks + 1 : 1;
                // At 50 ms a tick, a dialog first seen on one tick is answered on its tenth,
                // roughly half a second after it appears.
                if (seen[dialog] < 10)
                    continue;
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add((string)text.GetValue(dialog));
                Label fileName = All(dialog).OfType<Label>().FirstOrDefault(l => l.Text == "File name:");
                if (fileName != null)
                {
                    // The file name box is taken to be the combo box whose top is closest to the
                    // label's top.
                    ComboBox box = All(dialog).OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - fileName.Top)).First();
                    // With nothing queued, null is assigned, which a WinForms control reads back
                    // as empty, so the dialog is cancelled. A queued empty path cancels it too.
                    box.Text = files.Count > 0 ? files.Dequeue() : null;
                    if (box.Text == "")
                    {
                        dialog.CancelButton.PerformClick();
                        continue;
                    }
                }
                ((Button)dialog.AcceptButton).PerformClick();
            }
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                    yield return grandchild;
            }
        }

        public T Get<T>(string field)
        {
            // Finds MainForm's field by exact name, public or not. For an unknown name GetField
            // returns null, so the call fails with a NullReferenceException; a wrong T fails with
            // an InvalidCastException.
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        public void Click(string button)
        {
            Control control = Get<Control>(button);
            // A control on an unselected tab page reports Visible as false, so its page is
            // selected first to let the check below pass.
            if (control.Parent is TabPage page)
                ((TabControl)page.Parent).SelectedTab = page;
            Pump(50);
            Settle();
            Assert.True(control.Enabled && control.Visible, button + " can't be clicked");
            ((Button)control).PerformClick();
            Pump(100);
            Settle();
        }

        /// <summary>Opens the item's menu, then clicks the item.</summary>
        public void Menu(string item)
        {
            ToolStripMenuItem menuItem = Get<ToolStripMenuItem>(item);
            ((ToolStripMenuItem)menuItem.OwnerItem).ShowDropDown();
            Pump(100);
            menuItem.PerformClick();
            Pump(100);
        }

        public void Type(string textBox, string text)
        {
            Get<Control>(textBox).Text = text;
        }

        /// <summary>Lets the window run for a while.</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(1);
            } while (clock.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>Waits until every message shown, from a worker thread too, is answered: one open disables the window.</summary>
        public static void Settle()
        {
            WaitFor(() => Application.OpenForms.Cast<Form>().All(f => f is MainForm || !f.Visible));
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // The condition is checked before any pumping, so one that is already true returns at
            // once. Otherwise the assertion fails the test once the timeout has passed.
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Pump(20);
            }
        }

        /// <summary>What the window shows of the tester's 320 x 240 screen.</summary>
        public Bitmap Screen()
        {
            Pump(200);
            Control panel = Get<Control>("panel1");
            // panel1's Location is in its parent's coordinates. Mapping it through the form gives
            // the right screen point only while panel1 sits directly on the form.
            Point corner = Form.PointToScreen(panel.Location);
            Bitmap shot = new Bitmap(320, 240);
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(corner, Point.Empty, shot.Size);
            return shot;
        }

        /// <summary>Whether the part of the screen holds a pixel of about this colour.</summary>
        public static bool Shows(Bitmap screen, Rectangle part, Color colour)
        {
            for (int x = part.Left; x < part.Right; x++)
                for (int y = part.Top; y < part.Bottom; y++)
                {
                    Color c = screen.GetPixel(x, y);
                    // Colours match when the summed red, green and blue differences stay below 40.
                    // For example, 100,100,100 against 110,110,110 gives 30 and matches; against
                    // 115,115,115 it gives 45 and does not.
                    if (Math.Abs(c.R - colour.R) + Math.Abs(c.G - colour.G) + Math.Abs(c.B - colour.B) < 40)
                        return true;
                }
            return false;
        }

        public void Dispose()
        {
            // Settles before closing so dialogs opened by the last step are answered. The timer is
            // disposed last, so dialogs raised while closing are still answered.
            Pump(100);
            Settle();
            Form.Close();
            Form.Dispose();
            Pump(100);
            driver.Dispose();
        }
    }

    static class Temp
    {
        public static string File(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "nettester-tests");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Removes any file left by an earlier run, so the path does not exist on return.
            // File.Delete does nothing when the file is absent.
            System.IO.File.Delete(path);
            return path;
        }
    }
}
