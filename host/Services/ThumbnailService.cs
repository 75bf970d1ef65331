// The desktop host's implementation of the platform service IThumbnailService: images are scaled
// to thumbnails with SkiaSharp, stored as JPEG files in the "Thumbnails" folder of the app's data
// folder and recorded in the Thumbnail table. PDF and video frames are not rendered here, and
// nothing in the app asks for them.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Services.Thumbnails;
using Field.Models;
using Field.Models.Interfaces;
using Field.Models.PhotoManagement;
using Plugin.Media.Abstractions;
using SkiaSharp;
using Xamarin.Essentials;

namespace Field.Host.Services
{
    /// <summary>
    /// GenerateThumbnail is the only member that writes a file or touches the repository; the
    /// CreateThumbnail overloads only return JPEG bytes, and the byte-array overload does all the
    /// decoding, scaling and encoding for the others.
    /// </summary>
    public class ThumbnailService : IThumbnailService
    {
        /// <summary>
        /// Set by the Unity container through property injection; GenerateThumbnail is the only
        /// member that uses it, and only after the JPEG file has already been written.
        /// </summary>
        [Unity.Dependency]
        public IThumbnailRepository ThumbnailRepository { get; set; }

        /// <summary>
        /// Null when the data is no image. Stretch fills the size; with MaintainAspectRatio, Crop
        /// fills it from the middle of the image and Stretch fits the image within it.
        /// </summary>
        public Task<byte[]> CreateThumbnail(byte[] imageData, ThumbnailOptions options, CancellationToken token = default)
        {
            // Cancellation is checked here and again after drawing; decoding and scaling
            // themselves run to the end once started.
            token.ThrowIfCancellationRequested();
            // Decode returns null rather than throwing for data SkiaSharp cannot read, and that
            // becomes the null result just below.
            using (var source = MediaService.Decode(new MemoryStream(imageData)))
            {
                if (source == null)
                {
                    return Task.FromResult<byte[]>(null);
                }
                // part is the source rectangle that gets drawn; unless the crop branch narrows it,
                // the whole image is used and stretched onto width by height.
                int width = options.Width, height = options.Height;
                var part = SKRect.Create(source.Width, source.Height);
                if (options.MaintainAspectRatio && options.ScaleType == ScaleType.Crop)
                {
                    // The smaller ratio picks a centred region with the target's shape: a 1000 by
                    // 500 source into 250 by 250 gives scale min(4, 2) = 2, so part is 500 by 500
                    // at x 250, y 0.
                    var scale = Math.Min((float)source.Width / width, (float)source.Height / height);
                    part = SKRect.Create((source.Width - width * scale) / 2, (source.Height - height * scale) / 2, width * scale, height * scale);
                }
                else if (options.MaintainAspectRatio)
                {
                    // The output shrinks to the image's own shape instead: 1000 by 500 into 250 by
                    // 250 gives scale 0.25 and a 250 by 125 thumbnail, and Math.Max keeps each
                    // side at least one pixel for very thin images.
                    var scale = Math.Min((double)width / source.Width, (double)height / source.Height);
                    width = Math.Max(1, (int)Math.Round(source.Width * scale));
                    height = Math.Max(1, (int)Math.Round(source.Height * scale));
                }
                using (var thumbnail = new SKBitmap(width, height))
                using (var canvas = new SKCanvas(thumbnail))
                using (var paint = new SKPaint { FilterQuality = SKFilterQuality.High })
                {
                    // DrawBitmap maps part onto the whole bitmap, so the three modes differ only
                    // in part and in width and height.
                    canvas.DrawBitmap(source, part, SKRect.Create(width, height), paint);
                    canvas.Flush();
                    token.ThrowIfCancellationRequested();
                    // CompressionQuality is taken as a fraction and scaled to SkiaSharp's 0 to 100
                    // quality: 0.8 gives 80.
                    using (var image = SKImage.FromBitmap(thumbnail))
                    using (var data = image.Encode(SKEncodedImageFormat.Jpeg, (int)Math.Round(options.CompressionQuality * 100)))
                    {
                        // All the work above runs synchronously on the caller's thread; the task
                        // is already complete when returned.
                        return Task.FromResult(data.ToArray());
                    }
                }
            }
        }

        public async Task<byte[]> CreateThumbnail(MediaFile mediaFile, ThumbnailOptions options, CancellationToken token = default)
        {
            using (var stream = mediaFile.GetStream())
            using (var memory = new MemoryStream())
            {
                // The file is read fully into memory first because the byte-array overload needs
                // the whole image; the token can stop this copy.
                await stream.CopyToAsync(memory, token).ConfigureAwait(false);
                return await CreateThumbnail(memory.ToArray(), options, token).ConfigureAwait(false);
            }
        }

        public Task<byte[]> CreatePDfThumbnail(byte[] pdfData, ThumbnailOptions options, CancellationToken token = default)
        {
            throw new NotSupportedException("PDF pages are not rendered on this desktop.");
        }

        public Task<byte[]> CreateVideoThumbnail(byte[] videoData, long frameTime, ThumbnailOptions options, CancellationToken token = default)
        {
            throw new NotSupportedException("Video frames are not rendered on this desktop.");
        }

        /// <summary>
        /// Null when the data is no image. Without options, the default (a 250 by 250 crop).
        /// </summary>
        public async Task<Thumbnail> GenerateThumbnail<T>(T originalItem, EntityType entityType, byte[] originalImageData, string imageName = null,
            ThumbnailOptions options = null, CancellationToken token = default) where T : ModelBase, IProjectItemModel
        {
            options = options ?? ThumbnailOptions.DefaultOptions();
            var imageData = await CreateThumbnail(originalImageData, options, token).ConfigureAwait(false);
            if (imageData == null)
            {
                // When the data is no image, nothing is written to disk or to the repository.
                return null;
            }
            // The folder is created on every call if it is missing.
            var folder = Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "Thumbnails")).FullName;
            var fileName = Thumbnail.GenerateJPEGThumbnailName(options.Height, options.Width, imageName);
            var filePath = Path.Combine(folder, fileName);
            // A file already at this path is replaced, so two calls that yield the same name keep
            // only the later image.
            await File.WriteAllBytesAsync(filePath, imageData, token).ConfigureAwait(false);
            // The stored Height and Width are read back from the encoded JPEG rather than taken
            // from options, because with MaintainAspectRatio and Stretch the output can be smaller
            // than requested (250 by 125 in the example above).
            var size = SKBitmap.DecodeBounds(imageData);
            var thumbnail = new Thumbnail
            {
                EnterpriseId = originalItem.EnterpriseId,
                BusinessUnitId = originalItem.BusinessUnitId,
                ProjectId = originalItem.ProjectId,
                SourceEntityType = entityType,
                SourceClientId = originalItem.ClientId,
                FileName = fileName,
                FilePath = filePath,
                FileSizeBytes = imageData.Length,
                Height = size.Height,
                Width = size.Width,
                CreatedDateTime = DateTimeOffset.UtcNow,
                ImageData = imageData,
            };
            // The record is stored only after its file has been written, so the FilePath it holds
            // names an existing file.
            await ThumbnailRepository.Upsert(thumbnail, token).ConfigureAwait(false);
            return thumbnail;
        }

        public Task<Thumbnail> GetLocalThumbnailInfo(Photo photo, CancellationToken token = default)
        {
            throw new NotSupportedException("Nothing in the app reads a photo's thumbnail through the thumbnail service.");
        }
    }
}
