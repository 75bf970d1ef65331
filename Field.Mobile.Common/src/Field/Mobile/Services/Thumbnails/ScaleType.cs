/*
 * Lists two thumbnail scaling modes: Stretch is 0 and Crop is 1.
 */
namespace Field.Mobile.Services.Thumbnails
{
    public enum ScaleType
    {
        Stretch,
        Crop
    }
}
