/*
 * Describes a file by its name and full path, with opening a stream and deleting as its two
 * operations; FileSystemFile implements it over System.IO.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// A file on the device's storage.
    /// </summary>
    public interface IFile
    {
        string Name { get; }
        string Path { get; }
        Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken));
        Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken));
    }
}
