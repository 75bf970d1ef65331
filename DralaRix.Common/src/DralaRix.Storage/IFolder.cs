using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// A folder on the device's storage.
    /// </summary>
    public interface IFolder
    {
        string Name { get; }
        string Path { get; }
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option = CreationCollisionOption.OpenIfExists, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Throws a FileNotFoundException when the folder has no file of that name.
        /// </summary>
        Task<IFile> GetFileAsync(string name, CancellationToken cancellationToken = default(CancellationToken));
        Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken));
        Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken));
    }
}
