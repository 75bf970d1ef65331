/*
 * Declares storage for template form element attachments, read by template Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface ITemplateFormElementAttachmentRepository : IRepository<TemplateFormElementAttachment>
    {
        Task<List<TemplateFormElementAttachment>> GetTemplateFormElementAttachmentsByTemplateId(Guid templateId, CancellationToken token = default);
    }
}
