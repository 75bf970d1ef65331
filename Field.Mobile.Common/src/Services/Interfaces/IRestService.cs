using Field.DTOs;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    // choose which base uri to utilize....portal uses Field.Api (I know,
    // it's confusing), while mobile uses Field.Api.Mobile.
    public enum BaseUriType
    {
        /// <summary>
        /// Portal targets Field.Api, and Mobile targets Field.Api.Mobile.
        /// </summary>
        Portal,
        Mobile,
        Portal2
    }

    public interface IRestService
    {
        #region GET requests
        /// <summary>
        /// Requests go to the Portal base URI unless another one is given.
        /// </summary>
        Task<TModel> Get<TModel>(string requestUri, CancellationToken cancellationToken = default, Services.BaseUriType baseUriType = Services.BaseUriType.Portal);

        /// <summary>
        /// Unlike Get, this returns the MobileResponse wrapper instead of only the model.
        /// </summary>
        Task<MobileResponse<TModel>> GetMobileResponse<TModel>(string requestUri, CancellationToken cancellationToken, Services.BaseUriType baseUriType = Services.BaseUriType.Portal);

        #endregion

        #region POST request
        Task<TResponseType> Post<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken);
        #endregion

        #region GET File request
        /// <summary>
        /// Takes the connection service so it can check connectivity before downloading.
        /// </summary>
        Task<Stream> GetFile(ExpandedAttachmentDto attachment, IConnectionService connectionService = null);
        Task<Stream> GetFile(DocumentBlobDto documentBlob);
        Task<Stream> GetFile(BlobDto drawingBlob);
        /// <summary>
        /// Takes a full URL, not a path relative to one of the base URIs.
        /// </summary>
        Task<Stream> GetFileStream(string fileUrl);
        #endregion

        #region PUT request
        Task<TResponseType> Put<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken);
        #endregion

        #region PATCH request
        Task<TResponseType> Patch<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken);
        #endregion

        #region DELETE request
        Task<TResponseType> Delete<TResponseType>(string requestUri, CancellationToken cancellationToken);
        // some apis (like `TagsManaged`) use DELETE verb with a request body instead of route params. this is
        // not the default when we design api's (we use route params), but there are times when it makes sense.
        Task<TResponseType> Delete<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken);
        #endregion
    }
}
