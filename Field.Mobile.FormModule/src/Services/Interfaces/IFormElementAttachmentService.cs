using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using DralaRix.Forms.ViewModels.Interfaces;

namespace Field.Mobile.FormModule.Services.Interfaces
{
    /// <summary>
    /// The files attached to the questions of a form, kept on the device until they are sent.
    /// </summary>
    public interface IFormElementAttachmentService
    {
        Task SendAttachmentsAsync(List<IAttachmentCellViewModel> attachments, string formElementId, Guid formInstanceId, CancellationToken token = default);
        Task<FormElementAttachment> GetAttachmentByClientId(Guid clientId, CancellationToken token = default);
        Task<FormElementAttachment> GetAttachmentByStorageId(string elementId, Guid storageId, CancellationToken token = default);
        Task DeleteAttachment(FormElementAttachment elementAttachment, CancellationToken token = default);
        Task MarkForDelete(FormElementAttachment elementAttachment, CancellationToken token = default);
    }
}
