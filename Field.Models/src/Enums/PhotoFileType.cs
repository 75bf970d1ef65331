/*
 * Whether a photo-library file is a still photo or a video.
 */
namespace Field.Models.Enums
{
    public enum PhotoFileType
    {
        Photo = 0,
        Video = 1,
    }
}
