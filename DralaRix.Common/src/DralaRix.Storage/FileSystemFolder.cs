/*
 * Carries out folder operations on the directory at Path: creating files and subfolders under the
 * four collision options, listing files, and telling whether a name is a file, a folder or
 * neither. Both create methods use UniquePath to pick a free numbered name. CreateFileAsync makes
 * the directory on demand. GetFilesAsync expects the directory to exist.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// A folder of the platform's file system.
    /// </summary>
    public class FileSystemFolder : IFolder
    {
        public FileSystemFolder(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The trailing separator is trimmed first, since GetFileName of "/data/docs/" is empty;
        /// trimmed, the path gives "docs".
        /// </summary>
        public string Name => System.IO.Path.GetFileName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
        public string Path { get; }

        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option = CreationCollisionOption.OpenIfExists, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Made first so that a file can be created in a folder that does not exist yet.
            Directory.CreateDirectory(Path);
            var path = System.IO.Path.Combine(Path, desiredName);
            if (File.Exists(path))
            {
                // ReplaceExisting has no case here and falls through to the create below.
                switch (option)
                {
                    case CreationCollisionOption.OpenIfExists:
                        return Task.FromResult<IFile>(new FileSystemFile(path));
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException($"The file {path} already exists.");
                    case CreationCollisionOption.GenerateUniqueName:
                        // The new file goes under a numbered name picked by UniquePath, and the
                        // existing file is kept.
                        path = UniquePath(desiredName);
                        break;
                }
            }
            // ReplaceExisting truncates the file that is there.
            using (new FileStream(path, FileMode.Create, FileAccess.Write))
            {
            }
            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        public Task<IFile> GetFileAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var path = System.IO.Path.Combine(Path, name);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"There is no file {name} in {Path}.", path);
            }
            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        public Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Lists only the files directly in the folder, not in subfolders; a missing folder
            // throws DirectoryNotFoundException.
            IList<IFile> files = Directory.GetFiles(Path).Select(path => (IFile)new FileSystemFile(path)).ToList();
            return Task.FromResult(files);
        }

        public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var path = System.IO.Path.Combine(Path, desiredName);
            if (Directory.Exists(path))
            {
                // OpenIfExists has no case: it falls through, and CreateDirectory leaves an
                // existing folder and its contents as they are.
                switch (option)
                {
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException($"The folder {path} already exists.");
                    case CreationCollisionOption.ReplaceExisting:
                        // Deletes the folder with everything in it; it is made again, empty,
                        // below.
                        Directory.Delete(path, true);
                        break;
                    case CreationCollisionOption.GenerateUniqueName:
                        path = UniquePath(desiredName);
                        break;
                }
            }
            // Also makes any missing parent folders, this folder included.
            Directory.CreateDirectory(path);
            return Task.FromResult<IFolder>(new FileSystemFolder(path));
        }

        public Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var path = System.IO.Path.Combine(Path, name);
            // A missing folder gives NotFound rather than an exception.
            var result = File.Exists(path) ? ExistenceCheckResult.FileExists
                : Directory.Exists(path) ? ExistenceCheckResult.FolderExists
                : ExistenceCheckResult.NotFound;
            return Task.FromResult(result);
        }

        /// <summary>
        /// The first of "name (2).ext", "name (3).ext"... that nothing in the folder has.
        /// </summary>
        private string UniquePath(string desiredName)
        {
            var baseName = System.IO.Path.GetFileNameWithoutExtension(desiredName);
            var extension = System.IO.Path.GetExtension(desiredName);
            // Counts up from 2 and checks both files and folders. For "plan.pdf" with "plan
            // (2).pdf" taken, it returns "plan (3).pdf". The loop ends only when a free name is
            // found.
            for (var number = 2; ; number++)
            {
                var path = System.IO.Path.Combine(Path, $"{baseName} ({number}){extension}");
                if (!File.Exists(path) && !Directory.Exists(path))
                {
                    return path;
                }
            }
        }
    }
}
