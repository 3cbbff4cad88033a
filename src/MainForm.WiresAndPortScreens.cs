/*
 * Draws the cable-test and port-information pages onto the shared graphicsObj surface, with every
 * coordinate offset from the X, Y origin. display_wires draws one line per conductor, from a top
 * point to its bottom slot Bposx, colored by Voice_mode and Wire_Type. display_shorts draws red
 * bars between shorted conductors from Split_wire, plus per-pair labels from pair_short. The Init_
 * methods paint fixed DHCP, CDP, LLDP, IPv4 and IPv6 pages that share a header rule, icons and a
 * four-slot tab bar. Each method only adds to what is already drawn and returns nothing, so the
 * pens, brushes, fonts, images and position arrays must be set before any call.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using CyUSB;
using System.Diagnostics;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Draws each conductor as a line ending at Y+103 at its bottom slot Bposx[1] to Bposx[9].
        /// When its x_val entry is nonzero the top end is at X + x_val, Y+60. A zero entry means
        /// the wire starts at its default top Mposx, Y+70, instead, and gets a small ellipse there.
        /// For example, x_val[0] = 40 outside voice mode gives a line from (X+40, Y+60) to
        /// (X+Bposx[1], Y+103).
        /// </summary>
        private void display_wires()
        {
            // Only x_val[0] to x_val[7] are tested here, not x_val[8]. If all eight are zero, the
            // No_Remote text for the current Language is shown instead of the top conductors, and
            // the wires below all start at their Mposx points.
            if ((x_val[0] != 0) | (x_val[1] != 0) | (x_val[2] != 0) | (x_val[3] != 0) | (x_val[4] != 0) | (x_val[5] != 0) | (x_val[6] != 0) | (x_val[7] != 0))
            {
                Display_top_conductors();
            }
            else
            {
                graphicsObj.DrawString(No_Remote[Language], myFont, myBrushBlack, (X + 10), (Y + 40));
            }
            // Position 1 reads its top point from x_val[1] in voice mode, but from x_val[0]
            // otherwise.
            if (Voice_mode)
            {
                if (x_val[1] != 0)
                {
                    // The white pass is drawn second over the same segment, as on every two-pen
                    // conductor in this method, so the white pen lies on top of the colored one.
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[1], Y + 60, X + Bposx[1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + x_val[1], Y + 60, X + Bposx[1], Y + 103);
                }
                else
                {
                    // The ellipse is 10 wide and 4 high, starting at Mposx-5 and Y+67. It
                    // therefore spans Mposx-5 to Mposx+5 horizontally and Y+67 to Y+71 vertically,
                    // centered on the line's start point at Y+70.
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[1] - 5, Y + 67, 10, 4);
                }
            }
            else
            {
                if (x_val[0] != 0)
                {
                    // Inside this branch Voice_mode is already false, so the color depends on
                    // Wire_Type alone: true gives orange, false gives dark green.
                    if (Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + x_val[0], Y + 60, X + Bposx[1], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + x_val[0], Y + 60, X + Bposx[1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + x_val[0], Y + 60, X + Bposx[1], Y + 103);
                }
                else
                {
                    if (Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    graphicsObj.DrawLine(myPenWhite, X + Mposx[1], Y + 70, X + Bposx[1], Y + 103);
                    if (Wire_Type && !Voice_mode)
                        graphicsObj.FillEllipse(myBrushOrange, X + Mposx[1] - 5, Y + 67, 10, 4);
                    else
                        graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[1] - 5, Y + 67, 10, 4);
                }
            }

            // Position 2 takes its top point from x_val[6] in voice mode and is drawn solid dark
            // green, with no white pass.
            if (Voice_mode)
            {
                if (x_val[6] != 0)
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[6], Y + 60, X + Bposx[2], Y + 103);
                else
                {
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[2], Y + 70, X + Bposx[2], Y + 103);
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[2] - 5, Y + 67, 10, 4);
                }
            }
            else
            {
                // Outside voice mode, position 2 reads x_val[1] and uses the same Wire_Type color
                // choice as position 1, without the white pass.
                if (x_val[1] != 0)
                {
                    if (Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + x_val[1], Y + 60, X + Bposx[2], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + x_val[1], Y + 60, X + Bposx[2], Y + 103);
                }
                else
                {
                    if (Wire_Type && !Voice_mode)
                        graphicsObj.DrawLine(myPenOrange, X + Mposx[2], Y + 70, X + Bposx[2], Y + 103);
                    else
                        graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[2], Y + 70, X + Bposx[2], Y + 103);
                    if (Wire_Type && !Voice_mode)
                        graphicsObj.FillEllipse(myBrushOrange, X + Mposx[2] - 5, Y + 67, 10, 4);
                    else
                        graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[2] - 5, Y + 67, 10, 4);
                }
            }

            // Positions 3 and 6 use the opposite colors to positions 1 and 2. Wire_Type true
            // outside voice mode gives dark green here and orange there, so switching Wire_Type
            // swaps the orange and green pairs between positions 1-2 and 3-6. In voice mode the
            // condition is false, so these positions are orange.
            if (x_val[2] != 0)
            {
                if (Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[2], Y + 60, X + Bposx[3], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + x_val[2], Y + 60, X + Bposx[3], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + x_val[2], Y + 60, X + Bposx[3], Y + 103);
            }
            else
            {
                if (Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[3], Y + 70, X + Bposx[3], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + Mposx[3], Y + 70, X + Bposx[3], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + Mposx[3], Y + 70, X + Bposx[3], Y + 103);
                if (Wire_Type && !Voice_mode)
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[3] - 5, Y + 67, 10, 4);
                else
                    graphicsObj.FillEllipse(myBrushOrange, X + Mposx[3] - 5, Y + 67, 10, 4);
            }

            // Position 6 is fed by x_val[5], not x_val[6]. It uses the same color rule as position
            // 3 but is drawn solid.
            if (x_val[5] != 0)
            {
                if (Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + x_val[5], Y + 60, X + Bposx[6], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + x_val[5], Y + 60, X + Bposx[6], Y + 103);
            }
            else
            {
                if (Wire_Type && !Voice_mode)
                    graphicsObj.DrawLine(myPenDarkGreen, X + Mposx[6], Y + 70, X + Bposx[6], Y + 103);
                else
                    graphicsObj.DrawLine(myPenOrange, X + Mposx[6], Y + 70, X + Bposx[6], Y + 103);
                if (Wire_Type && !Voice_mode)
                    graphicsObj.FillEllipse(myBrushDarkGreen, X + Mposx[6] - 5, Y + 67, 10, 4);
                else
                    graphicsObj.FillEllipse(myBrushOrange, X + Mposx[6] - 5, Y + 67, 10, 4);
            }

            // Positions 4 and 5 are dark blue whatever Voice_mode or Wire_Type is. Only position 5
            // gets the white pass.
            if (x_val[3] != 0)
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + x_val[3], Y + 60, X + Bposx[4], Y + 103);
            }
            else
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + Mposx[4], Y + 70, X + Bposx[4], Y + 103);
                graphicsObj.FillEllipse(myBrushDarkBlue, X + Mposx[4] - 5, Y + 67, 10, 4);
            }

            if (x_val[4] != 0)
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + x_val[4], Y + 60, X + Bposx[5], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + x_val[4], Y + 60, X + Bposx[5], Y + 103);
            }
            else
            {
                graphicsObj.DrawLine(myPenDarkBlue, X + Mposx[5], Y + 70, X + Bposx[5], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + Mposx[5], Y + 70, X + Bposx[5], Y + 103);
                graphicsObj.FillEllipse(myBrushDarkBlue, X + Mposx[5] - 5, Y + 67, 10, 4);
            }

            // Positions 7 and 8 are drawn only outside voice mode. In voice mode neither branch
            // runs, so nothing reaches Bposx[7] or Bposx[8], and x_val[6] feeds position 2
            // instead.
            if ((x_val[6] != 0) && (!Voice_mode))
            {
                graphicsObj.DrawLine(myPenBrown, X + x_val[6], Y + 60, X + Bposx[7], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + x_val[6], Y + 60, X + Bposx[7], Y + 103);
            }
            else if (!Voice_mode)
            {
                graphicsObj.DrawLine(myPenBrown, X + Mposx[7], Y + 70, X + Bposx[7], Y + 103);
                graphicsObj.DrawLine(myPenWhite, X + Mposx[7], Y + 70, X + Bposx[7], Y + 103);
                graphicsObj.FillEllipse(myBrushBrown, X + Mposx[7] - 5, Y + 67, 10, 4);
            }

            if ((x_val[7] != 0) && (!Voice_mode))
            {
                graphicsObj.DrawLine(myPenBrown, X + x_val[7], Y + 60, X + Bposx[8], Y + 103);
            }
            else if (!Voice_mode)
            {
                graphicsObj.DrawLine(myPenBrown, X + Mposx[8], Y + 70, X + Bposx[8], Y + 103);
                graphicsObj.FillEllipse(myBrushBrown, X + Mposx[8] - 5, Y + 67, 10, 4);
            }

            // Position 9 is drawn only when x_val[8] is nonzero, and x_val[8] is read as flags
            // rather than as a coordinate. If bit 0 is set, the line starts at Mposx[9] with an
            // ellipse. Otherwise it starts at posx[9], Y+60. For example, x_val[8] = 3 takes the
            // Mposx path, while x_val[8] = 2 takes the posx path.
            if (x_val[8] != 0)
            {
                if ((x_val[8] & 1) != 0)
                {
                    graphicsObj.DrawLine(myPenBlack, X + Mposx[9], Y + 70, X + Bposx[9], Y + 103);
                    graphicsObj.FillEllipse(myBrushBlack, X + Mposx[9] - 5, Y + 67, 10, 4);
                }
                else
                {
                    graphicsObj.DrawLine(myPenBlack, X + posx[9], Y + 60, X + Bposx[9], Y + 103);
                }
            }
        }

        /// <summary>
        /// Draws nothing unless Wshort is set. It first gives every shorted conductor a level, so
        /// that all members of one group share a bar height. It then draws a red bar for each
        /// nonzero Split_wire entry at its group's height. Finally it adds a "Short" label for each
        /// pair flagged in pair_short.
        /// </summary>
        private void display_shorts()
        {
            // s and k are bytes, which is enough for the nine-entry loops. jj first counts down
            // the next free level; in the drawing blocks it is reused as level minus one to index
            // ext and yo. c holds the level of the group being spread.
            byte s = 0, k = 0;
            int jj = 4, c = 1;
            // ext and yo have four entries and are indexed by level minus one, so every level
            // stored in levels must be 1 to 4.
            int[] ext = new int[] { 0, 6, 13, 21 }, yo = new int[] { 105, 95, 85, 75 }, levels;
            // levels is a new zeroed array on each call, so levels never carry over from a
            // previous draw. A 0 means the wire has no level yet.
            levels = new int[10];

            if (Wshort)
            {
                // The heading joins the Short and Detect texts for the current Language and is
                // drawn in red in the title area.
                DisplayString1 = string.Format("{0} {1}", Short[Language], Detect[Language]);
                graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, (X + 90), (Y + 9));

                for (s = 0; s < 9; s++)               // 0=No short, 1-8=WireNo.
                {
                    // Split_wire[s] holds the number of the conductor that conductor s+1 is
                    // shorted to; Sposx is indexed by these numbers.
                    if (Split_wire[s] != 0)
                    {
                        // A wire not yet in a group opens a new level taken from jj, which starts
                        // at 4 and counts down. So the first shorted group is drawn on level 4
                        // (ext 21, yo 75), and later groups sit lower with less offset, down to
                        // level 1 (ext 0, yo 105).
                        // jj drops only when a group opens, so a wire already in a group uses no level.
                        if (levels[s] == 0) { levels[s] = jj; jj--; }
                        // c is captured before the inner loop so that every wire joining this
                        // group gets the same level.
                        c = levels[s];
                        for (k = 0; k < 9; k++)
                        {
                            // An entry joins this group if it has no level yet and either points
                            // back at conductor s+1 or points at the same partner as s. Example:
                            // with Split_wire[0] = 2 and Split_wire[1] = 1, s = 0 opens level 4
                            // (jj becomes 3), and k = 1 matches s+1 = 1, so it also gets level 4.
                            // A separate short such as Split_wire[2] = 6 and Split_wire[5] = 3
                            // then opens level 3.
                            if ((levels[k] == 0) && ((Split_wire[k] == s + 1) || (Split_wire[k] == Split_wire[s])))
                                levels[k] = c;
                        }
                    }
                }

                // Every block below follows the same pattern: entry i draws a bar from Sposx[i+1]
                // to Sposx[Split_wire[i]], both ends shifted right by ext, at height Y + yo. For
                // instance, levels[0] = 4 gives jj = 3, so the bar sits at Y+75 with both ends
                // moved 21 pixels right.
                if (Split_wire[0] != 0)
                {
                    jj = levels[0] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + (Sposx[1] + ext[jj]), Y + yo[jj], X + (Sposx[Split_wire[0]] + ext[jj]), Y + yo[jj]);
                    // Each end dot is an 8 by 8 ellipse at x-3, y-5. It covers x-3 to x+5 and y-5
                    // to y+3, so its center is one pixel right of and one pixel above the bar end.
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[1] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[0]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                // When two conductors point at each other, both entries are nonzero and share a
                // level. The same segment is then drawn a second time with its ends swapped.
                if (Split_wire[1] != 0)
                {
                    jj = levels[1] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + (Sposx[2] + ext[jj]), Y + yo[jj], X + (Sposx[Split_wire[1]] + ext[jj]), Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[2] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[1]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                if (Split_wire[2] != 0)
                {
                    jj = levels[2] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + (Sposx[3] + ext[jj]), Y + yo[jj], X + (Sposx[Split_wire[2]] + ext[jj]), Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[3] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[2]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                if (Split_wire[3] != 0)
                {
                    jj = levels[3] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + (Sposx[4] + ext[jj]), Y + yo[jj], X + (Sposx[Split_wire[3]] + ext[jj]), Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[4] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[3]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                if (Split_wire[4] != 0)
                {
                    jj = levels[4] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[5] + ext[jj], Y + yo[jj], X + Sposx[Split_wire[4]] + ext[jj], Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[5] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[4]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    jj += 1;
                }
                if (Split_wire[5] != 0)
                {
                    jj = levels[5] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + (Sposx[6] + ext[jj]), Y + yo[jj], X + (Sposx[Split_wire[5]] + ext[jj]), Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[6] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[5]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                if (Split_wire[6] != 0)
                {
                    jj = levels[6] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[7] + ext[jj], Y + yo[jj], X + Sposx[Split_wire[6]] + ext[jj], Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[7] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[6]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                if (Split_wire[7] != 0)
                {
                    jj = levels[7] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[8] + ext[jj], Y + yo[jj], X + Sposx[Split_wire[7]] + ext[jj], Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[8] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[7]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                if (Split_wire[8] != 0)
                {
                    jj = levels[8] - 1;
                    graphicsObj.DrawLine(myPenthinRed, X + Sposx[9] + ext[jj], Y + yo[jj], X + Sposx[Split_wire[8]] + ext[jj], Y + yo[jj]);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[9] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                    graphicsObj.FillEllipse(myBrushRed, X + (Sposx[Split_wire[8]] + ext[jj]) - 3, Y + yo[jj] - 5, 8, 8);
                }
                // Each SHORT bit in pair_short can show a red "Short" label at X+270, one row per
                // pair at Y+136, 156, 176 or 196. A label appears only if one of that pair's
                // conductors also has a nonzero Split_wire entry. In voice mode the first row
                // tests Split_wire[1] and Split_wire[6] rather than [0] and [1], and there is no
                // fourth row.
                if (Voice_mode)
                {
                    if ((pair_short & SHORT1) != 0)
                    {
                        if (Wshort && ((Split_wire[1] != 0) || (Split_wire[6] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 136));
                    }

                    if ((pair_short & SHORT2) != 0)       // 3-6
                    {
                        if (Wshort && ((Split_wire[2] != 0) || (Split_wire[5] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 156));
                    }

                    if ((pair_short & SHORT3) != 0)       // 4-5
                    {
                        if (Wshort && ((Split_wire[3] != 0) || (Split_wire[4] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 176));
                    }
                }
                else
                {
                    if ((pair_short & SHORT1) != 0)       // 1-2
                    {
                        if (Wshort && ((Split_wire[0] != 0) || (Split_wire[1] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 136));
                    }

                    if ((pair_short & SHORT2) != 0)       // 3-6
                    {
                        if (Wshort && ((Split_wire[2] != 0) || (Split_wire[5] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 156));
                    }

                    if ((pair_short & SHORT3) != 0)       // 4-5
                    {
                        if (Wshort && ((Split_wire[3] != 0) || (Split_wire[4] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 176));
                    }
                    // The fourth row, at Y+196, is shown only outside voice mode, which is also
                    // the only mode in which positions 7 and 8 are drawn.
                    if ((pair_short & SHORT4) != 0)       // 7-8
                    {
                        if (Wshort && ((Split_wire[6] != 0) || (Split_wire[7] != 0)))
                            graphicsObj.DrawString(Short[Language], myFont, myBrushRed, (X + 270), (Y + 196));
                    }
                }
            }
        }

        /// <summary>
        /// Paints a fixed DHCP page in which every shown value is a string literal; nothing here
        /// reads device state. The frame matches the other pages: a rule across the 320-pixel width
        /// at Y+37, the RJ45 icon, a check mark, a title near Y+9, body rows 20 pixels apart, and a
        /// 24-pixel tab bar from Y+216 to Y+240.
        /// </summary>
        private void Init_DHCP_screen()
        {
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle5);
            graphicsObj.DrawString("DHCP", myFont, myBrushBlack, (X + 100), (Y + 9));
            // Labels sit in a column at X+10, and their values are drawn at X+170 on the same Y,
            // from Y+70 to Y+150.
            graphicsObj.DrawString("DHCP Configured", myFont, myBrushBlack, (X + 10), (Y + 50));
            graphicsObj.DrawString("Got IP address", myFont, myBrushBlack, (X + 10), (Y + 70));
            graphicsObj.DrawString("Got Netmask", myFont, myBrushBlack, (X + 10), (Y + 90));
            graphicsObj.DrawString("Got DNS server", myFont, myBrushBlack, (X + 10), (Y + 110));
            graphicsObj.DrawString("Got Default router", myFont, myBrushBlack, (X + 10), (Y + 130));
            graphicsObj.DrawString("Lease expires in ", myFont, myBrushBlack, (X + 10), (Y + 150));
            graphicsObj.DrawString("192.168.1.128", myFont, myBrushBlack, (X + 170), (Y + 70));
            graphicsObj.DrawString("255.255.255.0", myFont, myBrushBlack, (X + 170), (Y + 90));
            graphicsObj.DrawString("192.168.1.22", myFont, myBrushBlack, (X + 170), (Y + 110));
            graphicsObj.DrawString("192.168.1.1", myFont, myBrushBlack, (X + 170), (Y + 130));
            graphicsObj.DrawString("24.0 hours", myFont, myBrushBlack, (X + 170), (Y + 150));
            // The bar is filled before the white labels and dividers are drawn; in the opposite
            // order, the fill would cover them.
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("DHCP", myFont, myBrushWhite, (X + 22), (Y + 219));
            graphicsObj.DrawString("LLDP", myFont, myBrushWhite, (X + 105), (Y + 219));
            graphicsObj.DrawString("CDP", myFont, myBrushWhite, (X + 187), (Y + 219));
            // In this page the fourth tab slot shows the LinkBlinkWhite image, where the port
            // pages put an IPV4 or IPV6 label.
            graphicsObj.DrawImageUnscaledAndClipped(LinkBlinkWhite, LinkBlinkWhiteRectangle);
            // The dividers at X+80, X+160 and X+240 split the bar into four 80-pixel slots. The
            // labels at X+22, X+105 and X+187 fall inside the first three slots.
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
        }

        /// <summary>
        /// Paints a fixed CDP page on the same frame. Body text uses myFont2, with labels at X+10
        /// and values at X+80. The two longer rows start at X+10 and take the whole line.
        /// </summary>
        private void Init_CDP_screen()
        {
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle5);
            graphicsObj.DrawString("CDP Search", myFont, myBrushBlack, (X + 100), (Y + 9));
            graphicsObj.DrawString("Port-ID:", myFont2, myBrushBlack, (X + 10), (Y + 50));
            graphicsObj.DrawString("gi3", myFont2, myBrushBlack, (X + 80), (Y + 50));
            graphicsObj.DrawString("Name:", myFont2, myBrushBlack, (X + 10), (Y + 70));
            graphicsObj.DrawString("switch01.example", myFont2, myBrushBlack, (X + 80), (Y + 70));
            graphicsObj.DrawString("Device ID:", myFont2, myBrushBlack, (X + 10), (Y + 90));
            graphicsObj.DrawString("PSZ18171N3Q/00e16D", myFont2, myBrushBlack, (X + 80), (Y + 90));
            graphicsObj.DrawString("VLAN ID:", myFont2, myBrushBlack, (X + 10), (Y + 110));
            graphicsObj.DrawString("1", myFont2, myBrushBlack, (X + 80), (Y + 110));
            graphicsObj.DrawString("Cisco SG300-10MPP (PID:SG300-10MPP-K9)-VSD", myFont2, myBrushBlack, (X + 10), (Y + 130));
            graphicsObj.DrawString("Capability: Router, L2 Switch, IGMP snooping", myFont2, myBrushBlack, (X + 10), (Y + 150));
            graphicsObj.DrawString("IP address:", myFont2, myBrushBlack, (X + 10), (Y + 170));
            graphicsObj.DrawString("192.168.1.123", myFont2, myBrushBlack, (X + 80), (Y + 170));
            // This second address has no label of its own. It sits under the IP address value, at
            // Y+190, the last row above the tab bar.
            graphicsObj.DrawString("fe80::2e1:6dff:fe8c:7dc4", myFont2, myBrushBlack, (X + 80), (Y + 190));
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("DHCP", myFont, myBrushWhite, (X + 22), (Y + 219));
            graphicsObj.DrawString("LLDP", myFont, myBrushWhite, (X + 105), (Y + 219));
            graphicsObj.DrawString("CDP", myFont, myBrushWhite, (X + 187), (Y + 219));
            graphicsObj.DrawImageUnscaledAndClipped(LinkBlinkWhite, LinkBlinkWhiteRectangle);
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
        }

        /// <summary>
        /// Paints a fixed LLDP page on the same frame. Each row is a single string holding both
        /// label and value at X+10. The eight rows run from Y+50 to Y+190 and end above the bar at
        /// Y+216.
        /// </summary>
        private void Init_LLDP_screen()
        {
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle5);
            graphicsObj.DrawString("LLDP Search", myFont, myBrushBlack, (X + 100), (Y + 9));
            graphicsObj.DrawString("Interface Name: gi7", myFont2, myBrushBlack, (X + 10), (Y + 50));
            graphicsObj.DrawString("Name: switch01.example", myFont2, myBrushBlack, (X + 10), (Y + 70));
            graphicsObj.DrawString("Port Description: gigabitethernet7", myFont2, myBrushBlack, (X + 10), (Y + 90));
            graphicsObj.DrawString("Enabled: [Bridge, Router]", myFont2, myBrushBlack, (X + 10), (Y + 110));
            graphicsObj.DrawString("SG300-10MPP 10-Port Gigabit PoE Managed Switch", myFont2, myBrushBlack, (X + 10), (Y + 130));
            graphicsObj.DrawString("Port vlan id (PVID): 1", myFont2, myBrushBlack, (X + 10), (Y + 150));
            graphicsObj.DrawString("MAU type: 100BASETX fdx", myFont2, myBrushBlack, (X + 10), (Y + 170));
            graphicsObj.DrawString("IP Address: 192.168.1.123", myFont2, myBrushBlack, (X + 10), (Y + 190));
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("DHCP", myFont, myBrushWhite, (X + 22), (Y + 219));
            graphicsObj.DrawString("LLDP", myFont, myBrushWhite, (X + 105), (Y + 219));
            graphicsObj.DrawString("CDP", myFont, myBrushWhite, (X + 187), (Y + 219));
            graphicsObj.DrawImageUnscaledAndClipped(LinkBlinkWhite, LinkBlinkWhiteRectangle);
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
        }

        /// <summary>
        /// IPv6 variant of the port page. It shows IPV6 as the black title at X+60, Y+9, and puts
        /// IPV4 as the white label in the fourth tab slot; Init_Port_screen does the reverse.
        /// </summary>
        private void Init_Port_screen6()
        {
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle5);
            // The draw order here does not follow screen order. Rows land by their Y values: 70,
            // 90, 110, 130 and 150.
            graphicsObj.DrawString("Router Advertisement Test", myFont, myBrushDarkBlue, (X + 40), (Y + 70));
            graphicsObj.DrawString("DNS URL Test", myFont, myBrushDarkBlue, (X + 40), (Y + 130));
            graphicsObj.DrawString("Port Interface Name: gi4", myFont, myBrushDarkBlue, (X + 40), (Y + 150));
            graphicsObj.DrawString("fe80::12f4:9aff:fe01:f", myFont, myBrushDarkBlue, (X + 40), (Y + 90));
            // Only this row uses myFont2; the rest of the body uses myFont.
            graphicsObj.DrawString("2001:db8:1:2::f", myFont2, myBrushDarkBlue, (X + 40), (Y + 110));
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("DHCP", myFont, myBrushWhite, (X + 22), (Y + 219));
            graphicsObj.DrawString("LLDP", myFont, myBrushWhite, (X + 105), (Y + 219));
            graphicsObj.DrawString("CDP", myFont, myBrushWhite, (X + 187), (Y + 219));
            graphicsObj.DrawString("IPV4", myFont, myBrushWhite, (X + 263), (Y + 219));
            graphicsObj.DrawString("IPV6", myFont, myBrushBlack, (X + 60), (Y + 9));
            // Five more check marks are placed at SmallCheckMarkRectangle through
            // SmallCheckMarkRectangle4, in addition to the header mark at
            // SmallCheckMarkRectangle5. Their positions come from those fields.
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle3);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle4);
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
        }

        /// <summary>
        /// IPv4 variant of the port page. Five test rows run from Y+70 to Y+150, and the two DNS
        /// rows carry values at X+190. The IPV4 title and the IPV6 tab label swap places compared
        /// with Init_Port_screen6.
        /// </summary>
        private void Init_Port_screen()
        {
            graphicsObj.DrawLine(myPen1, X, Y + 37, X + 320, Y + 37);
            graphicsObj.DrawImageUnscaledAndClipped(RJ45Black, RJ45BlackRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle5);
            graphicsObj.DrawString("Router IP Test", myFont, myBrushDarkBlue, (X + 40), (Y + 70));
            graphicsObj.DrawString("Router Ping Test", myFont, myBrushDarkBlue, (X + 40), (Y + 90));
            graphicsObj.DrawString("DNS local Test", myFont, myBrushDarkBlue, (X + 40), (Y + 110));
            graphicsObj.DrawString("DNS URL Test", myFont, myBrushDarkBlue, (X + 40), (Y + 130));
            graphicsObj.DrawString("Port Interface Name: gi4", myFont, myBrushDarkBlue, (X + 40), (Y + 150));
            graphicsObj.DrawString("127.0.0.1", myFont, myBrushDarkBlue, (X + 190), (Y + 110));
            graphicsObj.DrawString("203.0.113.124", myFont, myBrushDarkBlue, (X + 190), (Y + 130));
            // As on every page, the bar is filled before its white labels and dividers, so they
            // stay visible on top of it.
            graphicsObj.FillRectangle(myBrushDarkRoyalBlue, X, Y + 216, 320, 24);
            graphicsObj.DrawString("DHCP", myFont, myBrushWhite, (X + 22), (Y + 219));
            graphicsObj.DrawString("LLDP", myFont, myBrushWhite, (X + 105), (Y + 219));
            graphicsObj.DrawString("CDP", myFont, myBrushWhite, (X + 187), (Y + 219));
            graphicsObj.DrawString("IPV4", myFont, myBrushBlack, (X + 60), (Y + 9));
            graphicsObj.DrawString("IPV6", myFont, myBrushWhite, (X + 263), (Y + 219));
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle1);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle2);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle3);
            graphicsObj.DrawImageUnscaledAndClipped(SmallCheckMark, SmallCheckMarkRectangle4);
            graphicsObj.DrawLine(myPen2, X + 80, Y + 216, X + 80, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 160, Y + 216, X + 160, Y + 240);
            graphicsObj.DrawLine(myPen2, X + 240, Y + 216, X + 240, Y + 240);
        }
    }
}
