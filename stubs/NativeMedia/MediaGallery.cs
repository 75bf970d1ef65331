// Stands in for NativeMedia (MediaGallery, IMediaFile), which is not served here. The desktop's
// gallery is a folder: FIELD_GALLERY_DIR, else the user's Pictures folder. A saved file keeps its
// name; a name already taken gets " (1)", " (2)"... before its extension.
using System;
using System.IO;
using System.Threading.Tasks;

namespace NativeMedia
{
    /// <summary>
    /// The callers save images only.
    /// </summary>
    public enum MediaFileType
    {
        Image
    }

    /// <summary>
    /// A file picked from the gallery; disposing of it releases what the pick held.
    /// </summary>
    public interface IMediaFile : IDisposable
    {
        string NameWithoutExtension { get; }

        string Extension { get; }

        Task<Stream> OpenReadAsync();
    }

    public static class MediaGallery
    {
        public static async Task SaveAsync(MediaFileType type, Stream fileStream, string fileName)
        {
            using (var target = File.Create(FreePath(fileName)))
            {
                await fileStream.CopyToAsync(target).ConfigureAwait(false);
            }
        }

        public static async Task SaveAsync(MediaFileType type, byte[] data, string fileName)
        {
            using (var target = File.Create(FreePath(fileName)))
            {
                await target.WriteAsync(data, 0, data.Length).ConfigureAwait(false);
            }
        }

        static string FreePath(string fileName)
        {
            var folder = Environment.GetEnvironmentVariable("FIELD_GALLERY_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create);
            }
            Directory.CreateDirectory(folder);

            var name = Path.GetFileNameWithoutExtension(fileName);
            var extension = Path.GetExtension(fileName);
            var path = Path.Combine(folder, fileName);
            for (var number = 1; File.Exists(path); number++)
            {
                path = Path.Combine(folder, $"{name} ({number}){extension}");
            }
            return path;
        }
    }
}
