using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One saved test, read by Read_File_Data from a FILE_SIZE (96) byte record. Little-endian, text ASCII
        /// and NUL-padded:
        /// 0 File_Name (16 bytes) · 16 mode (ushort) · 18 x_val (9 bytes) · 27 Split_wire (9 bytes) ·
        /// 36 pair_short (byte) · 37 ID_found (byte) · 38, 42, 46, 50 pair1_length-pair4_length (float, feet) ·
        /// 54 NVP (float, a fraction such as 0.835) · 58 Port_Status_capability (ushort) ·
        /// 60 Port_Status_link (ushort) · 62, 66, 70 Enet_volts_min, Enet_volts_high, Enet_volts_Amps (float) ·
        /// 74-95 unused.
        /// A device-list entry, read by Read_Ping_Info from LIST_ENTRY_SIZE (28) bytes:
        /// 0 Name (16 bytes) · 16 ipaddr (4 bytes) · 20 macaddr (6 bytes) · 26-27 unused.
        /// The data file, and the tester's memory, is the whole of programBuffer followed by the whole of ListBuffer.
        /// </summary>
        private class file_type
        {
            public string File_Name;
            public ushort mode;
            public byte[] x_val = new byte[9];
            public byte[] Split_wire = new byte[9];
            public byte pair_short;
            public byte ID_found;
            public float pair1_length, pair2_length, pair3_length, pair4_length;
            public float NVP;
            public ushort Port_Status_capability;
            public ushort Port_Status_link;
            public float Enet_volts_min, Enet_volts_high, Enet_volts_Amps;
        }

        private class PingInfoListType
        {
            public string Name;
            public byte[] ipaddr = new byte[4];
            public byte[] macaddr = new byte[6];
        }

        private enum Graph_modes { SCATTER = 4 }

        private ushort[] File_Numbers = new ushort[MAX_FILES];
        private bool Changed;
        private string dataFileName;

        private static string ReadText(byte[] buffer, int start, int length)
        {
            string text = Encoding.ASCII.GetString(buffer, start, length);
            int end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }

        /// <summary>The data-file layout: programBuffer followed by ListBuffer.</summary>
        private byte[] Memory()
        {
            byte[] memory = new byte[programBuffer.Length + ListBuffer.Length];
            programBuffer.CopyTo(memory, 0);
            ListBuffer.CopyTo(memory, programBuffer.Length);
            return memory;
        }

        /// <summary>Fills programBuffer, then ListBuffer, from the data-file layout; what it does not hold is zero.</summary>
        private void Set_Memory(byte[] memory)
        {
            Array.Clear(programBuffer, 0, programBuffer.Length);
            Array.Clear(ListBuffer, 0, ListBuffer.Length);
            Array.Copy(memory, programBuffer, Math.Min(memory.Length, programBuffer.Length));
            if (memory.Length > programBuffer.Length)
                Array.Copy(memory, programBuffer.Length, ListBuffer, 0, Math.Min(memory.Length - programBuffer.Length, ListBuffer.Length));
        }

        private void Read_File_Data(byte[] buffer, int start)
        {
            file_data = new file_type();
            file_data.File_Name = ReadText(buffer, start, 16);
            file_data.mode = BitConverter.ToUInt16(buffer, start + 16);
            Array.Copy(buffer, start + 18, file_data.x_val, 0, 9);
            Array.Copy(buffer, start + 27, file_data.Split_wire, 0, 9);
            file_data.pair_short = buffer[start + 36];
            file_data.ID_found = buffer[start + 37];
            file_data.pair1_length = BitConverter.ToSingle(buffer, start + 38);
            file_data.pair2_length = BitConverter.ToSingle(buffer, start + 42);
            file_data.pair3_length = BitConverter.ToSingle(buffer, start + 46);
            file_data.pair4_length = BitConverter.ToSingle(buffer, start + 50);
            file_data.NVP = BitConverter.ToSingle(buffer, start + 54);
            file_data.Port_Status_capability = BitConverter.ToUInt16(buffer, start + 58);
            file_data.Port_Status_link = BitConverter.ToUInt16(buffer, start + 60);
            file_data.Enet_volts_min = BitConverter.ToSingle(buffer, start + 62);
            file_data.Enet_volts_high = BitConverter.ToSingle(buffer, start + 66);
            file_data.Enet_volts_Amps = BitConverter.ToSingle(buffer, start + 70);
        }

        private void Read_Ping_Info(byte[] buffer, int start)
        {
            PingInfoList = new PingInfoListType();
            PingInfoList.Name = ReadText(buffer, start, 16);
            Array.Copy(buffer, start + 16, PingInfoList.ipaddr, 0, 4);
            Array.Copy(buffer, start + 20, PingInfoList.macaddr, 0, 6);
        }

        /// <summary>Lists every slot that is not all zero, in slot order.</summary>
        private void Get_File_Directory()
        {
            Number_of_files = 0;
            for (ushort slot = 0; slot < MAX_FILES; slot++)
            {
                for (int i = 0; i < FILE_SIZE; i++)
                {
                    if (programBuffer[slot * FILE_SIZE + i] != 0)
                    {
                        File_Numbers[Number_of_files++] = slot;
                        break;
                    }
                }
            }
        }

        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Open_File[Language];
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            Set_Memory(File.ReadAllBytes(dlg.FileName));
            dataFileName = dlg.FileName;
            FlashFileName.Text = Path.GetFileName(dataFileName);
            Changed = false;
            Show_Tests();
        }

        /// <summary>Lists the tests in the buffers and selects the first, or shows the home screen.</summary>
        private void Show_Tests()
        {
            Data_modes = 0;
            TestName.Text = "";
            panel1.Visible = false;
            Display_files();
            if (FileSelectValue.Items.Count != 0)
                FileSelectValue.SelectedIndex = 0;
            Refresh();
        }

        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        /// <summary>Writes the buffers to the data file, asking for a name when there is none yet.</summary>
        private void SaveFile()
        {
            if (dataFileName == null)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = Save_File[Language];
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                dataFileName = dlg.FileName;
            }
            File.WriteAllBytes(dataFileName, Memory());
            FlashFileName.Text = Path.GetFileName(dataFileName);
            Changed = false;
        }

        private static string CsvText(string text)
        {
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>One row per selected test: name, type as the list shows it, pass or fail, the four pair
        /// lengths, NVP in % and the PoE volts min and high.</summary>
        private void SaveCSV()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = Create_CSV_Report[Language];
            dlg.Filter = "CSV|*.csv";
            dlg.FileName = "Test Results.csv";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            CultureInfo invariant = CultureInfo.InvariantCulture;
            StringBuilder csv = new StringBuilder();
            csv.AppendLine("Name,Type,Result,Pair 1 length,Pair 2 length,Pair 3 length,Pair 4 length,NVP %,PoE volts min,PoE volts high");
            for (int i = 0; i < FileSelectValue.Items.Count; i++)
            {
                if (!FileSelectValue.GetSelected(i))
                    continue;
                string item = FileSelectValue.Items[i].ToString();
                int tab = item.IndexOf('\t');
                Read_File_Data(programBuffer, FILE_SIZE * File_Numbers[i]);
                csv.AppendLine(string.Join(",", CsvText(file_data.File_Name), CsvText(tab < 0 ? "" : item.Substring(0, tab)),
                    (file_data.mode & 16) != 0 ? FAIL[Language] : PASS[Language],
                    file_data.pair1_length.ToString(invariant), file_data.pair2_length.ToString(invariant),
                    file_data.pair3_length.ToString(invariant), file_data.pair4_length.ToString(invariant),
                    (file_data.NVP * 100).ToString("f1", invariant),
                    file_data.Enet_volts_min.ToString(invariant), file_data.Enet_volts_high.ToString(invariant)));
            }
            File.WriteAllText(dlg.FileName, csv.ToString());
        }
    }
}
