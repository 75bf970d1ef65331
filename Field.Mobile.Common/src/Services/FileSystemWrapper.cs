/*
 * Exposes Xamarin.Essentials' app data directory through IFileSystemWrapper.
 */
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services
{
    public class FileSystemWrapper : IFileSystemWrapper
    {
        public string AppDataDirectory => FileSystem.AppDataDirectory;
    }
}
