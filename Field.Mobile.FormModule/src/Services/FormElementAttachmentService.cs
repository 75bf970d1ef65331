/*
 * Stores and looks up the attachments that belong to a form element inside a form instance, all
 * through the injected form element attachment repository. Sending converts the UI attachment view
 * models into FormElementAttachment records, upserts them in one batch and then reports a
 * telemetry event. The other methods read a record by client id or by element and storage id,
 * remove a record, or flag a record for deletion and save it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Helpers;
using DralaRix.Forms.ViewModels.Interfaces;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Unity;
using Field.Mobile.FormModule.Services.Interfaces;
using DralaRix.Telemetry;

namespace Field.Mobile.FormModule.Services
{
    public class FormElementAttachmentService : IFormElementAttachmentService
    {
        /// <summary>
        /// Filled by Unity property injection; it is null if the instance is built without the
        /// container.
        /// </summary>
        [Dependency]
        public IFormElementAttachmentRepository FormElementAttachmentRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        public async Task SendAttachmentsAsync(List<IAttachmentCellViewModel> attachments, string formElementId, Guid formInstanceId, CancellationToken token = default(CancellationToken))
        {
            var formElementAttachments = new List<FormElementAttachment>();
            foreach (var attachment in attachments)
            {
                // attachment.Attachment must be an Attachment, otherwise the cast throws
                // InvalidCastException before anything is saved.
                var formElement =
                    TeamMapper.Instance.Map<FormElementAttachment>((Attachment)attachment.Attachment);
                formElement.FormElementId = formElementId;
                formElement.FormInstanceId = formInstanceId;
                formElementAttachments.Add(formElement);
            }

            // All records go to the repository in a single call after the loop. An empty list
            // still reaches here and is reported with count 0 and size 0.
            await FormElementAttachmentRepository.UpsertAll(formElementAttachments, token).ConfigureAwait(false);

            // FileSize is summed as a long, so three files of 1,000,000 bytes each report 3000000.
            long totalAttachmentSize = attachments.Sum(a => a.Attachment.FileSize);

            var sendLog = new Dictionary<string, string>{
                { "FormElementId", formElementId },
                { "AttachmentCount", attachments.Count.ToString() },
                { "TotalAttachmentSizeInBytes", totalAttachmentSize.ToString() }
            };

            Telemetry.TrackEvent("Common", "FormElementAttachmentService", "SendAttachmentsAsync", sendLog);
        }

        public async Task<FormElementAttachment> GetAttachmentByClientId(Guid clientId, CancellationToken token = default(CancellationToken)) {
            var attachment = await FormElementAttachmentRepository.ReadByClientId(clientId, token)
                                        .ConfigureAwait(false);
            return attachment;
        }

        public async Task<FormElementAttachment> GetAttachmentByStorageId(string elementId, Guid storageId, CancellationToken token = default (CancellationToken)) {
            var attachment = await FormElementAttachmentRepository.ReadFormElementAttachmentByStorageId(elementId, storageId, token)
                                                                  .ConfigureAwait(false);
            return attachment;
        }

        public async Task DeleteAttachment(FormElementAttachment elementAttachment, CancellationToken token = default (CancellationToken)) {
            await FormElementAttachmentRepository.Delete(elementAttachment, token)
                                                 .ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike DeleteAttachment, the record is kept and saved through an upsert with its
        /// deletion flag set.
        /// </summary>
        public async Task MarkForDelete(FormElementAttachment elementAttachment, CancellationToken token = default (CancellationToken)) {
            elementAttachment.MarkForDeletion();
            await FormElementAttachmentRepository.Upsert(elementAttachment, token)
                                                 .ConfigureAwait(false);
        }
    }
}
