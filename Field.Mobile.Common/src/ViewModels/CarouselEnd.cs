/*
 * Names the two ends of a carousel, Front 0 and Back 1.
 */
namespace Field.Mobile.Common.ViewModels
{
    public enum CarouselEnd
    {
        Front = 0,
        Back = 1,
    }
}
