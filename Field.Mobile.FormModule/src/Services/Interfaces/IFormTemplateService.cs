using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Forms;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.FormModule.Services.Interfaces
{
    public interface IFormTemplateService
    {
        /// <summary>
        /// Stores the elements and element attachments of pulled templates, which new forms are
        /// made from.
        /// </summary>
        Task MergeFormTemplateElements(List<TemplateDto> templates, ProjectIdentifier projectIdentifier, CancellationToken token = default);
    }
}
