// The desktop host's implementation of the platform service IMediaService: images are re-encoded
// and turned with SkiaSharp, and the desktop's camera roll is the user's Pictures folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Plugin.Media.Abstractions;
using SkiaSharp;
using Xamarin.Essentials;

namespace Field.Host.Services
{
    public class MediaService : IMediaService
    {
        /// <summary>
        /// Each image, upright, as a JPEG in the app's temporary folder; a file that is no image
        /// stays as it is.
        /// </summary>
        public List<MediaFile> CompressToJpeg(List<MediaFile> files)
        {
            return files.Select(file =>
            {
                using (var stream = file.GetStreamWithImageRotatedForExternalStorage())
                using (var bitmap = Decode(stream))
                {
                    if (bitmap == null)
                    {
                        return file;
                    }
                    var path = Path.Combine(new TempFolderService().TempFolderPath, Path.GetFileNameWithoutExtension(file.Path) + ".jpg");
                    File.WriteAllBytes(path, Encode(bitmap));
                    return new MediaFile(path, () => File.OpenRead(path));
                }
            }).ToList();
        }

        public Task CopyFileToCameraRollFolder(string fileName)
        {
            var pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            var folder = Directory.CreateDirectory(string.IsNullOrEmpty(pictures) ? Path.Combine(FileSystem.AppDataDirectory, "Pictures") : pictures).FullName;
            File.Copy(fileName, Path.Combine(folder, Path.GetFileName(fileName)), true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Turns the image clockwise by rotation degrees; null when the stream holds no image.
        /// </summary>
        public MemoryStream CorrectCameraRotation(Stream stream, int rotation)
        {
            using (var source = Decode(stream))
            {
                if (source == null)
                {
                    return null;
                }
                var sideways = Math.Abs(rotation) % 180 == 90;
                using (var turned = new SKBitmap(sideways ? source.Height : source.Width, sideways ? source.Width : source.Height))
                using (var canvas = new SKCanvas(turned))
                {
                    canvas.Translate(turned.Width / 2f, turned.Height / 2f);
                    canvas.RotateDegrees(rotation);
                    canvas.Translate(-source.Width / 2f, -source.Height / 2f);
                    canvas.DrawBitmap(source, 0, 0);
                    canvas.Flush();
                    return new MemoryStream(Encode(turned));
                }
            }
        }

        /// <summary>
        /// Null when the stream holds no image that SkiaSharp reads.
        /// </summary>
        internal static SKBitmap Decode(Stream stream)
        {
            using (var codec = SKCodec.Create(stream))
            {
                return codec == null ? null : SKBitmap.Decode(codec);
            }
        }

        static byte[] Encode(SKBitmap bitmap)
        {
            using (var image = SKImage.FromBitmap(bitmap))
            using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 100))
            {
                return data.ToArray();
            }
        }
    }
}
