using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        /// <summary>Packets from the tester, byte 0 the type.</summary>
        private enum PktTypes : byte
        {
            POT_STATUS = TX_POT_CTRL,
            CONFIG_PKT_START = RX_THRU_START_ACK,
            NEW_THRP_INFO = RX_THRU_INFO,
            SOCKET_SETUP_DONE = TX_THRU_START,
            THRP_TEST_DONE = TX_THRU_STOP,
        }

        /// <summary>Packets to the tester, byte 0 the type.</summary>
        private enum clientMessageE : byte
        {
            THROUGHPUT_START_CMD = RX_THRU_START,
            THROUGHPUT_STOP_CMD = TX_THRU_STOP_PKT_TYPE,
            THROUGHPUT_INFO_ACK_CMD = TX_THRU_INFO_ACK_PKT_TYPE,
            THROUGHPUT_START_ACK_CMD = TX_THRU_START_ACK_PKT_TYPE,
            THROUGHPUT_STOP_ACK_CMD = TX_THRU_STOP_ACK_PKT_TYPE,
            CFG_WIFI_CMD = CONFG_PKT_TYPE,
            THROUGHPUT_ABORT_CMD = TX_THRU_ABORT_PKT_TYPE,
        }

        private enum TransportType : byte { UDP = MainForm.UDP, TCP = MainForm.TCP }

        /// <summary>The socket a receive was posted on and the buffer it fills.</summary>
        public class SocketPacket
        {
            public Socket thisSocket;
            public byte[] dataBuffer = new byte[PKT_SIZE];
        }

        private byte[] RX_PKT = new byte[PKT_SIZE];
        private sbyte[] TX_LED_PKT = { (sbyte)RX_LED_CTRL, 0 };
        private int packetSize = PKT_SIZE;
        private int totalDataSize;
        private volatile int Packet_count;
        private byte transport_type = UDP;
        private bool connectStatus;

        private void HandleException(string where, Exception exception)
        {
            MessageBox.Show(where + "\n" + exception.Message);
        }

        /// <summary>Closes the control, data and UDP sockets.</summary>
        private void Shutdown()
        {
            Shutdown_Control_Socket();
            Shutdown_Data_Socket();
            Shutdown_Server_Socket();
        }

        /// <summary>The configure tab shows the saved settings, the throughput tab the default delay and size.</summary>
        private void Init_Lan_Fields()
        {
            Properties.Settings settings = Properties.Settings.Default;
            ssid.Text = settings.ssid;
            key.Text = settings.key;
            srcIp.Text = settings.srcIp;
            srcNetMask.Text = settings.srcNetMask;
            srcGw.Text = settings.srcGw;
            srcPort.Value = settings.srcPort;
            dstPort1.Value = settings.dstPort1;
            dstIp1.Text = settings.dstIp1;
            dhcpEnabled.Checked = settings.dhcp;
            delay.Text = DEFAULT_UDP_DELAY_MILLISECOND;
            dataSize.Text = DEFAULT_DATA_SIZE_KB;
        }
    }

    internal static class Util
    {
        /// <summary>The text as a field of width bytes: ASCII, cut to the width and NUL-padded.</summary>
        public static byte[] clamp(string text, int width)
        {
            byte[] field = new byte[width];
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Array.Copy(bytes, field, Math.Min(bytes.Length, width));
            return field;
        }

        /// <summary>Writes the address's 4 bytes; text that is no IPv4 address writes 0.0.0.0.</summary>
        public static void packIp(BinaryWriter writer, string text)
        {
            IPAddress address;
            if (!IPAddress.TryParse(text, out address) || address.AddressFamily != AddressFamily.InterNetwork)
                address = IPAddress.Any;
            writer.Write(address.GetAddressBytes());
        }
    }
}
