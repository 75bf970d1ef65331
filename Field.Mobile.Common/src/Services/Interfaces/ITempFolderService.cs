using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Manages copies of picked and sent files kept under TempFolderPath.
    /// </summary>
    public interface ITempFolderService
    {
        string TempFolderPath { get; }
        
        /// <summary>
        /// Removes files that are contained in the sent attachment log from the sync log
        /// </summary>
        /// <returns>Async Task for awaiting the clean up</returns>
        Task RemoveSentAttachmentCopies();
        
        /// <summary>
        /// Moves the picked photo to our cache
        /// </summary>
        /// <param name="fileName">the file to move</param>
        /// <returns>the file path</returns>
        Task<string> MovePickedPhotoToTemp(string fileName);
    }
}
