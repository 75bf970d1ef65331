/*
 * Declares PDF generation: an Init call, a start method returning a Guid for an item identifier
 * and options, and a settable BulletinSuppressingItem identifier.
 */
using Field.DTOs;
using Field.Mobile.Common.Sync;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IGeneratePdfService
    {
        void Init();

        Task<Guid> StartPdfGenerationAsync(ProjectItemIdentifier generatePdfItemIdentifier, PdfGenerationOptionsDto options, CancellationToken token = default);

        ProjectItemIdentifier BulletinSuppressingItem { get; set; }
    }
}
