namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The date picker that may hold no date, as this part's form controls name it; DralaRix.Forms
    /// holds it.
    /// </summary>
    public class NullableDatePicker : DralaRix.Forms.Views.CommonControls.NullableDatePicker
    {
    }
}
