/*
 * Declares a cache keyed by CacheFile, with Add and with path and stream lookups returning
 * FileCacheService results.
 */
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.DocumentCache;

using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Field.Strings;
using Microsoft.AspNetCore.SignalR.Client;
using System.Net.Http;
using System.Net.Http.Headers;
using Field.Models;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IFileCacheService
	{
		/// <summary>
		/// Tokens here are nullable CancellationToken values defaulting to null, unlike
		/// ICacheService's non-nullable defaults, so a call may arrive with no token at all.
		/// </summary>
		Task<FileCacheService.PathResult> GetFilePathResultAsync(CacheFile cacheFile, CancellationToken? cancellationToken = default);
		Task Add(CacheFile cacheFile, Stream cacheData, CancellationToken? cancellationToken = default);
		Task<FileCacheService.StreamResult> GetFileStreamResultAsync(CacheFile cacheFile, CancellationToken? cancellationToken = default);
	}
}
