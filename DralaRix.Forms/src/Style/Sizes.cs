/*
 * Shared snackbar margins given as left, top, right, bottom; the quick-nav variant raises the
 * bottom margin from 16 to 67.
 */
using Xamarin.Forms;

namespace DralaRix.Forms.Style
{
    public static class Sizes
    {
        public static Thickness SnackbarDefaultMargin = new Thickness(8, 0, 8, 16);
        public static Thickness SnackbarMarginWithQuickNav = new Thickness(8, 0, 8, 67);
    }
}
