using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NetTester.Tests
{
    /// <summary>The tester's network stand-in, started as its README command starts it, on the control port 14046.</summary>
    sealed class Tester : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// Holds every printed line that Printed has not yet taken, in order. The output callback
        /// fills it on another thread, so every use locks it.
        /// </summary>
        readonly List<string> lines = new List<string>();

        public Tester()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TesterLan.exe");
            // Expects the exe beside the test assembly and starts it through mono with the control
            // port as its argument. Redirected stdin and stdout are what Type and Printed use.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 14046")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            process.OutputDataReceived += (sender, e) => { lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            Printed("listening on 127.0.0.1:14046");
        }

        /// <summary>Waits until the stand-in has printed this line, and takes it and those before it.</summary>
        public void Printed(string line)
        {
            App.WaitFor(() => { lock (lines) return lines.Contains(line); });
            // Taking everything up to the first match means a later wait for the same text needs a
            // new printing. For example, the second throughput run's wait for throughput stop ack
            // is not met by the first run's line.
            lock (lines) lines.RemoveRange(0, lines.IndexOf(line) + 1);
        }

        public void Type(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        public void Dispose()
        {
            // Killing the process closes its sockets; the tests use this to make the tester drop
            // mid-session.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }

    public class LanTests
    {
        static void Connect(App app)
        {
            app.Type("dstIpAddress", "127.0.0.1");
            app.Type("dstPort", "14046");
            app.Click("buttonConnect");
        }

        [Fact]
        public void Connect_needs_an_address_and_a_listening_tester_and_disconnect_restores()
        {
            using (App app = new App())
            {
                app.Click("buttonConnect");
                Assert.Equal(new[] { "IP Address and Port Number are required to connect to the Server\n" }, app.Messages);
                Connect(app);
                Assert.StartsWith("\nConnection failed", app.Messages.Last());
                Assert.Equal("Connect", app.Text("buttonConnect"));
                // an address that does not parse is said, and the button can be pressed again
                app.Type("dstIpAddress", "tester");
                app.Click("buttonConnect");
                // Two messages came before, so exactly one more shows the unparseable address was
                // reported once.
                Assert.Equal(3, app.Messages.Count);
                Assert.True(app.Get<Control>("buttonConnect").Enabled);
                // a port above 32767 is tried
                app.Type("dstIpAddress", "127.0.0.1");
                app.Type("dstPort", "40000");
                app.Click("buttonConnect");
                Assert.StartsWith("\nConnection failed", app.Messages.Last());
                app.Type("dstPort", "14046");
                using (new Tester())
                {
                    app.Click("buttonConnect");
                    Assert.Equal("Disconnect", app.Text("buttonConnect"));
                    Assert.True(app.Get<Control>("buttonStart").Enabled && app.Get<Control>("sendConfig").Enabled && app.Get<Control>("ledSlider").Enabled);
                    Assert.False(app.Get<Control>("dstIpAddress").Enabled);
                    // a language change re-captions the button; pressed, it still disconnects
                    app.Menu("italianoToolStripMenuItem");
                    app.Menu("englishToolStripMenuItem");
                    app.Click("buttonConnect");
                    Assert.Equal("Connect", app.Text("buttonConnect"));
                    Assert.False(app.Get<Control>("buttonStart").Enabled || app.Get<Control>("sendConfig").Enabled || app.Get<Control>("ledSlider").Enabled);
                    Assert.True(app.Get<Control>("dstIpAddress").Enabled);
                    // After the disconnect the socket field itself must be cleared, not only the
                    // controls re-enabled.
                    Assert.Null(app.Get<object>("m_clientSocket"));
                }
            }
        }

        [Fact]
        public void Led_levels_reach_the_tester_and_pot_numbers_show_held_to_0_1000()
        {
            using (Tester tester = new Tester())
            using (App app = new App())
            {
                Connect(app);
                TrackBar slider = app.Get<TrackBar>("ledSlider");
                foreach (int level in new[] { 40, 100, 0 })
                {
                    slider.Value = level;
                    // Setting Value raises only ValueChanged. Calling the protected OnScroll
                    // raises Scroll, as a drag by the user would.
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider, new object[] { EventArgs.Empty });
                    tester.Printed("LED level " + level);
                }
                foreach (var pot in new[] { ("512", "512"), ("1200", "1000"), ("-5", "0") })
                {
                    tester.Type(pot.Item1);
                    App.WaitFor(() => app.Text("PotCounter") == pot.Item2);
                }
                // the tester closes the connection: its last packet is not handled again
                app.Type("PotCounter", "");
                // PotCounter was emptied just before, so any reading handled after the close would
                // make text reappear.
                tester.Dispose();
                App.Pump(500);
                Assert.Equal("", app.Text("PotCounter"));
            }
        }

        /// <summary>
        /// Runs one 300 KB test with the transport and size already set by the caller and checks
        /// both result rows. The button is left reading Abort for the caller to press.
        /// </summary>
        static void Run_Throughput(App app, Tester tester, string transport)
        {
            app.Click("buttonStart");
            tester.Printed("throughput start " + transport + " 300 KB");
            App.WaitFor(() => app.Get<Control>("tcp").Enabled && app.Text("txInfoThroughput") != "");
            tester.Printed("throughput stop ack");
            // the tester counted 220 packets of 1400 bytes: 300 KB; the program counted what came back
            Assert.Equal("300 KB ", app.Text("rxInfoSize"));
            ProgressBar sent = app.Get<ProgressBar>("txProgressBar");
            Assert.Equal(sent.Maximum, sent.Value);
            // The first space-separated number of txInfoSize only has to lie between 1 and 300.
            // int.Parse fails the test if no number leads the text.
            int received = int.Parse(app.Text("txInfoSize").Split(' ')[0]);
            Assert.InRange(received, 1, 300);
            foreach (string row in new[] { "rx", "tx" })
            {
                Assert.EndsWith(" s", app.Text(row + "InfoDuration"));
                Assert.True(float.Parse(app.Text(row + "InfoThroughput").Replace(" Mbps", "")) > 0);
            }
        }

        [Fact]
        public void Throughput_tests_over_udp_and_tcp_fill_both_rows_and_abort_resets()
        {
            using (Tester tester = new Tester())
            using (App app = new App())
            {
                Connect(app);
                app.Type("dataSize", "300");
                // No radio button was set, so UDP is expected to be the window's starting choice.
                Run_Throughput(app, tester, "UDP");
                app.Click("buttonStart");     // the button reads Abort until pressed
                Assert.Equal("Start", app.Text("buttonStart"));
                app.Get<RadioButton>("tcp").Checked = true;
                Run_Throughput(app, tester, "TCP");
                app.Click("buttonStart");

                app.Type("dataSize", "20000");
                app.Click("buttonStart");
                // Progress above 10 shows the send has begun before Abort is pressed.
                App.WaitFor(() => app.Get<ProgressBar>("txProgressBar").Value > 10);
                app.Click("buttonStart");
                tester.Printed("throughput abort");
                Assert.Equal("Start", app.Text("buttonStart"));
                Assert.True(app.Get<Control>("tcp").Enabled && app.Get<Control>("udp").Enabled);
                Assert.False(app.Get<Control>("txProgressBar").Visible || app.Get<Control>("rxInfoSizeLabel").Visible);
                Assert.Equal("", app.Text("rxInfoSize") + app.Text("txInfoSize"));
                Assert.Null(app.Get<object>("dataSock"));

                // the tester drops during a test: the failed sends are let be, and Abort still lets the data socket go
                app.Click("buttonStart");
                App.WaitFor(() => app.Get<ProgressBar>("txProgressBar").Value > 10);
                tester.Dispose();
                App.Pump(1000);
                app.Click("buttonStart");
                Assert.Equal("Start", app.Text("buttonStart"));
                Assert.Null(app.Get<object>("dataSock"));

                // a tester whose data server is not running: the socket that failed to connect is not kept for the next test
                TcpListener peer = new TcpListener(IPAddress.Loopback, 14047);
                peer.Start();
                app.Click("buttonConnect");
                app.Type("dstPort", "14047");
                app.Click("buttonConnect");
                using (Socket control = peer.AcceptSocket())
                {
                    app.Click("buttonStart");
                    control.Receive(new byte[16]);
                    control.Send(new byte[] { 3, 0x78, 0x05 });     // the packet size, 1400
                    App.WaitFor(() => app.Messages.Any(m => m.Contains("TCP connection failed")));
                    Assert.Null(app.Get<object>("dataSock"));
                }
                peer.Stop();
            }
        }

        [Fact]
        public void Configure_sends_the_typed_fields_and_the_next_start_shows_them()
        {
            using (Tester tester = new Tester())
            {
                using (App app = new App())
                {
                    Connect(app);
                    app.Type("ssid", "Lab network with a name over 32 chars");
                    app.Type("key", "secret-key");
                    app.Type("srcIp", "192.168.1.50");
                    app.Type("srcNetMask", "255.255.255.0");
                    app.Type("srcGw", "192.168.1.1");
                    app.Type("dstIp1", "192.168.1.2");
                    app.Get<NumericUpDown>("srcPort").Value = 5001;
                    app.Get<NumericUpDown>("dstPort1").Value = 6002;
                    app.Get<CheckBox>("dhcpEnabled").Checked = false;
                    app.Click("sendConfig");
                    tester.Printed("config ssid=Lab network with a name over 32  key=secret-key ip=192.168.1.50 netmask=255.255.255.0 " +
                        "gateway=192.168.1.1 srcPort=5001 dstPort=6002 dstIp=192.168.1.2 dhcp=off");
                    app.Get<CheckBox>("dhcpEnabled").Checked = true;
                    Assert.False(app.Get<Control>("srcIp").Enabled);
                    app.Click("sendConfig");
                    tester.Printed("config ssid=Lab network with a name over 32  key=secret-key ip=192.168.1.50 netmask=255.255.255.0 " +
                        "gateway=192.168.1.1 srcPort=5001 dstPort=6002 dstIp=192.168.1.2 dhcp=on");
                }
                using (App next = new App())
                {
                    Assert.Equal("Lab network with a name over 32 chars", next.Text("ssid"));
                    Assert.Equal("192.168.1.1", next.Text("srcGw"));
                    Assert.Equal(6002, next.Get<NumericUpDown>("dstPort1").Value);
                    Assert.True(next.Get<CheckBox>("dhcpEnabled").Checked);
                    Assert.False(next.Get<Control>("srcIp").Enabled);
                    // Settings has no delay or dataSize property, so these are expected as the
                    // window's own starting values.
                    Assert.Equal("4", next.Text("delay"));
                    Assert.Equal("2048", next.Text("dataSize"));
                }
            }
        }
    }
}
