/*
 * Runs network throughput tests against a device and sends it configuration commands over the
 * control socket m_clientSocket, and exports ping lists to PDF. A test starts with start(), which
 * resets the display, reads the delay and data size, and sends a start command. sendTCPData or
 * sendUDPData then open a data socket and start a BackgroundWorker that sends pktCount zero-filled
 * packets of packetSize bytes, pausing Delay milliseconds each time, for as long as the shared
 * throughput flag stays true. When the worker finishes, a stop command goes out, and results come
 * back through updateRXInfo and updateTXInfo. abort() sets isAbort so that late results are
 * ignored, ends the loops, closes both data sockets and resets the display.
 */
namespace NetProwler
{
	using System.IO;	// StringWriter
	using System.Threading;	// Thread
	using System;
	using System.Drawing;	// Image
	using System.Collections;	// ArrayList
	using System.Windows.Forms; // Form
	using System.Diagnostics;	// Process
	using System.Reflection;	// MethodBase
	using System.Net; // This namespace provides the classes required to communicate
	// with the internet
	using System.Net.Sockets; // This namespace provides the classes required to manupulat
	// sockets (For our purpose a TCP connection)
	using System.ComponentModel;
	using CyUSB;
	using iTextSharp.text.pdf;
	using iTextSharp.text;


	/// <summary>
	/// MainDialog.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// Shuts down both directions of the TCP data socket, closes it, and polls Connected every
		/// 100 ms. It then clears the socket and its callback so that the next sendTCPData connects
		/// again. An error is shown in a message box rather than thrown.
		/// </summary>
		private void Shutdown_Data_Socket()
		{
			try
			{
				if (null != dataSock)
				{
					dataSock.Shutdown(SocketShutdown.Both);
					dataSock.Close();
					while (dataSock.Connected)								// wait for it to shutdown
					{
						Thread.Sleep(100);
					}
					dataSock = null;
					dataSock_pfnCallBack = null;
				}
			}
			catch (SocketException error)
			{
				// A socket that is not connected can't be shut down; it is closed and let go all the same.
				dataSock.Close();
				dataSock = null;
				dataSock_pfnCallBack = null;
				string msgStr = "\nData socket shutdown failed\n" + error.Message;
				System.Windows.Forms.MessageBox.Show(msgStr);
			}
		}
		/// <summary>
		/// Does the same as Shutdown_Data_Socket for the UDP socket. Clearing serverSocket makes
		/// sendUDPData create and connect a new socket on the next test.
		/// </summary>
		private void Shutdown_Server_Socket()
		{
			try
			{
				if (null != serverSocket)
				{
					serverSocket.Shutdown(SocketShutdown.Both);
					serverSocket.Close();
					while (serverSocket.Connected)								// wait for it to shutdown
					{
						Thread.Sleep(100);
					}
					serverSocket = null;
					serverSocket_pfnCallBack = null;
				}
			}
			catch (SocketException error)
			{
				serverSocket.Close();
				serverSocket = null;
				serverSocket_pfnCallBack = null;
				string msgStr = "\nSever socket shutdown failed\n" + error.Message;
				System.Windows.Forms.MessageBox.Show(msgStr);
			}
		}

		/// <summary>
		/// Resolves the local host name and returns the text of the first address in its list,
		/// because the loop returns on its first pass. When the list is empty it returns an empty
		/// string.
		/// </summary>
		string GetIP()
		{
			string strHostName = System.Net.Dns.GetHostName();
			// Then using host name, get the IP address list..
			IPHostEntry ipEntry = System.Net.Dns.GetHostByName(strHostName);
			string  ThisMachine= "";
			foreach (IPAddress ipAddress in ipEntry.AddressList)
			{
				ThisMachine= ipAddress.ToString();
				return ThisMachine;
			}
			return ThisMachine;
		}

