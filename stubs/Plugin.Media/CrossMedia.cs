// Stands in for Plugin.Media's CrossMedia and its platform camera and gallery, which are not
// served here. This desktop has no camera or gallery app: the camera takes the images of the
// folder that FIELD_CAMERA_DIR names, one after another in name order, and a gallery pick selects
// every image of the folder that FIELD_PICK_DIR names. Each is copied, as a phone's camera writes
// its shot, to a new IMG_<date>_<time> file in the Pictures folder of the app's data folder. The
// copy keeps the source's bytes, and with them its metadata; no compression is applied.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        static readonly Lazy<IMedia> media = new Lazy<IMedia>(() => new FolderMedia());

        public static IMedia Current => media.Value;
    }

    class FolderMedia : IMedia
    {
        static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png" };

        int shotCount;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public bool IsCameraAvailable => ImagesIn("FIELD_CAMERA_DIR").Count > 0;

        public bool IsTakePhotoSupported => true;

        public bool IsPickPhotoSupported => true;

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var images = ImagesIn("FIELD_CAMERA_DIR");
            if (images.Count == 0)
            {
                return Task.FromResult<MediaFile>(null);
            }
            var shot = images[(Interlocked.Increment(ref shotCount) - 1) % images.Count];
            return Task.FromResult(CopyToPictures(shot));
        }

        public Task<List<MediaFile>> PickPhotosAsync(PickMediaOptions options = null)
        {
            var images = ImagesIn("FIELD_PICK_DIR");
            return Task.FromResult(images.Count == 0 ? null : images.Select(CopyToPictures).ToList());
        }

        static List<string> ImagesIn(string variable)
        {
            var folder = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new List<string>();
            }
            return Directory.GetFiles(folder)
                .Where(file => ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .OrderBy(file => file, StringComparer.Ordinal)
                .ToList();
        }

        static MediaFile CopyToPictures(string source)
        {
            var folder = Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "Pictures");
            Directory.CreateDirectory(folder);
            var name = "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            var extension = Path.GetExtension(source).ToLowerInvariant();
            var path = Path.Combine(folder, name + extension);
            for (var number = 1; File.Exists(path); number++)
            {
                path = Path.Combine(folder, name + "_" + number + extension);
            }
            File.Copy(source, path);
            return new MediaFile(path, () => File.OpenRead(path));
        }
    }
}
