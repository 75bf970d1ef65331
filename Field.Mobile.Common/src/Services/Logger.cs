/*
 * Appends timestamped messages to a per-day text file in local storage and echoes them to the
 * debug output. The file name comes from the day of construction, so an instance keeps writing to
 * that day's file. Construction also starts a background sweep that deletes every other file whose
 * name contains _log.txt. Log starts LogAsync without awaiting it, and a static semaphore makes
 * appends from all instances happen one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Unity;
using DralaRix.Storage;

namespace Field.Mobile.Common.Services
{
    public class Logger : ILogger
    {
		#region Properties
        public IFolder RootFolder { get => FileSystem.Current.LocalStorage; }
		public string LogFilePath { get => Path.Combine(FileSystem.Current.LocalStorage.Path, _logFileName); }
		#endregion

		#region Private
		private string _logNameDateFormat = "yyyyMMdd";
		private readonly string _logFileName;
		private static readonly SemaphoreSlim SemaphoreSlim = new SemaphoreSlim(1, 1);
		#endregion

		#region Constructor
		public Logger()
        {
            var logPrefix = TimeProvider.Current.Today.ToString(_logNameDateFormat);
            _logFileName = logPrefix + "_log.txt";

            Debug.WriteLine("Creating log file at " + LogFilePath);
            // The cleanup is not awaited, so the constructor returns before old files are removed.
            Task.Run(async () => await DeleteOldLogFiles().ConfigureAwait(false));
        }
		#endregion

		#region Public
		/// <summary>
		/// The caller does not wait, and any fault of the background task goes to LogExceptions
		/// instead of to the caller.
		/// </summary>
		public void Log(string message) => Task.Run(async () => await LogAsync(message)).LogExceptions();

		public LogTimer LogTimer(string message) => new LogTimer(this, message);
        #endregion

        #region Private
        public async Task LogAsync(string message)
        {
	        // One writer at a time across all instances, so lines from concurrent calls do not
	        // interleave in the file.
	        await SemaphoreSlim.WaitAsync().ConfigureAwait(false);

	        try
	        {
				var log = await GetLogFile().ConfigureAwait(false);
				var timeStampedMessage = $"{TimeProvider.Current.UtcNow:s} :: {message}";

				Debug.WriteLine("");
				Debug.WriteLine(timeStampedMessage);
				Debug.WriteLine("");

				using (var stream = await log.OpenAsync(FileAccess.ReadWrite).ConfigureAwait(false))
				{
					// Seeking to the end appends instead of overwriting from the start.
					stream.Position = stream.Length;
					using (var streamWriter = new StreamWriter(stream))
					{
						await streamWriter.WriteLineAsync(timeStampedMessage).ConfigureAwait(false);
					}
				}
			}
			finally
	        {
				SemaphoreSlim.Release();
	        }
        }

        private async Task<IFile> GetLogFile()
        {
            // Any existence result other than NotFound or FileExists ends in the IOException
            // below.
            var logFileExists = await RootFolder.CheckExistsAsync(_logFileName).ConfigureAwait(false);
            if (logFileExists == ExistenceCheckResult.NotFound)
            {
                Debug.WriteLine("Creating new log file...");
                // FailIfExists makes creation fail if the file appeared after the check above.
                var logFile = await RootFolder.CreateFileAsync(_logFileName, CreationCollisionOption.FailIfExists).ConfigureAwait(false);
                Debug.WriteLine("Log file created at " + logFile.Path);
                return logFile;
            }
            else if (logFileExists == ExistenceCheckResult.FileExists)
            {
                var logFile = await RootFolder.GetFileAsync(_logFileName).ConfigureAwait(false);
                return logFile;
            }
            
            throw new IOException("Failed to create or open the log file");
        }

        private async Task DeleteOldLogFiles()
        {
            var files = await RootFolder.GetFilesAsync().ConfigureAwait(false);
            foreach (var file in files)
            {
                var isOldLogFile = file.Name.Contains("_log.txt") && !file.Name.Equals(_logFileName);
                if (isOldLogFile)
                {
                    await file.DeleteAsync().ConfigureAwait(false);
                }
            }
        }
        #endregion
	}
}
