// Stands in for Xamarin.Essentials' FileSystem, FilePicker and file types, whose served
// netstandard build throws on every call. On this desktop host the app's data folder is "Field"
// under the user's data directory (FIELD_DATA_DIR names another), and the file picker returns the
// files that the host names (FilePicker.HostSelection, or FIELD_PICK_FILES).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// FIELD_DATA_DIR when set, else "Field" under the user's local data directory
        /// (~/.local/share on Linux). The folder is created when first read.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                var directory = Environment.GetEnvironmentVariable("FIELD_DATA_DIR");
                if (string.IsNullOrEmpty(directory))
                {
                    directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Field");
                }
                Directory.CreateDirectory(directory);
                return directory;
            }
        }
    }

    /// <summary>
    /// A file on this machine's disk, read through a stream of its own.
    /// </summary>
    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    /// <summary>
    /// The callers set none of the picker's settings; every file may be picked.
    /// </summary>
    public class PickOptions
    {
    }

    /// <summary>
    /// Nobody sits at a picker on this host: the host names the chosen files beforehand.
    /// </summary>
    public static class FilePicker
    {
        /// <summary>
        /// The paths that a pick returns, set by the host. While null, FIELD_PICK_FILES is read
        /// (paths separated by the system's path separator, ':' on Linux).
        /// </summary>
        public static IList<string> HostSelection { get; set; }

        public static async Task<FileResult> PickAsync(PickOptions options = null)
        {
            return (await PickMultipleAsync(options).ConfigureAwait(false))?.FirstOrDefault();
        }

        /// <summary>
        /// Returns the named files that exist; with none, null, as a picker closed without a choice.
        /// </summary>
        public static Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
        {
            var paths = HostSelection ?? (Environment.GetEnvironmentVariable("FIELD_PICK_FILES") ?? string.Empty)
                .Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
            var files = paths.Where(File.Exists).Select(path => new FileResult(Path.GetFullPath(path))).ToList();
            return Task.FromResult<IEnumerable<FileResult>>(files.Count == 0 ? null : files);
        }
    }
}
