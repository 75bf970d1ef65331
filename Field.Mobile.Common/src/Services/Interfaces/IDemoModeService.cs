/*
 * Declares demo mode control: entering, resuming and exiting, a status check, saving the database,
 * and writing demo image, PDF image and PDF attachments into a given IFolder.
 */
using System.Threading.Tasks;
using DralaRix.Storage;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IDemoModeService
    {
        string DemoImageFileName { get; }

        void EnterDemoMode();

        void ResumeDemoMode();

        void ExitDemoMode();

        Task<string> SaveDatabase();

        Task<IFile> SaveDemoPDFImageAttachment(IFolder destinationFolder);
        Task<IFile> SaveDemoImageAttachment(IFolder destinationFolder);
        bool IsInDemoMode();
        Task<string> SaveDemoPdfAttachment(IFolder destinationFolder);
	}
}
