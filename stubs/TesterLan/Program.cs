// Stand-in for the tester's network side (a device): control on TCP 127.0.0.1:<port>, data on TCP 50000 and UDP 55500.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TesterLan
{
    class Program
    {
        const short PacketSize = 1400;

        static readonly object Gate = new object();
        static readonly object SendLock = new object();
        static volatile Socket control; // current control client
        static Socket lastTcpData;      // most recent accepted data connection
        static Socket udp;
        static EndPoint lastUdpRemote;
        static long byteCount;
        static long firstTicks, lastTicks;
        static bool transportTcp;
        static int sizeKb;
        static volatile int sendGeneration; // bumped (under Gate) to stop a running send-back
        static readonly Stopwatch Clock = Stopwatch.StartNew();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 14046;
            Console.SetOut(TextWriter.Synchronized(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }));
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var dataListener = new TcpListener(IPAddress.Loopback, 50000);
            dataListener.Start();
            udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            udp.Bind(new IPEndPoint(IPAddress.Loopback, 55500));
            Start(() => DataAcceptLoop(dataListener));
            Start(UdpLoop);
            Start(StdinLoop);
            Log("listening on 127.0.0.1:" + port);

            while (true)
            {
                Socket client = listener.AcceptSocket();
                control = client;
                ServeControl(client);
                lock (Gate) { control = null; sendGeneration++; }
                client.Close();
            }
        }

        static void Start(ThreadStart work) => new Thread(work) { IsBackground = true }.Start();

        static void Log(string line) => Console.WriteLine(line);

        static void SendControl(byte[] message)
        {
            lock (SendLock)
            {
                try { control?.Send(message); }
                catch (Exception) { }
            }
        }

        static void ServeControl(Socket client)
        {
            var buffer = new byte[256];
            int have = 0;
            try
            {
                while (true)
                {
                    int n = client.Receive(buffer, have, buffer.Length - have, SocketFlags.None);
                    if (n <= 0) return;
                    have += n;
                    int pos = 0;
                    while (pos < have)
                    {
                        byte type = buffer[pos];
                        int len = type == 1 ? 2 : type == 2 ? 6 : type == 11 ? 86 : 1;
                        if (have - pos < len) break;    // wait for the rest of the message
                        Handle(buffer, pos);
                        pos += len;
                    }
                    Array.Copy(buffer, pos, buffer, 0, have - pos);
                    have -= pos;
                }
            }
            catch (SocketException) { }
        }

        static void Handle(byte[] b, int p)
        {
            switch (b[p])
            {
                case 1:
                    Log("LED level " + (sbyte)b[p + 1]);
                    break;
                case 2:
                    lock (Gate) { transportTcp = b[p + 1] == 1; sizeKb = BitConverter.ToInt32(b, p + 2); byteCount = 0; }
                    Log("throughput start " + (b[p + 1] == 1 ? "TCP" : "UDP") + " " + BitConverter.ToInt32(b, p + 2) + " KB");
                    SendControl(new byte[] { 3, PacketSize & 0xFF, PacketSize >> 8 });
                    break;
                case 4:
                    Log("throughput stop");
                    SendControl(ThroughputInfo());
                    break;
                case 6:
                    Log("throughput info ack");
                    SendControl(new byte[] { 7 });
                    break;
                case 8:
                    Log("throughput start ack");
                    int generation = sendGeneration;
                    Start(() => SendBack(generation));
                    break;
                case 10:
                    Log("throughput stop ack");
                    break;
                case 12:
                    Log("throughput abort");
                    lock (Gate) { sendGeneration++; byteCount = 0; }
                    break;
                case 11:
                    Log("config ssid=" + Text(b, p + 1, 32) + " key=" + Text(b, p + 33, 32)
                        + " ip=" + Ip(b, p + 65) + " netmask=" + Ip(b, p + 69) + " gateway=" + Ip(b, p + 73)
                        + " srcPort=" + BitConverter.ToUInt16(b, p + 77) + " dstPort=" + BitConverter.ToUInt16(b, p + 79)
                        + " dstIp=" + Ip(b, p + 81) + " dhcp=" + (b[p + 85] != 0 ? "on" : "off"));
                    break;
                default:
                    Log("unknown packet " + b[p]);
                    break;
            }
        }

        static string Text(byte[] b, int p, int len) => Encoding.ASCII.GetString(b, p, len).Split('\0')[0];

        static string Ip(byte[] b, int p) => b[p] + "." + b[p + 1] + "." + b[p + 2] + "." + b[p + 3];

        static byte[] ThroughputInfo()
        {
            // Data may still be in flight: wait until the count stays put for ~100 ms.
            long count = -1, ticks;
            while (count != Interlocked.Read(ref byteCount))
            {
                count = Interlocked.Read(ref byteCount);
                Thread.Sleep(100);
            }
            lock (Gate) { count = byteCount; ticks = lastTicks - firstTicks; }
            long tenths = count == 0 ? 0 : Math.Max(1, (ticks * 10 + Stopwatch.Frequency - 1) / Stopwatch.Frequency);
            tenths = Math.Min(tenths, short.MaxValue);
            return new byte[] { 5, (byte)count, (byte)(count >> 8), (byte)(count >> 16), (byte)(count >> 24), 0, 0, (byte)tenths, (byte)(tenths >> 8) };
        }

        static void Count(int n)
        {
            lock (Gate)
            {
                long now = Clock.ElapsedTicks;
                if (byteCount == 0) firstTicks = now;
                lastTicks = now;
                byteCount += n;
            }
        }

        static void DataAcceptLoop(TcpListener dataListener)
        {
            while (true)
            {
                Socket s = dataListener.AcceptSocket();
                lock (Gate) { lastTcpData = s; }
                Start(() =>
                {
                    var buffer = new byte[65536];
                    int n;
                    try { while ((n = s.Receive(buffer)) > 0) Count(n); }
                    catch (Exception) { }
                    s.Close();
                });
            }
        }

        static void UdpLoop()
        {
            var buffer = new byte[65536];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try { n = udp.ReceiveFrom(buffer, ref from); }
                catch (SocketException) { continue; }
                lock (Gate) { lastUdpRemote = from; }
                Count(n);
            }
        }

        static void SendBack(int generation)
        {
            bool tcp;
            long packets;
            Socket tcpData;
            EndPoint udpRemote;
            lock (Gate)
            {
                tcp = transportTcp;
                packets = ((long)sizeKb * 1024 + PacketSize - 1) / PacketSize;
                tcpData = lastTcpData;
                udpRemote = lastUdpRemote;
            }
            var packet = new byte[PacketSize];
            try     // a failure means the data path is gone (or was never opened): give up quietly
            {
                for (long i = 0; i < packets; i++)
                {
                    if (generation != sendGeneration) return;
                    if (tcp) tcpData.Send(packet);
                    else udp.SendTo(packet, udpRemote);
                    Thread.Sleep(2);
                }
            }
            catch (Exception) { return; }
            if (generation == sendGeneration) SendControl(new byte[] { 9 });
        }

        static void StdinLoop()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                short value;
                if (!short.TryParse(line.Trim(), out value)) continue;
                SendControl(new byte[] { 0, (byte)value, (byte)(value >> 8) });
                Log("pot " + value);
            }
        }
    }
}
