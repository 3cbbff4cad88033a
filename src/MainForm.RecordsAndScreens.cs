/*
 * Turns stored records held in two in-memory byte buffers into list-box rows and form state,
 * clears those records, and paints the fixed parts of several 320-pixel-wide screens onto a shared
 * graphics object. Display_files and restore_file_data both find a record by multiplying FILE_SIZE
 * by a slot taken from File_Numbers, so Get_File_Directory, which Display_files calls, has to have
 * filled File_Numbers and Number_of_files before any record index is used. restore_file_data
 * unpacks a record's mode bits into many fields; for list records it instead picks a block of
 * ListBuffer and calls Display_List_CSV. The position methods fill x-offset tables from the
 * current Pair_order and Voice_mode, so those tables only match the flags as they were at the time
 * of the call. The screen methods draw static frames, labels and icons at offsets from X and Y.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using CyUSB;

namespace NetProwler
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds ListSelectValue as a header row plus one tab-separated row for each occupied
		/// entry in the ListBuffer block chosen by Ping_List_number; entry i of list n starts at
		/// n*LIST_SIZE + i*LIST_ENTRY_SIZE, so entry 5 of list 2 starts at 2*LIST_SIZE +
		/// 5*LIST_ENTRY_SIZE.
		/// </summary>
		private void Display_List_CSV()
		{
			ushort i;
			int starting_point = 0;

			ListSelectValue.Items.Clear();
			ListSelectValue.Text = " ";

			ListSelectValue.Items.Add(String.Format("{0}\t{1}\t{2}", Device_Name[Language], "IP", "MAC"));

			// All 256 slots are scanned whatever Number_of_Pings holds; i is a ushort, so reaching
			// 256 ends the loop instead of wrapping as a byte would.
			for(i = 0;i < 256;i++)
			{
				starting_point = Ping_List_number*LIST_SIZE + LIST_ENTRY_SIZE * i;
				// Read_Ping_Info fills the shared PingInfoList, and the test below reads that
				// shared object, so the read must come first; an entry whose four IP bytes are all
				// zero counts as empty and is skipped.
				Read_Ping_Info(ListBuffer, starting_point);
				if((PingInfoList.ipaddr[0] != 0) ||
				    (PingInfoList.ipaddr[1] != 0) ||
				    (PingInfoList.ipaddr[2] != 0) ||
				    (PingInfoList.ipaddr[3] != 0))
				{
				{
						// The IP is shown as dotted decimal, one number per byte.
						DisplayString1 = String.Format("{0}.{1}.{2}.{3}",
						PingInfoList.ipaddr[0], PingInfoList.ipaddr[1], PingInfoList.ipaddr[2],
						PingInfoList.ipaddr[3]);
						// The MAC is shown as six two-digit uppercase hex bytes joined by colons,
						// so a byte of 10 prints as 0A.
						DisplayString2 = String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
						PingInfoList.macaddr[0], PingInfoList.macaddr[1], PingInfoList.macaddr[2],
						PingInfoList.macaddr[3], PingInfoList.macaddr[4], PingInfoList.macaddr[5]);
						DisplayString3 = String.Format("{0}", PingInfoList.Name);
						// Name, IP, MAC order matches the header row added before the loop.
						ListSelectValue.Items.Add(String.Format("{0}\t{1}\t{2}",
						DisplayString3, DisplayString1, DisplayString2));
					}
				}
			}
		}

		/// <summary>
		/// Refreshes FileSelectValue with one row per stored record, each row prefixed by a type
		/// label taken from the low three bits of that record's mode.
		/// </summary>
		private void Display_files()
		{
		    ushort i;
			int starting_point = 0;

			FileSelectValue.Items.Clear();
			FileSelectValue.Text = " ";

			// Supplies Number_of_files and File_Numbers, which map a list position to a storage
			// slot; the row order here follows File_Numbers.
			Get_File_Directory();

			for(i = 0;i < Number_of_files;i++)
			{
				// Slot number times FILE_SIZE gives the record's start, so slot 3 begins at
				// 3*FILE_SIZE in programBuffer; Read_File_Data leaves the result in the shared
				// file_data.
				starting_point = FILE_SIZE * File_Numbers[i];
				Read_File_Data(programBuffer, starting_point);
				switch(file_data.mode & 7)
				{
					case 0:
						// Type 0 gets blank padding and no tab.
						DisplayString1 = String.Format("      ");
						break;
					case 1:
						DisplayString1 = String.Format("Coax\t");
						break;
					case 2:
						// Bit 4096 splits type 2 into voice and data; restore_file_data maps the
						// same bit to Voice_mode.
						if((file_data.mode & 4096) != 0)
							DisplayString1 = String.Format("{0}\t", Voice[Language]);
						else
							DisplayString1 = String.Format("{0}\t", Data[Language]);
						break;
					case 3:
						DisplayString1 = String.Format("{0}\t", Network[Language]);
						break;
					case 4:
						DisplayString1 = String.Format("{0}\t", List[Language]);
						break;
				}
				FileSelectValue.Items.Add(String.Format("{0}  {1}",
					DisplayString1, file_data.File_Name));
			}
		}

		/// <summary>
		/// Zeroes the FILE_SIZE bytes of the record at directory position file_number, reached
		/// through File_Numbers, and sets Changed; File_Numbers itself is not updated here.
		/// </summary>
		private void delete_file(byte file_number)
		{
			int starting_point = 0;
			int i;

			starting_point = FILE_SIZE * File_Numbers[file_number];
			for(i = 0;i < FILE_SIZE;i++)
			{
				programBuffer[starting_point+i] = 0;
			}
			Changed = true;
		}

		/// <summary>
		/// Clears programBuffer from index 0 through programBufferMaxAddress - 1; bytes at or
		/// beyond that index keep their values.
		/// </summary>
		private void delete_all_files()
		{
			int i;

			for(i = 0;i < programBufferMaxAddress;i++)
			{
				programBuffer[i] = 0;
			}
			Changed = true;
		}

		/// <summary>
		/// Loads one record from programBuffer into the form's state. Mode bits: low three bits
		/// give the type, then 8 Pair_order, 16 cable_error, 32 remote_error, 64 remote_found, 128
		/// PoE_mode, 512 FastLink_Register, 1024 Wire_Type, 2048 Wshort, 4096 Voice_mode, 8192
		/// vshort, 16384 PoE_Plus, 32768 meters; bit 256 is not read. Mode 0x1042 (4096+64+2) gives
		/// type 2 with remote_found and Voice_mode true and the other flags cleared.
		/// </summary>
		private void restore_file_data(byte file_number)
		{
			ushort i;
			int starting_point = 0;

			starting_point = FILE_SIZE * File_Numbers[file_number];
			Read_File_Data(programBuffer, starting_point);
			Data_modes = file_data.mode;
			TestName.Text = file_data.File_Name;

			// List records reuse the two Port_Status fields to store which list block to show and
			// how many pings it holds.
			if((Data_modes & 7) == 4)
			{
				Ping_List_number = file_data.Port_Status_capability;
				Number_of_Pings = file_data.Port_Status_link;
				// Ping_List_number must be set before this call, because it selects the block that
				// gets listed.
				Display_List_CSV();
				panel1.Visible = true;
			}
			else
			{
				// Every flag below is assigned in both branches, so nothing from a previously
				// restored record survives in them.
				panel1.Visible = false;
				if((Data_modes & 7) == 1)
					coax_mode = true;
				else
					coax_mode = false;
				if((Data_modes & 8) != 0)
					Pair_order = true;
				else
					Pair_order = false;
				if((Data_modes & 16) != 0)
					cable_error = 1;
				else
					cable_error = 0;
				if((Data_modes & 32) != 0)
					remote_error = 1;
				else
					remote_error = 0;
				if((Data_modes & 64) != 0)
					remote_found = true;
				else
					remote_found = false;
				if((Data_modes & 128) != 0)
					PoE_mode = 1;
				else
					PoE_mode = 0;
				if((Data_modes & 512) != 0)
				{
					// Bit 512 becomes the top bit of the register value, 0x8000, or zero when
					// clear.
					FastLink_Register = 0x8000;
				}
				else
				{
					FastLink_Register = 0x0000;
				}
				if((Data_modes & 1024) != 0)
					Wire_Type = true;
				else
					Wire_Type = false;
				if((Data_modes & 2048) != 0)
					Wshort = true;
				else
					Wshort = false;
				if((Data_modes & 4096) != 0)
					Voice_mode = true;
				else
					Voice_mode = false;
				if((Data_modes & 8192) != 0)
					vshort = true;
				else
					vshort = false;
				if((Data_modes & 16384) != 0)
					PoE_Plus = true;
				else
					PoE_Plus = false;
				if((Data_modes & 32768) != 0)
					meters = true;
				else
					meters = false;
				// Copies nine entries each, so x_val and Split_wire need at least nine elements on
				// both sides.
				for(i = 0;i < 9;i++)
					x_val[i] = file_data.x_val[i];
				for(i = 0;i < 9;i++)
					Split_wire[i] = file_data.Split_wire[i];
				pair_short = file_data.pair_short;
				// The top bit of pair_short carries the crossover flag; it is split off and then
				// masked away, so a stored 0x83 gives crossover true and pair_short 0x03.
				if((pair_short & 0x80) != 0)
					crossover = true;
				else
					crossover = false;
				pair_short &= 0x7f;
				pair1_length = file_data.pair1_length;
				pair2_length = file_data.pair2_length;
				pair3_length = file_data.pair3_length;
				pair4_length = file_data.pair4_length;
				// The stored NVP goes to RJ45_NVP only for type 2; every other type reaching this
				// branch writes Coax_NVP.
				if((Data_modes & 7) == 2)
					RJ45_NVP = file_data.NVP;
				else
					Coax_NVP = file_data.NVP;
				// The remaining measurement fields are copied unchanged.
				ID_found = file_data.ID_found;
				Port_Status_capability = file_data.Port_Status_capability;
				Port_Status_link = file_data.Port_Status_link;
				Enet_volts_min = file_data.Enet_volts_min;
				Enet_volts_high = file_data.Enet_volts_high;
				Enet_volts_Amps = file_data.Enet_volts_Amps;
			}
		}

		/******************************************************************************/
		private void Setup_split_wire_positions()
		{
			// Fills the 0-9 offset tables for the split-wire layout: Rposx climbs in index order,
			// while posx swaps each pair of neighbours, so posx[1] = 57 = Rposx[2]. Mposx places
			// index 6 (85) between indexes 3 (70) and 4 (105). Sposx, Tposx and Twposx are not set
			// here and keep whatever values they already had.
			posx[0] = 0; posx[1] = 57; posx[2] = 42; posx[3] = 92; posx[4] = 77;
			posx[5] = 127; posx[6] = 112; posx[7] = 162; posx[8] = 147; posx[9] = 182;
			Rposx[0] = 0; Rposx[1] = 42; Rposx[2] = 57; Rposx[3] = 77; Rposx[4] = 92;
			Rposx[5] = 112; Rposx[6] = 127; Rposx[7] = 147; Rposx[8] = 162; Rposx[9] = 182;

			Bposx[0] = 0; Bposx[1] = 10; Bposx[2] = 25; Bposx[3] = 45; Bposx[4] = 60;
			Bposx[5] = 80; Bposx[6] = 95; Bposx[7] = 115; Bposx[8] = 130; Bposx[9] = 150;

			Mposx[0] = 0; Mposx[1] = 35; Mposx[2] = 50; Mposx[3] = 70; Mposx[4] = 105;
			Mposx[5] = 120; Mposx[6] = 85; Mposx[7] = 140; Mposx[8] = 155; Mposx[9] = 182;
		}

		/******************************************************************************/
		private void Setup_wire_positions()
		{
			// With Pair_order set, index 6 takes the slot that index 4 would otherwise have, and
			// indexes 4 and 5 move one slot right; for example, Rposx reads 77, 92, 112, 127 for
			// indexes 3, 6, 4, 5.
			if(Pair_order)
			{
				posx[0] = 0; posx[1] = 57; posx[2] = 42; posx[3] = 92; posx[4] = 127;
				posx[5] = 112; posx[6] = 77; posx[7] = 162; posx[8] = 147; posx[9] = 182;
				Rposx[0] = 0; Rposx[1] = 42; Rposx[2] = 57; Rposx[3] = 77; Rposx[4] = 112;
				Rposx[5] = 127; Rposx[6] = 92; Rposx[7] = 147; Rposx[8] = 162; Rposx[9] = 182;

				Bposx[0] = 0; Bposx[1] = 10; Bposx[2] = 25; Bposx[3] = 45; Bposx[4] = 80;
				Bposx[5] = 95; Bposx[6] = 60; Bposx[7] = 115; Bposx[8] = 130; Bposx[9] = 150;
					// In voice mode, indexes 1, 8 and 9 of Sposx sit at 0 alongside index 0, and
					// index 7 moves to 25, next to index 1's usual spot.
					if(Voice_mode)
					{
						Sposx[0] = 0; Sposx[1] = 0; Sposx[2] = 10; Sposx[3] = 45; Sposx[4] = 80;
						Sposx[5] = 95; Sposx[6] = 60; Sposx[7] = 25; Sposx[8] = 0; Sposx[9] = 0;
					}
					else
					{
						Sposx[0] = 0; Sposx[1] = 10; Sposx[2] = 25; Sposx[3] = 45; Sposx[4] = 80;
						Sposx[5] = 95; Sposx[6] = 60; Sposx[7] = 115; Sposx[8] = 130; Sposx[9] = 150;
					}
				Mposx[0] = 0; Mposx[1] = 35; Mposx[2] = 50; Mposx[3] = 70; Mposx[4] = 105;
				Mposx[5] = 120; Mposx[6] = 85; Mposx[7] = 140; Mposx[8] = 155; Mposx[9] = 175;

				// Only indexes 0-8 of Tposx and Twposx are written; each nonzero Twposx entry is
				// the matching Tposx entry plus 10, so 80 becomes 90.
				Tposx[0] = 0; Tposx[1] = 80; Tposx[2] = 110; Tposx[3] = 140; Tposx[4] = 200;
				Tposx[5] = 230; Tposx[6] = 170; Tposx[7] = 260; Tposx[8] = 290;

				Twposx[0] = 0; Twposx[1] = 90; Twposx[2] = 120; Twposx[3] = 150; Twposx[4] = 210;
				Twposx[5] = 240; Twposx[6] = 180; Twposx[7] = 270; Twposx[8] = 300; 
			}
			else
			{
				// Without Pair_order, the slots are 15 pixels apart throughout. In voice mode,
				// index 2 moves to the right of index 6 (Rposx[2] = 117 against Rposx[6] = 102),
				// and indexes 3 to 6 each shift one slot left.
				if(Voice_mode)
				{
					posx[0] = 0; posx[1] = 57; posx[2] = 42; posx[3] = 87; posx[4] = 72;
					posx[5] = 117; posx[6] = 102; posx[7] = 147; posx[8] = 132; posx[9] = 162;
					Rposx[0] = 0; Rposx[1] = 42; Rposx[2] = 117; Rposx[3] = 57; Rposx[4] = 72;
					Rposx[5] = 87; Rposx[6] = 102; Rposx[7] = 132; Rposx[8] = 147; Rposx[9] = 162;

					Bposx[0] = 0; Bposx[1] = 10; Bposx[2] = 85; Bposx[3] = 25; Bposx[4] = 40;
					Bposx[5] = 55; Bposx[6] = 70; Bposx[7] = 100; Bposx[8] = 115; Bposx[9] = 130;

					Sposx[0] = 0; Sposx[1] = 0; Sposx[2] = 10; Sposx[3] = 25; Sposx[4] = 40;
					Sposx[5] = 55; Sposx[6] = 70; Sposx[7] = 85; Sposx[8] = 100; Sposx[9] = 115;

					Mposx[0] = 0; Mposx[1] = 35; Mposx[2] = 110; Mposx[3] = 50; Mposx[4] = 65;
					Mposx[5] = 80; Mposx[6] = 95; Mposx[7] = 125; Mposx[8] = 140; Mposx[9] = 155;

				}
				else
				{
					posx[0] = 0; posx[1] = 57; posx[2] = 42; posx[3] = 87; posx[4] = 72;
					posx[5] = 117; posx[6] = 102; posx[7] = 147; posx[8] = 132; posx[9] = 162;
					Rposx[0] = 0; Rposx[1] = 42; Rposx[2] = 57; Rposx[3] = 72; Rposx[4] = 87;
					Rposx[5] = 102; Rposx[6] = 117; Rposx[7] = 132; Rposx[8] = 147; Rposx[9] = 162;

					Bposx[0] = 0; Bposx[1] = 10; Bposx[2] = 25; Bposx[3] = 40; Bposx[4] = 55;
					Bposx[5] = 70; Bposx[6] = 85; Bposx[7] = 100; Bposx[8] = 115; Bposx[9] = 130;

					Sposx[0] = 0; Sposx[1] = 10; Sposx[2] = 25; Sposx[3] = 40; Sposx[4] = 55;
					Sposx[5] = 70; Sposx[6] = 85; Sposx[7] = 100; Sposx[8] = 115; Sposx[9] = 130;

					Mposx[0] = 0; Mposx[1] = 35; Mposx[2] = 50; Mposx[3] = 65; Mposx[4] = 80;
					Mposx[5] = 95; Mposx[6] = 110; Mposx[7] = 125; Mposx[8] = 140; Mposx[9] = 155;

				}
				// In this branch Tposx steps evenly by 30 from 80, with index order matching slot
				// order.
				Tposx[0] = 0; Tposx[1] = 80; Tposx[2] = 110; Tposx[3] = 140; Tposx[4] = 170;
				Tposx[5] = 200; Tposx[6] = 230; Tposx[7] = 260; Tposx[8] = 290;

				Twposx[0] = 0; Twposx[1] = 90; Twposx[2] = 120; Twposx[3] = 150; Twposx[4] = 180;
				Twposx[5] = 210; Twposx[6] = 240; Twposx[7] = 270; Twposx[8] = 300; 
			}
		}

		/******************/
		private void Init_coax_screen()
		{
			// Draws the static coax screen: rules at Y+37 and Y+134, the coax VOP line, and a
			// 24-pixel bar at Y+216 split into four 80-pixel buttons by lines at X+80, X+160 and
			// X+240.
			graphicsObj.DrawImageUnscaledAndClipped(CoaxBlack, CoaxBlackRectangle);//Draw Black coax Icon screen
			graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);

			graphicsObj.DrawImageUnscaledAndClipped(CoaxMedium, CoaxMediumRectangle);//Draw Medium coax Icon screen

			graphicsObj.DrawString("Coax", myFont,myBrushOrange, X + 5, Y + 136);

			// Placeholder {1} puts the VOP label first, and Coax_NVP is scaled to a percent with
			// one decimal, so 0.835 prints as 83.5 %.
			DisplayString1 = String.Format("{1} {0:f1} %", Coax_NVP * 100, VOP[Language]);
			graphicsObj.DrawString(DisplayString1, myFont,myBrushBlack, X + 215, Y + 111);

			graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle);//Draw Blue up down arrows

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y+ 216, 320, 24);

			graphicsObj.DrawImageUnscaledAndClipped(PhoneWhite, PhoneWhiteRectangle);//Draw White Phone Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(ToneWhite, ToneWhiteRectangle);//Draw White Tone Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(Loopwhite, LoopwhiteRectangle);//Draw Loop Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle);//Draw Save Icon screen

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
		}

		/******************************************************************************/
		private void Display_id(byte ID_found)
		{
			// An ID of 0 means none and draws an empty string, which paints nothing, so any
			// earlier text at that spot stays unless it is cleared elsewhere.
			if(ID_found == 0)
				DisplayString1 = String.Format("");
			else
				DisplayString1 = String.Format("ID- {0}",ID_found);

			graphicsObj.DrawString(DisplayString1, myFont,myBrushBlack, X + 180, Y + 90);
		}
		/******************************************************************************/
		private void display_coax_short()
		{
			// Only the SHORT1 bit of pair_short is tested; when set, a short red stroke on the
			// drawing and a Short label in the title row are painted.
			if((pair_short & SHORT1) != 0)
			{
				graphicsObj.DrawLine(myPenRed, X + 96, Y + 59, X + 100, Y + 62);
				graphicsObj.DrawString(Short[Language], myFont,myBrushRed, X + 270, Y + 136);
			}
		}


		/******************************************************************************/
		private void Display_Bad()
		{
			// The fail mark and text share the spot that Display_Good uses for pass, at X+180,
			// Y+70.
			graphicsObj.DrawImageUnscaledAndClipped(Xmark, FailRectangle);
			graphicsObj.DrawString(FAIL[Language], myFont, myBrushRed, X + 180, Y + 70);
		}

		/******************************************************************************/
		private void Display_Warning()
		{
			// clear_middle_screen runs before drawing, so the warning icon and text are not wiped
			// by it.
			clear_middle_screen();
		
			graphicsObj.DrawImageUnscaledAndClipped(Warning, WarningRectangle);//Draw Warning
			graphicsObj.DrawString("Voltage Detected", myFont, myBrushRed, X + 90, Y + 9);
		}
		/******************************************************************************/
		private void Display_Good()
		{
			// Green check when a remote was found on a non-coax test, or a nonzero ID was seen on
			// a coax test; otherwise an orange check with PASS. So an RJ45 test with no remote
			// shows orange, and Xover text can only appear in the green case.
			if(((remote_found == true) && (coax_mode == false)) || ((coax_mode == true)  && (ID_found != 0)))
			{
				graphicsObj.DrawImageUnscaledAndClipped(checkmark, PassRectangle);
				if(crossover == true)
				{
					graphicsObj.DrawString("Xover", myFont, myBrushDarkGreen, X + 180, Y + 70);
				}
				else
					graphicsObj.DrawString(PASS[Language], myFont, myBrushDarkGreen, X + 180, Y + 70);
			}
			else
			{
				graphicsObj.DrawImageUnscaledAndClipped(checkmarkorange, PassRectangle);
				graphicsObj.DrawString(PASS[Language], myFont, myBrushOrange, X + 180, Y + 70);
			}
		}


		/******************************************************************************/
		private void Init_Voice_screen()
		{
			// Follows the layout of the coax screen, but with three pair labels 20 pixels apart,
			// RJ45_NVP for the VOP value, and an RJ45 button where the coax screen has the phone
			// button.
			graphicsObj.DrawImageUnscaledAndClipped(PhoneBlack, PhoneBlackRectangle);//Draw Black Phone Icon screen
			graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);

			graphicsObj.DrawString(Pair_1_6[Language], myFont,myBrushDarkGreen, X + 5, Y + 136);
			graphicsObj.DrawString(Pair_2_5[Language], myFont,myBrushOrange, X + 5, Y + 156);
			graphicsObj.DrawString(Pair_3_4[Language], myFont,myBrushDarkBlue, X + 5, Y + 176);

			DisplayString1 = String.Format("{1} {0:f1} %", RJ45_NVP * 100, VOP[Language]);
			graphicsObj.DrawString(DisplayString1, myFont,myBrushBlack, X + 215, Y + 111);

			graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle);//Draw Blue up down arrows

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
						
			graphicsObj.DrawImageUnscaledAndClipped(RJ45white, RJ45whiteRectangle);//Draw White RJ45 Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(ToneWhite, ToneWhiteRectangle);//Draw White Tone Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(Loopwhite, LoopwhiteRectangle);//Draw White Loop Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle);//Draw Save White Icon screen

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
		}
		/******************************************************************************/
		private void Init_home_screen()
		{
			// Draws the static home screen: three feature icons, an outline rectangle at X+5,
			// Y+45, and the usual four-button bar, whose second button also carries the PoE
			// caption.
			graphicsObj.DrawImageUnscaledAndClipped(HomeBlack, HomeBlackRectangle);//Draw Black Home Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(cabletest, cabletestRectangle);//Draw cable test ICon screen
			graphicsObj.DrawImageUnscaledAndClipped(port2switch, port2switchRectangle);//Draw port2switch ICon screen
			graphicsObj.DrawImageUnscaledAndClipped(SystemInspection, SystemInspectionRectangle);//Draw SystemInspection ICon screen

			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
			graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle);//Draw Blue left right arrows
			graphicsObj.DrawImageUnscaledAndClipped(carriagereturn, carriagereturnRectangle);//Draw Blue carriage return arrows

			graphicsObj.DrawRectangle(myPen3, X + 5, Y + 45, 91, 136);

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);

			graphicsObj.DrawImageUnscaledAndClipped(CableTestWhite, CableTestWhiteRectangle);//Draw Cable Test White Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(Link, LinkRectangle);//Draw Link White Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(Search_network_white, Search_network_whiteRectangle);//Draw Search_network_white Icon screen
			graphicsObj.DrawImageUnscaledAndClipped(SetupWhite, SetupWhiteRectangle);//Draw Setup White Icon screen

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

			graphicsObj.DrawString("PoE", myFont,myBrushWhite, X + 125, Y + 220);
		}
		/******************************************************************************/
		private void Init_setup_screen()
		{		
			// Setup page 1 of 5: labels sit at X+130 and values at X+210. Apart from the
			// language-indexed ones, the values are literal text, not read from the current
			// settings.
			graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);//Draw Black Setup Icon screen
			graphicsObj.DrawString("1/5", myFont,myBrushBlack, X + 25, Y + 9);
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);

			graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle1);//Draw Blue up down arrows
			graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle1);//Draw Blue left right arrows

			graphicsObj.DrawString(Option[Language], myFont,myBrushDarkBlue, X + 10, Y + 120);
			graphicsObj.DrawString(select[Language], myFont,myBrushDarkBlue, X + 10, Y + 140);

			graphicsObj.DrawString(Change[Language], myFont,myBrushDarkBlue, X + 5, Y + 195);//DarkRoyalBlue

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y+ 216, 320, 24);
			graphicsObj.DrawString(defaults[Language], myFont,myBrushWhite, X + 5, Y + 219);
			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle1);//Draw Save White Icon screen
			graphicsObj.DrawString(Calibrate[Language], myFont,myBrushWhite, X + 163, Y + 219);
			graphicsObj.DrawImageUnscaledAndClipped(FileOpen, FileOpenRectangle);//Draw FileOpen Icon screen

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

			graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);//Draw Blue right arrow

			graphicsObj.DrawString(VOP[Language], myFont, myBrushBlack, X + 130, Y + 50);
			graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle1);//Draw Black RJ45 ICon screen

			graphicsObj.DrawString(VOP[Language], myFont, myBrushBlack, X + 130, Y + 70);
			graphicsObj.DrawImageUnscaledAndClipped(CoaxBlackSmall, CoaxBlackSmallRectangle);//Draw Coax Black Icon screen

			graphicsObj.DrawString("T568A/B", myFont,myBrushBlack, X + 130, Y + 90);
			graphicsObj.DrawString(Pair_Pin[Language], myFont,myBrushBlack, X + 130, Y + 110);
			graphicsObj.DrawImageUnscaledAndClipped(Ruler, RulerRectangle);
			graphicsObj.DrawImageUnscaledAndClipped(Power, PowerRectangle);
			graphicsObj.DrawImageUnscaledAndClipped(Clock, ClockRectangle);//Draw Clock ICon screen
			graphicsObj.DrawImageUnscaledAndClipped(Clock, ClockRectangle1);//Draw Clock ICon screen
			graphicsObj.DrawImageUnscaledAndClipped(LightBulb, LightBulbRectangle);
			graphicsObj.DrawString(Language_Message[Language], myFont,myBrushBlack, X + 130, Y + 190);
			graphicsObj.DrawString("= 68.0 %", myFont, myBrushBlack, X + 210, Y + 50);
			graphicsObj.DrawString("= 83.5 %", myFont, myBrushBlack, X + 210, Y + 70);
			graphicsObj.DrawString("= T568B", myFont, myBrushBlack, X + 210, Y + 90);
			graphicsObj.DrawString(Pair_Order_Message[Language], myFont, myBrushBlack, X + 210, Y + 110);
			graphicsObj.DrawString(Feet[Language], myFont, myBrushBlack, X + 210, Y + 130);
			graphicsObj.DrawString("= 10.0 Min", myFont, myBrushBlack, X + 210, Y + 150);
			graphicsObj.DrawString("= 02.5 Min", myFont, myBrushBlack, X + 210, Y + 170);
			graphicsObj.DrawString(Language_select[Language], myFont, myBrushBlack, X + 210, Y + 190);
		}

		/// <summary>
		/// Setup page 2 of 5 shares the page 1 frame, bar and arrows; its value column is also
		/// literal text.
		/// </summary>
		private void Init_setup_screen1()
		{
			graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);//Draw Black Setup Icon screen
			graphicsObj.DrawString("2/5", myFont,myBrushBlack, X + 25, Y + 9);
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);

			graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle1);//Draw Blue up down arrows
			graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle1);//Draw Blue left right arrows

			graphicsObj.DrawString(Option[Language], myFont,myBrushDarkBlue, X + 10, Y + 120);
			graphicsObj.DrawString(select[Language], myFont,myBrushDarkBlue, X + 10, Y + 140);

			graphicsObj.DrawString(Change[Language], myFont,myBrushDarkBlue, X + 5, Y + 195);//DarkRoyalBlue

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y+ 216, 320, 24);
			graphicsObj.DrawString(defaults[Language], myFont,myBrushWhite, X + 5, Y + 219);
			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle1);//Draw Save White Icon screen
			graphicsObj.DrawString(Calibrate[Language], myFont,myBrushWhite, X + 163, Y + 219);
			graphicsObj.DrawImageUnscaledAndClipped(FileOpen, FileOpenRectangle);//Draw FileOpen Icon screen

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

			graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);//Draw Blue right arrow

			graphicsObj.DrawImageUnscaledAndClipped(Clock, ClockRectangle2);//Draw Clock ICon screen

			graphicsObj.DrawImageUnscaledAndClipped(ToneBlack, ToneBlackRectangle);

			graphicsObj.DrawString("PoE Test", myFont,myBrushBlack, X + 130, Y + 70);
			graphicsObj.DrawString("DHCP", myFont,myBrushBlack, X + 130, Y + 90);
			graphicsObj.DrawString("Src Port", myFont,myBrushBlack, X + 130, Y + 110);
			graphicsObj.DrawString("Dst Port", myFont,myBrushBlack, X + 130, Y + 130);
			graphicsObj.DrawString("Vlan ID", myFont,myBrushBlack, X + 130, Y + 150);
			graphicsObj.DrawString("Priority", myFont,myBrushBlack, X + 130, Y + 170);
			graphicsObj.DrawString("= 15.0 Min", myFont, myBrushBlack, X + 210, Y + 50);
			graphicsObj.DrawString("= On", myFont, myBrushBlack, X + 210, Y + 70);
			graphicsObj.DrawString("= On", myFont, myBrushBlack, X + 210, Y + 90);
			graphicsObj.DrawString("= 14046", myFont, myBrushBlack, X + 210, Y + 110);
			graphicsObj.DrawString("= 14046", myFont, myBrushBlack, X + 210, Y + 130);
			graphicsObj.DrawString("= 0000", myFont, myBrushBlack, X + 210, Y + 150);
			graphicsObj.DrawString("= 0", myFont, myBrushBlack, X + 210, Y + 170);
		}

		/// <summary>
		/// Setup page 3 of 5 draws no arrows; its bar captions are literal English rather than
		/// indexed by Language, and each value sits on the line below its label at X+10.
		/// </summary>
		private void Init_setup_screen2()
		{
			graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);//Draw Black Setup Icon screen
			graphicsObj.DrawString("3/5", myFont,myBrushBlack, X + 25, Y + 9);
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y+ 216, 320, 24);
			graphicsObj.DrawString("defaults", myFont,myBrushWhite, X + 10, Y + 219);
			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle1);//Draw Save White Icon screen
			graphicsObj.DrawString("calibrate", myFont,myBrushWhite, X + 173, Y + 219);
			graphicsObj.DrawImageUnscaledAndClipped(FileOpen, FileOpenRectangle);//Draw FileOpen Icon screen

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

			graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);//Draw Blue right arrow

			graphicsObj.DrawString("Source IP Address", myFont, myBrushBlack, X + 130, Y + 50);
			graphicsObj.DrawString("Source Netmask", myFont, myBrushBlack, X + 130, Y + 90);
			graphicsObj.DrawString("Source Router Address", myFont, myBrushBlack, X + 130, Y + 130);
			graphicsObj.DrawString("Source DNS Address", myFont, myBrushBlack, X + 130, Y + 170);

			graphicsObj.DrawString("192.168.001.001", myFont, myBrushBlack, X + 10, Y + 70);
			graphicsObj.DrawString("255.255.255.0", myFont, myBrushBlack, X + 10, Y + 110);
			graphicsObj.DrawString("192.168.001.005", myFont, myBrushBlack, X + 10, Y + 150);
			graphicsObj.DrawString("192.168.001.002", myFont, myBrushBlack, X + 10, Y + 190);
		}
	}
}
