/*
 * Static forwarding properties that return each colour of DralaRix.Forms.Style.Colors under the
 * same name, so views and view models in this part read the palette through their own namespace.
 * Every getter reads the source again on each access and keeps no copy, so the two classes cannot
 * drift apart. BritetecUserStateColor is the only property with a setter, and it writes straight
 * through to the source. A value set through either class is therefore the one that readers of
 * both see.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Style
{
    /// <summary>
    /// The app's colours for code (views and view models); the values are those of
    /// DralaRix.Forms.Style.Colors, so both parts show one palette.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Expression-bodied getters: nothing is cached, and every read goes to
        /// DralaRix.Forms.Style.Colors.
        /// </summary>
        public static Color BritetecAluminum => DralaRix.Forms.Style.Colors.BritetecAluminum;
        public static Color BritetecAsphalt => DralaRix.Forms.Style.Colors.BritetecAsphalt;
        public static Color BritetecAsphaltDark => DralaRix.Forms.Style.Colors.BritetecAsphaltDark;
        public static Color BritetecAsphaltLight => DralaRix.Forms.Style.Colors.BritetecAsphaltLight;
        public static Color BritetecBlack => DralaRix.Forms.Style.Colors.BritetecBlack;
        public static Color BritetecBlue => DralaRix.Forms.Style.Colors.BritetecBlue;
        public static Color BritetecBlueDark => DralaRix.Forms.Style.Colors.BritetecBlueDark;
        public static Color BritetecGravel => DralaRix.Forms.Style.Colors.BritetecGravel;
        public static Color BritetecGravelDark => DralaRix.Forms.Style.Colors.BritetecGravelDark;
        public static Color BritetecGravelLight => DralaRix.Forms.Style.Colors.BritetecGravelLight;
        public static Color BritetecGray => DralaRix.Forms.Style.Colors.BritetecGray;
        public static Color BritetecGrayInactive => DralaRix.Forms.Style.Colors.BritetecGrayInactive;
        public static Color BritetecGreen300 => DralaRix.Forms.Style.Colors.BritetecGreen300;
        public static Color BritetecGreen500 => DralaRix.Forms.Style.Colors.BritetecGreen500;
        public static Color BritetecNavy500 => DralaRix.Forms.Style.Colors.BritetecNavy500;
        public static Color BritetecOrange500 => DralaRix.Forms.Style.Colors.BritetecOrange500;
        public static Color BritetecRed300 => DralaRix.Forms.Style.Colors.BritetecRed300;
        public static Color BritetecRed500 => DralaRix.Forms.Style.Colors.BritetecRed500;
        public static Color BritetecRed700 => DralaRix.Forms.Style.Colors.BritetecRed700;
        public static Color BritetecSteelDark => DralaRix.Forms.Style.Colors.BritetecSteelDark;
        public static Color BritetecWhite => DralaRix.Forms.Style.Colors.BritetecWhite;
        public static Color BritetecYellow100 => DralaRix.Forms.Style.Colors.BritetecYellow100;
        public static Color BritetecYellow500 => DralaRix.Forms.Style.Colors.BritetecYellow500;

        /// <summary>
        /// The colour of the user's own state, shared app-wide.
        /// </summary>
        public static Color BritetecUserStateColor
        {
            // No local backing field exists; the value always comes from the DralaRix.Forms
            // property.
            get => DralaRix.Forms.Style.Colors.BritetecUserStateColor;
            // Writing here changes the shared value in DralaRix.Forms.Style.Colors itself, not a
            // copy held by this class.
            set => DralaRix.Forms.Style.Colors.BritetecUserStateColor = value;
        }
    }
}
