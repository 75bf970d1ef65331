/*
 * Recognises photo-list and single-photo team links and turns them into in-app navigation. Both
 * checking and navigating unescape the URL and use one TeamUrlParser, so they agree on what
 * matches. A list link resets to the photo explorer, after an optional confirmation. Otherwise the
 * photo pattern is tried, and the last path segment decides the target: a numeric id opens the
 * photo viewer, anything else pushes the explorer as an album link. Each route first hands the
 * caller's Prism navigation service to the shared photo navigation service. Viewer and explorer
 * pushes are queued on the main thread, so the awaited task can finish before the page appears.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.Services
{
    class PhotoDeepLinkService : BaseService, IDeepLinkService
    {
        private IPhotoNavigationService _photoNavigationService;
        private IFeatureService _featureService;
        private IAuthorizationService _authorizationService;
        private readonly IConnectionService _connectionService;
        public IPhotoService _photoService;
        private readonly TeamUrlParser _teamUrlParser;

        public PhotoDeepLinkService(
            IPhotoNavigationService photoNavigationService,
            IFeatureService featureService,
            IAuthorizationService authorizationService,
            IConnectionService connectionService,
            IPhotoService photoService)
        {
            _photoNavigationService = photoNavigationService;
            _featureService = featureService;
            _authorizationService = authorizationService;
            _connectionService = connectionService;
            _photoService = photoService;
            // Built once and reused by CanHandleUrl and every navigation path, so the list and
            // photo patterns stay identical between checking and handling.
            _teamUrlParser = new TeamUrlParser("photos", WorkItemEntityType.Photo, "register");
        }
        public bool CanHandleUrl(string url)
        {
            // Unescaping here mirrors NavigateToTeamUrl, so a percent-encoded link matches in both
            // places; a null url throws from Uri.UnescapeDataString.
            var decodedUrl = Uri.UnescapeDataString(url);

            ProjectIdentifier photoOrAlbumId;
            // Both the list and the photo patterns are tested, matching what navigation tries.
            if (_teamUrlParser.TryParseList(decodedUrl, out photoOrAlbumId) || _teamUrlParser.TryParsePhoto(decodedUrl, out photoOrAlbumId))
            {
                return true;
            }

            return false;
        }

        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            // Passing no confirmer means a list link navigates without asking.
            return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            var unescapedUrl = Uri.UnescapeDataString(url);

            await Photos_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink, navigateFromRelated);
        }
          
        private async Task Photos_NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated)
        {
            ProjectIdentifier projectIdentifier;
            if (_teamUrlParser.TryParseList(url, out projectIdentifier))
            {
                // A null confirmer counts as consent; if the confirmer declines, the method ends
                // without navigating.
                var canDeepLinkNavigate = confirmDeepLink == null || await confirmDeepLink.CanDeepLinkNavigateAsync();
                if (canDeepLinkNavigate)
                {
                    _photoNavigationService.PrismNavigationService = prismNavigationService;
                    await _photoNavigationService.ResetToPhotoExplorerPage(projectIdentifier);
                }
            }
            else
            {
                // Only list links are confirmed; photo and album links go straight to navigation.
                await Photo_NavigateToTeamUrl(url, prismNavigationService, navigateFromRelated);
            }
        }

        private async Task Photo_NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated, CancellationToken cts = default(CancellationToken))
        {
            ProjectIdentifier photoIdentifier;
            if (_teamUrlParser.TryParsePhoto(url, out photoIdentifier))
            {
                await ParsedPhotoNavigation(photoIdentifier, url, prismNavigationService, cts);
            }
        }

        private async Task ParsedPhotoNavigation(ProjectIdentifier photoIdentifier, string url, INavigationService prismNavigationService, CancellationToken cts)
        {

            _photoNavigationService.PrismNavigationService = prismNavigationService;

            // The last '/'-separated piece is taken from what GetBetween returns for the "view/"
            // and ";navigation" markers. For example, "12/345" splits into "12" and "345", giving
            // "345". An empty string splits into one empty piece, which fails to parse and sends
            // the link down the album route.
            var urlSection = url.GetBetween("view/", ";navigation").Split(new char[] { '/' }).LastOrDefault();

            long photoId;
            var photoIdParsed = long.TryParse(urlSection, out photoId);

            AlbumContent photo = null;

            if (photoIdParsed)
            {
                // Online, the local lookup is tried first and the server only when it finds
                // nothing.
                if (_connectionService.IsOnline())
                {
                    photo = await _photoService.GetAlbumContentByIdAsync(photoId);
                    if (photo == null)
                    {
                        photo = await _photoService.GetPhotoFromServer(photoIdentifier, photoId, cts);
                    }
                }

                // Reached when offline, or when both online lookups returned null; in the latter
                // case this repeats the local lookup.
                if (photo == null)
                {
                    photo = await _photoService.GetAlbumContentByIdAsync(photoId);
                }

                if (photo != null)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _photoNavigationService.DisplayPhotoViewer(photo);
                    });
                    return;
                }
                else
                {
                    // With no record found, a minimal photo with the parsed id, the link's project
                    // and an empty ClientId is still passed to the viewer, so a numeric link
                    // always opens it.
                    var ac = new AlbumContent { Id = photoId, ProjectId = photoIdentifier.ProjectId, ObjectTypeId = (int)ObjectType.Photo, ClientId = Guid.Empty };
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _photoNavigationService.DisplayPhotoViewer(ac);
                    });
                }
            }
            else
            {
                await ParsedAlbumNavigation(photoIdentifier, url, prismNavigationService, cts);
                return;
            }
        }

        private async Task ParsedAlbumNavigation(ProjectIdentifier albumIdentifier, string url, INavigationService prismNavigationService, CancellationToken cts)
        {
            _photoNavigationService.PrismNavigationService = prismNavigationService;

            // Empty and whitespace pieces are dropped, so a trailing slash does not hide the id.
            // For example, "a/b/77/" yields "77".
            var urlSection = url.Split(new char[] { '/' }).Where(x => !string.IsNullOrWhiteSpace(x)).LastOrDefault();

            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(albumIdentifier);
            navParams.Add(NavParams.IsDeepLink, true);


            long albumId;
            var albumIdParsed = long.TryParse(urlSection, out albumId);

            if (albumIdParsed)
            {
                // Both server calls are awaited only when online. Offline, the explorer push is
                // queued straight away.
                if (_connectionService.IsOnline())
                {
                    var albumContents = await _photoService.GetAlbumContentFromServer(albumIdentifier, albumId, cts);
                    var album = await _photoService.GetAlbumByIdFromServer(albumIdentifier, albumId, cts);
                }

                // Only numeric album ids add this parameter; a non-numeric segment pushes the
                // explorer with just the project and deep-link parameters.
                navParams.Add("LastVisitedAlbum", albumId);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _photoNavigationService.PushToPhotoExplorerPage(albumIdentifier, navParams);
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _photoNavigationService.PushToPhotoExplorerPage(albumIdentifier, navParams);
                });
            }
        }
    }
}
