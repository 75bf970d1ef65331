/*
 * A horizontal rule one unit tall that stretches to its container's width, drawn in the style's
 * BritetecSteelDark color.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A one-unit rule between rows.
    /// </summary>
    public class Seperator : BoxView
    {
        public Seperator()
        {
            HeightRequest = 1;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Color = DralaRix.Forms.Style.Colors.BritetecSteelDark;
        }
    }
}
