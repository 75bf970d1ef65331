/*
 * Declares an Attachment-keyed cache contract: Add takes a Stream, and two lookups return
 * FileCacheService PathResult or StreamResult values.
 */
using Field.Models;

using System.IO;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IAttachmentCacheService
	{
		Task<FileCacheService.PathResult> GetFilePathResultAsync(Attachment attachment);
		Task<FileCacheService.StreamResult> GetFileStreamResultAsync(Attachment attachment);
		Task Add(Attachment attachment, Stream stream);
	}
}
