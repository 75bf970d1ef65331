/*
 * Declares a generic cache contract for model items, and each call accepts an optional
 * cancellation token.
 */
using Field.Models;

using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	/// <summary>
	/// The ModelBase constraint limits T to model types, and results reuse FileCacheService's
	/// PathResult and StreamResult.
	/// </summary>
	public interface ICacheService<T> where T : ModelBase
	{
		Task<FileCacheService.PathResult> GetFilePathResultAsync(T cacheItem, CancellationToken cancellationToken = default);
		Task Add(T cacheItem, Stream cacheData, CancellationToken cancellationToken = default);
		Task<FileCacheService.StreamResult> GetFileStreamResultAsync(T cacheItem, CancellationToken cancellationToken = default);
	}
}
