/*
 * Draws the handheld tester's screens onto the shared graphicsObj surface and handles the
 * saved-test list box. MainForm_Paint, and Paint_image without the Paint_enable check, first wipe
 * the drawing area with Clear_Screen. They then pick a screen from the low three bits of
 * Data_modes and draw a static frame with an Init_* method. Display_* helpers write the measured
 * values over that frame. Every drawing call is offset from the shared X, Y origin, and localized
 * labels are looked up by the Language index. The file-list handlers change the stored data or
 * Data_modes and then call Refresh, which redraws the form through MainForm_Paint.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Windows.Forms;
using CyUSB;

namespace NetProwler
	{
public partial class MainForm : Form
		{
		/// <summary>
		/// Draws a discovery table of six literal name/address rows under the IPV4 header, then a
		/// four-cell soft-key bar. Nothing is cleared here, so Clear_Screen must run first or this
		/// text lands on top of the previous screen.
		/// </summary>
		private void Init_Discover_screen()
			{
			// Header rule at Y+37 separates the 37-pixel title strip from the table; the same rule
			// is drawn again further down.
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
			graphicsObj.DrawImageUnscaledAndClipped(search_network_black, search_network_blackRectangle);
			graphicsObj.DrawString("IPV4", myFont, myBrushBlack, X + 60, Y + 9);
			graphicsObj.DrawString("Name", myFont, myBrushDarkBlue, X + 50, Y + 40);
			graphicsObj.DrawString("Address", myFont, myBrushDarkBlue, X + 190, Y + 40);

			// Rows are spaced 20 pixels apart starting at Y+70, so the sixth row sits at Y+170,
			// leaving Y+193 free for the Select/View hint line above the bar.
			graphicsObj.DrawString("192.168.1.22", myFont, myBrushBlack, X + 190, Y + 70);
			graphicsObj.DrawString("192.168.1.107", myFont, myBrushBlack, X + 190, Y + 90);
			graphicsObj.DrawString("192.168.1.119", myFont, myBrushBlack, X + 190, Y + 110);
			graphicsObj.DrawString("192.168.1.128", myFont, myBrushBlack, X + 190, Y + 130);
			graphicsObj.DrawString("192.168.1.205", myFont, myBrushBlack, X + 190, Y + 150);
			graphicsObj.DrawString("192.168.1.209", myFont, myBrushBlack, X + 190, Y + 170);

			graphicsObj.DrawString("1", myFont, myBrushBlack, X + 25, Y + 70);
			graphicsObj.DrawString("2", myFont, myBrushBlack, X + 25, Y + 90);
			graphicsObj.DrawString("3", myFont, myBrushBlack, X + 25, Y + 110);
			graphicsObj.DrawString("4", myFont, myBrushBlack, X + 25, Y + 130);
			graphicsObj.DrawString("5", myFont, myBrushBlack, X + 25, Y + 150);
			graphicsObj.DrawString("6", myFont, myBrushBlack, X + 25, Y + 170);

			graphicsObj.DrawString("OFFICE-PC", myFont, myBrushBlack, X + 50, Y + 70);
			graphicsObj.DrawString("LAB-PC", myFont, myBrushBlack, X + 50, Y + 90);
			graphicsObj.DrawString("DESK-PC", myFont, myBrushBlack, X + 50, Y + 110);
			graphicsObj.DrawString("SHOP-PC", myFont, myBrushBlack, X + 50, Y + 130);
			graphicsObj.DrawString("DNS-SERVER", myFont, myBrushBlack, X + 50, Y + 150);
			graphicsObj.DrawString("ROUTER", myFont, myBrushBlack, X + 50, Y + 170);

			// Bottom bar: a 24-pixel band from Y+216 to Y+240 across the 320-pixel width; the
			// icons are drawn over it afterwards so they stay visible.
			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);

			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle1);
			graphicsObj.DrawImageUnscaledAndClipped(ping_white, ping_whiteRectangle1);
			graphicsObj.DrawImageUnscaledAndClipped(FileOpen, FileOpenRectangle1);
			graphicsObj.DrawImageUnscaledAndClipped(favorite, favoriteRectangle);

			// Dividers at X+80, X+160 and X+240 split the bar into four equal 80-pixel cells, one
			// per soft key.
			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
			graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle4);
			graphicsObj.DrawString("Select", myFont, myBrushDarkBlue, X + 40, Y + 193);
			graphicsObj.DrawString("View", myFont, myBrushDarkBlue, X + 150, Y + 193);
			graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle1);
			graphicsObj.DrawImageUnscaledAndClipped(carriagereturn, carriagereturnRectangle1);
			}

		/// <summary>
		/// Same frame as the discovery screen but with a single Address column starting at X+50 and
		/// only the ping icon plus a white "List" label in the bar.
		/// </summary>
		private void Init_Favorite_List_screen()
			{
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
			graphicsObj.DrawImageUnscaledAndClipped(search_network_black, search_network_blackRectangle);
			graphicsObj.DrawString("IPV4", myFont, myBrushBlack, X + 60, Y + 9);

			graphicsObj.DrawString("Address", myFont, myBrushDarkBlue, X + 150, Y + 40);

			graphicsObj.DrawString("www.google.com", myFont, myBrushBlack, X + 50, Y + 70);
			graphicsObj.DrawString("www.firmware-site.example", myFont, myBrushBlack, X + 50, Y + 90);
			graphicsObj.DrawString("192.168.001.251", myFont, myBrushBlack, X + 50, Y + 110);
			graphicsObj.DrawString("192.168.1.128", myFont, myBrushBlack, X + 50, Y + 130);
			graphicsObj.DrawString("192.168.001.002", myFont, myBrushBlack, X + 50, Y + 150);
			graphicsObj.DrawString("192.168.001.003", myFont, myBrushBlack, X + 50, Y + 170);

			// The bar must be filled before the white "List" text is drawn, otherwise white text
			// on the white cleared background would be invisible.
			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
			graphicsObj.DrawString("List", myFont, myBrushWhite, X + 265, Y + 220);
			graphicsObj.DrawImageUnscaledAndClipped(ping_white, ping_whiteRectangle1);

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
			graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle4);
			graphicsObj.DrawString("Select", myFont, myBrushDarkBlue, X + 40, Y + 193);
			graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle1);
			}


		/// <summary>
		/// Draws the static Ethernet/PoE frame that Display_link, Display_capability and
		/// Display_Poe later fill in; their text positions depend on the regions laid out here.
		/// </summary>
		private void Init_ntwrk_screen()
			{
			// Rule at Y+134 splits the upper link-capability area (rows Y+40 to Y+110) from the
			// lower connection area starting at Y+140.
			graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
			graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);


			graphicsObj.DrawImageUnscaledAndClipped(NetworkBlack, NetworkBlackRectangle);
			graphicsObj.DrawString("PoE", myFont, myBrushBlack, X + 30, Y + 9);
			// Vertical rule at X+140 from Y+138 down to the bar divides the lower area: link
			// results on the left at X+5, PoE results on the right from X+145.
			graphicsObj.DrawLine(myPen1, X + 140, Y + 138, X + 140, Y + 216);

			// Connected_at and Link_Capability are per-language string arrays indexed by Language,
			// so Language must stay within their bounds.
			graphicsObj.DrawString(Connected_at[Language], myFont, myBrushDarkBlue, X + 5, Y + 140);
			graphicsObj.DrawString(Link_Capability[Language], myFont, myBrushDarkBlue, X + 5, Y + 40);
			graphicsObj.DrawString("PoE", myFont, myBrushDarkBlue, X + 145, Y + 140);

			graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
			graphicsObj.DrawImageUnscaledAndClipped(Search_network_white, Search_network_whiteRectangle1);
			graphicsObj.DrawImageUnscaledAndClipped(checkport, checkportRectangle);
			graphicsObj.DrawString("PoE", myFont, myBrushWhite, X + 172, Y + 221);
			// A 14-pixel circle with a diagonal stroke through it is drawn with myPen4 next to the
			// PoE label in the bar.
			graphicsObj.DrawEllipse(myPen4, X + 210, Y + 221, 14, 14);
			graphicsObj.DrawLine(myPen4, X + 213, Y + 223, X + 222, Y + 234);


			graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle);

			graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
			graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
			}


		/// <summary>
		/// Writes the negotiated link parameters into the lower-left region, one bit of
		/// Port_Status_link per field. Nothing is drawn unless PORT_STATUS_LINK_GOOD is set, so a
		/// down link leaves that area blank.
		/// </summary>
		private void Display_link(UInt16 Port_Status_link)
			{
			if ((Port_Status_link & PORT_STATUS_LINK_GOOD) != 0)
				{

				// Only one speed bit is consulted: set means 100 Base-TX, clear means 10 Base-T.
				if ((Port_Status_link & PORT_STAT_SPEED_100MBIT) != 0)
					graphicsObj.DrawString("100 Base-TX", myFont, myBrushBlack, X + 5, Y + 170);
				else
					graphicsObj.DrawString("10 Base-T", myFont, myBrushBlack, X + 5, Y + 170);

				// A set PORT_MDIX_STATUS bit is shown as "MDI" and a clear bit as "MDI-X".
				if ((Port_Status_link & PORT_MDIX_STATUS) != 0)
					graphicsObj.DrawString("MDI", myFont, myBrushBlack, X + 5, Y + 190);
				else
					graphicsObj.DrawString("MDI-X", myFont, myBrushBlack, X + 5, Y + 190);

				if ((Port_Status_link & PORT_STAT_FULL_DUPLEX) != 0)
					graphicsObj.DrawString("FDX", myFont, myBrushBlack, X + 60, Y + 190);
				else
					graphicsObj.DrawString("HDX", myFont, myBrushBlack, X + 60, Y + 190);

				// Polarity has no "normal" label; "Rev" appears only when the bit is set.
				if ((Port_Status_link & PORT_REVERSED_POLARITY) != 0)
					graphicsObj.DrawString("Rev", myFont, myBrushBlack, X + 100, Y + 190);
				}
			}

        /// <summary>
        /// Lists the link partner's advertised modes in the upper region. The 10 and 100 Mbit rows
        /// are drawn only after auto-negotiation completes; the gigabit and pause lines are tested
        /// independently of that.
        /// </summary>
        private void Display_capability(UInt16 Port_Status_capability)
			{
			if ((Port_Status_capability & PORT_AUTO_NEG_COMPLETE) != 0)
				{
				// Each speed row combines its half-duplex and full-duplex bits: both set gives
				// "Full / Half", only one gives that mode, neither draws nothing. For example,
				// with PORT_REMOTE_10BT set and PORT_REMOTE_10BT_FD clear, the second branch
				// prints "10Base-T Half Duplex".
				if (((Port_Status_capability & PORT_REMOTE_10BT_FD) != 0) &&
				    ((Port_Status_capability & PORT_REMOTE_10BT) != 0))
					graphicsObj.DrawString("  10Base-T     Full / Half Duplex", myFont, myBrushBlack,
					                       X + 15, Y + 70);					
				else if (((Port_Status_capability & PORT_REMOTE_10BT_FD) == 0) &&
				         ((Port_Status_capability & PORT_REMOTE_10BT) != 0))
					graphicsObj.DrawString("  10Base-T     Half Duplex", myFont, myBrushBlack, X + 15, Y + 70);					
				else if (((Port_Status_capability & PORT_REMOTE_10BT_FD) != 0) &&
				         ((Port_Status_capability & PORT_REMOTE_10BT) == 0))
					graphicsObj.DrawString("  10Base-T     Full Duplex", myFont, myBrushBlack, X + 15, Y + 70);					

				if (((Port_Status_capability & PORT_REMOTE_100BTX_FD) != 0) &&
				    ((Port_Status_capability & PORT_REMOTE_100BTX) != 0))
					graphicsObj.DrawString("100Base-TX   Full / Half Duplex", myFont, myBrushBlack,
					                       X + 15, Y + 90);					
				else if (((Port_Status_capability & PORT_REMOTE_100BTX_FD) == 0) &&
				         ((Port_Status_capability & PORT_REMOTE_100BTX) != 0))
					graphicsObj.DrawString("100Base-TX   Half Duplex", myFont, myBrushBlack, X + 15, Y + 90);					
				else if (((Port_Status_capability & PORT_REMOTE_100BTX_FD) != 0) &&
				         ((Port_Status_capability & PORT_REMOTE_100BTX) == 0))
					graphicsObj.DrawString("100Base-TX   Full Duplex", myFont, myBrushBlack, X + 15, Y + 90);
				}

			// The gigabit line depends on bit 15 of the FastLink_Register field, not on the
			// argument, and is drawn even when auto-negotiation has not completed.
			if ((FastLink_Register & 0x8000) != 0)
				graphicsObj.DrawString("1000Base-T     Full / Half Duplex", myFont, myBrushBlack, X + 5, Y + 110);

			// Flow control is reported only for the symmetric pause bit; Link_Flow_Control is
			// indexed by Language like the other labels.
			if ((Port_Status_capability & PORT_REMOTE_SYM_PAUSE) != 0) graphicsObj.DrawString(Link_Flow_Control[Language], myFont, myBrushBlack, X + 160, Y + 40);
			}

		/// <summary>
		/// Fills the lower-right PoE region with the two measured voltages, the pair set and the
		/// power class. When PoE_mode is 2 the whole region is left empty. Enet_volts_Amps is
		/// accepted but not drawn here.
		/// </summary>
		private void Display_Poe(Double Enet_volts_min, Double Enet_volts_high, Double Enet_volts_Amps, Byte PoE_mode, Boolean PoE_Plus)
			{
			if (PoE_mode != 2)
				{
				// Values are formatted to one decimal with trailing spaces. The colour test uses
				// the raw value, so 47.96 prints as "48.0 V" yet is drawn red because it is below
				// 48.
				DisplayString1 = string.Format("{0:f1} V    ", Enet_volts_min);
				if (Enet_volts_min >= 48)
					graphicsObj.DrawString(DisplayString1, myFont, myBrushDarkGreen, X + 150, Y + 170);
				else
					graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 150, Y + 170);

				// Mode 1 is labelled A and mode 0 B; any other value except 2 still shows voltages
				// but no letter.
				if (PoE_mode == 1) graphicsObj.DrawString("A", myFont, myBrushBlack, X + 195, Y + 140);
				else if (PoE_mode == 0) graphicsObj.DrawString("B", myFont, myBrushBlack, X + 195, Y + 140);


				// PoE_Plus selects both the power limit text (25.5 W versus 12.95 W) and the "+"
				// marker drawn just left of it at X+180.
				if (PoE_Plus)
					{
					graphicsObj.DrawString("25.5W Max ", myFont, myBrushBlack, X + 215, Y + 140);
					graphicsObj.DrawString("+", myFont, myBrushBlack, X + 180, Y + 140);
					}
				else
					{
					graphicsObj.DrawString("12.95W Max ", myFont, myBrushBlack, X + 215, Y + 140);
					graphicsObj.DrawString(" ", myFont, myBrushBlack, X + 180, Y + 140);
					}

				DisplayString1 = string.Format("{0:f1} V    ", Enet_volts_high);
				if (Enet_volts_high >= 48)
					graphicsObj.DrawString(DisplayString1, myFont, myBrushDarkGreen, X + 150, Y + 190);
				else
					graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 150, Y + 190);

				// The Min/Max labels sit beside the matching voltage rows (Y+170 for the minimum,
				// Y+190 for the maximum) and reuse DisplayString1 as scratch.
				DisplayString1 = string.Format("Min {0}", load[Language]);
				graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 215, Y + 170);
				DisplayString1 = string.Format("Max {0}", load[Language]);
				graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 215, Y + 190);
				}
			}

		/// <summary>
		/// Labels the connector pins across the top row. Voice mode shows six pins, data mode eight
		/// plus "S". Pair_order regroups the labels so the two pins of each pair sit side by side.
		/// </summary>
		private void Display_top_conductors()
			{
			//show the connector conductors 1-6 top numbers

			if (Voice_mode)
				{
				// Paired voice order 1-6, 2-5, 3-4 nests the pairs from the outside in; the uneven
				// x steps (15, 20, 14, 19, 17) keep each pair visually grouped.
				if (Pair_order)
					{
					graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
					graphicsObj.DrawString("6", myFont, myBrushBlack, X + 55, Y + 40);
					graphicsObj.DrawString("2", myFont, myBrushBlack, X + 75, Y + 40);
					graphicsObj.DrawString("5", myFont, myBrushBlack, X + 89, Y + 40);
					graphicsObj.DrawString("3", myFont, myBrushBlack, X + 108, Y + 40);
					graphicsObj.DrawString("4", myFont, myBrushBlack, X + 125, Y + 40);
					}
				else
					{
					graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
					graphicsObj.DrawString("2", myFont, myBrushBlack, X + 55, Y + 40);
					graphicsObj.DrawString("3", myFont, myBrushBlack, X + 70, Y + 40);
					graphicsObj.DrawString("4", myFont, myBrushBlack, X + 85, Y + 40);
					graphicsObj.DrawString("5", myFont, myBrushBlack, X + 100, Y + 40);
					graphicsObj.DrawString("6", myFont, myBrushBlack, X + 115, Y + 40);
					}
				}
			else
				{
				// Paired data order 1-2, 3-6, 4-5, 7-8 groups the pins as pairs; the shield "S"
				// shifts right to X+180 to follow the wider spacing.
				if (Pair_order)
					{
					graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
					graphicsObj.DrawString("2", myFont, myBrushBlack, X + 55, Y + 40);
					graphicsObj.DrawString("3", myFont, myBrushBlack, X + 75, Y + 40);
					graphicsObj.DrawString("6", myFont, myBrushBlack, X + 89, Y + 40);
					graphicsObj.DrawString("4", myFont, myBrushBlack, X + 108, Y + 40);
					graphicsObj.DrawString("5", myFont, myBrushBlack, X + 125, Y + 40);
					graphicsObj.DrawString("7", myFont, myBrushBlack, X + 145, Y + 40);
					graphicsObj.DrawString("8", myFont, myBrushBlack, X + 160, Y + 40);

					graphicsObj.DrawString("S", myFont, myBrushBlack, X + 180, Y + 40);
					}
				else
					{
					graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
					graphicsObj.DrawString("2", myFont, myBrushBlack, X + 55, Y + 40);
					graphicsObj.DrawString("3", myFont, myBrushBlack, X + 70, Y + 40);
					graphicsObj.DrawString("4", myFont, myBrushBlack, X + 85, Y + 40);
					graphicsObj.DrawString("5", myFont, myBrushBlack, X + 100, Y + 40);
					graphicsObj.DrawString("6", myFont, myBrushBlack, X + 115, Y + 40);
					graphicsObj.DrawString("7", myFont, myBrushBlack, X + 130, Y + 40);
					graphicsObj.DrawString("8", myFont, myBrushBlack, X + 145, Y + 40);

					graphicsObj.DrawString("S", myFont, myBrushBlack, X + 160, Y + 40);
					}
				}
			}

		/// <summary>
		/// Sets myPenMulti to a 4-pixel round-capped pen in the wire's pair colour. It returns 1
		/// for the striped (white-banded) conductor of the pair and 0 for the solid one. Callers
		/// must draw with myPenMulti after this call, since the pen is shared state.
		/// </summary>
		private byte Select_color(byte wire)
			{
			byte color;

			color = 0;

			// The voice switch is keyed on wire - 1, so wire 2 hits case 1 (green, striped), wire
			// 6 hits case 5 (orange, solid) and wire 7 hits case 6 (green, solid). Wire 1 matches
			// no case: myPenMulti is not reassigned and 0 is returned.
			if (Voice_mode)
				{
				switch (wire - 1)
					{
					case 1:
						myPenMulti = new Pen(Color.DarkGreen, 4);
						color = 1;
						break;     //g/w
					case 2:
						myPenMulti = new Pen(Color.Orange, 4);
						color = 1;
						break;       //o/w
					case 3:
						myPenMulti = new Pen(Color.Blue, 4);
						color = 0;
						break;       //b/w
					case 4:
						myPenMulti = new Pen(Color.Blue, 4);
						color = 1;
						break;       //w/b
					case 5:
						myPenMulti = new Pen(Color.Orange, 4);
						color = 0;
						break;     //o
					case 6:
						myPenMulti = new Pen(Color.DarkGreen, 4);
						color = 0;
						break;     //g
					}
				}
			else
				{
				// Wire_Type swaps orange and green on wires 1, 2, 3 and 6, the two pairs that
				// differ between wiring standards. Wires 4-5 stay blue and 7-8 stay brown either
				// way.
				switch (wire)
					{
					case 1:
						if (Wire_Type)
							myPenMulti = new Pen(Color.Orange, 4);
						else
							myPenMulti = new Pen(Color.DarkGreen, 4);
						color = 1;
						break;     //g/w or o/w
					case 2:
						if (Wire_Type)
							myPenMulti = new Pen(Color.Orange, 4);
						else
							myPenMulti = new Pen(Color.DarkGreen, 4);
						color = 0;
						break;       //o or g
					case 3:
						if (Wire_Type)
							myPenMulti = new Pen(Color.DarkGreen, 4);
						else
							myPenMulti = new Pen(Color.Orange, 4);
						color = 1;
						break;       //g/w or o/w
					case 4:
						myPenMulti = new Pen(Color.Blue, 4);
						color = 0;
						break;       //b
					case 5:
						myPenMulti = new Pen(Color.Blue, 4);
						color = 1;
						break;       //b/w
					case 6:
						if (Wire_Type)
							myPenMulti = new Pen(Color.DarkGreen, 4);
						else
							myPenMulti = new Pen(Color.Orange, 4);
						color = 0;
						break;       //g or o
					case 7:
						myPenMulti = new Pen(Color.Brown, 4);
						color = 1;
						break;       //w/br
					case 8:
						myPenMulti = new Pen(Color.Brown, 4);
						color = 0;
						break;       //br
					}
				}
			// Caps are applied after the switch so every pen created above, in either mode, gets
			// rounded ends.
			myPenMulti.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			myPenMulti.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			return (color);
			}

		/// <summary>
		/// Whites out the full myRectangle area and redraws the battery icon. Every screen drawn in
		/// this file relies on this call coming first, because none of the Init_* or Display_*
		/// methods erase.
		/// </summary>
		private void Clear_Screen()
			{
			graphicsObj.FillRectangle(myBrushWhite, myRectangle);
			graphicsObj.DrawImageUnscaledAndClipped (BatteryLevel1, BatteryLevel1Rectangle);
			}

		/// <summary>
		/// Clears only MidRectangle, leaving the header and soft-key bar intact.
		/// </summary>
		private void clear_middle_screen()
			{
			graphicsObj.FillRectangle(myBrushWhite, MidRectangle);
			}

		//MainForm Paint display areas

		void MainForm_Paint(object sender, PaintEventArgs e)
			{
			// Painting is suppressed entirely while Paint_enable is false; Paint_image below
			// performs the same rendering without this gate.
			if (Paint_enable)
				{
				Clear_Screen();



				// Data_modes zero means no test result, so only the home screen is drawn.
				// Otherwise the low three bits pick the screen, bit 4 (16) marks a failed test and
				// bit 8 (256) requests the split-pair view. For example, 0x112 gives cable screen
				// 2, failed result and split display.
				if (Data_modes == 0)
					{
					Init_home_screen();
					}
				else
					{
					// Wire positions are prepared before any screen branch; a nonzero Data_modes
					// whose low bits are 0 or 4-7 gets this call and then nothing else.
					Setup_wire_positions();


					if ((Data_modes & 7) == 1)  //test coax
						{
						Init_coax_screen();

						//time to display length
						if (meters)
							{
							// Lengths are held in feet; the metre view multiplies by 0.3048, so
							// 100 ft prints as "30.5 m".
							DisplayString1 = string.Format("{1} = {0:f1} m", pair1_length*0.3048, Length[Language]);
							}
                        else
						DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);
						
						graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);

						// A zero coax length skips the pass/fail verdict, so no Good/Bad indicator
						// appears until a length has been measured.
						if (pair1_length != 0)
							{
							if ((Data_modes & 16) != 0)
								{
								Display_Bad();
								}
							else
								{
								Display_Good();
								}
							}

						Display_id(ID_found);
						display_coax_short();
						}
					else if ((Data_modes & 7) == 2)
						{
						// Voice mode selects the six-wire frame, which also suppresses the fourth
						// pair length further down.
						if (Voice_mode)
							Init_Voice_screen();
						else
							Init_cable_screen();


						//check for shorts
						if (vshort)
							{
							// A short replaces the whole result view with the warning; lengths,
							// wiring and the verdict are not drawn.
							Display_Warning();
							}
						else
							{
							Display_id(ID_found);


							//time to display length
							if (meters)
								{
								DisplayString1 = string.Format("{1} = {0:f1} m", pair1_length*0.3048, Length[Language]);
								}
                            else
							DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);
							
							graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);


							// Pair 2 shows dashes when ID_found is 1 but no remote has answered;
							// pairs 1 and 3 are still shown.
							if ((!remote_found) && (ID_found == 1))
								DisplayString1 = string.Format("{0} = -------", Length[Language]);
							else
								{
								if (meters)
									{
									DisplayString1 = string.Format("{1} = {0:f1} m", pair2_length*0.3048, Length[Language]);
									}
                                else
								DisplayString1 = string.Format("{1} = {0:f1} {2}", pair2_length, Length[Language], ft[Language]);
							
                        		}
				
							graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 156);

							if (meters)
								{
								DisplayString1 = string.Format("{1} = {0:f1} m", pair3_length*0.3048, Length[Language]);
								}
                            else
							DisplayString1 = string.Format("{1} = {0:f1} {2}", pair3_length, Length[Language], ft[Language]);
							
							graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 176);

							// The fourth pair exists only on eight-wire data cable, so its row at
							// Y+196 is skipped in voice mode.
							if (!Voice_mode)
								{
								if (meters)
									{
									DisplayString1 = string.Format("{1} = {0:f1} m", pair4_length*0.3048, Length[Language]);
									}
                                else
								DisplayString1 = string.Format("{1} = {0:f1} {2}", pair4_length, Length[Language], ft[Language]);
						
								graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 196);
								}

							//display the split pairs
							if ((Data_modes & (1 << 8)) != 0)
								{
								display_splits();
								//if dont have the remote display only the non shorted pairs
								if (!remote_found) display_split_wires();
								}

							//display wires when any of the selections are shown, including if remote was not found yet
							if (((Data_modes & (1 << 8)) == 0) || (remote_found))
								{
								// Conductor labels and wiring are drawn when the split view is
								// off, or when it is on and the remote was found. Without a
								// remote, wires and shorts appear only when ID_found is 0;
								// otherwise the ID_No_Remote message takes their place.
								Display_bottom_conductors();
								if (remote_found || (ID_found == 0))
									{
									display_wires();
									display_shorts();
									}
								else if (ID_found != 0)
									graphicsObj.DrawString(ID_No_Remote[Language], myFont, myBrushBlack, X + 10, Y + 40);
								}

							//display wiring diag if remote found or was skipped 
							if (remote_found || (ID_found == 0))
								{
								// The verdict follows the same condition as the wiring map, so no
								// Good/Bad is shown while waiting for a remote.
								if ((Data_modes & 0x10) != 0)
									Display_Bad();
								else
									Display_Good();
								}
							}
						}
					else if ((Data_modes & 7) == 3)  //ethernet
						{
						// The Ethernet screen draws its frame first, then overlays link,
						// capability and PoE values taken from the current port-status fields.
						Init_ntwrk_screen();

						Display_link(Port_Status_link);
						Display_capability(Port_Status_capability);
						Display_Poe(Enet_volts_min, Enet_volts_high, Enet_volts_Amps, PoE_mode, PoE_Plus);
						}
					}
				}
			}

		/// <summary>
		/// Repeats MainForm_Paint's rendering path without the Paint_enable check, so it draws
		/// whenever it is called; any change to one screen's layout has to be made in both methods.
		/// </summary>
		private void Paint_image()
			{
			Clear_Screen();

			if (Data_modes == 0)
				{
				Init_home_screen();
				}
			else
				{
				Setup_wire_positions();


				if ((Data_modes & 7) == 1)  //test coax
					{
					Init_coax_screen();

					//time to display length
					if (meters)
						{
						DisplayString1 = string.Format("{1} = {0:f1} m", pair1_length*0.3048, Length[Language]);
						}
                    else
					DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);
						
					graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);

					if (pair1_length != 0)
						{
						if ((Data_modes & 16) != 0)
							{
							Display_Bad();
							}
						else
							{
							Display_Good();
							}
						}

					Display_id(ID_found);
					display_coax_short();
					}
				else if ((Data_modes & 7) == 2)
					{
					if (Voice_mode)
						Init_Voice_screen();
					else
						Init_cable_screen();


					//check for shorts
					if (vshort)
						{
						Display_Warning();
						}
					else
						{
						Display_id(ID_found);

						//time to display length
						if (meters)
							{
							DisplayString1 = string.Format("{1} = {0:f1} m", pair1_length*0.3048, Length[Language]);
							}
                        else
						DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);
							
						graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);


						// As in the paint handler, the pair 2 length is replaced by dashes when
						// ID_found is 1 and no remote is present.
						if ((!remote_found) && (ID_found == 1))
							DisplayString1 = string.Format("{0} = -------", Length[Language]);
						else
							{
							if (meters)
								{
								DisplayString1 = string.Format("{1} = {0:f1} m", pair2_length*0.3048, Length[Language]);
								}
                            else
							DisplayString1 = string.Format("{1} = {0:f1} {2}", pair2_length, Length[Language], ft[Language]);
							
                    		}
							
						graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 156);

						if (meters)
							{
							DisplayString1 = string.Format("{1} = {0:f1} m", pair3_length*0.3048, Length[Language]);
							}
                        else
						DisplayString1 = string.Format("{1} = {0:f1} {2}", pair3_length, Length[Language], ft[Language]);
							
						graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 176);

						if (!Voice_mode)
							{
							if (meters)
								{
								DisplayString1 = string.Format("{1} = {0:f1} m", pair4_length*0.3048, Length[Language]);
								}
                            else
							DisplayString1 = string.Format("{1} = {0:f1} {2}", pair4_length, Length[Language], ft[Language]);
						
							graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 196);
							}

						//display the split pairs
						if ((Data_modes & (1 << 8)) != 0)
							{
							display_splits();
							//if dont have the remote display only the non shorted pairs
							if (!remote_found) display_split_wires();
							}

						//display wires when any of the selections are shown, including if remote was not found yet
						if (((Data_modes & (1 << 8)) == 0) || (remote_found))
							{
							Display_bottom_conductors();
							if (remote_found || (ID_found == 0))
								{
								display_wires();
								display_shorts();
								}
							else if (ID_found != 0)
								graphicsObj.DrawString(ID_No_Remote[Language], myFont, myBrushBlack, X + 10, Y + 40);
							}

						//display wiring diag if remote found or was skipped 
						if (remote_found || (ID_found == 0))
							{
							if ((Data_modes & 0x10) != 0)
								Display_Bad();
							else
								Display_Good();
							}
						}
					}
				else if ((Data_modes & 7) == 3)  //ethernet
					{
					Init_ntwrk_screen();

					Display_link(Port_Status_link);
					Display_capability(Port_Status_capability);
					Display_Poe(Enet_volts_min, Enet_volts_high, Enet_volts_Amps, PoE_mode, PoE_Plus);
					}
				}
			}



		/// <summary>
		/// Selecting a saved test reloads the directory, restores that entry's data into the shared
		/// fields, then calls Refresh so MainForm_Paint redraws from the restored Data_modes.
		/// </summary>
		void FileSelectValue_SelectedIndexChanged(object sender, EventArgs e)
			{
			Get_File_Directory();
			// The list index is narrowed to byte, so restore_file_data receives the position as a
			// byte value.
			restore_file_data((byte) FileSelectValue.SelectedIndex);
			Refresh();
			}

		/// <summary>
		/// Deletes every selected entry, with the buttons disabled for the duration. The list is
		/// redrawn and the screen reset to home only when the list still reports items after the
		/// deletions.
		/// </summary>
		void Delete_Test_Click_1(object sender, EventArgs e)
			{
			disableButtons();
			Get_File_Directory();
			// Selection is read per index before anything is redisplayed; each selected position
			// is passed to delete_file as a byte.
			for (int n = 0; n < FileSelectValue.Items.Count; n++)
				{
				if (FileSelectValue.GetSelected(n))
					delete_file((byte) n);
				}
			// Display_files, the Data_modes reset and Refresh run only inside this check, so with
			// an empty list the previous test screen remains shown.
			if (FileSelectValue.Items.Count != 0)
				{
				Display_files();
				Data_modes = 0;
				TestName.Text = "";
				if (FileSelectValue.Items.Count != 0)
					FileSelectValue.SelectedIndex = 0;
				Refresh();
				}
			enableButtons();
			}

		/// <summary>
		/// Removes all saved tests, then forces the home screen by zeroing Data_modes before
		/// Refresh repaints.
		/// </summary>
		void Delete_All_Tests_Click(object sender, EventArgs e)
			{
			disableButtons();
			// Buttons stay disabled from before this call until enableButtons, so no other handler
			// can act on the files while they are deleted and the list redisplayed.
			delete_all_files();
			Display_files();
			Data_modes = 0;
			TestName.Text = "";
			Refresh();
			enableButtons();
			}
		}
	}
