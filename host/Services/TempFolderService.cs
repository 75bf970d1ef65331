// The desktop host's implementation of the platform service ITempFolderService: the app's temporary
// folder is "Temp" in the app's data folder (FIELD_DATA_DIR), and picked photos are moved into its
// "PickedPhotos" folder until their attachments have been made.
using System.IO;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Essentials;

namespace Field.Host.Services
{
    public class TempFolderService : ITempFolderService
    {
        /// <summary>
        /// Created when first read.
        /// </summary>
        public string TempFolderPath => Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "Temp")).FullName;

        string PickedPhotosPath => Path.Combine(TempFolderPath, "PickedPhotos");

        public Task RemoveSentAttachmentCopies()
        {
            if (Directory.Exists(PickedPhotosPath))
            {
                Directory.Delete(PickedPhotosPath, true);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The photo at fileName (a path, or a name in the current folder) is moved, and its new
        /// path returned.
        /// </summary>
        public Task<string> MovePickedPhotoToTemp(string fileName)
        {
            var path = Path.Combine(Directory.CreateDirectory(PickedPhotosPath).FullName, Path.GetFileName(fileName));
            File.Move(Path.GetFullPath(fileName), path, true);
            return Task.FromResult(path);
        }
    }
}
