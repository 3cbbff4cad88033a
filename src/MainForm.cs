/*
 * Holds the main form's protocol constants, socket and throughput state, display fields and
 * controls, and the connection layer a bootloader uses to talk to a CyUSB HID device. The
 * bootloader connection methods all go through BootloaderHIDDevice and report results as the ERR_
 * status codes. OpenConnection, ReadData and WriteData each call GetHidDevice first, and ReadData
 * and WriteData touch the device only when it returns true. CloseConnection clears the shared
 * reference, while MaxTransferSize reads it without any check. ReadData and WriteData copy between
 * unmanaged caller buffers and the device's report buffers, keeping byte 0 of each report buffer
 * apart from the payload, and ProgressUpdate moves progressBar1 forward one step per call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel.Design;
using System.Net.Sockets;
using System.Net.NetworkInformation; // network monitoring
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Resources;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        ////////////////////////////////////////////////////////
        #region public defines
        //---------------------------------
        internal const int ERR_SUCCESS = 0;
        /// <summary>
        /// Status codes for the bootloader connection methods below: OpenConnection fails with
        /// ERR_OPEN, ReadData with ERR_READ and WriteData with ERR_WRITE, and each returns
        /// ERR_SUCCESS (zero) otherwise.
        /// </summary>
        internal const int ERR_OPEN = 1;
        internal const int ERR_CLOSE = 2;
        internal const int ERR_READ = 3;
        internal const int ERR_WRITE = 4;

        /// <summary>
        /// One-byte packet type codes numbered consecutively from 0 to 12, with CONFG_PKT_TYPE at
        /// 11 between the stop-ack type and the abort type.
        /// </summary>
        private const Byte TX_POT_CTRL = 0;
        private const Byte RX_LED_CTRL	= 1;
        private const Byte RX_THRU_START	= 2;
        private const Byte RX_THRU_START_ACK	= 3;
        private const Byte TX_THRU_STOP_PKT_TYPE = 4;
        private const Byte RX_THRU_INFO	= 5;
        private const Byte TX_THRU_INFO_ACK_PKT_TYPE = 6;
        private const Byte TX_THRU_START = 7;
        private const Byte TX_THRU_START_ACK_PKT_TYPE = 8;
        private const Byte TX_THRU_STOP = 9;
        private const Byte TX_THRU_STOP_ACK_PKT_TYPE = 10;
        /* Configuration Packet to configure the CPu device*/
        private const Byte CONFG_PKT_TYPE = 11;	
        private const Byte  TX_THRU_ABORT_PKT_TYPE = 12;

        private const Int32 PKT_SIZE = 1400;
        /// <summary>
        /// ONE_MB is 1024 × 1024 bytes.
        /// </summary>
        private const Int32 ONE_MB = 1048576;

        /// <summary>
        /// Defaults are held as strings rather than numbers; the data size of 2048 KB works out to
        /// 2048 × 1024 = 2,097,152 bytes, exactly two ONE_MB.
        /// </summary>
        private const string DEFAULT_UDP_DELAY_MILLISECOND = "4";
        private const string DEFAULT_DATA_SIZE_KB = "2048";

        private System.IO.FileStream Disk_file_data;
        /// <summary>
        /// These fields are volatile, so a write on one thread is seen by reads on another without
        /// a lock; this does not make compound updates such as pktCount++ atomic.
        /// </summary>
        public   volatile bool isAbort;
        public   volatile int Delay;
        public string dstIp;
        public System.IO.StreamReader rxData;
		public System.IO.StreamWriter txData;
        private volatile bool throughput;
        private volatile Int16 potMonitor;
        public byte[] data;
        public volatile int pktCount;
        public volatile int Transfer_size;
        public long startTime;

        /// <summary>
        /// Byte codes that tell UDP (0) from TCP (1); ABORT and START are plain string constants.
        /// </summary>
        private const Byte UDP = 0;
        private const Byte TCP = 1;
        public const string ABORT = "Abort";
        public const string START = "Start";

        /// <summary>
        /// Each socket is paired with an IAsyncResult and an AsyncCallback, the pieces that the
        /// Begin/End asynchronous socket pattern passes between a Begin call and its completion.
        /// </summary>
        private System.IAsyncResult m_result;
        public System.AsyncCallback m_pfnCallBack;
        public System.Net.Sockets.Socket m_clientSocket;

        private System.IAsyncResult dataSock_result;
        public System.AsyncCallback dataSock_pfnCallBack;
        public System.Net.Sockets.Socket dataSock;

        private System.IAsyncResult serverSocket_result;
        public System.AsyncCallback serverSocket_pfnCallBack;
        public System.Net.Sockets.Socket serverSocket;

        #endregion public defines
        ////////////////////////////////////////////////////////
        #region constant and variable definitions
        //---------------------------------
        private const ushort MAX_FILES = 256;
        /// <summary>
        /// Together with MAX_FILES, file records take at most 256 × 96 = 24,576 bytes.
        /// </summary>
        private const ushort FILE_SIZE = 96;
        private const ushort MAX_LISTS = 20;
        private const ushort LIST_ENTRY_SIZE = 28;  /* 16 byte name 12 byte IP */
        /// <summary>
        /// 7168 / 28 = 256 list entries of LIST_ENTRY_SIZE bytes each.
        /// </summary>
        private const ushort LIST_SIZE = 7168;
        /// <summary>
        /// Single-bit flags 0x01 to 0x08, so all four can be ORed into the low four bits of one
        /// byte and each tested with a mask.
        /// </summary>
        private const byte SHORT1 = 0x01;
        private const byte SHORT2 = 0x02;
        private const byte SHORT3 = 0x04;
        private const byte SHORT4 = 0x08;
        /// <summary>
        /// Each mask is a single bit of a 16-bit status word and is tested with (value &amp; MASK)
        /// != 0; for example 0x0620 has PORT_STAT_SPEED_100MBIT (0x0400), PORT_STAT_FULL_DUPLEX
        /// (0x0200) and PORT_STATUS_LINK_GOOD (0x0020) set and every other flag clear.
        /// </summary>
        private const ushort PORT_HP_MDIX = 0x8000, PORT_REVERSED_POLARITY = 0x2000, PORT_RX_FLOW_CTRL = 0x1000,
            PORT_TX_FLOW_CTRL = 0x0800, 
            PORT_STAT_SPEED_100MBIT = 0x0400, PORT_STAT_FULL_DUPLEX = 0x0200,
            PORT_MDIX_STATUS = 0x0080, PORT_AUTO_NEG_COMPLETE = 0x0040,
            PORT_STATUS_LINK_GOOD = 0x0020,
            PORT_REMOTE_SYM_PAUSE = 0x0010, PORT_REMOTE_100BTX_FD = 0x0008, PORT_REMOTE_100BTX = 0x0004,
            PORT_REMOTE_10BT_FD = 0x0002, PORT_REMOTE_10BT = 0x0001; 
        private const ushort MaxListSegments = 108;

        private bool Cyacd_found;
        private int lines;
        /// <summary>
        /// A double, so that fractional step sizes add up in ProgressUpdate without being cut off;
        /// the value becomes an int only when it is written to progressBar1.
        /// </summary>
        private double progressBarProgress;
        private double progressBarStepSize;
        private bool hardware_type_C;
        private bool hardware_type_E;

        private ushort Ping_List_number;
        private ushort Number_of_Pings;
        private byte pair_short;
        private string DisplayString1;
        private string DisplayString2;
        private string DisplayString3;
        private ushort Number_of_files;

        private byte cable_mode_display;
        private byte coax_mode_display;
        private byte enet_mode_display;
        private ushort Data_modes;
        private byte PoE_mode;
        private bool crossover;
        private bool PoE_Plus;

        private byte remote_error;
        private byte cable_error;

        private bool coax_mode;
        private bool remote_found;

        private ushort FastLink_Register;
        private ushort Port_Status_capability;
        private ushort Port_Status_link;

        private double Enet_volts_min;
        private double Enet_volts_high;
        private double Enet_volts_Amps;
        private short X;
        private short Y;
        private Rectangle myRectangle;
        private Rectangle MidRectangle;
        private Rectangle PassRectangle;
        private Rectangle SetupBlackRectangle;
        private Rectangle RJ45BlackRectangle1;
        private Rectangle RJ45BlackRectangle2;
        private Rectangle RJ45BlackRectangle;
        private Rectangle CoaxBlackRectangle;
        private Rectangle FileOpenRectangle;
        private Rectangle FileOpenRectangle1;
        private Rectangle HomeBlackRectangle;
        private Rectangle PhoneBlackRectangle;
        private Rectangle NetworkBlackRectangle;
        private Rectangle search_network_blackRectangle;
        private Rectangle CoaxBlackSmallRectangle;
        private Rectangle RulerRectangle;
        private Rectangle PowerRectangle;
        private Rectangle ClockRectangle;
        private Rectangle ClockRectangle1;
        private Rectangle ClockRectangle2;
        private Rectangle LightBulbRectangle;
        private Rectangle ToneBlackRectangle;
        private Rectangle ToneBlackRectangle1;
        private Rectangle UPdownArrowsRectangle;
        private Rectangle UPdownArrowsRectangle1;
        private Rectangle UPdownArrowsRectangle2;
        private Rectangle UPdownArrowsRectangle3;
        private Rectangle UPdownArrowsRectangle4;
        private Rectangle UPdownArrowsRectangle5;
        private Rectangle LinkLEDRectangle;
        private Rectangle BlueRightArrowRectangle;
        private Rectangle BlueRightArrowRectangle1;
        private Rectangle FailRectangle;
        private Rectangle CoaxMediumRectangle;
        private Rectangle BatteryLevel1Rectangle;
        private Rectangle WarningRectangle;
        private Rectangle BlueLeftRightArrowsRectangle;
        private Rectangle BlueLeftRightArrowsRectangle1;
        private Rectangle BlueLeftRightArrowsRectangle2;
        private Rectangle BlueLeftRightArrowsRectangle3;
        private Rectangle carriagereturnRectangle;
        private Rectangle carriagereturnRectangle1;
        private Rectangle carriagereturnRectangle2;
        private Rectangle cabletestRectangle;
        private Rectangle port2switchRectangle;
        private Rectangle SystemInspectionRectangle;
        private Rectangle AudioWaveRectangle;
        private Rectangle Search_network_whiteRectangle;
        private Rectangle Search_network_whiteRectangle1;
        private Rectangle search_whiteRectangle;
        private Rectangle CableTestWhiteRectangle;
        private Rectangle LinkRectangle;
        private Rectangle SetupWhiteRectangle;
        private Rectangle LinkBlinkRectangle;
        private Rectangle LinkBlinkWhiteRectangle;
        private Rectangle BackspaceWhiteRectangle;
        private Rectangle CancelRectangle;
        private Rectangle ping_blackRectangle;
        private Rectangle ping_whiteRectangle;
        private Rectangle favoriteRectangle;
        private Rectangle ping_whiteRectangle1;
        private Rectangle checkportRectangle;
        private Rectangle SaveYellowRectangle;
        private Rectangle SaveYellowRectangle1;
        private Rectangle glowRectangle;
        private Rectangle SmallCheckMarkRectangle;
        private Rectangle SmallCheckMarkRectangle1;
        private Rectangle SmallCheckMarkRectangle2;
        private Rectangle SmallCheckMarkRectangle3;
        private Rectangle SmallCheckMarkRectangle4;
        private Rectangle SmallCheckMarkRectangle5;
        private Rectangle LoopwhiteRectangle;
        private Rectangle ToneWhiteRectangle;
        private Rectangle PhoneWhiteRectangle;
        private Rectangle RJ45whiteRectangle;
        private Rectangle CoaxWhiteRectangle;
        private Font myFont;
        private Font myFont1;
        private Font myFont2;
        private Font myFont3;
        private Graphics graphicsObj; 
        private file_type Ftemp_data;
        private file_type file_data;
        private PingInfoListType PingInfoList;
        /// <summary>
        /// A ushort, so the largest address it can hold is 65535.
        /// </summary>
        ushort programBufferMaxAddress;
        byte[] programBuffer;
        byte[] ListBuffer;
        int ListBufferMaxAddress;
        byte[] FileInputBuffer;
        Bitmap memoryImage;

        private IntPtr deviceNotificationHandle;
        private bool exclusiveAccess;
        private SafeFileHandle hidHandle;
        private string hidUsage;
        private bool myDeviceDetected;
        private string myDevicePathName;
        private SafeFileHandle readHandle;
        private SafeFileHandle writeHandle;
        #endregion constant and variable definitions
        ////////////////////////////////////////////////////////
        #region controls
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button ReadFromCableProwler;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label FlashFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button WriteToCableProwler;
        private System.Windows.Forms.ToolStripMenuItem saveFileToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label TestName;
        private System.Windows.Forms.Button Delete_Test;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button Delete_All_Tests;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem printFileToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ListBox FileSelectValue;
        private System.Windows.Forms.ToolStripMenuItem savePDFToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage FirmwareUpdateTab;
        private System.Windows.Forms.Button Begin_Download;
        private System.Windows.Forms.TextBox textBox_StatusLog;
        private System.Windows.Forms.Button Load_File;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.TextBox dstPort;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox dstIpAddress;
        private System.Windows.Forms.TabPage ThroughputTab;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.TextBox dataSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox delay;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton udp;
        private System.Windows.Forms.RadioButton tcp;
        private System.Windows.Forms.Label result;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage ConfigureTab;
        private System.Windows.Forms.Button sendConfig;
        private System.Windows.Forms.TextBox dstIp1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox srcGw;
        private System.Windows.Forms.TextBox srcNetMask;
        private System.Windows.Forms.TextBox srcIp;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox dhcpEnabled;
        private System.Windows.Forms.TextBox ssid;
        private System.Windows.Forms.TextBox key;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox rxInfoThroughput;
        private System.Windows.Forms.TextBox rxInfoDuration;
        private System.Windows.Forms.TextBox rxInfoSize;
        private System.Windows.Forms.TextBox txInfoThroughput;
        private System.Windows.Forms.TextBox txInfoDuration;
        private System.Windows.Forms.TextBox txInfoSize;
        private System.Windows.Forms.Label rxInfoThroughputLabel;
        private System.Windows.Forms.Label rxInfoDurationLabel;
        private System.Windows.Forms.Label rxInfoSizeLabel;
        private System.Windows.Forms.Label rxLabel;
        private System.Windows.Forms.Label txLabel;
        private System.Windows.Forms.Label txInfoThroughputLabel;
        private System.Windows.Forms.Label txInfoDurationLabel;
        private System.Windows.Forms.Label txInfoSizeLabel;
        private System.ComponentModel.BackgroundWorker Send_UDP_backgroundWorker;
        private System.ComponentModel.BackgroundWorker Send_TCPbackgroundWorker;
        private System.Windows.Forms.ProgressBar rxProgressBar;
        private System.Windows.Forms.ProgressBar txProgressBar;
        private System.Windows.Forms.Label rxPercent;
        private System.Windows.Forms.Label txPercent;
        private System.Windows.Forms.NumericUpDown dstPort1;
        private System.Windows.Forms.NumericUpDown srcPort;
        private System.Windows.Forms.TabPage ControlTab;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label LedLabel2;
        private System.Windows.Forms.Label LedLabel1;
        private VerticalProgressBar progressBar2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TrackBar ledSlider;
        private System.Windows.Forms.ToolStripMenuItem createCSVReportToolStripMenuItem;
        private System.Windows.Forms.ListBox ListSelectValue;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem createListPdfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem españolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem françaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem italianoToolStripMenuItem;
        #endregion controls
        ////////////////////////////////////////////////////////
        #region bootloader connection

        public CyUSB.CyHidDevice BootloaderHIDDevice;
        //---------------------------------
        public int OpenConnection()
        {
            // Turns the boolean from GetHidDevice into a status code: true gives ERR_SUCCESS and
            // false gives ERR_OPEN.
            return GetHidDevice() ? ERR_SUCCESS : ERR_OPEN;
        }
        //---------------------------------
        public int CloseConnection()
        {
            // Only the reference is cleared: no method is called on the device here, and the
            // result is always ERR_SUCCESS. Later calls to MaxTransferSize then find a null field.
            BootloaderHIDDevice = null;
            return ERR_SUCCESS;
        }
        //---------------------------------
        public int ReadData(IntPtr buffer, int size)
        {
            int Status;
            bool status=false;
            Byte[] overlappedInputBuffer;
            // The device is read only when GetHidDevice returns true; otherwise the caller's
            // buffer is left untouched and ERR_READ comes back.
            if (GetHidDevice())
            {
                // ReadInput refreshes Inputs.DataBuf, and its boolean result decides the status
                // code below.
                status = BootloaderHIDDevice.ReadInput();
                overlappedInputBuffer = BootloaderHIDDevice.Inputs.DataBuf;
                // Byte 0 of DataBuf is skipped, the same slot WriteData fills with the report ID,
                // so payload copying starts at index 1. At most Length - 1 bytes are copied: with
                // a 65-byte DataBuf, a size of 10 copies 10 bytes and a size of 100 copies 64. The
                // copy takes place whether or not ReadInput succeeded, and only the returned
                // status tells the two cases apart.
                Marshal.Copy(overlappedInputBuffer, 1, buffer, Math.Min(size, overlappedInputBuffer.Length - 1));
                Status = status ? ERR_SUCCESS : ERR_READ;
            }
            else
            {
                Status = ERR_READ;
            }

            return Status;
        }
        //---------------------------------
        public int WriteData(IntPtr buffer, int size)
        {
            // The caller's bytes are staged into a fixed 64-byte array before the device is
            // checked, so size must be no greater than 64 or Marshal.Copy throws because the range
            // runs past the array.
            Byte[] overlappedOutputBuffer = new Byte[64];
            bool status=true;
            Marshal.Copy(buffer, overlappedOutputBuffer, 0, size);
            int Status;
            if (GetHidDevice())
            {
                // Byte 0 of the output report carries the report ID, and the payload moves up by
                // one: caller byte k goes to DataBuf[k + 1]. For size 64 that fills DataBuf[1]
                // through DataBuf[64], so DataBuf must be longer than size.
                BootloaderHIDDevice.Outputs.DataBuf[0] = BootloaderHIDDevice.Outputs.ID;
                for (int i = 1; i <= size; i++)
                    BootloaderHIDDevice.Outputs.DataBuf[i] = overlappedOutputBuffer[i - 1];
                // WriteOutput's boolean result selects ERR_SUCCESS or ERR_WRITE. When GetHidDevice
                // returns false, nothing is sent and ERR_WRITE is returned.
                status = BootloaderHIDDevice.WriteOutput();
                if (status)
                    Status = ERR_SUCCESS;
                else
                    Status = ERR_WRITE;
            }
            else
                Status = ERR_WRITE;
            return Status;
        }
        //---------------------------------
        public void ProgressUpdate(byte arrayID, ushort rowNum)
        {
            // Each call adds one step to the running total, so progressBarProgress and
            // progressBarStepSize must be set before the first call; with a step of 2.5, for
            // example, forty calls reach 100.
            progressBarProgress += progressBarStepSize;

            // Values outside 0 to 100 are skipped rather than clamped, which keeps
            // ProgressBar.Value from throwing on an out-of-range value; the bar simply stays where
            // it was, while the running total keeps growing.
            if ((progressBarProgress >= 0) && (progressBarProgress <= 100))
            {
                progressBar1.Value = (int)progressBarProgress;
                // DoEvents processes pending window messages so that the bar repaints, and the
                // form keeps answering input, while a long operation runs on the same thread.
                Application.DoEvents();
                
            }
        }



        //---------------------------------
        public uint MaxTransferSize
        {
            get
            {
                // The property reads BootloaderHIDDevice directly without calling GetHidDevice, so
                // the field must already be set; after CloseConnection it is null, and this
                // property would then throw a NullReferenceException.
                return (uint)BootloaderHIDDevice.Features.RptByteLen;
            }
        }
#endregion
    }
}
