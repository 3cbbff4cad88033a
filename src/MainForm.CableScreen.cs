/*
 * Paints the tester's screens onto the shared graphicsObj surface: setup pages 4/5 and 5/5, the
 * tone, link-blink and cable screens, and the split-pair overlays for the cable view. Every
 * coordinate is an offset from the X, Y origin on a 320-pixel-wide layout, with a header rule at
 * Y+37 and a 24-pixel soft-key bar from Y+216. The Init methods only draw; none clears the surface
 * or reads input, so earlier content stays beneath. display_split_wires, display_splits and
 * Display_bottom_conductors draw at Y+38 to Y+110 and beside the pair rows at Y+136 to Y+196 that
 * Init_cable_screen labels, using the Language-indexed caption arrays and the Split_wire, x_val,
 * Rposx and Bposx fields.
 */
using System.Windows.Forms;

namespace NetProwler
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Draws setup page 4 of 5 with four favourite ping entries. Each entry is a label at X+130
        /// with its address at X+10, twenty pixels lower, and the entries repeat every 40 pixels
        /// from Y+50, so entry 4 has its label at Y+170 and its address at Y+190.
        /// </summary>
        private void Init_setup_screen3()
        {

            // The background bitmap goes first because GDI+ paints in call order, and it would
            // cover anything drawn before it.
            graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);
            // Page indicator in the header, above the rule at Y+37.
            graphicsObj.DrawString("4/5", myFont, myBrushBlack, (X + 25), (Y + 9));
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            // Soft-key bar: a 320-by-24 fill at Y+216. It must come before the white captions and
            // icons, or it would cover them.
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("defaults", myFont, myBrushWhite, (X + 10), (Y + 219));
            // The save and file-open icons are placed by rectangle fields rather than by X and Y
            // offsets, so they follow the screen origin only if those rectangles were built from
            // it.
            graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle1);
            graphicsObj.DrawString("calibrate", myFont, myBrushWhite, (X + 173), (Y + 219));
            graphicsObj.DrawImageUnscaledAndClipped(FileOpen, FileOpenRectangle);
            // Dividers at X+80, X+160 and X+240 split the bar into four 80-pixel keys. The
            // captions at X+10 and X+173 fall in the first and third keys.
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
            graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);
            // Labels and addresses are literal text. Nothing in this method reads stored
            // favourites, so the page always shows these same four entries.
            graphicsObj.DrawString("Favorite ping 1", myFont, myBrushBlack, (X + 130), (Y + 50));
            graphicsObj.DrawString("Favorite ping 2", myFont, myBrushBlack, (X + 130), (Y + 90));
            graphicsObj.DrawString("Favorite ping 3", myFont, myBrushBlack, (X + 130), (Y + 130));
            graphicsObj.DrawString("Favorite ping 4", myFont, myBrushBlack, (X + 130), (Y + 170));
            // The addresses are fixed display strings. The numeric ones are written with
            // three-digit octets.
            graphicsObj.DrawString("www.google.com", myFont, myBrushBlack, (X + 10), (Y + 70));
            graphicsObj.DrawString("www.vendor-portal.example", myFont, myBrushBlack, (X + 10), (Y + 110));
            graphicsObj.DrawString("192.168.001.001", myFont, myBrushBlack, (X + 10), (Y + 150));
            graphicsObj.DrawString("192.168.001.254", myFont, myBrushBlack, (X + 10), (Y + 190));

        }

        /// <summary>
        /// Draws setup page 5 of 5 with the same frame and soft keys as Init_setup_screen3, but
        /// fills only the first two favourite slots (Y+50/70 and Y+90/110). The lower two slots
        /// show whatever the background bitmap has there.
        /// </summary>
        private void Init_setup_screen4()
        {

            graphicsObj.DrawImageUnscaledAndClipped(SetupBlack, SetupBlackRectangle);
            graphicsObj.DrawString("5/5", myFont, myBrushBlack, (X + 25), (Y + 9));
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("defaults", myFont, myBrushWhite, (X + 10), (Y + 219));
            graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle1);
            graphicsObj.DrawString("calibrate", myFont, myBrushWhite, (X + 173), (Y + 219));
            graphicsObj.DrawImageUnscaledAndClipped(FileOpen, FileOpenRectangle);
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
            graphicsObj.DrawImageUnscaledAndClipped(BlueRightArrow, BlueRightArrowRectangle);
            graphicsObj.DrawString("Favorite ping 5", myFont, myBrushBlack, (X + 130), (Y + 50));
            graphicsObj.DrawString("Favorite ping 6", myFont, myBrushBlack, (X + 130), (Y + 90));
            graphicsObj.DrawString("192.168.001.002", myFont, myBrushBlack, (X + 10), (Y + 70));
            graphicsObj.DrawString("192.168.001.003", myFont, myBrushBlack, (X + 10), (Y + 110));

        }

        /// <summary>
        /// Draws the tone screen: header bitmaps, arrow hints, a "Tone 1" caption, a row of eight
        /// conductor stubs with pin numbers, an audio-wave image, and a soft-key bar of icons plus
        /// a PoE text key.
        /// </summary>
        private void Init_tone_screen()
        {

            graphicsObj.DrawImageUnscaledAndClipped(ToneBlack, ToneBlackRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);

            // The wiring caption here is always T568B. Unlike Init_cable_screen, this method does
            // not read Wire_Type.
            graphicsObj.DrawString("T568B", myFont, myBrushBlack, (X + 60), (Y + 9));
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(BlueLeftRightArrows, BlueLeftRightArrowsRectangle2);
            graphicsObj.DrawString("Tone 1", myFont, myBrushBlack, (X + 40), (Y + 50));
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);

            // DrawImageUnscaled places each key icon by its top-left corner, four pixels below the
            // bar top. The Link icon at X+84 and the PoE text at X+115 share the second key, Coax
            // sits in the third, and the fourth key is left blank.
            graphicsObj.DrawImageUnscaled(CableTestWhite, X + 10, Y + 220);
            graphicsObj.DrawImageUnscaled(Link, X + 84, Y + 220);
            graphicsObj.DrawImageUnscaled(CoaxWhite, X + 183, Y + 220);
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, (X + 115), (Y + 219));

            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
            // The pin labels are 30 pixels apart but not in numeric order. Left to right they read
            // 1, 2, 3, 6, 4, 5, 7, 8, because 6 sits at X+167 and 4 at X+197. Each label starts 13
            // pixels left of its stub, so pin 6 at X+167 belongs to the stub at X+180.
            graphicsObj.DrawString("1", myFont1, myBrushBlack, (X + 77), (Y + 170));
            graphicsObj.DrawString("2", myFont1, myBrushBlack, (X + 107), (Y + 170));
            graphicsObj.DrawString("3", myFont1, myBrushBlack, (X + 137), (Y + 170));
            graphicsObj.DrawString("4", myFont1, myBrushBlack, (X + 197), (Y + 170));
            graphicsObj.DrawString("5", myFont1, myBrushBlack, (X + 227), (Y + 170));
            graphicsObj.DrawString("6", myFont1, myBrushBlack, (X + 167), (Y + 170));
            graphicsObj.DrawString("7", myFont1, myBrushBlack, (X + 257), (Y + 170));
            graphicsObj.DrawString("8", myFont1, myBrushBlack, (X + 287), (Y + 170));

            // A striped conductor is the coloured line followed by a white line over the same
            // segment. Later calls paint over earlier ones, so swapping the two changes what
            // shows. Read with the labels, the columns give pin 1 white/orange, 2 orange, 3
            // white/green, 4 blue, 5 white/blue, 6 green, 7 white/brown and 8 brown, matching the
            // T568B caption.
            graphicsObj.DrawLine(myPenOrange, X + 90, Y + 140, X + 90, Y + 170);
            graphicsObj.DrawLine(myPenWhite, X + 90, Y + 140, X + 90, Y + 170);
            graphicsObj.DrawLine(myPenOrange, X + 120, Y + 140, X + 120, Y + 170);
            graphicsObj.DrawLine(myPenDarkGreen, X + 150, Y + 140, X + 150, Y + 170);
            graphicsObj.DrawLine(myPenWhite, X + 150, Y + 140, X + 150, Y + 170);
            graphicsObj.DrawLine(myPenDarkGreen, X + 180, Y + 140, X + 180, Y + 170);
            graphicsObj.DrawLine(myPenDarkBlue, X + 210, Y + 140, X + 210, Y + 170);
            graphicsObj.DrawLine(myPenDarkBlue, X + 240, Y + 140, X + 240, Y + 170);
            graphicsObj.DrawLine(myPenWhite, X + 240, Y + 140, X + 240, Y + 170);
            graphicsObj.DrawLine(myPenBrown, X + 270, Y + 140, X + 270, Y + 170);
            graphicsObj.DrawLine(myPenWhite, X + 270, Y + 140, X + 270, Y + 170);
            graphicsObj.DrawLine(myPenBrown, X + 300, Y + 140, X + 300, Y + 170);
            // Drawn last, so the wave image sits on top of anything it overlaps.
            graphicsObj.DrawImageUnscaledAndClipped(AudioWave, AudioWaveRectangle);

        }

        /// <summary>
        /// Draws the link-blink screen: the blink bitmap, the header rule, an arrow hint, a fixed
        /// frequency readout, an LED image, and a soft-key bar where only the first two keys carry
        /// labels.
        /// </summary>
        private void Init_blink_screen()
        {

            graphicsObj.DrawImageUnscaledAndClipped(LinkBlink, LinkBlinkRectangle);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle3);
            // The frequency text is a literal "1.0 Hz". It is not formatted from any field, so
            // changing the blink rate elsewhere does not change this readout.
            graphicsObj.DrawString("Frequency: 1.0 Hz", myFont, myBrushBlack, (X + 160), (Y + 190));
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);

            // Only the first key (cable-test icon) and second key (Link icon plus PoE text) are
            // filled. The third and fourth keys stay empty apart from the dividers.
            graphicsObj.DrawImageUnscaled(CableTestWhite, X + 10, Y + 220);
            graphicsObj.DrawImageUnscaled(Link, X + 84, Y + 220);
            graphicsObj.DrawString("PoE", myFont, myBrushWhite, (X + 115), (Y + 219));

            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
            // The LED bitmap comes after the bar, so if its rectangle overlaps the bar it appears
            // on top.
            graphicsObj.DrawImageUnscaledAndClipped(LinkLED, LinkLEDRectangle);

        }

        /// <summary>
        /// Draws the base cable-test screen: connector bitmap, two horizontal rules, the
        /// wiring-standard caption, the four translated pair labels in their wire colours, the VOP
        /// readout, an arrow hint and a soft-key bar of four icons.
        /// </summary>
        private void Init_cable_screen()
        {

            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle);

            // The rule at Y+134 sits just above the pair rows, which start at Y+136 and step 20
            // pixels to Y+196. display_splits writes its red marks at X+260 on those same rows.
            graphicsObj.DrawLine(myPen1, X, Y + 134, X + 320, Y + 134);
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);

            // Wire_Type true selects T568B and false selects T568A. It is tested twice, once for
            // the caption and once for the pair colours.
            if (Wire_Type)
                graphicsObj.DrawString("T568B", myFont, myBrushBlack, (X + 30), (Y + 9));
            else
                graphicsObj.DrawString("T568A", myFont, myBrushBlack, (X + 30), (Y + 9));

            // T568A and T568B differ by swapping the orange and green pairs, so only the colours
            // of the 1-2 and 3-6 labels change: orange then green under T568B, green then orange
            // under T568A.
            if (Wire_Type)
            {
                graphicsObj.DrawString(Pair_1_2[Language], myFont, myBrushOrange, (X + 5), (Y + 136));
                graphicsObj.DrawString(Pair_3_6[Language], myFont, myBrushDarkGreen, (X + 5), (Y + 156));
            }
            else
            {
                graphicsObj.DrawString(Pair_1_2[Language], myFont, myBrushDarkGreen, (X + 5), (Y + 136));
                graphicsObj.DrawString(Pair_3_6[Language], myFont, myBrushOrange, (X + 5), (Y + 156));
            }

            // Pair 4-5 stays blue and pair 7-8 brown under both standards.
            graphicsObj.DrawString(Pair_4_5[Language], myFont, myBrushDarkBlue, (X + 5), (Y + 176));
            graphicsObj.DrawString(Pair_7_8[Language], myFont, myBrushBrown, (X + 5), (Y + 196));

            // RJ45_NVP is held as a fraction and shown as a percentage with one decimal, so 0.695
            // becomes "VOP 69.5 %" with the English caption. The {1:f1} format uses the current
            // culture's decimal separator, which does not follow Language.
            DisplayString1 = string.Format("{0} {1:f1} %", VOP[Language], RJ45_NVP * 100);
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 215), (Y + 111));
            graphicsObj.DrawImageUnscaledAndClipped(BlueUPdownArrows, UPdownArrowsRectangle);
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            // These four icons are also placed by rectangle fields, not by X and Y offsets.
            graphicsObj.DrawImageUnscaledAndClipped(CoaxWhite, CoaxWhiteRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(ToneWhite, ToneWhiteRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(Loopwhite, LoopwhiteRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(SaveYellow, SaveYellowRectangle);

            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);

        }

        /// <summary>
        /// Split_wire is read by conductor index against an expected value, and the expected values
        /// make the two pins of a pair name each other. In data mode, for example, index 0 expects
        /// 2 and index 1 expects 1 for pins 1-2. Voice mode checks three rows and data mode four.
        /// </summary>
        private void display_splits()         //Display the split text in red to show what pairs are split
        {

            if (Voice_mode)
            {
                // A row is marked when either entry of the pair is wrong and either no remote is
                // found or, with a remote, both x_val slots equal their Rposx entries. With a
                // remote found, a mismatch in those slots suppresses the mark even when Split_wire
                // is wrong. Here indices 1 and 6 must hold 7 and 2.
                if (((Split_wire[1] != 7) || (Split_wire[6] != 2)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[1] == Rposx[1]) && (x_val[6] == Rposx[2]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 136));
                }

                // Voice rows two and three test indices 2/5 (expecting 6 and 3) and 3/4 (expecting
                // 5 and 4). These are the same checks data mode uses for its second and third
                // rows.
                if (((Split_wire[2] != 6) || (Split_wire[5] != 3)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[2] == Rposx[3]) && (x_val[5] == Rposx[6]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 156));
                }

                if (((Split_wire[3] != 5) || (Split_wire[4] != 4)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[3] == Rposx[4]) && (x_val[4] == Rposx[5]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 176));
                }
            }
            else
            {
                // Data mode checks pairs 1-2, 3-6, 4-5 and 7-8 on the rows Init_cable_screen
                // labels with those pairs. Index i holds the value for pin i+1, the same mapping
                // split_number_color uses in this mode.
                if (((Split_wire[0] != 2) || (Split_wire[1] != 1)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[0] == Rposx[1]) && (x_val[1] == Rposx[2]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 136));
                }

                if (((Split_wire[2] != 6) || (Split_wire[5] != 3)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[2] == Rposx[3]) && (x_val[5] == Rposx[6]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 156));
                }

                if (((Split_wire[3] != 5) || (Split_wire[4] != 4)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[3] == Rposx[4]) && (x_val[4] == Rposx[5]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 176));
                }

                // Only data mode has a fourth row: pins 7 and 8 must name each other through
                // indices 6 and 7.
                if (((Split_wire[6] != 8) || (Split_wire[7] != 7)) &&
                    ((remote_found == false) ||
                    ((remote_found == true) && (x_val[6] == Rposx[7]) && (x_val[7] == Rposx[8]))))
                {
                    graphicsObj.DrawString(Split[Language], myFont, myBrushRed, (X + 260), (Y + 196));
                }
            }
        }


        /// <summary>
        /// Returns 1 when the Split_wire entry for conductor number wire differs from its expected
        /// value, and 0 otherwise. display_split_wires uses the result to choose red or black for
        /// each number. A wire outside the cases, including 0, leaves rval at 0.
        /// </summary>
        private byte split_number_color(int wire)
        {
            byte rval = 0;

            // Data mode maps wire n to Split_wire[n-1]. For example, wire 3 checks Split_wire[2]
            // against 6, so a 3 on screen turns red when that entry holds anything else.
            if (Voice_mode == false)
            {
                switch (wire)
                {
                    case 1:
                        if (Split_wire[0] != 2)
                        { rval = 1; }
                        break;

                    case 2:
                        if (Split_wire[1] != 1)
                        { rval = 1; }
                        break;

                    case 3:
                        if (Split_wire[2] != 6)
                        { rval = 1; }
                        break;

                    case 4:
                        if (Split_wire[3] != 5)
                        { rval = 1; }
                        break;

                    case 5:
                        if (Split_wire[4] != 4)
                        { rval = 1; }
                        break;

                    case 6:
                        if (Split_wire[5] != 3)
                        { rval = 1; }
                        break;

                    case 7:
                        if (Split_wire[6] != 8)
                        { rval = 1; }
                        break;

                    case 8:
                        if (Split_wire[7] != 7)
                        { rval = 1; }
                        break;
                }
            }
            else
            {
                // Voice mode maps wire n to Split_wire[n] and covers only wires 1 to 6; wires 7
                // and 8 match no case and return 0. For example, wire 1 checks Split_wire[1]
                // against 7, the same test display_splits applies to the first voice row.
                switch (wire)
                {
                    case 1:
                        if (Split_wire[1] != 7)
                        { rval = 1; }
                        break;

                    case 2:
                        if (Split_wire[2] != 6)
                        { rval = 1; }
                        break;

                    case 3:
                        if (Split_wire[3] != 5)
                        { rval = 1; }
                        break;

                    case 4:
                        if (Split_wire[4] != 4)
                        { rval = 1; }
                        break;

                    case 5:
                        if (Split_wire[5] != 3)
                        { rval = 1; }
                        break;

                    case 6:
                        if (Split_wire[6] != 2)
                        { rval = 1; }
                        break;
                }
            }
            return (rval);
        }

        /// <summary>
        /// Draws the header, the conductor numbers held in x_val in red or black, and one line per
        /// slot from its Rposx position at Y+60 to its Bposx position at Y+103. Six slots are read
        /// in voice mode and eight in data mode.
        /// </summary>
        private void display_split_wires()
        {

            // Runs before any drawing because everything below reads x_val, Rposx and Bposx.
            Setup_split_wire_positions();

            // The header always pairs the Pairs_Found and No_Remote captions. This method never
            // checks remote_found.
            DisplayString1 = string.Format("{0}        {1}", Pairs_Found[Language], No_Remote[Language]);
            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 10), (Y + 38));

            byte loop;
            byte count;

            // Voice mode draws each x_val value as it is and passes it unchanged to
            // split_number_color, which maps wire n to Split_wire[n] in that mode.
            if (Voice_mode)
            {
                count = 6;
                // The x offsets 0, 15, 35, 50, 70 and 85 (plus 105 and 120 in data mode) group the
                // numbers in twos. They are the same columns Display_bottom_conductors uses when
                // Pair_order is set.
                DisplayString1 = string.Format("{0}", x_val[0]);
                if (split_number_color(x_val[0]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 0), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 0), (Y + 110));

                DisplayString1 = string.Format("{0}", x_val[1]);
                if (split_number_color(x_val[1]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 15), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 15), (Y + 110));

                DisplayString1 = string.Format("{0}", x_val[2]);
                if (split_number_color(x_val[2]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 35), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 35), (Y + 110));

                DisplayString1 = string.Format("{0}", x_val[3]);
                if (split_number_color(x_val[3]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 50), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 50), (Y + 110));

                DisplayString1 = string.Format("{0}", x_val[4]);
                if (split_number_color(x_val[4]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 70), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 70), (Y + 110));

                DisplayString1 = string.Format("{0}", x_val[5]);
                if (split_number_color(x_val[5]) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 85), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 85), (Y + 110));
            }
            else
            {
                // Data mode adds 1 to each x_val value before showing and checking it. For
                // example, x_val[0] = 1 prints "2", and split_number_color(2) then tests
                // Split_wire[1] against 1.
                count = 8;
                DisplayString1 = string.Format("{0}", (x_val[0] + 1));
                if (split_number_color((x_val[0] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 0), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 0), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[1] + 1));
                if (split_number_color((x_val[1] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 15), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 15), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[2] + 1));
                if (split_number_color((x_val[2] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 35), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 35), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[3] + 1));
                if (split_number_color((x_val[3] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 50), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 50), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[4] + 1));
                if (split_number_color((x_val[4] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 70), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 70), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[5] + 1));
                if (split_number_color((x_val[5] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 85), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 85), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[6] + 1));
                if (split_number_color((x_val[6] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 105), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 105), (Y + 110));

                DisplayString1 = string.Format("{0}", (x_val[7] + 1));
                if (split_number_color((x_val[7] + 1)) == 0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, (X + 120), (Y + 110));
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 120), (Y + 110));
            }

            // count bounds the slots drawn. Rposx and Bposx are read one-based at loop+1, so they
            // need at least count+1 entries, while x_val is read zero-based.
            for (loop = 0; loop < count; loop++)
            {
                // Select_color is given x_val+1 in both modes. A nonzero result draws the striped
                // form of the line.
                if (Select_color((byte)(x_val[loop] + 1)) != 0)
                {
                    // The white line repeats the same segment after the coloured one, so it is
                    // painted on top.
                    graphicsObj.DrawLine(myPenMulti, (X + Rposx[loop + 1]), (Y + 60), (X + Bposx[loop + 1]), (Y + 103));
                    graphicsObj.DrawLine(myPenWhite, (X + Rposx[loop + 1]), (Y + 60), (X + Bposx[loop + 1]), (Y + 103));
                }
                else
                {
                    graphicsObj.DrawLine(myPenMulti, (X + Rposx[loop + 1]), (Y + 60), (X + Bposx[loop + 1]), (Y + 103));
                }
            }

        }

        /// <summary>
        /// Draws the fixed pin numbers along Y+110 without reading x_val or Split_wire.
        /// </summary>
        private void Display_bottom_conductors()
        {
            if (Voice_mode)
            {
                // Voice pair grouping is 1-6, 2-5, 3-4, the same pairs named by the Pair_1_6,
                // Pair_2_5 and Pair_3_4 captions.
                if (Pair_order)
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, (Y + 110));
                    graphicsObj.DrawString("6", myFont, myBrushBlack, (X + 15), (Y + 110));
                    graphicsObj.DrawString("2", myFont, myBrushBlack, (X + 35), (Y + 110));
                    graphicsObj.DrawString("5", myFont, myBrushBlack, (X + 50), (Y + 110));
                    graphicsObj.DrawString("3", myFont, myBrushBlack, (X + 70), (Y + 110));
                    graphicsObj.DrawString("4", myFont, myBrushBlack, (X + 85), (Y + 110));
                }
                else
                {
                    // Numeric order places each label 15 pixels after the previous one, with no
                    // gaps between pairs.
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, (Y + 110));
                    graphicsObj.DrawString("2", myFont, myBrushBlack, (X + 15), (Y + 110));
                    graphicsObj.DrawString("3", myFont, myBrushBlack, (X + 30), (Y + 110));
                    graphicsObj.DrawString("4", myFont, myBrushBlack, (X + 45), (Y + 110));
                    graphicsObj.DrawString("5", myFont, myBrushBlack, (X + 60), (Y + 110));
                    graphicsObj.DrawString("6", myFont, myBrushBlack, (X + 75), (Y + 110));
                }
            }
            else
            {
                // Data pair grouping is 1-2, 3-6, 4-5, 7-8, with a 20-pixel gap before each new
                // pair.
                if (Pair_order)
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, (Y + 110));
                    graphicsObj.DrawString("2", myFont, myBrushBlack, (X + 15), (Y + 110));
                    graphicsObj.DrawString("3", myFont, myBrushBlack, (X + 35), (Y + 110));
                    graphicsObj.DrawString("6", myFont, myBrushBlack, (X + 50), (Y + 110));
                    graphicsObj.DrawString("4", myFont, myBrushBlack, (X + 70), (Y + 110));
                    graphicsObj.DrawString("5", myFont, myBrushBlack, (X + 85), (Y + 110));
                    graphicsObj.DrawString("7", myFont, myBrushBlack, (X + 105), (Y + 110));
                    graphicsObj.DrawString("8", myFont, myBrushBlack, (X + 120), (Y + 110));
                    // The extra S column follows pin 8 at X+140 here. In numeric order it moves to
                    // X+120.
                    graphicsObj.DrawString("S", myFont, myBrushBlack, (X + 140), (Y + 110));
                }
                else
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X, (Y + 110));
                    graphicsObj.DrawString("2", myFont, myBrushBlack, (X + 15), (Y + 110));
                    graphicsObj.DrawString("3", myFont, myBrushBlack, (X + 30), (Y + 110));
                    graphicsObj.DrawString("4", myFont, myBrushBlack, (X + 45), (Y + 110));
                    graphicsObj.DrawString("5", myFont, myBrushBlack, (X + 60), (Y + 110));
                    graphicsObj.DrawString("6", myFont, myBrushBlack, (X + 75), (Y + 110));
                    graphicsObj.DrawString("7", myFont, myBrushBlack, (X + 90), (Y + 110));
                    graphicsObj.DrawString("8", myFont, myBrushBlack, (X + 105), (Y + 110));
                    graphicsObj.DrawString("S", myFont, myBrushBlack, (X + 120), (Y + 110));
                }
            }
        }
    }
}
