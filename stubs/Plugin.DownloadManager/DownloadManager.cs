// Stands in for Plugin.DownloadManager (CrossDownloadManager, IDownloadManager, IDownloadFile),
// which is not served here: each started file is downloaded for real with HttpClient, two at a
// time, to the path that PathNameForDownloadedFile gives. A file stays in the queue until it is
// completed, fails or is aborted; the queue's CollectionChanged tells of each file added or removed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Plugin.DownloadManager.Abstractions;

namespace Plugin.DownloadManager.Abstractions
{
    public enum DownloadFileStatus
    {
        INITIALIZED,
        PENDING,
        RUNNING,
        PAUSED,
        COMPLETED,
        CANCELED,
        FAILED,
        RETRYING
    }

    public interface IDownloadFile
    {
        string Url { get; }

        string DestinationPathName { get; }

        DownloadFileStatus Status { get; }

        /// <summary>
        /// 0 while the server has not told the length.
        /// </summary>
        long TotalBytesExpected { get; }

        long TotalBytesWritten { get; }
    }

    /// <summary>
    /// CollectionChanged is raised with the queue (an ICollection of IDownloadFile) as sender.
    /// </summary>
    public interface IDownloadManager : INotifyCollectionChanged
    {
        IEnumerable<IDownloadFile> Queue { get; }

        /// <summary>
        /// The file being downloaded now, null when none is.
        /// </summary>
        IDownloadFile PlatformFileDownloader { get; }

        /// <summary>
        /// Gives the path a file is stored at; without it, the file's name in the temporary folder.
        /// </summary>
        Func<IDownloadFile, string> PathNameForDownloadedFile { get; set; }

        IDownloadFile CreateDownloadFile(string url);

        /// <summary>
        /// A desktop has no metered mobile network, so mobileNetworkAllowed changes nothing.
        /// </summary>
        void Start(IDownloadFile file, bool mobileNetworkAllowed = true);

        void Abort(IDownloadFile file);

        void AbortAll();
    }
}

namespace Plugin.DownloadManager
{
    public static class CrossDownloadManager
    {
        static readonly Lazy<IDownloadManager> manager = new Lazy<IDownloadManager>(() => new HttpDownloadManager());

        public static IDownloadManager Current => manager.Value;
    }

    class HttpDownloadFile : IDownloadFile
    {
        public HttpDownloadFile(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public string DestinationPathName { get; set; }

        public DownloadFileStatus Status { get; set; } = DownloadFileStatus.INITIALIZED;

        public long TotalBytesExpected { get; set; }

        public long TotalBytesWritten { get; set; }

        public CancellationTokenSource Cancellation { get; } = new CancellationTokenSource();
    }

    class HttpDownloadManager : IDownloadManager
    {
        static readonly HttpClient Client = new HttpClient();

        readonly object queueLock = new object();
        readonly List<HttpDownloadFile> queue = new List<HttpDownloadFile>();
        readonly SemaphoreSlim slots = new SemaphoreSlim(2);

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IEnumerable<IDownloadFile> Queue
        {
            get
            {
                lock (queueLock)
                {
                    return queue.ToList<IDownloadFile>();
                }
            }
        }

        public IDownloadFile PlatformFileDownloader => Queue.FirstOrDefault(file => file.Status == DownloadFileStatus.RUNNING);

        public Func<IDownloadFile, string> PathNameForDownloadedFile { get; set; }

        /// <summary>
        /// Throws for a URL that is not absolute; the file keeps the URL as given.
        /// </summary>
        public IDownloadFile CreateDownloadFile(string url)
        {
            new Uri(url, UriKind.Absolute);
            return new HttpDownloadFile(url);
        }

        public void Start(IDownloadFile file, bool mobileNetworkAllowed = true)
        {
            var download = (HttpDownloadFile)file;
            download.DestinationPathName = PathNameForDownloadedFile?.Invoke(download)
                ?? Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(download.Url).LocalPath));
            download.Status = DownloadFileStatus.PENDING;
            Change(NotifyCollectionChangedAction.Add, download);
            Task.Run(() => Download(download));
        }

        public void Abort(IDownloadFile file)
        {
            ((HttpDownloadFile)file).Cancellation.Cancel();
        }

        public void AbortAll()
        {
            foreach (var file in Queue)
            {
                Abort(file);
            }
        }

        /// <summary>
        /// Written to DESTINATION.part and renamed once whole, so a partial file is never taken for
        /// a downloaded one.
        /// </summary>
        async Task Download(HttpDownloadFile file)
        {
            var token = file.Cancellation.Token;
            try
            {
                await slots.WaitAsync(token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Finish(file, DownloadFileStatus.CANCELED);
                return;
            }

            var partialPath = file.DestinationPathName + ".part";
            var status = DownloadFileStatus.FAILED;
            try
            {
                file.Status = DownloadFileStatus.RUNNING;
                using (var response = await Client.GetAsync(file.Url, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    file.TotalBytesExpected = response.Content.Headers.ContentLength ?? 0;
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file.DestinationPathName)));
                    using (var source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    using (var target = File.Create(partialPath))
                    {
                        var buffer = new byte[81920];
                        int read;
                        while ((read = await source.ReadAsync(buffer, 0, buffer.Length, token).ConfigureAwait(false)) > 0)
                        {
                            await target.WriteAsync(buffer, 0, read, token).ConfigureAwait(false);
                            file.TotalBytesWritten += read;
                        }
                    }
                }
                if (File.Exists(file.DestinationPathName))
                {
                    File.Delete(file.DestinationPathName);
                }
                File.Move(partialPath, file.DestinationPathName);
                status = DownloadFileStatus.COMPLETED;
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                status = DownloadFileStatus.CANCELED;
            }
            catch (Exception)
            {
                // A refused request, a network fault or a disk fault: status stays FAILED.
            }
            finally
            {
                slots.Release();
                if (status != DownloadFileStatus.COMPLETED && File.Exists(partialPath))
                {
                    File.Delete(partialPath);
                }
                Finish(file, status);
            }
        }

        void Finish(HttpDownloadFile file, DownloadFileStatus status)
        {
            file.Status = status;
            Change(NotifyCollectionChangedAction.Remove, file);
        }

        void Change(NotifyCollectionChangedAction action, HttpDownloadFile file)
        {
            List<IDownloadFile> snapshot;
            lock (queueLock)
            {
                if (action == NotifyCollectionChangedAction.Add)
                {
                    queue.Add(file);
                }
                else
                {
                    queue.Remove(file);
                }
                snapshot = queue.ToList<IDownloadFile>();
            }
            CollectionChanged?.Invoke(snapshot, new NotifyCollectionChangedEventArgs(action, file));
        }
    }
}
