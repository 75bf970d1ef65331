/*
 * Drives the photo module's screens through Prism navigation. Most forward methods put their
 * arguments into a NavigationParameters set under fixed string keys and add the project identifier
 * parameters. They then record a NavigationStackItem with the page name on the inherited
 * _navigationStack and await PrismNavigationService.NavigateAsync to that same page. The return
 * methods instead build a parameter set and hand it to the inherited Pop, which sends edited tag
 * lists back without recording a new stack item. In every method that navigates forward, the stack
 * push happens before the navigation call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Field.Models.TagManagement;
using NativeMedia;
using Plugin.Media.Abstractions;
using Prism.Events;
using Prism.Navigation;
using DralaRix.Telemetry;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.Services
{
    /// <summary>
    /// Extends TeamNavigationService, which supplies _navigationStack, PrismNavigationService,
    /// GetRootNav, IsNavigationStackAtDesiredPage and Pop, and only forwards its constructor
    /// dependencies.
    /// </summary>
    public class PhotoNavigationService : TeamNavigationService, IPhotoNavigationService
    {
        public PhotoNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService)
            : base(eventAggregator, runtimePlatformService)
        {
        }

        public async Task ResetToPhotoExplorerPage(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
            // Without a stack the request returns quietly, before any parameters are built.
            if (_navigationStack == null) return;

            // UWP gets the PhotoExplorerUWP page; every other runtime platform gets PhotoExplorer.
            var redirectUri = Device.RuntimePlatform != Device.UWP ? PhotoViews.PhotoExplorer : PhotoViews.PhotoExplorerUWP;

            // Returning here when the inherited check matches this project and page means no
            // second stack item is pushed for it.
            if (IsNavigationStackAtDesiredPage(projectIdentifier, redirectUri)) return;

            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(projectIdentifier);

            // The URI becomes the GetRootNav prefix for the Photos item, shaped by resetToRoot,
            // followed by the explorer page name.
            var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.Photos);

            viewUri += redirectUri;

            // Only the page name goes on the stack, not the full URI with its root prefix.
            _navigationStack.Push(new NavigationStackItem(redirectUri, navParams));

            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        public async Task PushToPhotoExplorerPage(ProjectIdentifier projectIdentifier, NavigationParameters navParams)
        {
            var navigationParameters = new NavigationParameters();

            // A null or empty caller set is replaced by a fresh one holding only the project
            // identifier. A non-empty set is used as given, and projectIdentifier is not added to
            // it.
            if (navParams.IsNullOrEmpty())
            {
                navigationParameters.AddProjectIdentifierParameters(projectIdentifier);
            }
            else
            {
                // The caller's own instance is reused, so the stack item and the navigation call
                // share that object.
                navigationParameters = navParams;
            }

            var redirectUri = Device.RuntimePlatform != Device.UWP ? PhotoViews.PhotoExplorer : PhotoViews.PhotoExplorerUWP;
            // The URI holds only the page name, with no root prefix, so this pushes onto the
            // current navigation rather than resetting it as ResetToPhotoExplorerPage does.
            var viewUri = new StringBuilder();
            viewUri.Append(redirectUri);

            _navigationStack.Push(new NavigationStackItem(redirectUri, navigationParameters));

            await PrismNavigationService.NavigateAsync(viewUri.ToString(), navigationParameters);
        }

        public async Task PushEmptyPageViewer(ProjectIdentifier projectIdentifier, AlbumContent albumContent)
        {
            // A null album is logged through telemetry and the request is rejected.
            if (albumContent == null)
            {
                Telemetry.TrackLog(
                    "Rejecting navigation request view empty page without album");

                return;
            }

            // The album goes under the key produced by nameof, the string AlbumContent, and
            // EmptyPage is set to true.
            var navParams = new NavigationParameters
            {
                {nameof(AlbumContent), albumContent},
                { "EmptyPage", true}
            };

            navParams.AddProjectIdentifierParameters(projectIdentifier);
        }

        public async Task DisplayPhotoViewer(AlbumContent albumContent)
        {
            // Only photos pass this check: null content, or any ObjectTypeId other than
            // ObjectType.Photo, is logged and rejected.
            if (albumContent == null || albumContent.ObjectTypeId != (int)ObjectType.Photo)
            {
                Telemetry.TrackLog("Rejecting navigation - albumContent is invalid");

                return;
            }

            // The viewer receives the item's ClientId under DisplayPhotoClientId rather than the
            // album content object itself.
            var navParams = new NavigationParameters
            {
                { "DisplayPhotoClientId", albumContent.ClientId }
            };

            // The project identifier is built from the album content, so this method takes no
            // separate project argument.
            var projectIdentifier = new ProjectIdentifier(albumContent);
            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoViewer", navParams));

            await PrismNavigationService.NavigateAsync("PhotoViewer", navParams);
        }

        public async Task NavigateToTaggingPage(ProjectIdentifier projectIdentifier, ObservableCollection<AlbumContent> photos,
            IEnumerable<MediaFile> newPhotos = null, IEnumerable<IMediaFile> newMediaPhotos = null, 
            AlbumContent parentAlbum = null,  IEnumerable<CapturedPhoto> capturedPhotos = null)
        {
            // PhotosForTagging and ParentAlbum are always added, even when their values are null.
            var navParams = new NavigationParameters
            {
                { "PhotosForTagging", photos },
                { "ParentAlbum", parentAlbum }
            };

            // Both photo sources share the NewPhotos key, and each is added only when it is
            // neither null nor empty.
            if (!newPhotos.IsNullOrEmpty())
            {
                navParams.Add("NewPhotos", newPhotos);
            }

            if (!newMediaPhotos.IsNullOrEmpty())
            {
                navParams.Add("NewPhotos", newMediaPhotos);
            }

            // Captured photos are added only when the sequence is neither null nor empty.
            if (!capturedPhotos.IsNullOrEmpty())
            {
                navParams.Add("CapturedPhotos", capturedPhotos);
            }

            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoTagging", navParams));

            await PrismNavigationService.NavigateAsync("PhotoTagging", navParams);
        }

        public async Task NavigateToTagsList(ProjectIdentifier projectIdentifier, ObservableCollection<Tag> tags, bool canTag = true)
        {
            // CanTag is true unless the caller passes false.
            var navParams = new NavigationParameters
            {
                { "SelectedTags", tags },
                { "CanTag", canTag }
            };

            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoTagList", navParams));

            await PrismNavigationService.NavigateAsync("PhotoTagList", navParams);
        }

        public async Task ReturnToTagsPage(ProjectIdentifier projectIdentifier, ObservableCollection<Tag> tags, List<Tag> tagsToRemove = null)
        {
            // TagsToRemove is sent even when it is null. The set goes back through Pop, so no
            // stack item is pushed here.
            var navParams = new NavigationParameters
            {
                { "SelectedTags", tags },
                { "TagsToRemove", tagsToRemove }
            };

            navParams.AddProjectIdentifierParameters(projectIdentifier);

            await Pop(navParams);
        }

        public async Task NavigateToTimelinePage(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoTimeline", navParams));

            await PrismNavigationService.NavigateAsync("PhotoTimeline", navParams);
        }

        public async Task NavigateToFilters(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoFilters", navParams));

            await PrismNavigationService.NavigateAsync("PhotoFilters", navParams);
        }

        public async Task ReturnToFilters(ProjectIdentifier projectIdentifier, List<Tag> tags)
        {
            // The chosen tags return to the previous page through Pop under SelectedTags, the same
            // key NavigateToTagsList uses.
            var navParams = new NavigationParameters
            {
                { "SelectedTags", tags }
            };

            navParams.AddProjectIdentifierParameters(projectIdentifier);

            await Pop(navParams);
        }

        public async Task NavigateToPhotoCameraPage(ProjectIdentifier projectIdentifier, AlbumContent currentAlbum)
        {
            // ParentAlbum is the same key the tagging page receives, and here it carries the album
            // currently open.
            var navParams = new NavigationParameters
            {
                {"ParentAlbum", currentAlbum },
            };

            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoCamera", navParams));

            await PrismNavigationService.NavigateAsync("PhotoCamera", navParams);
        }

        public async Task NavigateToThumbnailViewer()
        {
            var navParams = new NavigationParameters();

            // No project identifier is passed: the stack item carries null, while NavigateAsync
            // gets an empty parameter set.
            _navigationStack.Push(new NavigationStackItem("PhotoThumbnailViewer", null));

            await PrismNavigationService.NavigateAsync("PhotoThumbnailViewer", navParams);
        }

        public async Task NavigateToAnnotatePage(ProjectIdentifier projectIdentifier, AlbumContent photo)
        {
            var navParams = new NavigationParameters
            {
                {"Annotate", photo }
            };

            navParams.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoAnnotate", navParams));

            // This call and the properties page call are the only ones here that pass the two
            // extra true arguments to NavigateAsync.
            await PrismNavigationService.NavigateAsync("PhotoAnnotate", navParams, true, true);
        }

        public async Task NavigateToPropertiesPage(ProjectIdentifier projectIdentifier, AlbumContent photo, string photoPath)
        {
            // The photo goes under Properties and its file path under Path.
            var properties = new NavigationParameters
            {
                {"Properties", photo },
                { "Path", photoPath }
            };

            properties.AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("PhotoDetail", properties));

            await PrismNavigationService.NavigateAsync("PhotoDetail", properties, true, true);
        }

        /// <summary>
        /// Holds the two explorer page names, PhotoExplorer and PhotoExplorerUWP; the UWP name is
        /// nameof(PhotoExplorer) with UWP appended.
        /// </summary>
        public struct PhotoViews
        {
            public const string PhotoExplorer = nameof(PhotoExplorer);
            public const string PhotoExplorerUWP = nameof(PhotoExplorer) + "UWP";
        }
    }
}
