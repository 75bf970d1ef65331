using System.Linq;
using Field.Models.PhotoManagement;
using Field.Strings;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public partial class PhotoCameraViewModel
    {
        /// <summary>
        /// Lets the user put the photos into another album: the project's root album or one of the
        /// albums in it, as stored on the device. Cancelling keeps the current album.
        /// </summary>
        private async void NavigateToSelectAlbumPage()
        {
            var rootAlbum = await GetRootAlbum();
            if (rootAlbum == null)
            {
                return;
            }

            var albums = (await PhotoService.GetAlbumContentAsync(rootAlbum.Id, _cts.Token))
                .Where(x => x.ObjectTypeId == (int)ObjectType.Album).ToList();
            albums.Insert(0, rootAlbum);

            var choice = await PageDialogService.DisplayActionSheetAsync(PhotoLocalization.Album, FieldLocalization.Cancel, null,
                albums.Select(x => x.Name).ToArray());
            CurrentAlbum = albums.FirstOrDefault(x => x.Name == choice) ?? CurrentAlbum;
        }
    }
}
