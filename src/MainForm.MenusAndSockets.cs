using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using CyUSB;
using System.IO;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace NetProwler
{
    public partial class MainForm : Form
    {

        // Handle the menu item printToolStripMenuItem_Click event
        // Save bitmap of current output screen
        //     
        // Source image is 320x240 (or less)
        // Desitination image is 3840W x 2880H (or max resolution that will fit on page while being proportional)
        // Use smaller scale factor to properly scale source to destination
        //
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int m_src_width = 320;
            int m_src_height = 240;
            float scale_factor = 0.0F;
            float s_factor_w;
            float s_factor_h;
            int m_dst_height;
            int m_dst_width;

            s_factor_w = (float)3840 / m_src_width;
            s_factor_h = (float)2880 / m_src_height;

            // 3840/320 and 2880/240 both give 12, so the image becomes 3840 x 2880. Taking the
            // smaller factor keeps the 4:3 shape if either target changes.
            if (s_factor_h < s_factor_w) scale_factor = s_factor_h;
            else scale_factor = s_factor_w;

            m_dst_width = (int)(m_src_width * scale_factor);
            m_dst_height = (int)(m_src_height * scale_factor);

            // Grab the screen curreently pointed to by panel1
            // The File menu can still be open while its item's handler runs: close it and redraw first
            fileToolStripMenuItem.HideDropDown();
            Refresh();
            Point panel1ScreenPosition = this.PointToScreen(new Point(panel1.Bounds.X, panel1.Bounds.Y));
            // The bitmap is as large as the whole form, but only its top-left 320 x 240 is cloned
            // below. Clone throws OutOfMemoryException if the form is smaller than that.
            var captureimageScreen = new Bitmap(this.Bounds.Width, this.Bounds.Height, PixelFormat.Format32bppArgb);
            var captureGraphics = Graphics.FromImage(captureimageScreen);
            // CopyFromScreen copies what is visible on screen, so panel1 must be on-screen and
            // uncovered. The point maps correctly only while panel1 sits directly on the form,
            // since its Bounds are relative to its parent. Pixels beyond panel1's size keep the
            // new bitmap's transparent fill.
            captureGraphics.CopyFromScreen(panel1ScreenPosition.X, panel1ScreenPosition.Y, 0, 0, panel1.Bounds.Size, CopyPixelOperation.SourceCopy);

            // Save to memory
            captureGraphics.DrawLine(myPen5, 1, 1, 319, 1);
            // These lines frame the top, left and right edges of the capture down to row 217. No
            // bottom edge is drawn.
            captureGraphics.DrawLine(myPen5, 1, 1, 1, 217);
            captureGraphics.DrawLine(myPen5, 319, 1, 319, 217);

        
            Rectangle section = new Rectangle(0,0,320,240);
            // memoryImage is a field; the print path later draws it from
            // printDocument1_PrintPage_1.
            memoryImage = captureimageScreen.Clone(section, captureimageScreen.PixelFormat);
            
            // printing
                Bitmap print_image = new Bitmap(m_dst_width, m_dst_height);
                // We configure print image resolution so it is 1200 dpi
                print_image.SetResolution(1200, 1200);


                using (Graphics g = Graphics.FromImage(print_image))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    
                    // At 1200 dpi the 3840 x 2880 result measures 3.2 x 2.4 inches. The upscaled
                    // image is what gets saved, not the raw capture.
                    g.DrawImage(memoryImage, 0, 0, m_dst_width, m_dst_height);                    
                }

            SaveFileDialog dlg =new SaveFileDialog();
            dlg.Title="Select output file:";
            dlg.Filter = "JPeg Image|*.jpg";
            // The test name is offered as the file name.
            dlg.FileName = TestName.Text;
            if(dlg.ShowDialog()==DialogResult.OK)
            {
                print_image.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }    
            print_image.Dispose();
            captureGraphics.Dispose();
            captureimageScreen.Dispose();
                   
        }

        // Handle the menu item printFileToolStripMenuItem_Click event
        // Prints bitmap of current output screen
        //     
        // Source image is 320x240 (or less)
        // Desitination image is 3840W x 2880H (or max resolution that will fit on page while being proportional)
        // Use smaller scale factor to properly scale source to destination
        //
       private void printFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
           int m_src_width = 320;
           int m_src_height = 240;
           float scale_factor = 0.0F;
           float s_factor_w;
           float s_factor_h;
           int m_dst_height;
           int m_dst_width;

           s_factor_w = (float)3840 / m_src_width;
           s_factor_h = (float)2880 / m_src_height;

           if (s_factor_h < s_factor_w) scale_factor = s_factor_h;
           else scale_factor = s_factor_w;

           m_dst_width = (int)(m_src_width * scale_factor);
           m_dst_height = (int)(m_src_height * scale_factor);

           // Grab the screen curreently pointed to by panel1
           // The File menu can still be open while its item's handler runs: close it and redraw first
           fileToolStripMenuItem.HideDropDown();
           Refresh();

           Point panel1ScreenPosition = this.PointToScreen(new Point(panel1.Bounds.X, panel1.Bounds.Y));
           var captureimageScreen = new Bitmap(this.Bounds.Width, this.Bounds.Height, PixelFormat.Format32bppArgb);
           var captureGraphics = Graphics.FromImage(captureimageScreen);
           captureGraphics.CopyFromScreen(panel1ScreenPosition.X, panel1ScreenPosition.Y, 0, 0, panel1.Bounds.Size, CopyPixelOperation.SourceCopy);

           // Save to memory
           captureGraphics.DrawLine(myPen5, 1, 1, 319, 1);
           captureGraphics.DrawLine(myPen5, 1, 1, 1, 217);
           captureGraphics.DrawLine(myPen5, 319, 1, 319, 217);


           Rectangle section = new Rectangle(0, 0, 320, 240);
           memoryImage = captureimageScreen.Clone(section, captureimageScreen.PixelFormat);

            // Display print dialog box

            PrintDialog print = new PrintDialog();
            // memoryImage must be set before Print, because the PrintPage handler reads it.
            print.Document = printDocument1;
            DialogResult dr = print.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Perform actual printing in the printpage event call back
                printDocument1.Print();
            }
        }

        //
        // Perform actual printing of memory heald image
        //
        private void printDocument1_PrintPage_1(object sender, PrintPageEventArgs e)
        {
            int m_src_width = 320;
            int m_src_height = 240;
            float scale_factor = 0.0F;
            float s_factor_w;
            float s_factor_h;
            int m_dst_height;
            int m_dst_width;

            s_factor_w = (float)3840 / m_src_width;
            s_factor_h = (float)2880 / m_src_height;

            if (s_factor_h < s_factor_w) scale_factor = s_factor_h;
            else scale_factor = s_factor_w;

            m_dst_width = (int)(m_src_width * scale_factor);
            m_dst_height = (int)(m_src_height * scale_factor);

            Bitmap print_image = new Bitmap(m_dst_width, m_dst_height);
            // We configure print image resolution so it is 1200 dpi
            print_image.SetResolution(1200, 1200);


            using (Graphics g = Graphics.FromImage(print_image))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                g.DrawImage(memoryImage, 0, 0, m_dst_width, m_dst_height);
            }

            // The image is drawn at its physical size of 3.2 x 2.4 inches, offset by 100 in the
            // page's default hundredths of an inch, which is one inch. HasMorePages is left false,
            // so one page prints.
            e.Graphics.DrawImage(print_image, 100, 100, print_image.Width * 100 / print_image.HorizontalResolution, print_image.Height * 100 / print_image.VerticalResolution);
            print_image.Dispose();
        }

        //
        // Open default web browser on machine to the vendor web site
        //
        private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string urlAddress = "http://www.vendor.example/";

            // open default web browser
            try
            {
                System.Diagnostics.Process.Start(urlAddress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
                
        private void Begin_Download_Click_1(object sender, EventArgs e)
        {
            disableButtons();

            if (Cyacd_found)
            {
                if (!myDeviceDetected)
                {
                    myDeviceDetected = FindTheHid();
                }

                if (myDeviceDetected)
                {
                    //Send the Command to restart the device and go to the bootloader.
                    byte[] writeBuffer = new byte[16];
                    // The buffer is 16 bytes with the packet type in byte 0; the other 15 bytes
                    // stay zero.
                    writeBuffer[0] = 0x02;      // Pkt type
                                              
                    WriteToUSB(writeBuffer);


                    // Go ahead an update status window in case it takes a while for the USB device to go away
                    textBox_StatusLog.Text += Please_wait[Language];
                    textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                    textBox_StatusLog.ScrollToCaret();

                    // With this set, usbHIDDevices_DeviceAttached starts Do_Update once the
                    // bootloader appears. On this path the buttons stay disabled until Do_Update
                    // re-enables them.
                    Waiting_for_bootloader = true;
                }

                else
                {
                    // already updated so we can go ahead in this case
                    //since we want to update the normal firmware without going to bootloader
                    // Only do the update if the bootload mode device is actually detected
                    if (GetHidDevice())
                    {
                        // This clears the flag GetHidDevice has just set. Do_Update sets it again
                        // through its own GetHidDevice call and clears it when done.
                        Waiting_for_bootloader = false;
                        Do_Update();
                    } 
                    else
                    {
                        MessageBox.Show(No_Net_Tester_Detected[Language]);
                        enableButtons();
                    }
                }
            }
            else
            {
                MessageBox.Show("No programming file chosen");
                enableButtons();
            }
        }

        /// <summary>
        /// Get the HID Device, if it is available, it's handle, and capabilities.
        /// </summary>
        /// <returns>True if the bootloader device was found</returns>
        public bool GetHidDevice()
        {
            bool Net_Tester_found = false;

            try
            {
                // The bootloader is matched by vendor 0x27D6 and product 0x0004. The result is
                // null when no matching HID device is attached.
                BootloaderHIDDevice = usbHIDDevices[0x27D6, 0x0004] as CyHidDevice;  //10198 is Cypress, 4 is Net Tester

                if (BootloaderHIDDevice != null)
                {
                    Net_Tester_found = true;
                    toolStripStatusLabel1.Text = "Net Tester Bootloader Attached";
                    // Finding the bootloader also sets Waiting_for_bootloader. Only
                    // Begin_Download_Click_1 and Do_Update clear it again.
                    Waiting_for_bootloader = true;
                }

                else
                {
                    Net_Tester_found = false;
                }

                return Net_Tester_found;
            }
            catch
            {
                // Any exception from the lookup is shown to the user and treated as not found.
                MessageBox.Show(Net_Tester_not_connected_or_not_in_update_mode[Language]);
                return Net_Tester_found;
            }
        }

        private void usbHIDDevices_DeviceRemoved(object sender, EventArgs e)
        {
            if(!myDeviceDetected)
                toolStripStatusLabel1.Text = Net_Tester_Bootloader_removed[Language];
        }

        private void usbHIDDevices_DeviceAttached(object sender, EventArgs e)
        {
            BootloaderHIDDevice = usbHIDDevices[0x27D6, 0x0004] as CyHidDevice;  //10198 is Cypress, 4 is Net Tester

            // This runs for every attach. The update starts only if the bootloader matched and
            // Waiting_for_bootloader is set.
            if (BootloaderHIDDevice != null)
            {
                toolStripStatusLabel1.Text = Net_Tester_Bootloader_Attached[Language];

                // For the case when the user chose Update Firmware first to cause a jump to bootloader region
                // and the user has called AttachHandler, lauch the download automatically when the 
                // device is attached.
                if (Waiting_for_bootloader)
                    Do_Update();
            }
            else
            {
            }
        }

        private void Load_File_Click(object sender, EventArgs e)
        {
            disableButtons();

             // The dialog starts from the last saved path. If the dialog is cancelled, this saved
             // path is what the version checks below examine.
             Chosen_File_Cyacd = NetProwler.Properties.Settings.Default.DefaultProgramFileName;

            openFileDialog1.Title = "Open CYACD File";
            openFileDialog1.FileName = Chosen_File_Cyacd;
            openFileDialog1.Filter = "cyacd file|*.cyacd";

            //Set up the HID Boot function pointers
            comm_data.OpenConnection = OpenConnection;
            comm_data.CloseConnection = CloseConnection;
            comm_data.ReadData = ReadData;
            comm_data.WriteData = WriteData;
            // Each transfer is limited to 64 bytes. The delegates are assigned before the dialog,
            // so they are set even if it is cancelled.
            comm_data.MaxTransferSize = 64;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Chosen_File_Cyacd  = openFileDialog1.FileName ;

                textBox1.Text = Path.GetFileName(Chosen_File_Cyacd);

                // This is the line count minus one. A 101-line file gives 100 and a step of 1.0
                // percent per line. A one-line file gives 0 and, by double division, a step of
                // positive infinity; an empty file gives -1 and a step of -100.
                lines = File.ReadAllLines(Chosen_File_Cyacd).Length-1;
                
                progressBarStepSize = 100.0 / lines;

             

                Cyacd_found = true;


                // Save the last chosen file
                NetProwler.Properties.Settings.Default.DefaultProgramFileName = Chosen_File_Cyacd;
                NetProwler.Properties.Settings.Default.Save();
            }

            else
            {

            }

            // The buttons are re-enabled before the hardware read and the warnings, which run on
            // every call, including after a cancelled dialog.
            enableButtons();

            // If hardware is version C, check to make sure the file is correct for version C
            // If not Version C, check to make sure file isn't for version C
            ReadTypeFromNetProwler();
            // The flags are the ones ReadTypeFromNetProwler just refreshed. The test is a
            // substring match on the lower-cased full path, so a folder name counts too. The C and
            // E checks are independent and can both warn.
            if (hardware_type_C == true)
            {
                if (Chosen_File_Cyacd.ToLower().Contains("version c") == false)
                    System.Windows.Forms.MessageBox.Show("Warning! Wrong version for Version C hardware");
            }
            else
            {
                if (Chosen_File_Cyacd.ToLower().Contains("version c") == true)
                    System.Windows.Forms.MessageBox.Show("Warning! Wrong version for non Version C hardware");
            }

            // If hardware is version E, check to make sure the file is correct for version E
            // If not Version E, check to make sure file isn't for version E
            if (hardware_type_E == true)
            {
                if (Chosen_File_Cyacd.ToLower().Contains("version e") == false)
                    System.Windows.Forms.MessageBox.Show("Warning! Wrong version for Version E hardware");
            }
            else
            {
                if (Chosen_File_Cyacd.ToLower().Contains("version e") == true)
                    System.Windows.Forms.MessageBox.Show("Warning! Wrong version for non Version E hardware");
            }

        }

        public void Do_Update()
        {
            ReturnCodes bl_result = ReturnCodes.CYRET_SUCCESS;
            progressBarProgress = 0.0;
            Bootloader_Utils.CyBtldr_ProgressUpdate Update = new Bootloader_Utils.CyBtldr_ProgressUpdate(ProgressUpdate);

            if (Cyacd_found)
            {
                if (GetHidDevice() == true)
                {
                    // update status window
                    DateTime time = DateTime.Now;
                    string str = time.ToString();

                    textBox_StatusLog.Text += Net_Tester_Update_Started_at[Language] + str + "\r\n";
                    textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                    textBox_StatusLog.ScrollToCaret();


                    // Enable progress bar
                    progressBar1.Value = 0;
                    progressBar1.Visible = true;

                    // CyBtldr_Program returns only when programming ends, so the status text and
                    // progress bar are painted before the call.
                    this.Refresh();

                    // Painting of the test display stays off for the whole programming run. Both
                    // result branches turn it back on.
                    Paint_enable = false;
                    bl_result = (ReturnCodes)Bootloader_Utils.CyBtldr_Program(Chosen_File_Cyacd, ref comm_data, Update);
                    time = DateTime.Now;
                    str = time.ToString();

                    // Failures are sorted in order: any code with bit 0x2000 set is taken as a
                    // communication failure first, then a device or row mismatch, then anything
                    // else is shown with the code's text.
                    if (bl_result == ReturnCodes.CYRET_SUCCESS)
                    {
                        textBox_StatusLog.Text += Net_Tester_Update_Success_Finished_at[Language] + str + "\r\n";
                        textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                        textBox_StatusLog.ScrollToCaret();


                        // Disable progress bar
                        progressBar1.Visible = false;

                        Paint_enable = true;
                    }

                    else
                    {
                        // Check for an error of Communication failed.  Typically this is trying to update
                        // the firmware that is currently running which is not supported at this time.  Prompt the 
                        // user to try to chose the Update Firmware button first to jump to the bootloader section and
                        // then select the correct update file.
                        if ((bl_result & ReturnCodes.CYRET_ERR_COMM_MASK) != 0)
                        {
                            textBox_StatusLog.Text += It_may_be_necessary[Language];
                            textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                            textBox_StatusLog.ScrollToCaret();


                            MessageBox.Show(Program_failed_Communication_Error[Language]);
                        }

                        // If the Net Tester is of a different type, this firmware won't load
                        else if (bl_result == ReturnCodes.CYRET_ERR_DEVICE || bl_result == ReturnCodes.CYRET_ERR_ROW)
                        {
                            textBox_StatusLog.Text += Firmware_mismatch_with_Net_Tester_type[Language];
                            textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                            textBox_StatusLog.ScrollToCaret();

                            MessageBox.Show(Firmware_mismatch_with_Net_Tester_type[Language]);

                        }

                        // Any other error, just report the error number and suggest an update firmware step first.
                        else
                        {
                            textBox_StatusLog.Text += It_may_be_necessary[Language];
                            textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                            textBox_StatusLog.ScrollToCaret();


                            MessageBox.Show(Program_failed[Language] + bl_result.ToString());

                        }

                        // Disable progress bar
                        progressBarProgress = 0.0;
                        progressBar1.Value = 0;
                        progressBar1.Visible = false;
                        this.Refresh();

                        Paint_enable = true;
                    }
                }

                else
                {
                    MessageBox.Show(Net_Tester_not_connected_or_not_in_update_mode[Language]);
                }

                // This is cleared whether the update succeeded, failed or found no device, so a
                // later attach does not start it again.
                Waiting_for_bootloader = false;
            }

            else
            {
                MessageBox.Show(No_programming_file_chosen[Language]);
            }

            // This runs on every path and ends the disable done by Begin_Download_Click_1 or
            // Load_File_Click.
            enableButtons();

        }

        //
        // get_next_image - updates byte[] img with the next JPEG to be added to the 
        // full size JPEG that's assembled to produce a PDf file.
        //
        private void get_next_image (byte file)
        {
            int source_width = 320;
            int source_height = 240;
		    int dest_width = 0;
		    int dest_height = 0;
            float scale_factor = 0;
            float width_scale_factor = 0;
            float height_scale_factor = 0;
            
		    // Determine the dest_width and dest_height, based on the desired image size
            width_scale_factor = (float)960 / source_width;
            // 960/320 and 720/240 both give 3, so each report image is 960 x 720.
            height_scale_factor = (float)720 / source_height;

            if (height_scale_factor < width_scale_factor) scale_factor = height_scale_factor;
            else scale_factor = width_scale_factor;

            dest_width = (int)(source_width * scale_factor);
            dest_height = (int)(source_height * scale_factor);

            // Restore data from file
            restore_file_data(file);

            // The low three bits of Data_modes select the graph mode. Non-scatter screens are
            // drawn by Paint_image; scatter screens are drawn by letting queued painting run with
            // Paint_enable briefly on.
            if ((Data_modes & 0x7) != (byte)Graph_modes.SCATTER)
            {
                Paint_image();
            }

            else
            {
                Application.DoEvents();
                Paint_enable = true;
                Application.DoEvents();
                Paint_enable = false;
            }

            // Grab the screen curreently pointed to by panel1
            Point panel1ScreenPosition = this.PointToScreen(new Point(panel1.Bounds.X, panel1.Bounds.Y));
            var captureimageScreen = new Bitmap(this.Bounds.Width, this.Bounds.Height, PixelFormat.Format32bppArgb);
            var captureGraphics = Graphics.FromImage(captureimageScreen);
            captureGraphics.CopyFromScreen(panel1ScreenPosition.X, panel1ScreenPosition.Y, 0, 0, panel1.Bounds.Size, CopyPixelOperation.SourceCopy);

            // Save to memory
            captureGraphics.DrawLine(myPen5, 1, 1, 319, 1);
            captureGraphics.DrawLine(myPen5, 1, 1, 1, 217);
            captureGraphics.DrawLine(myPen5, 319, 1, 319, 217);


            Rectangle section = new Rectangle(0, 0, 320, 240);
            
            memoryImage = captureimageScreen.Clone(section, captureimageScreen.PixelFormat);


            // printing
            Bitmap print_image = new Bitmap(dest_width, dest_height);
            // We configure print image resolution so it is 1200 dpi
            print_image.SetResolution(1200, 1200);


            using (Graphics g = Graphics.FromImage(print_image))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                g.DrawImage(memoryImage, 0, 0, dest_width, dest_height);
            }

            // The image goes to temp.jpg in the current working directory and is overwritten for
            // every item; savePDF reads it straight back.
            print_image.Save("temp.jpg", ImageFormat.Jpeg);
            print_image.Dispose();
            captureGraphics.Dispose();
            captureimageScreen.Dispose();
        }

        private void savePDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            int i, j;
            float x_position, y_position, y_position1, y_position2;
		    
            dlg.Title = "Select Pdf output file:";
            dlg.Filter = "PDF|*.Pdf";
            dlg.FileName = "Test Results.Pdf";

            if (dlg.ShowDialog() == DialogResult.OK)
            {

                // If no files are selected, nothing to do, so disregard.
                if (FileSelectValue.SelectedItems.Count == 0)
                    return;
                
                // Pending messages run and a one-second wait follows, so the area under the closed
                // dialog is redrawn before screen captures begin. Painting then stays off until
                // the report is done.
                Application.DoEvents();
                Thread.Sleep(1000);
                Application.DoEvents();
                Paint_enable = false;

                // A file is created only when at least one item is selected. Letter pages are 612 x
                // 792 points with zero margins.
                iTextSharp.text.Document pdfDocument = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter, 0, 0, 0, 0);
                // The FileStream is handed to the writer and closed with the document.
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDocument, new FileStream(dlg.FileName, FileMode.Create));


                pdfDocument.Open();

                //position of first picture
                x_position = 10;
                y_position = 10;
                // y_position1 is the spacing before the first title on a page. y_position is the
                // title's left indent and always equals x_position.
                y_position1 = 20;
                // y_position2 is the distance from the page top to the bottom of the image row.
                // Row one ends at 792 - 160 = 632 points, and a 135-point image reaches up to 767.
                y_position2 = 160;


                // Number of images on the current report page, we max this out at 12 per page
                j = 0;

                // Only selected items are included. j counts those placed on the current page, so
                // unselected items leave no gap.
                for (i = 0; i < FileSelectValue.Items.Count; i++)
                {
                    if (FileSelectValue.GetSelected(i))
                    {
                        // Every third image starts a new row, with row bottoms at 355, 545 and 735
                        // points from the top. x and the indent return to 10, and y_position1
                        // moves the next title down a row.
                        if (j == 3)
                        {
                            x_position = 10;
                            y_position = 10;
                            y_position1 = 195;
                            y_position2 = 355;
                        }

                        else if (j == 6)
                        {
                            x_position = 10;
                            y_position = 10;
                            y_position1 = 190;
                            y_position2 = 545;
                        }

                        else if (j == 9)
                        {
                            x_position = 10;
                            y_position = 10;
                            y_position1 = 190;
                            y_position2 = 735;
                        }

                        else if (j == 12)
                        {
                            // The thirteenth image on a page starts a new page and resets the
                            // layout to row one, giving 12 per page in four rows of three.
                            pdfDocument.NewPage();
                            j = 0;

                            x_position = 10;
                            y_position = 10;
                            y_position1 = 20;
                            y_position2 = 160;
                        }

                        // The index is cast to byte, so items past 255 wrap around.
                        get_next_image((byte)i);

                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(Path.GetFullPath("temp.jpg"));
                        // A 960 x 720 image fits the 180 x 270 box as 180 x 135 points, keeping
                        // 4:3.
                        image.ScaleToFit(180, 270);
                        // Absolute positions give the bottom-left corner measured from the page
                        // bottom, hence the height minus y_position2.
                        image.SetAbsolutePosition(x_position, pdfDocument.PageSize.Height - y_position2);
                        pdfDocument.Add(image);

                        iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(TestName.Text);
                        title.SpacingBefore = y_position1;
                        title.IndentationLeft = y_position;
                        // With zero leading, titles add no line height, so only SpacingBefore
                        // moves text down. The titles flow as text while the images are placed
                        // absolutely.
                        title.SetLeading(0f, 0f);
                        pdfDocument.Add(title);

                        // Columns are 205 points apart: 10, 215 and 420. With 180-point images the
                        // last column ends at 600 of 612.
                        x_position = x_position + 205;
                        y_position = y_position + 205;

                        // Only the first title of a row gets spacing; later titles in the row add
                        // none.
                        y_position1 = 0;

                        j++;
                    }
                }

                pdfDocument.Close();




                // This opens the report with the program registered for .pdf files. Afterwards the
                // first selected item is reloaded, since each get_next_image call replaced the
                // shown data.
                try
                {
                    System.Diagnostics.Process.Start(dlg.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // Restore data
                restore_file_data((byte)FileSelectValue.SelectedIndex);

                Paint_enable = true;
            }
        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        //
        // Web browser call for manual
        //
        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string urlAddress = "http://www.vendor.example/downloads/user-manual.pdf";

            // open default web browser
            try
            {
                System.Diagnostics.Process.Start(urlAddress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //
        // Create CSV Report
        //
        private void createCSVReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveCSV();
        }

        //
        // Change language based on dropdown menu selection
        //
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            Language = English;
            Refresh_Language();

            // Save language for next time we start the program
            NetProwler.Properties.Settings.Default.Language = Language;
            NetProwler.Properties.Settings.Default.Save();
            
        }

        //
        // Refresh text in form to chosen language
        //
        private void Refresh_Language()
        {
            // Every caption is indexed by Language, so each table needs an entry for every
            // language value.
            groupBox1.Text = Net_Tester[Language];
            label3.Text = Test_Name[Language];
            FirmwareUpdateTab.Text = Firmware_Update_text[Language];
            buttonConnect.Text = Connect[Language];
            sendConfig.Text = Configure[Language];
            buttonStart.Text = start_text[Language];
            label18.Text = DHCP_Enable_Disable[Language];
            label21.Text = Tester_IP_Address[Language];
            label17.Text = Subnet_Mask[Language];
            label16.Text = Router_Address[Language];
            label23.Text = DNS_Address[Language];
            label15.Text = Source_Port[Language];
            label22.Text = Destination_Port[Language];
            label11.Text = Delay_ms[Language];
            label10.Text = Data_Size_KB[Language];
            // The results caption follows the TCP check box as it stands when this runs.
            if (tcp.Checked == true)
                result.Text = Results_for_TCP[Language];
            else
                result.Text = Results_for_UDP[Language];
            label19.Text = Network_key[Language];
            label9.Text = Network_Tester_IP_Address[Language];
            ConfigureTab.Text = Configure_text[Language];
            ThroughputTab.Text = Throughput_text[Language];
            ControlTab.Text = Control_text[Language];
            label2.Text = Test_Results[Language];
            label4.Text = Status_Log[Language];
            label1.Text = Disk_File_Loaded[Language];
            ReadFromCableProwler.Text = Read_Net_Tester[Language];
            WriteToCableProwler.Text = Write_Net_Tester[Language];
            Delete_Test.Text = Delete_Selected_Tests[Language];
            Delete_All_Tests.Text = DeleteAllTests[Language];
            Load_File.Text = LoadFile[Language];
            Begin_Download.Text = BeginDownload[Language];
            this.Text = Net_Tester_Controller[Language];

            helpToolStripMenuItem.Text = Help[Language];
            fileToolStripMenuItem.Text = File_menu[Language];
            aboutToolStripMenuItem.Text = About[Language];
            languageToolStripMenuItem.Text = Language_Message[Language];
            openFileToolStripMenuItem.Text = Open_File[Language];
            saveFileToolStripMenuItem.Text = Save_File[Language];
            printToolStripMenuItem.Text = Save_image[Language];
            printFileToolStripMenuItem.Text = Print_image[Language];
            savePDFToolStripMenuItem.Text = Create_Report_Pdf[Language];
            createCSVReportToolStripMenuItem.Text = Create_CSV_Report[Language];
        }
        

        //
        // Change language
        //
        private void españolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Language = Spanish;
            Refresh_Language();

            // Save language for next time we start the program
            NetProwler.Properties.Settings.Default.Language = Language;
            NetProwler.Properties.Settings.Default.Save();

        }

        //
        // Change language
        //
        private void françaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Language = French;
            Refresh_Language();

            // Save language for next time we start the program
            NetProwler.Properties.Settings.Default.Language = Language;
            NetProwler.Properties.Settings.Default.Save();
        }

        //
        // Change language
        //
        private void deutschToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Language = German;
            Refresh_Language();

            // Save language for next time we start the program
            NetProwler.Properties.Settings.Default.Language = Language;
            NetProwler.Properties.Settings.Default.Save();
        }

        //
        // Change language
        //
        private void italianoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Language = Italian;
            Refresh_Language();

            // Save language for next time we start the program
            NetProwler.Properties.Settings.Default.Language = Language;
            NetProwler.Properties.Settings.Default.Save();
        }

        #region socket handling
        public void WaitForData()
        {
            // Nothing is posted once the control socket has been cleared, so a callback finishing
            // after a disconnect does not re-arm.
            if(m_clientSocket != null)
            {
            try
	        {
                if(m_pfnCallBack == null) 
                {
                    m_pfnCallBack = new AsyncCallback (OnDataReceived);
                }
                // Each receive gets its own SocketPacket, so the callback finds the socket and
                // buffer it was posted with.
                SocketPacket theSocPkt = new SocketPacket ();
                theSocPkt.thisSocket = m_clientSocket;
                // Start listening to the data asynchronously
                m_result = m_clientSocket.BeginReceive (theSocPkt.dataBuffer, 
                                                        0, theSocPkt.dataBuffer.Length, 
                                                        SocketFlags.None, 
                                                        m_pfnCallBack, 
                                                        theSocPkt);
	        }
            catch (ObjectDisposedException)
            {
                // The socket was closed before the receive could be posted; this is logged and
                // otherwise ignored.
                Debugger.Log(0, "1", "\nControl: Socket has been closed\n");
            }
            catch(SocketException socketException)
            {
                MessageBox.Show(socketException.Message );
            }
            }
        }

        public void WaitForTCPData()
        {
            if(dataSock != null)
            {
            try
	        {
                if(dataSock_pfnCallBack == null) 
                {
                    dataSock_pfnCallBack = new AsyncCallback (OnDataTCPReceived);
                }
                SocketPacket theSocPkt = new SocketPacket ();
                theSocPkt.thisSocket = dataSock;
                // Start listening to the data asynchronously
                dataSock_result = dataSock.BeginReceive (theSocPkt.dataBuffer, 
                                                        0, theSocPkt.dataBuffer.Length, 
                                                        SocketFlags.None, 
                                                        dataSock_pfnCallBack, 
                                                        theSocPkt);
            }
            catch (ObjectDisposedException)
            {
                Debugger.Log(0, "1", "\nOnDataTCPReceived: Socket has been closed\n");
            }
            catch(SocketException socketException)
            {
                MessageBox.Show(socketException.Message );
            }
            }
        }

        public void WaitForUDPData()
        {
            if (serverSocket != null)
            {
                try
                {
                    // Once the data pkt is received, the async callback will peform the necessary operations
                    // to process the data pkt.
                    if (serverSocket_pfnCallBack == null)
                    {
                        serverSocket_pfnCallBack = new AsyncCallback(OnDataUDPReceived);
                    }

                    // Create the state object
                    SocketPacket theSocPkt = new SocketPacket();
                    theSocPkt.thisSocket = serverSocket;

                    // Now start to listen for any data..
                    serverSocket_result = serverSocket.BeginReceive(theSocPkt.dataBuffer,
                                                              0, theSocPkt.dataBuffer.Length,
                                                              SocketFlags.None,
                                                              serverSocket_pfnCallBack,
                                                              theSocPkt);
                }
                catch (ObjectDisposedException)
                {
                    Debugger.Log(0, "1", "\nOnDataUDPReceived: Socket has been closed\n");

                }
                catch (SocketException se)
                {
                    MessageBox.Show(se.Message);

                }
            }
        }

        
        public void OnDataTCPReceived(IAsyncResult asyn)
        {
            try
            {
                SocketPacket theSockId = (SocketPacket) asyn.AsyncState ;
                int iRx  = theSockId.thisSocket.EndReceive (asyn);
                Array.Copy(theSockId.dataBuffer, 0, RX_PKT, 0, iRx);

                // The total grows by packetSize for each completed receive, not by iRx, so the
                // figure assumes every receive carries a full packet.
                Transfer_size += packetSize;
                Packet_count++;

                // A new receive is posted only while fewer than pktCount packets have arrived and
                // throughput is still set. Otherwise no BeginReceive is issued and the receive
                // chain for this socket ends. updateRXData runs on the pool thread that completed
                // the receive.
                if ((Packet_count < pktCount) && throughput)
                {
                    updateRXData(Packet_count);
                    WaitForTCPData();
                }

                else
                {

                }
            }
            catch (ObjectDisposedException)
            {
                Debugger.Log(0, "1", "\nOnDataTCPReceived: Socket has been closed\n");

            }
            catch (SocketException se)
            {
                MessageBox.Show(se.Message);

            }
        }


        public void OnDataUDPReceived(IAsyncResult asyn)
        {
            try
            {
                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;
                int iRx = theSockId.thisSocket.EndReceive(asyn);
                Array.Copy(theSockId.dataBuffer, 0, RX_PKT, 0, iRx);

                Transfer_size += packetSize;
                Packet_count++;

                // This follows the same counting and stop rule as the TCP callback.
                if ((Packet_count < pktCount) && throughput)
                {
                    updateRXData(Packet_count);
                    WaitForUDPData();
                }

                else
                {

                }
            }
            catch (ObjectDisposedException)
            {
                Debugger.Log(0, "1", "\nOnDataUDPReceived: Socket has been closed\n");

            }
            catch (SocketException se)
            {
                MessageBox.Show(se.Message);

            }

        }

        

        public void change_pot_picture()
        {
            // For example, -5 shows as 0, 1200 shows as 1000, and 512 is unchanged.
            var picture = potMonitor;

            // The value is signed, so it can be negative, so limit to zero if it is off the slide
            if (picture > 1000)
            {
                picture = 1000;
            }

            else if (picture < 0)
            {
                picture = 0;
            }

            // Invoke blocks the receive thread until the UI thread has applied the text.
            this.Invoke(
                 (MethodInvoker)delegate
                 {
                     PotCounter.Text = "" + picture;
                 }
                 );
        }

        public void OnDataReceived(IAsyncResult asyn)
        {
            MethodInvoker m;
            try
            {
                // This runs on a thread-pool thread when a control-socket receive completes, so
                // control changes go through Invoke. WaitForData after the switch runs even when
                // an exception was caught, and it re-arms only while m_clientSocket is not null.
                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;
                int iRx = theSockId.thisSocket.EndReceive(asyn);
                // Zero bytes: the tester has closed the connection, so nothing is handled or re-armed.
                if (iRx == 0)
                    return;

                // The packet is read from this receive's own buffer; the data-socket callbacks
                // copy into RX_PKT on other threads. Byte 0 is the packet type and the payload
                // starts at byte 1.
                byte[] packet = theSockId.dataBuffer;
                switch (packet[0])
                {
                    case (byte)PktTypes.POT_STATUS:
                        if (!throughput)
                        {
                            // This is a signed two-byte value at offset 1. It is ignored while a
                            // throughput test runs.
                            potMonitor = BitConverter.ToInt16(packet, 1);
                            change_pot_picture();
                        }
                        break;

                    case (byte)PktTypes.CONFIG_PKT_START:
                        if (!isAbort)
                        {
                            PacketSize = BitConverter.ToInt16(packet, 1);
                            // From here the data-socket callbacks keep re-arming, and POT_STATUS
                            // packets are skipped until THRP_TEST_DONE clears the flag.
                            throughput = true;

                            if (transport_type == (byte)TransportType.TCP)
                                sendTCPData();
                            else
                                sendUDPData();
                        }
                        break;

                    case (byte)PktTypes.NEW_THRP_INFO:  // New throuput info
                        if (!isAbort)
                        {
                            // The transferred size is read from bytes 1 to 4 in the machine's byte
                            // order, which is little-endian on Windows. Bytes 5 and 6 are not read
                            // here.
                            int TransferredSize = BitConverter.ToInt32(packet, 1);
                            // The rate is in bytes 7 and 8, in tenths; a raw 1234 is passed on as
                            // 123.4.
                            int DataRate = BitConverter.ToInt16(packet, 7);

                            updateRXInfo(TransferredSize, (float)DataRate / 10);
                            sendThroughputInfoAck();
                        }
                        break;

                    case (byte)PktTypes.SOCKET_SETUP_DONE:
                        if (!isAbort)
                        {
                            m = () =>
                            {
                                rxProgressBar.Value = 0;
                                rxProgressBar.Visible = true;
                                rxPercent.Text = "";
                                rxPercent.Visible = true;
                            };
                           
                            // The progress controls are reset on the UI thread, and Invoke waits
                            // for that before the start acknowledge is sent and receiving begins.
                            this.Invoke(m);
                                                        
                            sendThroughputStartAck();

                            if (transport_type == (byte)TransportType.TCP)
                                receiveTCPData();
                            else
                                receiveUDPData();
                        }
                        break;

                    case (byte)PktTypes.THRP_TEST_DONE:     // Throughput test done
                        if (!isAbort)
                        {
                            // UDP leaves the data socket open here. Any other transport shuts it
                            // down before the totals are reported.
                            if (transport_type == UDP)
                            {
                            }
                            else
                                Shutdown_Data_Socket();   // Premature close

                            Single RxTime;
                            // Milliseconds since startTime become seconds by the division below
                            // and are kept as Single; for example, 2500 ms gives 2.5.
                            RxTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - startTime;
                            RxTime /= 1000;
                           
                            updateTXInfo(Transfer_size, RxTime);
                            // Clearing throughput stops the data callbacks from posting more
                            // receives and lets pot updates through again.
                            throughput = false;

                            sendThroughputStopAck();
                        
                        }
                        break;
                }
            }
            catch (ObjectDisposedException)
            {
                Debugger.Log(0, "1", "\nControl: Socket has been closed\n");

            }
            catch (SocketException se)
            {
                MessageBox.Show(se.Message);
                
            }
            
            // Continue listening by waiting for more data
            WaitForData();

        }


        private void buttonConnect_Click(object sender, EventArgs e)
        {

            // The button stays disabled while Connect below blocks the UI thread, so a second
            // click can't start a second attempt. Every path re-enables it.
            buttonConnect.Enabled = false;
            // The action is chosen from the connection state, not from the caption, which a
            // language change rewrites.
            if (!connectStatus)
            {
                if (dstIpAddress.Text == "" || dstPort.Text == "")
                {
                    MessageBox.Show("IP Address and Port Number are required to connect to the Server\n");
                    buttonConnect.Enabled = true;
                    return;
                }

                try
                {
                    //Create the IPEndpoints we will use to communicate with the 
                    //remote device [the IP address and Port number need to match the
                    //IP address and Port number that the remote device is using as 
                    //its Local IP address and Port number.
                    //Create the IPEndpoint for the client [cell phone] using its IP address
                    //and port number.

                    IPAddress ipAddress = IPAddress.Parse(dstIpAddress.Text);
                    // The port text must parse as a UInt16, so values above 65535 or non-numeric
                    // text make Convert throw before any socket is created.
                    int port = Convert.ToUInt16(dstPort.Text);

                    // The address family follows the parsed address, so both IPv4 and IPv6 text
                    // are accepted.
                    m_clientSocket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                    IPEndPoint iep = new IPEndPoint(ipAddress, port);

                    //Now connect to the remote device .... Client IP and Port 
                    m_clientSocket.Connect(iep); //Connect to the server using the endpoint we created

                    dstIpAddress.Enabled = false;
                    dstPort.Enabled = false;
                    progressBar2.Visible = true;
                    sendConfig.Enabled = true;
                    buttonStart.Enabled = true;
                    ledSlider.Enabled = true;
                    buttonConnect.Text = "Disconnect";

                    connectStatus = true;
                    // The first receive is posted only after the connect succeeded; each completed
                    // receive then posts the next.
                    WaitForData();      // This will wait for incoming data and process it as soon as it comes in

                }
                catch (SocketException ex)
                {
                    string str = "\nConnection failed, is the server running?\n" + ex.Message;
                    MessageBox.Show(str);
                    m_clientSocket?.Close();
                    m_clientSocket = null;
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                dstIpAddress.Enabled = true;
                dstPort.Enabled = true;
                sendConfig.Enabled = false;
                buttonStart.Enabled = false;
                sendConfig.Enabled = false;
                ledSlider.Enabled = false;

                buttonConnect.Text = "Connect";
                connectStatus = false;

                // The control socket is closed first, then the data socket.
                Shutdown_Control_Socket();
                Shutdown_Data_Socket();

            }
            buttonConnect.Enabled = true;
        }

        // We are here because we're about to close out the socket.  Let's make sure to shut it down cleanly before closing.
        private void Shutdown_Control_Socket()
        {
            try
            {
                if (m_clientSocket != null)
                {
                    // Shutdown on a socket that is no longer connected throws SocketException,
                    // which the catch below reports after closing the socket all the same. Close
                    // also completes any pending receive, and its EndReceive then throws
                    // ObjectDisposedException, which the callbacks catch.
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Close();

                    // Wait for socket to be closed before dereferencing it
                    while (m_clientSocket.Connected)
                    {
                        // This polls every 100 ms on the calling thread, so the UI is blocked
                        // until Connected reads false.
                        Thread.Sleep(100);
                    }

                    m_clientSocket = null;

                    // With the delegate cleared, the next WaitForData builds a fresh callback for
                    // the new socket.
                    m_pfnCallBack = null;
                }

            }
            catch (SocketException se)
            {
                m_clientSocket.Close();
                m_clientSocket = null;
                m_pfnCallBack = null;
                string str = "\nControl socket shutdown failed\n" + se.Message;
                MessageBox.Show(str);
            }

        }
      
        #endregion

    }
}
