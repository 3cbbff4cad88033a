/*
 * Builds the controller window in code. InitializeComponent creates and places every control
 * through Add and Menu_Item and wires up their handlers. The constructor then lays out the drawn
 * tester screen, sizes the test and list buffers, watches USB HID devices and applies the saved
 * language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyUSB;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        private IContainer components;
        private ToolStripMenuItem webSiteToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem;
        private Label PotCounter;

        public MainForm()
        {
            // InitializeComponent must run first, because Init_Screen reads panel1's position and
            // bounds to place the drawn screen.
            InitializeComponent();
            Init_Screen();
            programBufferMaxAddress = MAX_FILES * FILE_SIZE;
            programBuffer = new byte[programBufferMaxAddress];
            ListBufferMaxAddress = MAX_LISTS * LIST_SIZE;
            ListBuffer = new byte[ListBufferMaxAddress];
            usbHIDDevices = new USBDeviceList(CyConst.DEVICES_HID);
            usbHIDDevices.DeviceAttached += usbHIDDevices_DeviceAttached;
            usbHIDDevices.DeviceRemoved += usbHIDDevices_DeviceRemoved;
            Init_Lan_Fields();
            // Language indexes per-language tables such as About, so it is set before
            // Refresh_Language runs.
            Language = Properties.Settings.Default.Language;
            Refresh_Language();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Text + "\r\nVersion " + GetType().Assembly.GetName().Version, About[Language]);
        }

        /// <summary>Adds the control to its parent at the given place, with its text.</summary>
        private static T Add<T>(T control, Control parent, int x, int y, int width, int height, string text = "") where T : Control
        {
            control.Bounds = new Rectangle(x, y, width, height);
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// A null click, as for the Language and Help items, adds no handler, so the item only
        /// opens its drop-down.
        /// </summary>
        private ToolStripMenuItem Menu_Item(ToolStripMenuItem item, string text, EventHandler click)
        {
            item.Text = text;
            if (click != null)
                item.Click += click;
            return item;
        }

        private void InitializeComponent()
        {
            components = new Container();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            helpProvider1 = new HelpProvider();
            toolTip1 = new ToolTip(components);
            printDialog1 = new PrintDialog();
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            printDocument1.PrintPage += printDocument1_PrintPage_1;
            Send_UDP_backgroundWorker = new BackgroundWorker();
            Send_UDP_backgroundWorker.DoWork += Send_UDP_backgroundWorker_DoWork;
            Send_UDP_backgroundWorker.ProgressChanged += Send_UDP_backgroundWorker_ProgressChanged;
            Send_UDP_backgroundWorker.RunWorkerCompleted += Send_UDP_backgroundWorker_RunWorkerCompleted;
            Send_TCPbackgroundWorker = new BackgroundWorker();
            Send_TCPbackgroundWorker.DoWork += Send_TCPbackgroundWorker_DoWork;
            Send_TCPbackgroundWorker.ProgressChanged += Send_TCPbackgroundWorker_ProgressChanged;
            Send_TCPbackgroundWorker.RunWorkerCompleted += Send_TCPbackgroundWorker_RunWorkerCompleted;

            SuspendLayout();
            ClientSize = new Size(800, 640);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Paint += MainForm_Paint;

            // Menu
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "File", fileToolStripMenuItem_Click);
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                openFileToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Open File", openFileToolStripMenuItem_Click),
                saveFileToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Save File", saveFileToolStripMenuItem_Click),
                printToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Save Image", printToolStripMenuItem_Click),
                printFileToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Print Image", printFileToolStripMenuItem_Click),
                savePDFToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Create PDF Report", savePDFToolStripMenuItem_Click),
                createListPdfToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Create Device List PDF", createListPdfToolStripMenuItem_Click),
                createCSVReportToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Create CSV Report", createCSVReportToolStripMenuItem_Click) });
            languageToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Language", null);
            languageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                englishToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "English", englishToolStripMenuItem_Click),
                españolToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Español", españolToolStripMenuItem_Click),
                françaisToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Français", françaisToolStripMenuItem_Click),
                deutschToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Deutsch", deutschToolStripMenuItem_Click),
                italianoToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Italiano", italianoToolStripMenuItem_Click) });
            helpToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Help", null);
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                webSiteToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Web Site", webSiteToolStripMenuItem_Click),
                manualToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "Manual", manualToolStripMenuItem_Click),
                aboutToolStripMenuItem = Menu_Item(new ToolStripMenuItem(), "About", aboutToolStripMenuItem_Click) });
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, languageToolStripMenuItem, helpToolStripMenuItem });
            MainMenuStrip = menuStrip1;

            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            statusStrip1.Items.Add(toolStripStatusLabel1);

            // The tester's 320 x 240 screen is drawn on the form at panel1's place; panel1 shows a saved device list over it.
            panel1 = Add(new Panel(), this, 12, 36, 320, 240);
            panel1.Visible = false;
            ListSelectValue = Add(new ListBox(), panel1, 0, 0, 320, 240);
            ListSelectValue.Dock = DockStyle.Fill;
            ListSelectValue.UseTabStops = true;

            // Saved tests
            groupBox1 = Add(new GroupBox(), this, 345, 30, 443, 250, "Net Tester");
            ReadFromCableProwler = Add(new Button(), groupBox1, 10, 20, 140, 28, "Read Net Tester");
            ReadFromCableProwler.Click += ReadFromCableProwler_Click;
            WriteToCableProwler = Add(new Button(), groupBox1, 160, 20, 140, 28, "Write Net Tester");
            WriteToCableProwler.Click += WriteToCableProwler_Click;
            label3 = Add(new Label(), groupBox1, 10, 58, 100, 18, "Test Name");
            TestName = Add(new Label(), groupBox1, 115, 58, 200, 18);
            label2 = Add(new Label(), groupBox1, 10, 80, 200, 18, "Test Results");
            FileSelectValue = Add(new ListBox(), groupBox1, 10, 100, 290, 108);
            FileSelectValue.SelectionMode = SelectionMode.MultiExtended;
            FileSelectValue.UseTabStops = true;
            FileSelectValue.SelectedIndexChanged += FileSelectValue_SelectedIndexChanged;
            Delete_Test = Add(new Button(), groupBox1, 310, 100, 123, 40, "Delete Selected Tests");
            Delete_Test.Click += Delete_Test_Click_1;
            Delete_All_Tests = Add(new Button(), groupBox1, 310, 146, 123, 40, "Delete All Tests");
            Delete_All_Tests.Click += Delete_All_Tests_Click;
            label1 = Add(new Label(), groupBox1, 10, 220, 130, 18, "Disk File Loaded");
            FlashFileName = Add(new Label(), groupBox1, 145, 220, 290, 18);

            tabControl1 = Add(new TabControl(), this, 12, 288, 776, 320);
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;

            // Firmware
            FirmwareUpdateTab = new TabPage("Firmware Update");
            Load_File = Add(new Button(), FirmwareUpdateTab, 10, 10, 140, 28, "Load File");
            Load_File.Click += Load_File_Click;
            textBox1 = Add(new TextBox(), FirmwareUpdateTab, 160, 14, 300, 20);
            textBox1.ReadOnly = true;
            Begin_Download = Add(new Button(), FirmwareUpdateTab, 10, 44, 140, 28, "Begin Download");
            Begin_Download.Click += Begin_Download_Click_1;
            progressBar1 = Add(new ProgressBar(), FirmwareUpdateTab, 160, 48, 300, 20);
            progressBar1.Visible = false;
            label4 = Add(new Label(), FirmwareUpdateTab, 10, 80, 200, 18, "Status Log");
            textBox_StatusLog = Add(new TextBox(), FirmwareUpdateTab, 10, 100, 745, 180);
            textBox_StatusLog.Multiline = true;
            textBox_StatusLog.ReadOnly = true;
            textBox_StatusLog.ScrollBars = ScrollBars.Vertical;

            // Throughput
            ThroughputTab = new TabPage("Throughput");
            label9 = Add(new Label(), ThroughputTab, 10, 12, 160, 18, "Net Tester IP Address");
            dstIpAddress = Add(new TextBox(), ThroughputTab, 175, 10, 120, 20);
            label8 = Add(new Label(), ThroughputTab, 305, 12, 40, 18, "Port");
            dstPort = Add(new TextBox(), ThroughputTab, 350, 10, 60, 20);
            buttonConnect = Add(new Button(), ThroughputTab, 425, 7, 110, 26, "Connect");
            buttonConnect.Click += buttonConnect_Click;
            label10 = Add(new Label(), ThroughputTab, 10, 44, 160, 18, "Data Size (KB)");
            dataSize = Add(new TextBox(), ThroughputTab, 175, 42, 80, 20);
            label11 = Add(new Label(), ThroughputTab, 265, 44, 80, 18, "Delay (ms)");
            delay = Add(new TextBox(), ThroughputTab, 350, 42, 60, 20);
            udp = Add(new RadioButton(), ThroughputTab, 425, 42, 55, 20, "UDP");
            udp.Checked = true;
            udp.CheckedChanged += udp_CheckedChanged;
            tcp = Add(new RadioButton(), ThroughputTab, 485, 42, 55, 20, "TCP");
            tcp.CheckedChanged += tcp_CheckedChanged;
            buttonStart = Add(new Button(), ThroughputTab, 550, 39, 110, 26, START);
            buttonStart.Enabled = false;
            buttonStart.Click += buttonStart_Click;
            result = Add(new Label(), ThroughputTab, 10, 80, 300, 18, "Results for UDP");
            label14 = Add(new Label(), ThroughputTab, 570, 80, 100, 18, "Progress");
            txLabel = Add(new Label(), ThroughputTab, 10, 110, 80, 18, "Transmit");
            txInfoSizeLabel = Add(new Label(), ThroughputTab, 95, 110, 40, 18, "Size");
            txInfoSize = Add(new TextBox(), ThroughputTab, 135, 108, 90, 20);
            txInfoDurationLabel = Add(new Label(), ThroughputTab, 235, 110, 40, 18, "Time");
            txInfoDuration = Add(new TextBox(), ThroughputTab, 275, 108, 80, 20);
            txInfoThroughputLabel = Add(new Label(), ThroughputTab, 365, 110, 40, 18, "Rate");
            txInfoThroughput = Add(new TextBox(), ThroughputTab, 405, 108, 150, 20);
            txProgressBar = Add(new ProgressBar(), ThroughputTab, 570, 108, 130, 20);
            txPercent = Add(new Label(), ThroughputTab, 705, 110, 55, 18);
            rxLabel = Add(new Label(), ThroughputTab, 10, 140, 80, 18, "Receive");
            rxInfoSizeLabel = Add(new Label(), ThroughputTab, 95, 140, 40, 18, "Size");
            rxInfoSize = Add(new TextBox(), ThroughputTab, 135, 138, 90, 20);
            rxInfoDurationLabel = Add(new Label(), ThroughputTab, 235, 140, 40, 18, "Time");
            rxInfoDuration = Add(new TextBox(), ThroughputTab, 275, 138, 80, 20);
            rxInfoThroughputLabel = Add(new Label(), ThroughputTab, 365, 140, 40, 18, "Rate");
            rxInfoThroughput = Add(new TextBox(), ThroughputTab, 405, 138, 150, 20);
            rxProgressBar = Add(new ProgressBar(), ThroughputTab, 570, 138, 130, 20);
            rxPercent = Add(new Label(), ThroughputTab, 705, 140, 55, 18);
            foreach (Control control in new Control[] { txLabel, txInfoSizeLabel, txInfoDurationLabel, txInfoThroughputLabel, txProgressBar,
                txPercent, rxLabel, rxInfoSizeLabel, rxInfoDurationLabel, rxInfoThroughputLabel, rxProgressBar, rxPercent })
                control.Visible = false;

            // Configure
            ConfigureTab = new TabPage("Configure");
            label20 = Add(new Label(), ConfigureTab, 10, 12, 140, 18, "SSID");
            ssid = Add(new TextBox(), ConfigureTab, 155, 10, 150, 20);
            label19 = Add(new Label(), ConfigureTab, 10, 42, 140, 18, "Network Key");
            key = Add(new TextBox(), ConfigureTab, 155, 40, 150, 20);
            label18 = Add(new Label(), ConfigureTab, 10, 72, 140, 18, "DHCP");
            dhcpEnabled = Add(new CheckBox(), ConfigureTab, 155, 70, 150, 20);
            dhcpEnabled.CheckedChanged += dhcpEnabled_CheckedChanged_1;
            label21 = Add(new Label(), ConfigureTab, 10, 102, 140, 18, "Tester IP Address");
            srcIp = Add(new TextBox(), ConfigureTab, 155, 100, 150, 20);
            label17 = Add(new Label(), ConfigureTab, 10, 132, 140, 18, "Subnet Mask");
            srcNetMask = Add(new TextBox(), ConfigureTab, 155, 130, 150, 20);
            label16 = Add(new Label(), ConfigureTab, 10, 162, 140, 18, "Router Address");
            srcGw = Add(new TextBox(), ConfigureTab, 155, 160, 150, 20);
            label23 = Add(new Label(), ConfigureTab, 330, 12, 140, 18, "DNS Address");
            dstIp1 = Add(new TextBox(), ConfigureTab, 475, 10, 150, 20);
            label15 = Add(new Label(), ConfigureTab, 330, 42, 140, 18, "Source Port");
            srcPort = Add(new NumericUpDown(), ConfigureTab, 475, 40, 100, 20);
            srcPort.Maximum = 65535;
            label22 = Add(new Label(), ConfigureTab, 330, 72, 140, 18, "Destination Port");
            dstPort1 = Add(new NumericUpDown(), ConfigureTab, 475, 70, 100, 20);
            dstPort1.Maximum = 65535;
            sendConfig = Add(new Button(), ConfigureTab, 475, 158, 110, 26, "Configure");
            sendConfig.Enabled = false;
            sendConfig.Click += sendConfigWiFi_Click;

            // Control
            ControlTab = new TabPage("Control");
            label5 = Add(new Label(), ControlTab, 10, 12, 100, 18, "LED");
            ledSlider = Add(new TrackBar(), ControlTab, 10, 34, 300, 45);
            ledSlider.Maximum = 100;
            ledSlider.TickFrequency = 10;
            ledSlider.Enabled = false;
            ledSlider.Scroll += ledSlider_Scroll;
            LedLabel1 = Add(new Label(), ControlTab, 10, 82, 60, 18, "Off");
            LedLabel2 = Add(new Label(), ControlTab, 270, 82, 60, 18, "Max");
            pictureBox1 = Add(new PictureBox(), ControlTab, 330, 34, 40, 40);
            pictureBox2 = Add(new PictureBox(), ControlTab, 380, 34, 40, 40);
            progressBar2 = Add(new VerticalProgressBar(), ControlTab, 450, 12, 24, 160);
            progressBar2.Maximum = 1000;
            progressBar2.Visible = false;
            PotCounter = Add(new Label(), ControlTab, 485, 84, 80, 18, "0");

            tabControl1.TabPages.AddRange(new TabPage[] { FirmwareUpdateTab, ThroughputTab, ConfigureTab, ControlTab });
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            Text = "Net Tester Controller";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
