// Replacement for the bootloader host library: reads a .cyacd file and sends its rows to the
// bootloader through the connection the caller hands in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace CyUSB
{
    public enum ReturnCodes
    {
        CYRET_SUCCESS = 0,
        CYRET_ERR_FILE = 1,
        CYRET_ERR_DATA = 2,
        CYRET_ERR_CHECKSUM = 3,
        CYRET_ERR_DEVICE = 4,
        CYRET_ERR_ROW = 5,
        /// <summary>Set in every code of a failed open, write, read or close.</summary>
        CYRET_ERR_COMM_MASK = 0x2000,
    }

    public static class Bootloader_Utils
    {
        public delegate void CyBtldr_ProgressUpdate(byte arrayID, ushort rowNum);
        public delegate int CyBtldr_Connection();
        public delegate int CyBtldr_Transfer(IntPtr buffer, int size);

        public struct CyBtldr_CommunicationsData
        {
            public CyBtldr_Connection OpenConnection;
            public CyBtldr_Connection CloseConnection;
            public CyBtldr_Transfer ReadData;
            public CyBtldr_Transfer WriteData;
            public uint MaxTransferSize;
        }

        /// <summary>
        /// The file's first line is the hex silicon ID (4 bytes), silicon revision (1) and checksum type (1).
        /// Each further line is ':' then hex array ID (1), row number (2), data length (2), both big-endian,
        /// the data and a checksum byte that makes the line's bytes sum to 0 mod 256. Each row goes out as
        /// array ID, row number, length and data, in pieces of at most MaxTransferSize, and the bootloader
        /// answers it with one status byte, 0 for success.
        /// </summary>
        public static int CyBtldr_Program(string path, ref CyBtldr_CommunicationsData comm, CyBtldr_ProgressUpdate update)
        {
            string[] lines;
            try { lines = File.ReadAllLines(path); }
            catch (Exception) { return (int)ReturnCodes.CYRET_ERR_FILE; }
            if (lines.Length == 0 || ParseHex(lines[0]) == null || ParseHex(lines[0]).Length != 6)
                return (int)ReturnCodes.CYRET_ERR_DATA;

            List<byte[]> rows = new List<byte[]>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                byte[] row = lines[i].StartsWith(":") ? ParseHex(lines[i].Substring(1)) : null;
                if (row == null || row.Length < 6 || row.Length != 6 + ((row[3] << 8) | row[4]))
                    return (int)ReturnCodes.CYRET_ERR_DATA;
                byte sum = 0;
                foreach (byte b in row)
                    sum += b;
                if (sum != 0)
                    return (int)ReturnCodes.CYRET_ERR_CHECKSUM;
                rows.Add(row);
            }

            int status = comm.OpenConnection();
            if (status != 0)
                return (int)ReturnCodes.CYRET_ERR_COMM_MASK | status;
            IntPtr buffer = Marshal.AllocHGlobal(Math.Max(1, (int)comm.MaxTransferSize));
            try
            {
                foreach (byte[] row in rows)
                {
                    int length = row.Length - 1;    // the checksum byte stays behind
                    for (int sent = 0; sent < length; )
                    {
                        int piece = (int)Math.Min(comm.MaxTransferSize, (uint)(length - sent));
                        Marshal.Copy(row, sent, buffer, piece);
                        status = comm.WriteData(buffer, piece);
                        if (status != 0)
                            return (int)ReturnCodes.CYRET_ERR_COMM_MASK | status;
                        sent += piece;
                    }
                    status = comm.ReadData(buffer, 1);
                    if (status != 0)
                        return (int)ReturnCodes.CYRET_ERR_COMM_MASK | status;
                    byte reply = Marshal.ReadByte(buffer);
                    if (reply != 0)
                        return reply;
                    update(row[0], (ushort)((row[1] << 8) | row[2]));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            status = comm.CloseConnection();
            return status == 0 ? (int)ReturnCodes.CYRET_SUCCESS : (int)ReturnCodes.CYRET_ERR_COMM_MASK | status;
        }

        static byte[] ParseHex(string text)
        {
            text = text.Trim();
            if (text.Length % 2 != 0)
                return null;
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                if (!byte.TryParse(text.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                    return null;
            return bytes;
        }
    }
}
