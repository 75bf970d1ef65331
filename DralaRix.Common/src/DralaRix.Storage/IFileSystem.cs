using System.Threading;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// The device's storage.
    /// </summary>
    public interface IFileSystem
    {
        /// <summary>
        /// The app's data folder.
        /// </summary>
        IFolder LocalStorage { get; }

        /// <summary>
        /// The file at the path, or null when there is none.
        /// </summary>
        Task<IFile> GetFileFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The folder at the path, or null when there is none.
        /// </summary>
        Task<IFolder> GetFolderFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken));
    }
}
