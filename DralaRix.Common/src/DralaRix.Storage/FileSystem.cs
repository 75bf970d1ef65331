/*
 * Maps the storage interfaces onto System.IO. Current is the shared instance, its local storage is
 * the app data folder, and the lookups return null for paths that do not exist.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// The device's storage, through the file system of the platform. The app's data folder is
    /// Xamarin.Essentials' AppDataDirectory.
    /// </summary>
    public class FileSystem : IFileSystem
    {
        public static IFileSystem Current { get; } = new FileSystem();

        /// <summary>
        /// Each read makes a new folder object; it does not create the folder on disk.
        /// </summary>
        public IFolder LocalStorage => new FileSystemFolder(Xamarin.Essentials.FileSystem.AppDataDirectory);

        public Task<IFile> GetFileFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // File.Exists is false for a folder, so a folder's path also gives null here.
            IFile file = File.Exists(path) ? new FileSystemFile(path) : null;
            return Task.FromResult(file);
        }

        public Task<IFolder> GetFolderFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            IFolder folder = Directory.Exists(path) ? new FileSystemFolder(path) : null;
            return Task.FromResult(folder);
        }
    }
}
