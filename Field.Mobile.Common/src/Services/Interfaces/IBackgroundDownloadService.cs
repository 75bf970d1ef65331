/*
 * Declares background download support: a directory path, a file path for each URL, styling
 * through DownloadOptions, and a sequence of queued IDownloadFile entries.
 */
using Field.Mobile.Common.Services.BackgroundDownload;
using Field.Mobile.Common.Sync;
using Field.Models;
using Plugin.DownloadManager.Abstractions;
using System.Collections.Generic;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IBackgroundDownloadService
	{
		string DirectoryPath { get; }
		void SetupDownloadStyle(DownloadOptions downloadOptions);
		string GetFilePath(string url);
		IEnumerable<IDownloadFile> GetQueue();
	}
}
