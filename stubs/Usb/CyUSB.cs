// Stand-in for the USB library (namespace CyUSB) and for the tester on its USB port, a device: only
// the members the program calls. Which devices are attached comes from environment variables read
// when the list is made:
//   TESTER_USB_IMAGE       memory-image file (data-file layout): attaches the tester in normal mode
//   TESTER_USB_VERSION     the tester's hardware version letter (C, E, ...)
//   TESTER_USB_BOOTLOADER  any value: attaches the tester's bootloader from the start
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CyUSB
{
    public static class CyConst
    {
        public const byte DEVICES_HID = 0x04;
    }

    /// <summary>One HID report: the report ID in DataBuf[0], 64 bytes of payload after it.</summary>
    public class CyHidReport
    {
        public byte ID;
        public int RptByteLen = 64;
        public byte[] DataBuf = new byte[65];
    }

    public class CyHidDevice
    {
        public const int Vendor = 0x27D6, Tester = 0x0003, Bootloader = 0x0004;
        public readonly CyHidReport Inputs = new CyHidReport(), Outputs = new CyHidReport(), Features = new CyHidReport();
        internal readonly int Product;
        readonly USBDeviceList list;
        byte[] reply;
        int blockToWrite = -1;

        internal CyHidDevice(USBDeviceList list, int product)
        {
            this.list = list;
            Product = product;
        }

        /// <summary>The bootloader answers every read with status 0; the tester answers its last command. A device
        /// that has left answers nothing.</summary>
        public bool ReadInput()
        {
            Array.Clear(Inputs.DataBuf, 1, 64);
            if (!list.Attached(this))
                return false;
            if (Product == Bootloader)
                return true;
            if (reply == null)
                return false;
            Array.Copy(reply, 0, Inputs.DataBuf, 1, Math.Min(64, reply.Length));
            reply = null;
            return true;
        }

        /// <summary>Normal-mode commands, byte 0 of the payload: 0x02 restart into the bootloader, 0x03 hardware
        /// version, 0x04 read block n (n at bytes 1-2), 0x05 write block n, its 64 bytes in the next report.</summary>
        public bool WriteOutput()
        {
            if (!list.Attached(this))
                return false;
            if (Product == Bootloader)
                return true;
            byte[] payload = new byte[64];
            Array.Copy(Outputs.DataBuf, 1, payload, 0, 64);
            if (blockToWrite >= 0)
            {
                list.WriteImage(blockToWrite, payload);
                blockToWrite = -1;
                return true;
            }
            int block = payload[1] | (payload[2] << 8);
            switch (payload[0])
            {
                case 0x02: list.RestartIntoBootloader(this); break;
                case 0x03: reply = new byte[] { list.Version }; break;
                case 0x04: reply = list.ReadImage(block); break;
                case 0x05: blockToWrite = block; break;
                default: return false;
            }
            return true;
        }
    }

    public class USBDeviceList
    {
        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;
        readonly List<CyHidDevice> devices = new List<CyHidDevice>();
        readonly SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
        readonly string image = Environment.GetEnvironmentVariable("TESTER_USB_IMAGE");
        internal readonly byte Version;

        public USBDeviceList(byte deviceMask)
        {
            string version = Environment.GetEnvironmentVariable("TESTER_USB_VERSION");
            Version = string.IsNullOrEmpty(version) ? (byte)0 : (byte)char.ToUpperInvariant(version[0]);
            if (!string.IsNullOrEmpty(image))
                devices.Add(new CyHidDevice(this, CyHidDevice.Tester));
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TESTER_USB_BOOTLOADER")))
                devices.Add(new CyHidDevice(this, CyHidDevice.Bootloader));
        }

        public CyHidDevice this[int vendorID, int productID]
        {
            get { return vendorID == CyHidDevice.Vendor ? devices.Find(d => d.Product == productID) : null; }
        }

        internal bool Attached(CyHidDevice device)
        {
            return devices.Contains(device);
        }

        internal byte[] ReadImage(int block)
        {
            byte[] data = new byte[64];
            using (FileStream file = new FileStream(image, FileMode.Open, FileAccess.Read))
            {
                file.Position = block * 64L;
                file.Read(data, 0, 64);
            }
            return data;
        }

        internal void WriteImage(int block, byte[] data)
        {
            using (FileStream file = new FileStream(image, FileMode.Open, FileAccess.Write))
            {
                file.Position = block * 64L;
                file.Write(data, 0, 64);
            }
        }

        /// <summary>The tester leaves and its bootloader comes; the events follow on the thread that made the list.</summary>
        internal void RestartIntoBootloader(CyHidDevice tester)
        {
            devices.Remove(tester);
            devices.Add(new CyHidDevice(this, CyHidDevice.Bootloader));
            context.Post(_ =>
            {
                DeviceRemoved?.Invoke(this, EventArgs.Empty);
                DeviceAttached?.Invoke(this, EventArgs.Empty);
            }, null);
        }
    }
}
