// Stands in for Plugin.Media's abstractions (IMedia, MediaFile and the camera and pick options),
// which are not served here: written from this app's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using SkiaSharp;

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        Task<bool> Initialize();

        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        bool IsPickPhotoSupported { get; }

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        Task<List<MediaFile>> PickPhotosAsync(PickMediaOptions options = null);
    }

    public class StoreCameraMediaOptions
    {
        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int CompressionQuality { get; set; } = 100;

        public bool SaveMetaData { get; set; } = true;

        public bool SaveToAlbum { get; set; }
    }

    public class PickMediaOptions
    {
        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int CompressionQuality { get; set; } = 100;

        public bool SaveMetaData { get; set; } = true;
    }

    public class MediaFile
    {
        readonly Func<Stream> streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            this.streamGetter = streamGetter;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            return streamGetter();
        }

        /// <summary>
        /// The image with its EXIF orientation applied to the pixels, for stores that ignore the
        /// tag; an image already upright, or no image at all, is returned as it is.
        /// </summary>
        public Stream GetStreamWithImageRotatedForExternalStorage()
        {
            byte[] data;
            using (var stream = GetStream())
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                data = memory.ToArray();
            }

            var orientation = ReadOrientation(data);
            if (orientation < 2 || orientation > 8)
            {
                return new MemoryStream(data);
            }

            using (var source = SKBitmap.Decode(data))
            {
                var turned = orientation >= 5;
                float width = source.Width, height = source.Height;
                using (var upright = new SKBitmap(turned ? source.Height : source.Width, turned ? source.Width : source.Height))
                using (var canvas = new SKCanvas(upright))
                {
                    // Maps each source pixel to its upright place: tags 2 to 8 are a mirror, a half
                    // turn, a flip, a transpose, a quarter turn clockwise, a transverse and a quarter
                    // turn anticlockwise.
                    var matrices = new Dictionary<int, SKMatrix>
                    {
                        [2] = new SKMatrix(-1, 0, width, 0, 1, 0, 0, 0, 1),
                        [3] = new SKMatrix(-1, 0, width, 0, -1, height, 0, 0, 1),
                        [4] = new SKMatrix(1, 0, 0, 0, -1, height, 0, 0, 1),
                        [5] = new SKMatrix(0, 1, 0, 1, 0, 0, 0, 0, 1),
                        [6] = new SKMatrix(0, -1, height, 1, 0, 0, 0, 0, 1),
                        [7] = new SKMatrix(0, -1, height, -1, 0, width, 0, 0, 1),
                        [8] = new SKMatrix(0, 1, 0, -1, 0, width, 0, 0, 1)
                    };
                    canvas.SetMatrix(matrices[orientation]);
                    canvas.DrawBitmap(source, 0, 0);
                    canvas.Flush();
                    using (var image = SKImage.FromBitmap(upright))
                    using (var encoded = image.Encode(SKEncodedImageFormat.Jpeg, 100))
                    {
                        return new MemoryStream(encoded.ToArray());
                    }
                }
            }
        }

        static int ReadOrientation(byte[] data)
        {
            try
            {
                var exif = ImageMetadataReader.ReadMetadata(new MemoryStream(data)).OfType<ExifIfd0Directory>().FirstOrDefault();
                return exif != null && exif.TryGetInt32(ExifDirectoryBase.TagOrientation, out var orientation) ? orientation : 1;
            }
            catch (ImageProcessingException)
            {
                return 1;
            }
        }
    }
}
