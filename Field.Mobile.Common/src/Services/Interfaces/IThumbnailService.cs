using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Services.Thumbnails;
using Field.Models;
using Field.Models.Interfaces;
using Field.Models.PhotoManagement;
using Plugin.Media.Abstractions;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// All methods return encoded image bytes; cancelling the token stops the work rather than
    /// returning partial data.
    /// </summary>
    public interface IThumbnailService
    {
        /// <summary>
        /// Create a thumbnail from the specified image bytes
        /// </summary>
        /// <param name="imageData">Byte of array of image data</param>
        /// <param name="options">Thumbnail Options</param>
        /// <param name="token">token to allow cancelation</param>
        /// <returns>Thumbnail data</returns>
        Task<byte[]> CreateThumbnail(byte[] imageData, ThumbnailOptions options, CancellationToken token = default);

        /// <summary>
        /// Create a thumbnail from the specified image bytes
        /// </summary>
        /// <param name="mediaFile">Plugin media file</param>
        /// <param name="options">Thumbnail Options</param> 
        /// <param name="token">token to allow cancelation</param>
        /// <returns>Thumbnail data</returns>
        Task<byte[]> CreateThumbnail(MediaFile mediaFile, ThumbnailOptions options, CancellationToken token = default);

        /// <summary>
        /// Create a PDF Thumbnail
        /// </summary>
        /// <param name="pdfData">pdf data</param>
        /// <param name="options">Options for creating the thumbnail</param>
        /// <param name="token">token to allow cancelation</param>
        /// <returns>Byte array if image data</returns>
        Task<byte[]> CreatePDfThumbnail(byte[] pdfData, ThumbnailOptions options, CancellationToken token = default);
        
        /// <summary>
        /// Create a Video thumbnail
        /// </summary>
        /// <param name="videoData">video data</param>
        /// <param name="frameTime">frame to capture in video in nanoseconds</param>
        /// <param name="options">Options for creating the thumbnail</param>
        /// <param name="token">token to allow cancelation</param>
        /// <returns>Byte array if image data</returns>
        Task<byte []> CreateVideoThumbnail(byte[] videoData, long frameTime, ThumbnailOptions options, CancellationToken token = default);

        /// <summary>
        /// Generates a thumbnail for the specified object
        /// </summary>
        /// <param name="originalItem">The parent item of the thumbnail</param>
        /// <param name="entityType">The entity type of the parent</param>
        /// <param name="originalImageData">The original data for the item</param>
        /// <param name="imageName">The name of the item</param>
        /// <param name="options">Thumbnail options for creating the thumbnail</param>
        /// <param name="token">token to allow cancelation</param>
        /// <typeparam name="T">The type being parent of the thumbnail</typeparam>
        Task<Thumbnail> GenerateThumbnail<T>(T originalItem, EntityType entityType, byte[] originalImageData, string imageName = null,
            ThumbnailOptions options = null, CancellationToken token = default) where T : ModelBase, IProjectItemModel;


        /// <summary>
        /// Retrieves the local thumbnail information for the given photo from the local database or document cache
        /// </summary>
        Task<Thumbnail> GetLocalThumbnailInfo(Photo photo, CancellationToken token = default);
    }
}
