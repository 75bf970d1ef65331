using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Field.DTOs.Forms;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using DralaRix.DocumentCache;

using AttachmentEntityType = Field.DTOs.AttachmentEntityType;

namespace Field.Mobile.Common.Services.DocumentCache
{
    /// <summary>
    /// Defines a generic Document than can be cached to disk.
    /// </summary>
    public class DocumentCacheAttachment : CacheFile
    {
        protected IRestService _restService;

        public Field.Models.Attachment CoreAttachment { get; set; }

        public DocumentCacheAttachment(IRestService restService)
        {
            _restService = restService;
        }

        /// <summary>
        /// Returns a list of documents to purge every time a new document has successfully updating
        /// in the document cache.
        /// </summary>
        /// <returns>The to delete after updating.</returns>
        public override async Task<IEnumerable<CacheFile>> DocumentsToDeleteAfterUpdating()
        {
            return Enumerable.Empty<CacheFile>();
        }

        /// <summary>
        /// Updates the document metadata.
        ///
        /// Does nothing by default, but this gives an opportunity for the document to update its metadata.
        /// This metadata is saved to disk and indexed by the document cache.
        /// </summary>
        /// <returns>The task.</returns>
        public override async Task<CacheFile> UpdateDocumentMetadata()
        {
            // Just return self; we can't get any more info
            return this;
        }

        /// <summary>
        /// Fetches the underlying document data for the cache.
        /// </summary>
        /// <returns></returns>
        public override async Task<Stream> FetchDocumentDataAsync()
        {
            // Reads the property once so both branches use the same attachment even if
            // CoreAttachment is reassigned during the awaits.
            var coreAttachment = CoreAttachment;

            ProjectIdentifier identifier = new ProjectIdentifier(
                coreAttachment.EnterpriseId,
                coreAttachment.BusinessUnitId,
                coreAttachment.ProjectId);

            // Stays Stream.Null when the server returns no result, so callers always get a stream,
            // never null.
            Stream fileStream = Stream.Null;

            // Change order attachments use their own endpoint, which returns a link string rather
            // than an attachment record.
            if (coreAttachment.EntityType == AttachmentEntityType.PCO)
            {
                var attachmentUri = RequestUriBuilder.BuildEndpoint(identifier, $"Change/ChangeOrders/{coreAttachment.EntityId}/attachments/{coreAttachment.AttachmentId}");
                var attachmentResponse = await _restService.Get<DTOs.MobileResponse<string>>(attachmentUri);
                if (attachmentResponse?.Result != null)
                {
                    // Size here comes from the cached record, because the link response carries no
                    // size.
                    fileStream = await _restService.GetFileStream(attachmentResponse.Result);
                    Size = coreAttachment.FileSize;
                }
            }
            else
            {
                // All other entity types share the generic attachments endpoint keyed only by
                // attachment id.
                var attachmentUri = RequestUriBuilder.BuildEndpoint(identifier, $"attachments/{coreAttachment.AttachmentId}");
                var attachmentResponse = await _restService.Get<DTOs.MobileResponse<DTOs.ExpandedAttachmentDto>>(attachmentUri);

                if (attachmentResponse?.Result != null)
                {
                    // Size is taken from the server response, before the download starts.
                    Size = attachmentResponse.Result.AttachmentContent.Size;
                    fileStream = await _restService.GetFile(attachmentResponse.Result);
                }
            }

            return fileStream;
        }
    }

    /// <summary>
    /// Defines a generic Document than can be cached to disk.
    /// </summary>
    public class DocumentCacheFormAttachment : DocumentCacheAttachment
    {
        public DocumentCacheFormAttachment(IRestService restService)
            : base(restService) { }

        /// <summary>
        /// Fetches the underlying document data for the cache.
        /// </summary>
        /// <returns></returns>
        public override async Task<Stream> FetchDocumentDataAsync()
        {
            // Form attachments are looked up by ClientId, not AttachmentId.
            ProjectIdentifier identifier = new ProjectIdentifier(CoreAttachment.EnterpriseId,
                CoreAttachment.BusinessUnitId,
                CoreAttachment.ProjectId);

            var attachmentUri = RequestUriBuilder.BuildEndpoint(
                identifier, $"Forms/attachments/{CoreAttachment.ClientId}");
            var attachmentResponse = await _restService.Get<DTOs.MobileResponse<FormElementInstanceAttachmentDto>>(attachmentUri);

            // No null check on the response or its Result here, unlike the base class; an empty
            // response throws instead of returning Stream.Null.
            Size = attachmentResponse.Result.Size;
            Stream fileStream = await _restService.GetFileStream(attachmentResponse.Result.SAS);

            return fileStream;
        }
    }
}
