/*
 * Declares one read-only property exposing an app data directory path.
 */
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IFileSystemWrapper
    {
        string AppDataDirectory { get; }
    }
}
