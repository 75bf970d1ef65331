/*
 * Wraps one path on disk. Nothing is checked when the object is made, so opening or deleting a
 * missing file throws at that point.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// A file of the platform's file system.
    /// </summary>
    public class FileSystemFile : IFile
    {
        public FileSystemFile(string path)
        {
            Path = path;
        }

        public string Name => System.IO.Path.GetFileName(Path);
        public string Path { get; }

        /// <summary>
        /// Opens the existing file; the stream starts at its beginning.
        /// </summary>
        public Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // A reader lets others read and write the file meanwhile; a writer lets others only
            // read it.
            var share = fileAccess == FileAccess.Read ? FileShare.ReadWrite : FileShare.Read;
            // FileMode.Open does not create the file: a missing one throws FileNotFoundException.
            // A writer overwrites from the start without truncating.
            Stream stream = new FileStream(Path, FileMode.Open, fileAccess, share);
            return Task.FromResult(stream);
        }

        public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (!File.Exists(Path))
            {
                throw new FileNotFoundException("The file to delete is not there.", Path);
            }
            File.Delete(Path);
            return Task.CompletedTask;
        }
    }
}
