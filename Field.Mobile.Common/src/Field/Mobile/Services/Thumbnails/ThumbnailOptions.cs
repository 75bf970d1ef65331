/*
 * Holds the settings for producing a thumbnail: size, compression quality, aspect ratio and scale
 * mode. The constructor clamps or replaces out-of-range values, and DefaultOptions returns a
 * preset.
 */
using System;

namespace Field.Mobile.Services.Thumbnails
{
    public class ThumbnailOptions
    {
        private const int MIN_HEIGHT = 16;
        private const int MIN_WIDTH = 16;

        public int Height { get; private set; }
        public int Width { get; private set; }
        public float CompressionQuality { get; private set; }
        public bool MaintainAspectRatio { get; private set; }
        /// <summary>
        /// This is the only property with a public setter, so a later assignment skips the
        /// constructor's enum check.
        /// </summary>
        public ScaleType ScaleType { get; set; }

        public ThumbnailOptions(int height, int width, float compressionQuality = 0.5f, bool maintainAspectRatio = false,
            ScaleType scaleType = ScaleType.Stretch)
        {
            // Values below 16 are raised to the minimum, so a height of 10 or -5 becomes 16; width
            // is handled the same way.
            if (height < MIN_HEIGHT) //sanity check, nobody needs a rediculously small image
                height = MIN_HEIGHT;
            Height = height;
            if (width < MIN_WIDTH)
                width = MIN_WIDTH;
            Width = width;

            // Quality is clamped to the range 0 to 1, so 1.5 becomes 1.0 and -0.2 becomes 0.0.
            if (compressionQuality < 0.0f)
                compressionQuality = 0.0f;
            else if (compressionQuality > 1.0)
                compressionQuality = 1.0f;
            CompressionQuality = compressionQuality;

            MaintainAspectRatio = maintainAspectRatio;

            // A value cast to ScaleType with no named member, such as (ScaleType)99, falls back to
            // Stretch.
            if (!Enum.IsDefined(typeof(ScaleType), scaleType))
                scaleType = ScaleType.Stretch;
            ScaleType = scaleType;
        }

        /// <summary>
        /// Each call builds a new instance: 250 by 250, quality 0.5, aspect ratio kept, Crop.
        /// </summary>
        public static ThumbnailOptions DefaultOptions()
        {
            return new ThumbnailOptions(250, 250, 0.5f, true, ScaleType.Crop);
        }
    }
}
