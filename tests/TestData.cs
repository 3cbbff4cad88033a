/*
 * Builds a data file of saved tests byte by byte and can write it to a temporary path for tests.
 * Image allocates the zeroed buffer and fills five record slots and three entries of device list
 * 2. Record packs one record's fields in order into its 96-byte slot, Device copies a name, IP and
 * MAC into a 28-byte entry, and Field zero-pads ASCII text to a fixed width. Slots and entries
 * that are not written stay all zero.
 */
using System;
using System.IO;
using System.Text;

namespace NetTester.Tests
{
    /// <summary>A data file of saved tests in the program's layout: 256 records of 96 bytes, then 20 device lists of 7168.</summary>
    static class TestData
    {
        /// <summary>
        /// ListStart is 256 * 96 = 24576, and Size adds 20 * 7168 = 143360, for 167936 bytes in
        /// all.
        /// </summary>
        public const int ListStart = 256 * 96, Size = ListStart + 20 * 7168;
        public static readonly string[] Names = { "COAX-1", "DATA-2", "VOICE-3", "NET-5", "LIST-6" };

        public static byte[] Image()
        {
            byte[] image = new byte[Size];
            // slot 0: coax, pass, ID 3, 120.5 ft at NVP 0.82
            Record(image, 0, "COAX-1", 1, id: 3, lengths: new[] { 120.5f, 0, 0, 0 }, nvp: 0.82f);
            // slot 1 stays empty. slot 2: data cable, T568B, remote found, fail, split shown, wire short on pair 3-6
            Record(image, 2, "DATA-2", 2 | 16 | 64 | 256 | 1024 | 2048,
                xval: new byte[] { 42, 57, 72, 87, 102, 117, 132, 147, 0 }, split: new byte[] { 0, 0, 6, 0, 0, 3, 0, 0, 0 },
                pairShort: 0x02, lengths: new[] { 50.1f, 50.2f, 50.3f, 50.4f }, nvp: 0.68f);
            // slot 3: voice cable (bit 4096), remote found, pass
            Record(image, 3, "VOICE-3", 2 | 64 | 4096, xval: new byte[] { 0, 42, 57, 72, 87, 102, 117, 0, 0 },
                lengths: new[] { 30.5f, 31.5f, 32.5f, 0 }, nvp: 0.7f);
            // slot 5: network with PoE on A, link 100 Mb full duplex, low voltage (red)
            Record(image, 5, "NET-5", 3 | 128, capability: 0x4F, link: 0x0620, vmin: 44.5f, vhigh: 46.25f, amps: 0.35f);
            // slot 6: device list 2 with three devices
            Record(image, 6, "LIST-6", 4, capability: 2, link: 3);
            Device(image, 2, 0, "PRINTER", new byte[] { 192, 168, 1, 20 }, new byte[] { 0x00, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F });
            Device(image, 2, 1, "NAS", new byte[] { 192, 168, 1, 30 }, new byte[] { 0xAA, 0xBB, 0xCC, 0x01, 0x02, 0x03 });
            Device(image, 2, 5, "CAMERA", new byte[] { 10, 0, 0, 7 }, new byte[] { 0x10, 0x20, 0x30, 0x40, 0x50, 0x60 });
            return image;
        }

        public static string File(string name)
        {
            // WriteAllBytes replaces anything already at the path with a newly built image.
            string path = Temp.File(name);
            System.IO.File.WriteAllBytes(path, Image());
            return path;
        }

        internal static void Record(byte[] image, int slot, string name, int mode, byte[] xval = null, byte[] split = null, byte pairShort = 0,
            byte id = 0, float[] lengths = null, float nvp = 0, ushort capability = 0, ushort link = 0, float vmin = 0, float vhigh = 0, float amps = 0)
        {
            // The stream covers only this slot's 96 bytes, so writing past the slot throws instead
            // of spilling into the next record. The fields take 74 bytes, so the last 22 bytes of
            // each slot stay zero.
            BinaryWriter writer = new BinaryWriter(new MemoryStream(image, slot * 96, 96));
            writer.Write(Field(name, 16));
            // Mode is cut to 16 bits. For example, slot 2's flags 2|16|64|256|1024|2048 = 3410
            // fit.
            writer.Write((ushort)mode);
            // A null argument becomes zeros of the same width. Arrays that are passed in must be 9
            // bytes here, and lengths must hold 4 floats, or every later field shifts.
            writer.Write(xval ?? new byte[9]);
            writer.Write(split ?? new byte[9]);
            writer.Write(pairShort);
            writer.Write(id);
            foreach (float length in lengths ?? new float[4])
                writer.Write(length);
            writer.Write(nvp);
            writer.Write(capability);
            writer.Write(link);
            writer.Write(vmin);
            writer.Write(vhigh);
            writer.Write(amps);
        }

        static void Device(byte[] image, int list, int entry, string name, byte[] ip, byte[] mac)
        {
            // For example, list 2, entry 5 starts at 24576 + 2 * 7168 + 5 * 28 = 39052. Only 26 of
            // the 28 bytes are written.
            int start = ListStart + list * 7168 + entry * 28;
            Array.Copy(Field(name, 16), 0, image, start, 16);
            Array.Copy(ip, 0, image, start + 16, 4);
            Array.Copy(mac, 0, image, start + 20, 6);
        }

        static byte[] Field(string text, int width)
        {
            byte[] field = new byte[width];
            // Text longer than the width makes CopyTo throw. Shorter text leaves zero padding.
            Encoding.ASCII.GetBytes(text).CopyTo(field, 0);
            return field;
        }
    }
}
