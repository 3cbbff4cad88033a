using System;
using System.Windows.Forms;
using CyUSB;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        private USBDeviceList usbHIDDevices;
        private Bootloader_Utils.CyBtldr_CommunicationsData comm_data;
        private string Chosen_File_Cyacd;
        private bool Waiting_for_bootloader;
        private CyHidDevice NetTesterHIDDevice;

        /// <summary>
        /// The tester in normal mode is HID 0x27D6/0x0003 and takes 64-byte reports, byte 0 the command:
        /// 0x02 restart into the bootloader; 0x03 hardware version, answered by one report whose byte 0 is the
        /// version letter ('C', 'E', ...) or 0; 0x04 read block n (n at bytes 1-2, little-endian), answered by
        /// one report holding the 64 bytes at n x 64; 0x05 write block n, followed by one report holding its
        /// 64 bytes. Its memory is programBuffer followed by ListBuffer: 2624 blocks.
        /// </summary>
        private bool FindTheHid()
        {
            NetTesterHIDDevice = usbHIDDevices[0x27D6, 0x0003] as CyHidDevice;
            return NetTesterHIDDevice != null;
        }

        private bool WriteToUSB(byte[] data)
        {
            if (NetTesterHIDDevice == null)
                return false;
            byte[] report = NetTesterHIDDevice.Outputs.DataBuf;
            Array.Clear(report, 0, report.Length);
            report[0] = NetTesterHIDDevice.Outputs.ID;
            Array.Copy(data, 0, report, 1, Math.Min(data.Length, report.Length - 1));
            return NetTesterHIDDevice.WriteOutput();
        }

        /// <summary>The payload of the tester's next report, or null when none comes.</summary>
        private byte[] ReadFromUSB()
        {
            if (!NetTesterHIDDevice.ReadInput())
                return null;
            byte[] payload = new byte[64];
            Array.Copy(NetTesterHIDDevice.Inputs.DataBuf, 1, payload, 0, 64);
            return payload;
        }

        private void ReadTypeFromNetProwler()
        {
            hardware_type_C = false;
            hardware_type_E = false;
            if (!FindTheHid() || !WriteToUSB(new byte[] { 0x03 }))
                return;
            byte[] reply = ReadFromUSB();
            if (reply != null)
            {
                hardware_type_C = reply[0] == 'C';
                hardware_type_E = reply[0] == 'E';
            }
        }

        private void disableButtons()
        {
            Set_Buttons(false);
        }

        private void enableButtons()
        {
            Set_Buttons(true);
        }

        private void Set_Buttons(bool enabled)
        {
            ReadFromCableProwler.Enabled = enabled;
            WriteToCableProwler.Enabled = enabled;
            Delete_Test.Enabled = enabled;
            Delete_All_Tests.Enabled = enabled;
            Load_File.Enabled = enabled;
            Begin_Download.Enabled = enabled;
        }

        private void ReadFromCableProwler_Click(object sender, EventArgs e)
        {
            disableButtons();
            if (!FindTheHid())
                MessageBox.Show(No_Net_Tester_Detected[Language]);
            else
            {
                byte[] memory = new byte[programBuffer.Length + ListBuffer.Length];
                for (int block = 0; block < memory.Length / 64; block++)
                {
                    byte[] reply = WriteToUSB(new byte[] { 0x04, (byte)block, (byte)(block >> 8) }) ? ReadFromUSB() : null;
                    if (reply == null)
                    {
                        MessageBox.Show(Net_Tester_not_connected_or_not_in_update_mode[Language]);
                        enableButtons();
                        return;
                    }
                    Array.Copy(reply, 0, memory, block * 64, 64);
                }
                Set_Memory(memory);
                Changed = true;
                Show_Tests();
            }
            enableButtons();
        }

        private void WriteToCableProwler_Click(object sender, EventArgs e)
        {
            disableButtons();
            if (!FindTheHid())
                MessageBox.Show(No_Net_Tester_Detected[Language]);
            else
            {
                byte[] memory = Memory();
                byte[] data = new byte[64];
                for (int block = 0; block < memory.Length / 64; block++)
                {
                    Array.Copy(memory, block * 64, data, 0, 64);
                    if (!WriteToUSB(new byte[] { 0x05, (byte)block, (byte)(block >> 8) }) || !WriteToUSB(data))
                    {
                        MessageBox.Show(Net_Tester_not_connected_or_not_in_update_mode[Language]);
                        break;
                    }
                }
            }
            enableButtons();
        }
    }
}