		/// <summary>
		/// CheckedChanged fires both when the button is checked and when it is unchecked, so only
		/// the checked case acts. It clears the previous results and records the transport type
		/// that startThroughput later sends to the device.
		/// </summary>
		private void tcp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (tcp.Checked)
			{
				result.Text = Results_for_TCP[Language];
				rxInfoSize.Text = "" ;
				txInfoSize.Text = "" ;
				rxInfoDuration.Text = "" ;
				txInfoDuration.Text = "" ;
				rxInfoThroughput.Text = "" ;
				txInfoThroughput.Text = "" ;
				rxInfoSizeLabel.Visible = false ;
				rxInfoDurationLabel.Visible = false ;
				rxInfoThroughputLabel.Visible = false ;
				txInfoDurationLabel.Visible = false ;
				txInfoSizeLabel.Visible = false ;
				txInfoThroughputLabel.Visible = false ;
				rxLabel.Visible = false ;
				txLabel.Visible = false ;	
				transport_type = (byte) TransportType.TCP ;
			}
		}

		/// <summary>
		/// Does the same as tcp_CheckedChanged for UDP; transport_type then carries the UDP value
		/// in the next start command.
		/// </summary>
		private void udp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (udp.Checked)
			{
				result.Text = Results_for_UDP[Language];
				rxInfoSize.Text = "" ;
				txInfoSize.Text = "" ;
				rxInfoDuration.Text = "" ;
				txInfoDuration.Text = "" ;
				rxInfoThroughput.Text = "" ;
				txInfoThroughput.Text = "" ;
				rxInfoSizeLabel.Visible = false ;
				rxInfoDurationLabel.Visible = false ;
				rxInfoThroughputLabel.Visible = false ;
				txInfoDurationLabel.Visible = false ;
				txInfoSizeLabel.Visible = false ;
				txInfoThroughputLabel.Visible = false ;
				rxLabel.Visible = false ;
				txLabel.Visible = false ;
				transport_type = (byte) TransportType.UDP ;
			}
		}

		/// <summary>
		/// One button does both jobs, chosen by comparing its current text with START and ABORT,
		/// ignoring case. start() changes the text to ABORT and abort() changes it back to START,
		/// so each click calls the other method. Text that matches neither does nothing.
		/// </summary>
		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			string buttonText = buttonStart.Text;
			if (buttonText.Equals(START, StringComparison.CurrentCultureIgnoreCase))
			{
				start();
			}

			else if (buttonText.Equals(ABORT, StringComparison.CurrentCultureIgnoreCase))
			{
				abort();
			}
		}


		/// <summary>
		/// Resets the counters and the start time before waiting for data. Worked example for
		/// pktCount: with totalDataSize 100 and packetSize 1460, 102400/1460 gives 70 by integer
		/// division, and adding 1 gives 71, so the partial last packet is covered. Any exception is
		/// only written to the console.
		/// </summary>
		public virtual void receiveTCPData()
		{

			try
			{
				startTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				Transfer_size = 0;
				Packet_count = 0;
				pktCount = (totalDataSize*1024/packetSize) + 1;
				WaitForTCPData();
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.ToString());
				Console.Write(exception.StackTrace);
			}
		}

		/// <summary>
		/// Does the same as receiveTCPData, then waits for UDP data instead.
		/// </summary>
		public virtual void receiveUDPData()
		{

			try
			{
				startTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				Transfer_size = 0;
				Packet_count = 0;
				pktCount = (totalDataSize*1024/packetSize) + 1;
				WaitForUDPData();
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.ToString());
				Console.Write(exception.StackTrace);
			}
		}

		/// <summary>
		/// Connects to port 50000 at the address typed in dstIpAddress only when no data socket is
		/// kept, so repeated tests reuse one connection. Both buffer sizes are set to one packet.
		/// </summary>
		public virtual void sendTCPData()
		{
			try
			{
				if (dataSock == null)
				{
					/* Create a new socket and connect */
					IPAddress ip = IPAddress.Parse(dstIpAddress.Text);
					int iPortNo = 50000;
					/* create a new stream based socket (AF_INET, SOCK_STREAM) */
					dataSock = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

					/* Create IP endpoint (Combined IP+port# == socket) */
					IPEndPoint ipEnd = new IPEndPoint(ip, iPortNo);
					dataSock.Connect(ipEnd);
					dataSock.SendBufferSize = packetSize;
					dataSock.ReceiveBufferSize = packetSize;
				}

				// Recomputed on every test, because start() may have read a new totalDataSize. The
				// worker loop reads pktCount and startTime once it is started.
				pktCount = ((totalDataSize*1024)/packetSize) + 1;
				startTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				Send_TCPbackgroundWorker.RunWorkerAsync();

			}
			catch (SocketException e)
			{
				// The socket that failed to connect is not kept, so the next test makes a new one.
				dataSock?.Close();
				dataSock = null;
				string msgStr = "\nTCP connection failed, is the server running?\n" + e.Message;
				System.Windows.Forms.MessageBox.Show(msgStr);
			}
		}
		public virtual void sendUDPData()
		{
			try
			{
				// The socket is created once and reused by later tests until Shutdown_Server_Socket
				// clears it. Connecting a datagram socket only sets the default destination, so it
				// succeeds without any reply from the server.
				if (serverSocket == null)
				{
					/* Create a new socket and connect */
					IPAddress ip = IPAddress.Parse(dstIpAddress.Text);
					int iPortNo = 55500;
					/* create a Datagram based socket (AF_INET, SOCK_DGRAM) */
					serverSocket = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);

					/* Create IP endpoint (Combined IP+port# == socket) */
					IPEndPoint ipEnd = new IPEndPoint(ip, iPortNo);

					/* Connect socket */
					serverSocket.Connect(ipEnd);

					/* Set socket buffer sizes */
					serverSocket.SendBufferSize = packetSize;

					serverSocket.ReceiveBufferSize = packetSize;
				}
				pktCount = ((totalDataSize*1024)/packetSize) + 1;
				startTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				Send_UDP_backgroundWorker.RunWorkerAsync();

			}
			catch (SocketException e)
			{
				string msgStr = "\n UDP Connection failed, is the server running?\n" + e.Message;
				System.Windows.Forms.MessageBox.Show(msgStr);
			}
		}
		/// <summary>
		/// Sends the one-byte stop command after a 20 ms pause. Both workers' completion handlers
		/// call this, whether the loop ran to pktCount or was cut short.
		/// </summary>
		public virtual void sendThroughputStop()
		{

			byte[] bytes ={(byte) clientMessageE.THROUGHPUT_STOP_CMD};
			try
			{
				Thread.Sleep(20);
				if (m_clientSocket != null)
					m_clientSocket.Send(bytes);
			}
			catch (SocketException e)
			{
				Console.WriteLine(e.ToString());
				Console.Write(e.StackTrace);
			}
		}

		/// <summary>
		/// Order matters here. isAbort is set first so that updateRXInfo and updateTXInfo ignore
		/// any result that arrives later. stop() then clears throughput, and the worker loops check
		/// that flag before each send. The abort command goes to the device before the 100 ms
		/// pause, and the sockets are closed only after it.
		/// </summary>
		public virtual void abort()
		{
			isAbort = true;
			stop();
			abortThroughput() ;
			Thread.Sleep(100);

			Shutdown_Data_Socket() ;
			Shutdown_Server_Socket() ;

			rxInfoSize.Text = "" ;
			txInfoSize.Text = "" ;
			rxInfoDuration.Text = "" ;
			txInfoDuration.Text = "" ;
			rxInfoThroughput.Text = "" ;
			txInfoThroughput.Text = "" ;
			rxInfoSizeLabel.Visible = false ;
			rxInfoDurationLabel.Visible = false ;
			rxInfoThroughputLabel.Visible = false ;
			txInfoDurationLabel.Visible = false ;
			txInfoSizeLabel.Visible = false ;
			txInfoThroughputLabel.Visible = false ;
			txProgressBar.Value = 0 ;
			txPercent.Text = "" ;
			rxProgressBar.Value = 0 ;
			rxPercent.Text = "" ;
			txPercent.Visible = false ;
			rxPercent.Visible = false ;
			txProgressBar.Visible = false ;
			rxProgressBar.Visible = false ;
			rxLabel.Visible = false ;
			txLabel.Visible = false ;
			tcp.Enabled = true ;
			udp.Enabled = true ;
			buttonStart.Text = START ;
		}
		/// <summary>
		/// Prepares the display for a new test: it shows the TX bar, hides the RX results and
		/// disables the transport choice, so transport_type stays fixed while the test runs.
		/// </summary>
		public virtual void start()
		{
			isAbort = false;
	
			txProgressBar.Value = 0 ;
			txProgressBar.Visible = true ;
			txPercent.Text = "" ;
			txPercent.Visible = true ;
			rxProgressBar.Value = 0 ;
			rxProgressBar.Visible = false ;
			rxProgressBar.Value = 0 ;
			rxPercent.Text = "" ;
			rxPercent.Visible = false ;
			rxInfoSize.Text = "" ;
			txInfoSize.Text = "" ;
			rxInfoDuration.Text = "" ;
			txInfoDuration.Text = "" ;
			rxInfoThroughput.Text = "" ;
			txInfoThroughput.Text = "" ;
			rxInfoSizeLabel.Visible = false ;
			rxInfoDurationLabel.Visible = false ;
			rxInfoThroughputLabel.Visible = false ;
			txInfoDurationLabel.Visible = true ;
			txInfoSizeLabel.Visible = true ;
			txInfoThroughputLabel.Visible = true ;
			rxLabel.Visible = true ;
			txLabel.Visible = false ;
			tcp.Enabled = false ;
			udp.Enabled = false ;
			buttonStart.Text = ABORT ;

			// Blank fields get default text before parsing, so an empty box never reaches
			// Convert.ToInt32.
			if(delay.Text.Trim().Length == 0)
			{
				delay.Text = DEFAULT_UDP_DELAY_MILLISECOND;
			}

			if(dataSize.Text.Trim().Length == 0)
			{
				dataSize.Text = DEFAULT_DATA_SIZE_KB ;
			}

			// If parsing fails, HandleException reports it and Delay and totalDataSize keep their
			// previous values, and startThroughput still runs.
			try
			{
				Delay = System.Convert.ToInt32(delay.Text);
				totalDataSize = System.Convert.ToInt32(dataSize.Text);
			}
			catch( Exception exp)
			{
				HandleException( Name + ":" + MethodBase.GetCurrentMethod(), exp);
			}
			startThroughput();
		}

		/// <summary>
		/// Gives the number of packets, found with the same formula as pktCount but from the
		/// dataSize text, and is used as the progress bar maximum. Text that can't be parsed leaves
		/// temp at 0, so the result is 0/packetSize + 1 = 1.
		/// </summary>
		private int MaxData
		{
			get
			{
				int temp = 0 ;
				try
				{
					temp = System.Convert.ToInt32(dataSize.Text);
				}
				catch( Exception exp)
				{
					HandleException( Name + ":" + MethodBase.GetCurrentMethod(), exp);
				}
				return ((temp*1024/packetSize + 1 ));

			}
		}

		/// <summary>
		/// Invoke runs the re-enabling of the transport buttons on the UI thread and blocks until
		/// it is done, which lets worker-side callers use this. Clearing throughput ends the worker
		/// loops at their next check.
		/// </summary>
		public virtual void stop()
		{		
			Invoke( new MethodInvoker(() => { tcp.Enabled = true ; udp.Enabled = true ;  } ));
			throughput = false;
		}

		/// <summary>
		/// The size must lie between 0 and Maximum, or ProgressBar throws. The percentage uses
		/// integer division: size 35 with maximum 71 gives 3500/71 = 49 %. A maximum of 0 shows no
		/// text.
		/// </summary>
		public virtual void updateRXData(int size)
		{
			Invoke( new MethodInvoker(() => { rxProgressBar.Value = size ; rxPercent.Text = (rxProgressBar.Maximum == 0)? "" : ((size * 100) / rxProgressBar.Maximum).ToString() + " %" ; } ));

		}

		/// <summary>
		/// The worker passes its loop index, so the last value is pktCount-1; only updateTXInfo
		/// sets the bar to full and shows 100 %.
		/// </summary>
		public virtual void updateTXData(int size)
		{
			Invoke(new MethodInvoker(() => { txProgressBar.Value = size; txPercent.Text = (txProgressBar.Maximum == 0) ? "" : ((size * 100) / txProgressBar.Maximum).ToString() + " %"; }));
		}

		/// <summary>
		/// packetSize is stored before the Invoke, because MaxData reads it to size both bars; each
		/// bar is reset to 0 after its new maximum is set.
		/// </summary>
		public virtual int PacketSize
		{
			set
			{
				packetSize = value;
				Invoke( new MethodInvoker(() => {  txProgressBar.Maximum = MaxData ; txProgressBar.Value = 0; rxProgressBar.Maximum = MaxData ; rxProgressBar.Value = 0;} ));
			}
		}



		/// <summary>
		/// After an abort the result is ignored. Throughput is megabits per second: dataSize bytes
		/// divided by ONE_MB, times 8, divided by the time in seconds. For example, 2×ONE_MB bytes
		/// in 4 s gives 2×8/4 = 4 Mbps. A time of 0 gives infinity under float division. The size
		/// shown is whole kilobytes by integer division.
		/// </summary>
		public virtual void updateRXInfo(int dataSize, float time)
		{
			if (isAbort == true)
			{
				return;
			}
			float tp = (float)((dataSize / (float)ONE_MB * 8.0) / time);
			Invoke( new MethodInvoker(() =>
			{
				rxInfoSizeLabel.Visible = true ;
				rxInfoDurationLabel.Visible = true ;
				rxInfoThroughputLabel.Visible = true ;
				rxInfoSize.Text = (dataSize / 1024).ToString() + " KB " ; rxInfoDuration.Text = time.ToString() + " s" ; rxInfoThroughput.Text = tp.ToString() + " Mbps" ;
				rxProgressBar.Value = rxProgressBar.Maximum ; rxPercent.Text = "100 %" ;
			} ));
		}

		/// <summary>
		/// Same calculation as updateRXInfo for the sending side. It then calls stop(), which ends
		/// the test and makes the transport choice available again.
		/// </summary>
		public virtual void updateTXInfo(int dataSize, float time)
		{
			if (isAbort == true)
			{
				return;
			}
			float tp = (float)((dataSize / (float)ONE_MB * 8.0) / time);
			Invoke( new MethodInvoker(() =>
			{
				txInfoSizeLabel.Visible = true ;
				txInfoDurationLabel.Visible = true ;
				txInfoThroughputLabel.Visible = true ;
				txInfoSize.Text = (dataSize / 1024).ToString() + " KB " ; txInfoDuration.Text = time.ToString() + " s" ; txInfoThroughput.Text = tp.ToString() + " Mbps" ;
				txProgressBar.Value = txProgressBar.Maximum ; txPercent.Text = "100 %" ;
			} ));
			stop() ;
		}
		/// <summary>
		/// Each acknowledgement is a single command byte on the control socket, and it is skipped
		/// when that socket is null.
		/// </summary>
		public virtual void sendThroughputInfoAck()
		{
			byte[] stopAckCmd = {(byte) clientMessageE.THROUGHPUT_INFO_ACK_CMD};

			try
			{
				if (m_clientSocket != null)
					m_clientSocket.Send(stopAckCmd);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				Console.Write(e.StackTrace);
			}
		}
		public virtual void sendThroughputStartAck()
		{
			byte[] stopAckCmd = {(byte) clientMessageE.THROUGHPUT_START_ACK_CMD};

			try
			{
				if (m_clientSocket != null)
					m_clientSocket.Send(stopAckCmd);
			}
			catch (SocketException e)
			{
				Console.WriteLine(e.ToString());
				Console.Write(e.StackTrace);
			}
		}
		public virtual void sendThroughputStopAck()
		{
			byte[] stopAckCmd = {(byte) clientMessageE.THROUGHPUT_STOP_ACK_CMD};

			try
			{
				if (m_clientSocket != null)
					m_clientSocket.Send(stopAckCmd);
			}
			catch (SocketException e)
			{
				Console.WriteLine(e.ToString());
				Console.Write(e.StackTrace);
			}
		}
		/// <summary>
		/// Builds the start command: one command byte, then transport_type and totalDataSize,
		/// written by BinaryWriter in little-endian order at the width of their field types.
		/// </summary>
		public virtual void startThroughput()
		{
			MemoryStream mem = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(mem);
			writer.Write((byte) clientMessageE.THROUGHPUT_START_CMD);
			writer.Write(transport_type);
			writer.Write(totalDataSize);
			byte[] packet = mem.ToArray();
	
			try
			{
				if (m_clientSocket != null)
					m_clientSocket.Send(packet);
			}
			catch (SocketException e)
			{
				Console.WriteLine(e.ToString());
				Console.Write(e.StackTrace);
			}
		}
		public virtual void abortThroughput()
		{
			byte[] bytes = {(byte) clientMessageE.THROUGHPUT_ABORT_CMD};
			try
			{
				if (m_clientSocket != null)
					m_clientSocket.Send(bytes);
			}
			catch (SocketException e)
			{
				Console.WriteLine(e.ToString());
				Console.Write(e.StackTrace);
			}
		}

		/// <summary>
		/// Nothing is sent while a throughput test is running, so configuration traffic never mixes
		/// with a test on the control socket.
		/// </summary>
		public virtual void sendWiFiConfig(byte [] config)
		{
			if (throughput == true)
				return;
			try
			{
				if (m_clientSocket != null)
					m_clientSocket.Send(config);
			}
			catch (Exception exp)
			{
				Console.WriteLine(exp.ToString());
				Console.Write(exp.StackTrace);
			}
		}

		/// <summary>
		/// The test-running check comes before the settings are saved, so during a test nothing is
		/// saved or sent. The packet fields go in this order: command byte, SSID, key, source IP,
		/// netmask, gateway, source port and destination port as 2-byte values, destination IP, and
		/// a DHCP byte of 1 or 0.
		/// </summary>
		private void sendConfigWiFi_Click(object sender, System.EventArgs e)
		{
			if (throughput == true)
				return;
			NetProwler.Properties.Settings.Default.ssid = this.ssid.Text;
			NetProwler.Properties.Settings.Default.key = this.key.Text;
			NetProwler.Properties.Settings.Default.srcIp = this.srcIp.Text;
			NetProwler.Properties.Settings.Default.srcNetMask = this.srcNetMask.Text;
			NetProwler.Properties.Settings.Default.srcGw = this.srcGw.Text;
			NetProwler.Properties.Settings.Default.srcPort = this.srcPort.Value;
			NetProwler.Properties.Settings.Default.dstPort1 = this.dstPort1.Value;
			NetProwler.Properties.Settings.Default.dstIp1 = this.dstIp1.Text;
			NetProwler.Properties.Settings.Default.dhcp = this.dhcpEnabled.Checked;
			NetProwler.Properties.Settings.Default.Save();

			MemoryStream mem = new MemoryStream();
			byte [] packet = null;
			using (BinaryWriter writer = new BinaryWriter(mem)) 
			{
				writer.Write((byte) clientMessageE.CFG_WIFI_CMD);
				writer.Write(Util.clamp(ssid.Text, 32));
				writer.Write(Util.clamp(key.Text, 32));
				Util.packIp(writer, srcIp.Text);
				Util.packIp(writer, srcNetMask.Text);
				Util.packIp(writer, srcGw.Text);
				writer.Write((ushort) srcPort.Value);
				writer.Write((ushort) dstPort1.Value);
				Util.packIp(writer, dstIp1.Text);
				writer.Write((byte) (dhcpEnabled.Checked? 1 : 0));	// dhcp
				writer.Flush();
			}
			// MemoryStream.ToArray still returns the contents after the writer has closed the
			// stream.
			packet = mem.ToArray();
			sendWiFiConfig(packet);
        }

		

		/// <summary>
		/// The slider value is cast to sbyte before it is sent as the LED level.
		/// </summary>
		private void ledSlider_Scroll(object sender, System.EventArgs e)
		{
			sendLEDlevel((sbyte)ledSlider.Value);
		}

		/// <summary>
		/// Ignored during a throughput test. The level is written into element 1 of the shared
		/// TX_LED_PKT array, which keeps the last level sent. The cast through Array lets the same
		/// array be passed to Send as bytes.
		/// </summary>
		public virtual void sendLEDlevel(sbyte level)
		{
			if (throughput == true)
				return ;
			TX_LED_PKT[1] = level;
			byte [] bytes = (byte []) (Array) (TX_LED_PKT);

			try
			{
				if (m_clientSocket != null)

					m_clientSocket.Send(bytes);
			}
			catch (Exception exp)
			{
				Console.WriteLine(exp.ToString());
				Console.Write(exp.StackTrace);
			}
		}

		/// <summary>
		/// Runs on a worker thread. Each of the up to pktCount packets is the same zero-filled
		/// buffer. Transfer_size counts the bytes sent, progress is marshalled through
		/// updateTXData, and each packet is followed by a sleep of Delay milliseconds. For example,
		/// 71 packets with a 10 ms delay spend at least 710 ms sleeping. The loop stops early when
		/// stop() clears throughput.
		/// </summary>
		private void Send_UDP_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Transfer_size = 0;
			byte[] array_data = new byte[packetSize];
			for( int i = 0 ; ( i < pktCount ) && ( throughput == true ) ; i++ )
			{
				serverSocket.Send(array_data);
				Transfer_size += packetSize;
				updateTXData(i);
				Thread.Sleep(Delay);
			}
			e.Result = true;
			Application.DoEvents();
		}

		private void Send_UDP_backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{

		}

		/// <summary>
		/// Raised once DoWork returns, and sends the stop command to the device.
		/// </summary>
		private void Send_UDP_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			sendThroughputStop();
		}

		/// <summary>
		/// NoDelay turns off Nagle coalescing so each packetSize write goes out without waiting to
		/// be combined. Packets are sent only while the socket is connected; otherwise the loop is
		/// skipped and completion still sends the stop command.
		/// </summary>
		private void Send_TCPbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Transfer_size = 0;
			dataSock.NoDelay = true;
			byte[] array_data = new byte[packetSize];
			if (dataSock.Connected)
			{
				for( int i = 0 ; ( i < pktCount ) && ( throughput == true ) ; i++ )
				{
					dataSock.Send(array_data);
					Transfer_size += packetSize;
					updateTXData(i);
					Thread.Sleep(Delay);
				}
			}
			e.Result = true;
			Application.DoEvents();
		}

		private void Send_TCPbackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{

		}

		private void Send_TCPbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			sendThroughputStop();
		}

		/// <summary>
		/// With DHCP on, the address fields are disabled, including the destination IP; turning it
		/// off enables them again.
		/// </summary>
		private void dhcpEnabled_CheckedChanged_1(object sender, EventArgs e)
		{
			if (dhcpEnabled.Checked)
			{
				srcIp.Enabled = false;
				srcNetMask.Enabled = false;
				srcGw.Enabled = false;
				dstIp1.Enabled = false;
			}
			else
			{
				srcIp.Enabled = true;
				srcNetMask.Enabled = true;
				srcGw.Enabled = true;
				dstIp1.Enabled = true;
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Runs only when the user confirms a file and the list holds at least one item. Each
		/// selected item is loaded with restore_file_data, and only items whose low three bits of
		/// Data_modes equal 4 add a table. For example, 0x0C masks to 0x04 and is included, while
		/// 0x05 masks to 0x05 and is not. Painting is disabled while other files are loaded and
		/// enabled again at the end.
		/// </summary>
		private void createListPdfToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int i;
			UInt16 m;
			int starting_point = 0;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = "Select Pdf output file:";
			saveFileDialog.Filter = "PDF|*.Pdf";
			saveFileDialog.FileName = "Test Results.Pdf";
			if (saveFileDialog.ShowDialog() == DialogResult.OK && FileSelectValue.Items.Count != 0)
			{
				Application.DoEvents();
				Thread.Sleep(1000);
				Application.DoEvents();
				Paint_enable = false;
				Document document = new Document(PageSize.Letter, 20, 20, 20, 20);
				PdfWriter.GetInstance(document, new FileStream(saveFileDialog.FileName, FileMode.Create));
				document.Open();
				int lists_added = 0;
				PdfPTable table;
				PdfPCell cell;
				i = 0;
				for (i = 0; i < FileSelectValue.Items.Count; i++)
				{
					if (FileSelectValue.GetSelected(i))
					{
						restore_file_data((byte)i);
						Paragraph blankLine = new Paragraph("");
						document.Add(blankLine);

						if ((Data_modes & 0x07) == 0x04)
						{
							lists_added = 1;
							table = new PdfPTable(3);
							table.TotalWidth = 416;
							table.LockedWidth = true;
							table.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
							table.SpacingBefore = 20;
							table.SpacingAfter = 30;
							cell = new PdfPCell(new Phrase(Test_Name[Language] + " " + TestName.Text));
							cell.Colspan = 3;
							cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
							table.AddCell(cell);
							table.AddCell(Device_Name[Language]);
							table.AddCell("IP");
							table.AddCell("MAC");

							for (m = 0; m < 256; m++)
							{
								// Offset of entry m in the current list: for example, entry 3 of
								// list 2 starts at 2×LIST_SIZE + 3×LIST_ENTRY_SIZE in ListBuffer.
								starting_point = Ping_List_number * LIST_SIZE + LIST_ENTRY_SIZE * m;
								Read_Ping_Info(ListBuffer, starting_point);
								// An all-zero IP marks an empty slot, so that entry adds no row.
								if (PingInfoList.ipaddr[0] != 0 || PingInfoList.ipaddr[1] != 0 || PingInfoList.ipaddr[2] != 0 || PingInfoList.ipaddr[3] != 0)
								{
									DisplayString1 = string.Format("{0}.{1}.{2}.{3}", PingInfoList.ipaddr[0], PingInfoList.ipaddr[1], PingInfoList.ipaddr[2], PingInfoList.ipaddr[3]);
									// The MAC is printed as six two-digit uppercase hex groups
									// separated by colons.
									DisplayString2 = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", PingInfoList.macaddr[0], PingInfoList.macaddr[1], PingInfoList.macaddr[2], PingInfoList.macaddr[3], PingInfoList.macaddr[4], PingInfoList.macaddr[5]);
									DisplayString3 = string.Format("{0}", PingInfoList.Name);
									table.AddCell(DisplayString3);
									table.AddCell(DisplayString1);
									table.AddCell(DisplayString2);
								}
								document.NewPage();
							}
							document.Add(table);
							blankLine = new Paragraph("");
							document.Add(blankLine);
						}
					}

				}
				// lists_added is never reset, so one qualifying file is enough to skip this
				// header-only table; otherwise the PDF gets a single empty table.
				if (lists_added == 0)
				{
					table = new PdfPTable(3);
					table.TotalWidth = 416;
					table.LockedWidth = true;
					table.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
					table.SpacingBefore = 20;
					table.SpacingAfter = 30;
					cell = new PdfPCell(new Phrase(Test_Name[Language] + " " + TestName.Text));
					cell.Colspan = 3;
					cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
					table.AddCell(cell);
					table.AddCell(Device_Name[Language]);
					table.AddCell("IP");
					table.AddCell("MAC");
					document.Add(table);
					Paragraph blankLine = new Paragraph("");
					document.Add(blankLine);
				}


				document.Close();

				try
				{
					// Opens the new PDF with the program registered for that file type; a failure
					// is only shown in a message box.
					Process.Start(saveFileDialog.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				// The loop loaded other files, so the file selected in the list box is loaded
				// again to restore the form's data.
				restore_file_data((byte)FileSelectValue.SelectedIndex);
				Paint_enable = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// SaveFile and Shutdown run on every call, including when disposing is false; only the
			// component container depends on disposing.
			if(Changed) SaveFile();
			Shutdown();
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
