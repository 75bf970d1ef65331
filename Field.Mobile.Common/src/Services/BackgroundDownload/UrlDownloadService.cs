/*
 * Queues file downloads through the download manager plugin, tracks their progress and shows
 * alerts when a batch starts and when it finishes. DownloadFiles checks storage permission,
 * creates and starts the downloads on the thread pool, then may show a "started" alert and set the
 * drawing download state to DownloadStarted. Once AddCollectionChangedEventHandlerForQueue has
 * registered it, CollectionChangedHandler publishes the queue count on every change. When the
 * queue empties in the started state, it marks the state DownloadCompleted and shows the completed
 * alert. Two flags link the alerts: a completion that arrives while the started alert is open is
 * held back and shown when that alert's close callback runs. SetupBackgroundDownload installs the
 * callback that decides where the plugin stores each file, and GetFilePathByUrl looks up files at
 * the same path.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using Unity;

using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;

using Prism.Navigation;
using Prism.Services;
using Field.Strings;
using Common.Events;
using Prism.Events;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Enums;
using System.Collections;
using Prism.Common;
using DralaRix.Telemetry;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Services.BackgroundDownload
{
    //Wraps the plugin - see docs here for plugin: 
    //https://github.com/sameerkapps/DownloadManager/blob/master/DownloadManager/DownloadManagerPluginUsage.md
    public class UrlDownloadService : IUrlDownloadService
    {
        /// <summary>
        /// These four services come through the constructor. The [Dependency] properties are set by
        /// Unity after construction, so they are still null inside this constructor.
        /// </summary>
        public UrlDownloadService(IAppSettingService appSettingService, IPageDialogService pageDialogService, ITeamNavigationService teamNavigationService, IDialogService dialogService)
        {
            AppSettingService = appSettingService;
            PageDialogService = pageDialogService;
            TeamNavigationService = teamNavigationService;
            DialogService = dialogService;
        }

        [Dependency]
        public IBackgroundDownloadService BackgroundDownloadService { get; set; }

        [Dependency]
        public IFileWrapper FileWrapper { get; set; }

        [Dependency]
        public IPermissionService PermissionService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        public IPageDialogService PageDialogService { get; set; }

        public IAppSettingService AppSettingService { get; set; }

        public ITeamNavigationService TeamNavigationService { get; set; }

        public IDialogService DialogService { get; set; }

        private IDownloadManager _overrideDownloadManager;
        /// <summary>
        /// Falls back to the plugin's shared CrossDownloadManager.Current unless an override has
        /// been assigned; assigning null restores the fallback.
        /// </summary>
        public IDownloadManager DownloadManager
        {
            get => _overrideDownloadManager ?? CrossDownloadManager.Current;
            set => _overrideDownloadManager = value;
        }

        /// <summary>
        /// Set when the queue empties while the started alert is still open; cleared when that
        /// alert's close callback shows the held-back completed alert.
        /// </summary>
        private bool _waitingToDisplayDownloadCompletedAlert = false;

        /// <summary>
        /// False from the moment the started alert is posted until the user closes it or chooses to
        /// view progress.
        /// </summary>
        private bool _isStartDownloadAlertDismissed = true;

        //Used to set number of files that were meant to be downloaded.
        private int _initialCount = 0;

        //Sets the number of initial drawings to have been queued for download.
        public async Task SetInitialDownloadCount(int count)
        {
            // The method has no awaits, so it completes synchronously. The count holds until
            // DownloadFiles resets it to zero.
            _initialCount = count;
        }

        //Checks if we are in the process of setting up a download.
        public bool IsSettingUpDownload()
        {
            return _initialCount != 0;
        }

        //Retrieve count of all active downloads not yet downloaded.
        public async Task<int> GetPendingDownloadCount()
        {
            // While a count is preset, it is returned instead of the live queue. For example,
            // after SetInitialDownloadCount(12) this returns 12 even if the queue is still empty.
            if (_initialCount != 0)
                return _initialCount;

            var pending = await GetPendingDownloads();
            return pending.Count();
        }

        //Retrieve info on queued downloads.
        public async Task<IEnumerable<DownloadFile>> GetPendingDownloads()
        {
            return await Task.Run(() => 
            {
                // Only these statuses count as pending; completed, failed and any other status are
                // left out.
                var activeStatusValues = new DownloadFileStatus[]
                {
                    DownloadFileStatus.INITIALIZED,
                    DownloadFileStatus.PAUSED,
                    DownloadFileStatus.PENDING,
                    DownloadFileStatus.RUNNING,
                    DownloadFileStatus.RETRYING
                };
                var files = DownloadManager.Queue.Where(file => activeStatusValues.Contains(file.Status));

                var queuedFiles = new List<DownloadFile>();
                foreach(var f in files)
                {
                    var queuedFile = new DownloadFile 
                    {
                        Path = f.DestinationPathName,
                        Url = f.Url,
                        Progress = (f.TotalBytesExpected != 0) ? (float)f.TotalBytesWritten / (float)f.TotalBytesExpected : 0
                    };

                    queuedFiles.Add(queuedFile);
                }

                return queuedFiles;
            });
        }  

        public async Task DeleteDownloadedFile(string url)
        {
            await Task.Run(async () => 
            {
                // GetFilePathByUrl returns null while the url is still downloading or the file is
                // missing, so a file still being written is not deleted here.
                var path = await GetFilePathByUrl(url);

                if(path != null && FileWrapper.Exists(path))
                {
                    FileWrapper.Delete(path);
                }
            });
        }

        public async Task AbortFileDownload(string url)
        {
            await Task.Run(() => 
            {
                var queueList = BackgroundDownloadService.GetQueue();
                // Matches the exact, case-sensitive url, and only the first match is aborted. The
                // lookup uses BackgroundDownloadService's queue, while the abort goes through
                // DownloadManager.
                var download = queueList.ToList().FirstOrDefault(f => string.Equals(f.Url, url));

                if(download != null)
                {
                    DownloadManager.Abort(download);
                }
            });
        }
        
        public async Task DownloadFiles(List<string> fileUrls, bool wifiOnly)
        {
            // Resetting here makes GetPendingDownloadCount and IsSettingUpDownload switch to the
            // live queue, even when permission is then denied.
            _initialCount = 0;

            if(await PermissionService.GetStoragePermission())
            {
                // Proceeds if at least one url is non-empty. Empty strings are still passed on,
                // and DownloadFilesOnThreadPool skips only null ones.
                if(fileUrls.Any(x => !string.IsNullOrEmpty(x)))
                {
                    // Awaited so that all files are queued before the started alert and the
                    // DownloadStarted state are set.
                    await DownloadFilesOnThreadPool(fileUrls, wifiOnly);

                    //Show a snackbar alert if downloads are just getting started
                    AlertDownloadsStartedIfNeeded();
                }

            }
            else
            {
                PermissionService.DisplayNeedPermissionDialog(FieldLocalization.Alert_Dialog_Permission_Storage, FieldLocalization.Alert_Dialog_Permission_Storage_Background_Message);
            }
        }

        private async Task DownloadFilesOnThreadPool(List<string> FileUrls, bool wifiOnly)
        {
            await Task.Run(() => 
            {
                var Files = new List<IDownloadFile>();

                // Makes sure the download directory exists before the plugin writes into it.
                if (!Directory.Exists(BackgroundDownloadService.DirectoryPath))
                {
                    Directory.CreateDirectory(BackgroundDownloadService.DirectoryPath);
                }

                FileUrls.ForEach(url => 
                {
                    try
                    {
                        // Each url is handled on its own: a failure to create one download file is
                        // sent to telemetry and skipped without stopping the rest.
                        if(url != null)
                            Files.Add(DownloadManager.CreateDownloadFile(url));
                    }
                    catch(Exception e)
                    {
                        Telemetry.TrackException("UrlDownloadService.DownloadFiles.CreateDownloadFile", e, new Dictionary<string, string>());
                    }
                });

                Files.ForEach(file => 
                {
                    if(file != null)
                    {
                        try
                        {
                            // The second argument allows mobile data, so wifiOnly true passes
                            // false.
                            if (file.Url != null)
                                DownloadManager.Start(file, !wifiOnly);
                        }
                        catch(Exception e)
                        {
                            Telemetry.TrackException("UrlDownloadService.DownloadFiles.Start", e, new Dictionary<string, string>());
                        }
                    }
                });
            });
        }

        public void SetupBackgroundDownload(DownloadOptions downloadOptions)
        {
            //Set up path name (this determines where the files are stored)
            DownloadManager.PathNameForDownloadedFile = (file) =>
            {
                // The plugin calls this for each file to get its destination. It uses the same
                // GetFilePath as GetFilePathByUrl, so lookups find files where they were stored.
                var path = BackgroundDownloadService.GetFilePath(file.Url);

                return path;
            };

            //Set up notifications (NOTE - we have to use our own custom extension wrapping the plugin extension for this to work for iOS)
            BackgroundDownloadService.SetupDownloadStyle(downloadOptions);
        }

        //Register an event handler for changes to the download queue to get updates about which downloads are waiting for connection/have completed etc.
        public void AddCollectionChangedEventHandlerForQueue()
        {
            //ensure not added twice!
            DownloadManager.CollectionChanged -= CollectionChangedHandler;
            // Removing the handler first keeps registration single even when this is called
            // repeatedly; removing a handler that is not attached does nothing.
            DownloadManager.CollectionChanged += CollectionChangedHandler;
        }

        public void RemoveCollectionChangedEventHandlerForQueue()
        {
            DownloadManager.CollectionChanged -= CollectionChangedHandler;
        }

        private void CollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs args)
        {
            // The sender is read as a collection, and its count is published to
            // DownloadQueueChangedEvent subscribers on every queue change.
            var collection = sender as ICollection;
            // The current page's type name is used below to skip alerts while the user is on the
            // DrawingPreferences page.
            var currentPage = Application.Current.MainPage != null ? PageUtilities.GetCurrentPage(Application.Current.MainPage) : null;
            var pageName = currentPage?.GetType().Name;

            EventAggregator.GetEvent<DownloadQueueChangedEvent>().Publish(collection.Count);

            // If there are no pending background downloads, switch download state complete
            if(collection.Count == 0 && AppSettingService.DrawingDownloadState == BackgroundDownloadState.DownloadStarted)
            {
                // The state moves only from DownloadStarted to DownloadCompleted, so later
                // empty-queue events do not repeat the alert.
                AppSettingService.DrawingDownloadState = BackgroundDownloadState.DownloadCompleted;

                // Don't display completed alert if user is in the drawing preferences page.
                if(pageName != "DrawingPreferences")
                {
                    // If the started alert is still open, the completed alert waits for its close
                    // callback instead of appearing on top of it.
                    if (_isStartDownloadAlertDismissed)
                    {
                        AlertDownloadsCompleted();
                    }
                    else
                    {
                        _waitingToDisplayDownloadCompletedAlert = true;
                    }
                }
            }
        }

        public void AlertDownloadsCompletedIfNeeded()
        {
            // Makes the same transition as CollectionChangedHandler, but reads the queue directly
            // on demand. It does not check the page or hold back the alert for an open started
            // alert.
            if (AppSettingService.DrawingDownloadState == BackgroundDownloadState.DownloadStarted)
            {
                var queue = DownloadManager.Queue;
                if (!queue.Any())
                {
                    AppSettingService.DrawingDownloadState = BackgroundDownloadState.DownloadCompleted;

                    AlertDownloadsCompleted();
                }
            }
        }

        public async Task<IEnumerable<string>> GetOfflineFileNames()
        {
            return await Task.Run(() => 
            {
                // Directory.GetFiles returns full paths, not bare names, and throws if the
                // directory does not exist.
                var files = Directory.GetFiles(BackgroundDownloadService.DirectoryPath);

                return files;
            });
        }

        public async Task<string> GetFilePathByUrl(string url)
        {
            // A null or empty url gives null. A path is returned only when the file exists and its
            // url is not still downloading, so a half-written file is never reported.
            var path = (!string.IsNullOrEmpty(url)) ? BackgroundDownloadService.GetFilePath(url) : null;
            var exists = (!string.IsNullOrEmpty(path) && FileWrapper.Exists(path));

            if(exists)
                exists = !await CheckIfUrlIsDownloading(url);

            return (exists) ? path : null;
        }

        public async Task CancelAllDownloads()
        {
            await Task.Run(() => 
            {
                DownloadManager.AbortAll();
            });
        }

        public async Task<bool> CheckIfUrlIsDownloading(string url)
        {
            return await Task.Run(() => {
                // The same active statuses as in GetPendingDownloads, listed in a different order.
                var activeStatusValues = new DownloadFileStatus[]
                {
                    DownloadFileStatus.INITIALIZED,
                    DownloadFileStatus.PENDING,
                    DownloadFileStatus.PAUSED,
                    DownloadFileStatus.RUNNING,
                    // No rationale for including retrying
                    DownloadFileStatus.RETRYING
                };
                var download = DownloadManager.Queue.FirstOrDefault(file => string.Equals(file.Url, url) && activeStatusValues.Contains(file.Status));
                return download != null;
            });
        }

        private void AlertDownloadsCompleted()
        {
            // Don't show completed toast if user has chosen not to see it
            if(!AppSettingService.AreDrawingNotificationsDisabled)
            {
                // Posted to the main thread because dialogs must run there, and callers such as
                // the queue event handler are not bound to it.
                Device.BeginInvokeOnMainThread(async () => {
                    await DialogService.DisplayAlertAsync(
                        FieldLocalization.DrawingDownloadCompletedAlert,
                        string.Empty,
                        FieldLocalization.Close);
                });
            }
        }

        private void AlertDownloadsStartedIfNeeded()
        {
            var currentPage = Application.Current != null ? PageUtilities.GetCurrentPage(Application.Current.MainPage) : null;
            var pageName = currentPage?.GetType().Name;

            // Notify user when the download is started
            if (AppSettingService.DrawingDownloadState == BackgroundDownloadState.None
                    || AppSettingService.DrawingDownloadState == BackgroundDownloadState.DownloadCompleted)
            {
                // The state becomes DownloadStarted even when the alert is suppressed, so
                // CollectionChangedHandler can still mark completion later.
                AppSettingService.DrawingDownloadState = BackgroundDownloadState.DownloadStarted;

                // Notify user when the download is started, ONLY IF NOT in the drawing settings page
                // and if drawing notifications are enabled
                if (pageName != "DrawingPreferences"
                    && !AppSettingService.AreDrawingNotificationsDisabled)
                {
                    // Cleared before the alert is posted, so a completion that arrives in between
                    // is held back instead of shown over it.
                    _isStartDownloadAlertDismissed = false;

                    Device.BeginInvokeOnMainThread(async () => {
                        await AlertStartedDownload(currentPage);
                    });
                }
            }

        }

        private async Task AlertStartedDownload(Page currentPage)
        {
            // The first callback opens the preferences page. The second marks the alert dismissed
            // and shows any held-back completed alert.
            await DialogService.DisplayAlertAsync(
                FieldLocalization.DrawingDownloadStartedAlert,
                string.Empty,
                FieldLocalization.ViewDownloadProgress,
                FieldLocalization.Close,
                () =>
                {
                    NavigateToPreferencesPage(currentPage);
                },
                async () =>
                {
                    _isStartDownloadAlertDismissed = true;
                    if (_waitingToDisplayDownloadCompletedAlert)
                    {
                        _waitingToDisplayDownloadCompletedAlert = false;
                        await AlertCompleted();
                    }
                }

                ); //"View download progress", "Close"
        }

        private void NavigateToPreferencesPage(Page currentPage)
        {
            // Choosing to view progress also counts as dismissing the alert, so later completions
            // show directly.
            _isStartDownloadAlertDismissed = true;

            PageUtilities.InvokeViewAndViewModelAction<ITeamNavigationViewModel>(currentPage, async (vm) =>
            {
                // Borrows the current view model's Prism navigation service, so the push happens
                // on the current page's navigation stack.
                TeamNavigationService.PrismNavigationService = vm.PrismNavigationService;
                await TeamNavigationService.PushDrawingPreferences();
            });
        }

        private async Task AlertCompleted()
        {
            // Resets both flags. This runs only from the started alert's close callback, which is
            // shown only when drawing notifications are enabled, so it checks no setting itself.
            _isStartDownloadAlertDismissed = true;
            _waitingToDisplayDownloadCompletedAlert = false;

            await DialogService.DisplayAlertAsync(
                FieldLocalization.DrawingDownloadCompletedAlert,
                string.Empty,
                FieldLocalization.Close);
        }
    }
}
