/*
 * Declares the photo module's page navigation on top of the shared team navigation service. Most
 * operations take the ProjectIdentifier that scopes the target page. Others pass the album
 * content, photos, tags or file path that page works on. All operations are asynchronous. Optional
 * parameters let callers omit sources that do not apply.
 */
using Field.Models.PhotoManagement;
using Field.Models.TagManagement;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NativeMedia;
using Plugin.Media.Abstractions;
using Prism.Navigation;

namespace Field.Mobile.PhotoModule.Services.Interfaces
{
    public interface IPhotoNavigationService : ITeamNavigationService
    {
        /// <summary>
        /// resetToRoot defaults to true.
        /// </summary>
        Task ResetToPhotoExplorerPage(ProjectIdentifier projectIdentifier, bool resetToRoot = true);
        Task PushEmptyPageViewer(ProjectIdentifier projectIdentifier, AlbumContent currentNavigationItem);
        Task DisplayPhotoViewer(AlbumContent albumContent);
        /// <summary>
        /// New photos can come from three separate optional sources: Plugin.Media MediaFile
        /// objects, NativeMedia IMediaFile objects, or CapturedPhoto items. Callers pass only the
        /// sources they have.
        /// </summary>
        Task NavigateToTaggingPage(ProjectIdentifier projectIdentifier, ObservableCollection<AlbumContent> photos,
            IEnumerable<MediaFile> newPhotos = null,
            IEnumerable<IMediaFile> newMediaPhotos = null,
            AlbumContent parentAlbum = null,
            IEnumerable<CapturedPhoto> progressivePhotos = null);
        Task NavigateToTagsList(ProjectIdentifier projectIdentifier, ObservableCollection<Tag> tags, bool canTag = true);
        /// <summary>
        /// tagsToRemove is optional and defaults to null.
        /// </summary>
        Task ReturnToTagsPage(ProjectIdentifier projectIdentifier, ObservableCollection<Tag> tags, List<Tag> tagsToRemove = null);
        Task NavigateToTimelinePage(ProjectIdentifier projectIdentifier);
        Task NavigateToFilters(ProjectIdentifier projectIdentifier);
        Task ReturnToFilters(ProjectIdentifier projectIdentifier, List<Tag> tags);
        /// <summary>
        /// Navigation parameters are passed through as a Prism NavigationParameters object rather
        /// than typed arguments.
        /// </summary>
        Task PushToPhotoExplorerPage(ProjectIdentifier projectIdentifier, NavigationParameters navParams);
        Task NavigateToPhotoCameraPage(ProjectIdentifier projectIdentifier, AlbumContent currentAlbum);
        Task NavigateToThumbnailViewer();
        Task NavigateToAnnotatePage(ProjectIdentifier projectIdentifier, AlbumContent anotatePhoto);
        Task NavigateToPropertiesPage(ProjectIdentifier projectIdentifier, AlbumContent currentAlbum, string photoPath);
    }
}
