/*
 * Sets up what the drawing code uses to paint a copy of the tester's 320 x 240 screen on the form.
 * The constructor calls Init_Screen after InitializeComponent. Init_Screen takes the screen origin
 * X,Y from panel1 and fills the named rectangles through Place and SoftKey, which both add that
 * origin. It then builds the fonts, pens and brushes, and one bitmap per icon sized from its
 * rectangle. Many rectangles are chained to one place, so icons for different screens share the
 * same slot. The display-state fields hold a test's values for painting, and Language selects the
 * text set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetProwler
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Language holds one of these five values, which index the per-language text arrays, as
        /// About[Language] does in the About box.
        /// </summary>
        private const int English = 0, Spanish = 1, French = 2, German = 3, Italian = 4;
        private int Language;

        // Display state of the test on the screen, restored from its record by restore_file_data.
        private byte[] x_val = new byte[9];
        private byte[] Split_wire = new byte[9];
        /// <summary>
        /// posx and its R, B, M and S variants have ten entries, while Tposx, Twposx, x_val and
        /// Split_wire have nine.
        /// </summary>
        private short[] posx = new short[10], Rposx = new short[10], Bposx = new short[10], Mposx = new short[10], Sposx = new short[10];
        private short[] Tposx = new short[9], Twposx = new short[9];
        private bool Voice_mode, Pair_order, Wire_Type, Wshort, vshort, meters;
        private byte ID_found;
        private float pair1_length, pair2_length, pair3_length, pair4_length;
        private float RJ45_NVP, Coax_NVP;
        private bool Paint_enable = true;

        /// <summary>
        /// The 4-pixel pens are the heavy coloured strokes. myPenMulti has the same colour and
        /// width as myPenBlack but is a separate object, so changing one leaves the other as it is.
        /// </summary>
        private Pen myPen1, myPen2, myPen3, myPen4, myPen5, myPenBlack, myPenBrown, myPenDarkBlue, myPenDarkGreen,
            myPenOrange, myPenRed, myPenWhite, myPenthinRed, myPenMulti;
        private SolidBrush myBrushBlack, myBrushBrown, myBrushDarkBlue, myBrushDarkGreen, myBrushDarkRoyalBlue,
            myBrushOrange, myBrushRed, myBrushWhite;

        // The screens' icons. No art exists: each is a blank placeholder of its rectangle's size.
        private Bitmap AudioWave, BatteryLevel1, BlueLeftRightArrows, BlueRightArrow, BlueUPdownArrows, CableTestWhite,
            Clock, CoaxBlack, CoaxBlackSmall, CoaxMedium, CoaxWhite, FileOpen, HomeBlack, LightBulb, Link, LinkBlink,
            LinkBlinkWhite, LinkLED, Loopwhite, NetworkBlack, PhoneBlack, PhoneWhite, Power, RJ45Black, RJ45white, Ruler,
            SaveYellow, Search_network_white, SetupBlack, SetupWhite, SmallCheckMark, SystemInspection, ToneBlack,
            ToneWhite, Warning, Xmark, cabletest, carriagereturn, checkmark, checkmarkorange, checkport, favorite,
            ping_white, port2switch, search_network_black;

        /// <summary>A soft-key icon in slot 0-3 of the 24-pixel bar at Y+216.</summary>
        private Rectangle SoftKey(int slot)
        {
            // Slots are 80 pixels apart, so slots 0 to 3 span the 320-pixel width. Slot 2 gives
            // (X+168, Y+218), 28 x 20. The icon sits 8 pixels in and 2 below the bar top and ends
            // at Y+238, inside the 240-pixel height.
            return new Rectangle(X + 80 * slot + 8, Y + 218, 28, 20);
        }

        private Rectangle Place(int x, int y, int width, int height)
        {
            // Offsets are relative to the screen's top-left corner. With panel1 at 12,36, Place(2,
            // 5, 20, 28) becomes a rectangle at 14,41.
            return new Rectangle(X + x, Y + y, width, height);
        }

        private static Bitmap Placeholder(Rectangle place)
        {
            // A new Bitmap of this size is 32-bit ARGB with every pixel transparent. Its size
            // comes from the rectangle it belongs to, so all sizes passed here are positive.
            return new Bitmap(place.Width, place.Height);
        }

        /// <summary>Makes what the drawing code reads: the form's graphics, the places of the 320 x 240 screen
        /// at X,Y and of its icons, the fonts, pens, brushes and icons.</summary>
        private void Init_Screen()
        {
            // Graphics from CreateGraphics draw straight onto the form and are not retained, so
            // anything drawn with them disappears when the window repaints.
            graphicsObj = CreateGraphics();
            // panel1 is created at 12,36, so the drawn screen's origin is X = 12, Y = 36.
            X = (short)panel1.Left;
            Y = (short)panel1.Top;
            myRectangle = panel1.Bounds;
            // Rows 38 to 216 form the middle area between the title row and the soft-key bar that
            // starts at 216 (38 + 178 = 216).
            MidRectangle = Place(0, 38, 320, 178);

            // Title icons, top left, and the battery, top right.
            HomeBlackRectangle = SetupBlackRectangle = RJ45BlackRectangle = CoaxBlackRectangle = PhoneBlackRectangle =
                NetworkBlackRectangle = search_network_blackRectangle = LinkBlinkRectangle = ToneBlackRectangle1 =
                ping_blackRectangle = Place(2, 5, 20, 28);
            // The second title icon starts at 28, just past the shared 2..22 title slot.
            RJ45BlackRectangle2 = Place(28, 5, 24, 28);
            SmallCheckMarkRectangle5 = Place(252, 9, 20, 20);
            // The battery spans 280 to 312, inside the 320-pixel width.
            BatteryLevel1Rectangle = Place(280, 9, 32, 20);

            // Soft-key icons in the bar.
            CableTestWhiteRectangle = CoaxWhiteRectangle = PhoneWhiteRectangle = RJ45whiteRectangle =
                Search_network_whiteRectangle1 = ping_whiteRectangle1 = ping_whiteRectangle = SoftKey(0);
            // Slot 1 places these icons at X+88, Y+218.
            LinkRectangle = ToneWhiteRectangle = SaveYellowRectangle1 = checkportRectangle = search_whiteRectangle = SoftKey(1);
            Search_network_whiteRectangle = LoopwhiteRectangle = FileOpenRectangle1 = BackspaceWhiteRectangle = SoftKey(2);
            SetupWhiteRectangle = SaveYellowRectangle = FileOpenRectangle = favoriteRectangle = LinkBlinkWhiteRectangle =
                CancelRectangle = SoftKey(3);

            // Home screen: three test icons, the selection box around the first, and the hints.
            cabletestRectangle = Place(10, 50, 82, 126);
            // glowRectangle starts 5 pixels above and to the left of cabletestRectangle and
            // extends past its far edges, so it encloses the first icon.
            glowRectangle = Place(5, 45, 91, 136);
            // The three test icons are 82 wide at x = 10, 119 and 228, which puts them 109 apart;
            // the last ends at 310.
            port2switchRectangle = Place(119, 50, 82, 126);
            SystemInspectionRectangle = Place(228, 50, 82, 126);
            BlueLeftRightArrowsRectangle = Place(10, 190, 40, 20);
            carriagereturnRectangle = Place(150, 190, 24, 20);

            // Cable, voice and coax screens: result icon, arrows beside the VOP, the coax drawing.
            PassRectangle = FailRectangle = Place(250, 48, 40, 40);
            WarningRectangle = Place(140, 80, 40, 40);
            UPdownArrowsRectangle = Place(190, 108, 20, 22);
            CoaxMediumRectangle = Place(20, 45, 120, 40);

            // Setup screens: hints on the left, the selection arrow and the row icons before the values.
            UPdownArrowsRectangle1 = Place(20, 60, 20, 40);
            BlueLeftRightArrowsRectangle1 = Place(10, 165, 40, 20);
            BlueRightArrowRectangle = Place(88, 50, 14, 16);
            RJ45BlackRectangle1 = Place(106, 50, 20, 16);
            CoaxBlackSmallRectangle = Place(106, 70, 20, 16);
            ClockRectangle2 = Place(130, 50, 20, 16);
            ToneBlackRectangle = Place(155, 50, 20, 16);
            RulerRectangle = Place(130, 130, 60, 16);
            PowerRectangle = Place(130, 150, 20, 16);
            ClockRectangle = Place(155, 150, 20, 16);
            ClockRectangle1 = Place(130, 170, 20, 16);
            LightBulbRectangle = Place(155, 170, 20, 16);

            // Tone and blink screens.
            UPdownArrowsRectangle2 = Place(10, 45, 20, 22);
            BlueLeftRightArrowsRectangle2 = BlueLeftRightArrowsRectangle3 = Place(10, 190, 40, 20);
            AudioWaveRectangle = Place(80, 75, 220, 60);
            UPdownArrowsRectangle3 = Place(130, 188, 20, 22);
            LinkLEDRectangle = Place(130, 70, 60, 60);

            // Port test rows, and the discover and favourite lists.
            SmallCheckMarkRectangle = Place(15, 72, 16, 16);
            // The five check rows are 20 pixels apart, from y = 72 to y = 152.
            SmallCheckMarkRectangle1 = Place(15, 92, 16, 16);
            SmallCheckMarkRectangle2 = Place(15, 112, 16, 16);
            SmallCheckMarkRectangle3 = Place(15, 132, 16, 16);
            SmallCheckMarkRectangle4 = Place(15, 152, 16, 16);
            UPdownArrowsRectangle4 = UPdownArrowsRectangle5 = Place(10, 190, 20, 22);
            // The list arrow sits level with the first check row, to its left.
            BlueRightArrowRectangle1 = Place(5, 72, 16, 16);
            carriagereturnRectangle1 = carriagereturnRectangle2 = Place(125, 190, 24, 20);

            // Sizes are in points, using the platform's generic sans-serif family.
            myFont = new Font(FontFamily.GenericSansSerif, 9F);
            myFont1 = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold);
            myFont2 = new Font(FontFamily.GenericSansSerif, 7.5F);

            myPen1 = new Pen(Color.Black, 1);
            myPen2 = new Pen(Color.White, 1);
            myPen3 = new Pen(Color.DarkBlue, 2);
            myPen4 = new Pen(Color.White, 2);
            myPen5 = new Pen(Color.Black, 2);
            myPenBlack = new Pen(Color.Black, 4);
            myPenBrown = new Pen(Color.Brown, 4);
            myPenDarkBlue = new Pen(Color.DarkBlue, 4);
            myPenDarkGreen = new Pen(Color.DarkGreen, 4);
            myPenOrange = new Pen(Color.Orange, 4);
            myPenRed = new Pen(Color.Red, 2);
            myPenWhite = new Pen(Color.White, 1);
            myPenthinRed = new Pen(Color.Red, 1);
            myPenMulti = new Pen(Color.Black, 4);
            myBrushBlack = new SolidBrush(Color.Black);
            myBrushBrown = new SolidBrush(Color.Brown);
            myBrushDarkBlue = new SolidBrush(Color.DarkBlue);
            myBrushDarkGreen = new SolidBrush(Color.DarkGreen);
            myBrushDarkRoyalBlue = new SolidBrush(Color.FromArgb(0, 35, 102));
            myBrushOrange = new SolidBrush(Color.Orange);
            myBrushRed = new SolidBrush(Color.Red);
            myBrushWhite = new SolidBrush(Color.White);

            AudioWave = Placeholder(AudioWaveRectangle);
            BatteryLevel1 = Placeholder(BatteryLevel1Rectangle);
            BlueLeftRightArrows = Placeholder(BlueLeftRightArrowsRectangle);
            BlueRightArrow = Placeholder(BlueRightArrowRectangle);
            // BlueUPdownArrows takes the 20 x 40 size of the setup-screen arrows, although the
            // other up/down rectangles are 20 x 22.
            BlueUPdownArrows = Placeholder(UPdownArrowsRectangle1);
            CableTestWhite = Placeholder(CableTestWhiteRectangle);
            Clock = Placeholder(ClockRectangle);
            CoaxBlack = Placeholder(CoaxBlackRectangle);
            CoaxBlackSmall = Placeholder(CoaxBlackSmallRectangle);
            CoaxMedium = Placeholder(CoaxMediumRectangle);
            CoaxWhite = Placeholder(CoaxWhiteRectangle);
            FileOpen = Placeholder(FileOpenRectangle);
            HomeBlack = Placeholder(HomeBlackRectangle);
            LightBulb = Placeholder(LightBulbRectangle);
            Link = Placeholder(LinkRectangle);
            LinkBlink = Placeholder(LinkBlinkRectangle);
            LinkBlinkWhite = Placeholder(LinkBlinkWhiteRectangle);
            LinkLED = Placeholder(LinkLEDRectangle);
            Loopwhite = Placeholder(LoopwhiteRectangle);
            NetworkBlack = Placeholder(NetworkBlackRectangle);
            PhoneBlack = Placeholder(PhoneBlackRectangle);
            PhoneWhite = Placeholder(PhoneWhiteRectangle);
            Power = Placeholder(PowerRectangle);
            // RJ45Black takes the 24 x 28 size of RJ45BlackRectangle2, not the shared 20 x 28
            // title slot.
            RJ45Black = Placeholder(RJ45BlackRectangle2);
            RJ45white = Placeholder(RJ45whiteRectangle);
            Ruler = Placeholder(RulerRectangle);
            SaveYellow = Placeholder(SaveYellowRectangle);
            Search_network_white = Placeholder(Search_network_whiteRectangle);
            SetupBlack = Placeholder(SetupBlackRectangle);
            SetupWhite = Placeholder(SetupWhiteRectangle);
            SmallCheckMark = Placeholder(SmallCheckMarkRectangle5);
            SystemInspection = Placeholder(SystemInspectionRectangle);
            ToneBlack = Placeholder(ToneBlackRectangle1);
            ToneWhite = Placeholder(ToneWhiteRectangle);
            Warning = Placeholder(WarningRectangle);
            Xmark = Placeholder(FailRectangle);
            cabletest = Placeholder(cabletestRectangle);
            carriagereturn = Placeholder(carriagereturnRectangle);
            checkmark = Placeholder(PassRectangle);
            // checkmark and checkmarkorange are both sized from PassRectangle, and Xmark from
            // FailRectangle, which is the same place.
            checkmarkorange = Placeholder(PassRectangle);
            checkport = Placeholder(checkportRectangle);
            favorite = Placeholder(favoriteRectangle);
            ping_white = Placeholder(ping_whiteRectangle1);
            port2switch = Placeholder(port2switchRectangle);
            search_network_black = Placeholder(search_network_blackRectangle);
        }
    }
}
