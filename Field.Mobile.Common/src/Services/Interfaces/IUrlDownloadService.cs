using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.BackgroundDownload;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Downloads and the local files are keyed by their source URL, so the same URL string must be
    /// used to start, check, abort and delete a download.
    /// </summary>
    public interface IUrlDownloadService
    {
        /// <summary>
        /// Download the specified file, storing in the default location
        /// </summary>
        /// <param name="fileUrls">List of file URL's to download</param>
        /// <param name="wifiOnly">Setting for whether or not to only download when Wi-Fi is enabled</param>
        /// <returns>Async task to await the download process</returns>
        Task DownloadFiles(List<string> fileUrls, bool wifiOnly);

        /// <summary>
        /// Removes the file provided from the device
        /// </summary>
        /// <param name="url">The url of the file to delete</param>
        /// <returns>Async task to await removal of the file</returns>
        Task DeleteDownloadedFile(string url);

        /// <summary>
        /// Stops the download from continuing, and deletes any portions of the file that were downloaded (If any)
        /// </summary>
        /// <param name="url">The url of the file to abort downloading</param>
        /// <returns>Async task to await aborting the download process</returns>
        Task AbortFileDownload(string url);

        /// <summary>
        /// Gets a list of all file URLS that are currently downloaded 
        /// </summary>
        /// <returns>Async task to await getting all of the local urls</returns>
        Task<IEnumerable<string>> GetOfflineFileNames();

        /// <summary>
        /// Cancels all pending downloads
        /// </summary>
        Task CancelAllDownloads();

        /// <summary>
        /// Get the List of pending downloads
        /// </summary>
        Task<IEnumerable<DownloadFile>> GetPendingDownloads();

        /// <summary>
        /// Returns whether or not the given file URL is in our list of actively downloading files
        /// </summary>
        /// <param name="url">The file URL for which to check in our list of downloads</param>
        /// <returns>Whether or not the given file url is in our list of downloads</returns>
        Task<bool> CheckIfUrlIsDownloading(string url);

        /// <summary>
        /// Returns the file path for the specified URL
        /// </summary>
        /// <param name="url">The original url of the photo</param>
        /// <returns>A task for awaiting the results</returns>
        Task<string> GetFilePathByUrl(string url);

        /// <summary>
        /// Setup service to download a file in the background
        /// </summary>
        /// <param name="downloadOptions">Options used to control the behavior of the download</param>
        void SetupBackgroundDownload(DownloadOptions downloadOptions);

        /// <summary>
        /// Add the event handler among NotifyCollectionChangedAction
        /// </summary>
        void AddCollectionChangedEventHandlerForQueue();

        /// <summary>
        /// Remove the event handler among NotifyCollectionChangedAction
        /// </summary>
         void RemoveCollectionChangedEventHandlerForQueue();

        /// <summary>
        /// Sends Notification When Downloads are Completed if needed
        /// </summary>
        void AlertDownloadsCompletedIfNeeded();

        /// <summary>
        /// Sets the inital download count so it doesn't send the alert when we initially perform a sync
        /// </summary>
        /// <param name="count">the current count of the downloads to set</param>
        /// <returns>Task for awaiting the setting of the count</returns>
        Task SetInitialDownloadCount(int count);

        /// <summary>
        /// Gets the last known download queue count
        /// </summary>
        /// <returns>Task for awaiting the list of pending downloads</returns>
        Task<int> GetPendingDownloadCount();

        /// <summary>
        /// Gets if a download is currently being set up
        /// </summary>
        /// <returns>True if a download of a file is currently being setup otherwise false</returns>
        bool IsSettingUpDownload();
    }
}
