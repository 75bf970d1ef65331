/*
 * Central brand palette in which each colour is a static property that parses a fixed hex string
 * with Color.FromHex. Because the read-only properties have expression bodies, every read parses
 * the string again and returns a new Color, so nothing is cached. Blues and neutral tones come as
 * light/normal/dark trios, the hues as numbered scales, and a few one-off colours sit near the
 * end.
 */
using Xamarin.Forms;

namespace DralaRix.Forms.Style
{
    public static class Colors
    {
        /// <summary>
        /// The "UltraLight" shade is more saturated than BritetecBlueLight; the names do not follow
        /// a lightness order here.
        /// </summary>
        public static Color BritetecBlueUltraLight => Color.FromHex("#009AD9");
        /// <summary>
        /// BritetecBlueLight, BritetecBlue and BritetecBlueDark do get darker in that order; only
        /// the UltraLight shade breaks the pattern.
        /// </summary>
        public static Color BritetecBlueLight => Color.FromHex("#4DBCE9");
        public static Color BritetecBlue => Color.FromHex("#37A0E0");
        public static Color BritetecBlueDark => Color.FromHex("#2B81B3");
        public static Color BritetecWhite => Color.FromHex("#FFFFFF");
        public static Color BritetecBlack => Color.FromHex("#000000");
        /// <summary>
        /// BritetecGrayInactive is far paler than BritetecGrayLight and is not a step of the gray
        /// trio after it, which runs from #676767 through #414141 to #343434.
        /// </summary>
        public static Color BritetecGrayInactive => Color.FromHex("#C3BFBF");
        public static Color BritetecGrayLight => Color.FromHex("#676767");
        public static Color BritetecGray => Color.FromHex("#414141");
        public static Color BritetecGrayDark => Color.FromHex("#343434");
        /// <summary>
        /// The asphalt tones are near-black, and normal and dark differ by only about five units
        /// per channel.
        /// </summary>
        public static Color BritetecAsphaltLight => Color.FromHex("#424647");
        public static Color BritetecAsphalt => Color.FromHex("#2E3133");
        public static Color BritetecAsphaltDark => Color.FromHex("#292C2F");
        /// <summary>
        /// BritetecGravelDark differs from BritetecGravel by only a few units per channel, a much
        /// smaller step than the one from light to normal.
        /// </summary>
        public static Color BritetecGravelLight => Color.FromHex("#969D9F");
        public static Color BritetecGravel => Color.FromHex("#71787A");
        public static Color BritetecGravelDark => Color.FromHex("#686C6F");
        /// <summary>
        /// The steel and aluminum trios are both pale neutrals, and aluminum is the paler of the
        /// two at every step.
        /// </summary>
        public static Color BritetecSteelLight => Color.FromHex("#E0E4E7");
        public static Color BritetecSteel => Color.FromHex("#D2D9DB");
        public static Color BritetecSteelDark => Color.FromHex("#C7CED0");
        public static Color BritetecAluminumLight => Color.FromHex("#F1F5F8");
        public static Color BritetecAluminum => Color.FromHex("#EDF1F4");
        public static Color BritetecAluminumDark => Color.FromHex("#E4E7E8");
        /// <summary>
        /// Numbered scales run from 100, the palest tint, to 900, the darkest shade. The orange,
        /// yellow, green, teal, navy and purple scales use the same five steps.
        /// </summary>
        public static Color BritetecRed100 => Color.FromHex("#FDD3D6");
        public static Color BritetecRed300 => Color.FromHex("#FA929A");
        public static Color BritetecRed500 => Color.FromHex("#F42534");
        public static Color BritetecRed700 => Color.FromHex("#C31E2A");
        public static Color BritetecRed900 => Color.FromHex("#92161F");
        public static Color BritetecOrange100 => Color.FromHex("#FFEDCC");
        public static Color BritetecOrange300 => Color.FromHex("#FFD280");
        /// <summary>
        /// BritetecOrange500 (#FFA400) and the separate BritetecOrange (#FFA500) differ by one unit
        /// of blue, and changing one leaves the other as it is.
        /// </summary>
        public static Color BritetecOrange500 => Color.FromHex("#FFA400");
        public static Color BritetecOrange700 => Color.FromHex("#CC8300");
        public static Color BritetecOrange900 => Color.FromHex("#996200");
        public static Color BritetecYellow100 => Color.FromHex("#FBFACF");
        public static Color BritetecYellow300 => Color.FromHex("#F5F387");
        public static Color BritetecYellow500 => Color.FromHex("#EBE70E");
        public static Color BritetecYellow700 => Color.FromHex("#E0C717");
        public static Color BritetecYellow900 => Color.FromHex("#D3B711");
        public static Color BritetecGreen100 => Color.FromHex("#CCF3E8");
        public static Color BritetecGreen300 => Color.FromHex("#80E0C5");
        public static Color BritetecGreen500 => Color.FromHex("#00C18B");
        public static Color BritetecGreen700 => Color.FromHex("#009A6F");
        public static Color BritetecGreen900 => Color.FromHex("#007453");
        public static Color BritetecTeal100 => Color.FromHex("#D3F7FA");
        public static Color BritetecTeal300 => Color.FromHex("#92EBF4");
        public static Color BritetecTeal500 => Color.FromHex("#25D6E8");
        public static Color BritetecTeal700 => Color.FromHex("#1EABBA");
        public static Color BritetecTeal900 => Color.FromHex("#16808B");
        public static Color BritetecNavy100 => Color.FromHex("#CCD4DD");
        public static Color BritetecNavy300 => Color.FromHex("#8094AB");
        /// <summary>
        /// Navy500 is already near-black, so only 100 and 300 are light on this scale. 700 and 900
        /// darken it further, while T80 is lighter than 500.
        /// </summary>
        public static Color BritetecNavy500 => Color.FromHex("#002856");
        public static Color BritetecNavy700 => Color.FromHex("#002045");
        /// <summary>
        /// The "T80" shade is a fixed opaque hex value, not BritetecNavy700 with alpha applied at
        /// runtime.
        /// </summary>
        public static Color BritetecNavy700T80 => Color.FromHex("#344D6E");
        public static Color BritetecNavy900 => Color.FromHex("#001834");
        public static Color BritetecPurple100 => Color.FromHex("#E4DEF1");
        public static Color BritetecPurple300 => Color.FromHex("#BBAEDB");
        public static Color BritetecPurple500 => Color.FromHex("#765CB7");
        public static Color BritetecPurple700 => Color.FromHex("#5E4A92");
        public static Color BritetecPurple900 => Color.FromHex("#47376E");
        /// <summary>
        /// BritetecBreadcrumbGray and BritetecAluminum share the same hex value, so changing one
        /// does not change the other.
        /// </summary>
        public static Color BritetecBackgroundGrey => Color.FromHex("#F2F2F2");
        public static Color BritetecBreadcrumbGray => Color.FromHex("#EDF1F4");
        /// <summary>
        /// A single dark blue that is not part of a numbered blue scale; it is darker than
        /// BritetecBlueDark.
        /// </summary>
        public static Color BritetecBlue900 => Color.FromHex("#023656");

        //Orange colors
        public static Color BritetecOrange => Color.FromHex("#FFA500");

        //Red colors
        public static Color BritetecOverdueRed => Color.FromHex("#FE223B");

        /// <summary>
        /// This is the only settable colour and it is shared app-wide. It takes a snapshot of
        /// BritetecBlue when the class initialises, so later changes to the blue shades do not
        /// affect it.
        /// </summary>
        public static Color BritetecUserStateColor { get; set; } = BritetecBlue;
    }
}
