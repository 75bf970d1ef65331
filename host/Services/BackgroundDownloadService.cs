// The desktop host's implementation of the platform service IBackgroundDownloadService: files are
// downloaded by the download manager (Plugin.DownloadManager's stand-in, with HttpClient) into the
// "Downloads" folder of the app's data folder, each under the last segment of its URL's path.
using System;
using System.Collections.Generic;
using System.IO;
using Field.Mobile.Common.Services.BackgroundDownload;
using Field.Mobile.Common.Services.Interfaces;
using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using Xamarin.Essentials;

namespace Field.Host.Services
{
    public class BackgroundDownloadService : IBackgroundDownloadService
    {
        public string DirectoryPath => Path.Combine(FileSystem.AppDataDirectory, "Downloads");

        /// <summary>
        /// A desktop has no downloads screen or download notifications to set up, and the download
        /// manager starts each file at once.
        /// </summary>
        public void SetupDownloadStyle(DownloadOptions downloadOptions)
        {
        }

        /// <summary>
        /// The query (a SAS signature) is no part of the name, so a new signature finds the same file.
        /// </summary>
        public string GetFilePath(string url)
        {
            return Path.Combine(DirectoryPath, Path.GetFileName(Uri.UnescapeDataString(new Uri(url).AbsolutePath)));
        }

        public IEnumerable<IDownloadFile> GetQueue()
        {
            return CrossDownloadManager.Current.Queue;
        }
    }
}
