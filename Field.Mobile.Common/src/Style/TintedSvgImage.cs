namespace Field.Mobile.Common.Style
{
    /// <summary>
    /// The tinted SVG icon that this part's and the modules' views name in
    /// Field.Mobile.Common.Style; DralaRix.Forms draws it.
    /// </summary>
    public class TintedSvgImage : DralaRix.Forms.Style.TintedSvgImage
    {
    }

    /// <summary>
    /// An SVG icon drawn in its own colours (no tint set).
    /// </summary>
    public class SvgImage : TintedSvgImage
    {
    }

    /// <summary>
    /// The name SettingsHomePage gives the tinted icon.
    /// </summary>
    public class TintedImage : TintedSvgImage
    {
    }
}
