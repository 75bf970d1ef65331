/*
 * Declares storage for template form elements, read by template Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface ITemplateFormElementRepository : IRepository<TemplateFormElement>
    {
        Task<List<TemplateFormElement>> GetTemplateFormElementsByTemplateId(Guid templateId, CancellationToken token = default);
    }
}
