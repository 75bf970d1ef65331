/*
 * Recognises document-register deep-link URLs and turns them into navigation inside the document
 * module. CanHandleUrl tests the unescaped URL against five parser patterns. NavigateToTeamUrl
 * unescapes the URL and dispatches it: a list URL resets to the document explorer, and a document,
 * document-link, folder or folder-link URL goes to ParsedDocumentNavigation or
 * ParsedFolderNavigation. Each navigation path first hands the caller's Prism navigation service
 * to the shared document navigation service. Lookups try the online service before local reads,
 * and page pushes are queued on the main thread.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Prism.Navigation;
using Xamarin.Forms;
using Field.Models;
using System.Collections.Generic;
using Field.Mobile.Common.Enums;
using Field.DTOs.Enums;

namespace Field.Mobile.DocControlModule.Services
{
    public class DocumentDeepLinkService : BaseService, IDeepLinkService
    {
        private readonly IDocControlNavigationService _documentNavigationService;
        /// <summary>
        /// Built in the constructor and used by both CanHandleUrl and the navigation paths, so
        /// recognising a URL and acting on it rely on the same patterns.
        /// </summary>
        private readonly TeamUrlParser _teamUrlParser;
        private readonly IDocumentControlService _documentControlService;
        private readonly IFeatureService _featureService;
        private readonly IAuthorizationService _authorizationService;
        private readonly IFolderContentItemRepository _folderContentItemsRepository;
        private readonly IConnectionService _connectionService;

        public DocumentDeepLinkService(IDocControlNavigationService documentNavigationService, 
                                       IDocumentControlService documentControlService, 
                                       IFeatureService featureService, 
                                       IAuthorizationService authorizationService,
                                       IFolderContentItemRepository folderContentItemRepository,
                                       IConnectionService connectionService)
        {
            _documentNavigationService = documentNavigationService;
            _documentControlService = documentControlService;
            _featureService = featureService;
            _authorizationService = authorizationService;
            _folderContentItemsRepository = folderContentItemRepository;
            _connectionService = connectionService;

            // The parser is created here with fixed arguments rather than injected, so every
            // instance of this service matches the same URL shapes.
            _teamUrlParser = new TeamUrlParser("documents", WorkItemEntityType.Document, "register");
        }

        /// <summary>
        /// Returns true if the URL passed is an URL that can be parsed into navigation
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool CanHandleUrl(string url)
        {
            // URLs are unescaped before parsing so that percent-encoded characters match the
            // parser patterns; NavigateToTeamUrl unescapes the same way. A null url throws
            // ArgumentNullException here.
            var unescapedUrl = Uri.UnescapeDataString(url);
            ProjectIdentifier projectIdentifier;

            //All parsing logic must be CONSISTENT with that used on the NavigationTo* methods

            if (_teamUrlParser.TryParseDocument(unescapedUrl, out projectIdentifier))
            {
                return true;
            }

            if (_teamUrlParser.TryParseDocumentLink(unescapedUrl, out projectIdentifier))
            {
                return true;
            }

            if (_teamUrlParser.TryParseFolder(unescapedUrl, out projectIdentifier))
            {
                return true;
            }

            if (_teamUrlParser.TryParseFolderLink(unescapedUrl, out projectIdentifier))
            {
                return true;
            }

            // Only a yes/no answer is needed, so the order of these checks does not change the
            // result, unlike the dispatch order used during navigation.
            if (_teamUrlParser.TryParseList(unescapedUrl, out projectIdentifier))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Navigates to the given team URL without asking for confirmation.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="prismNavigationService"></param>
        /// <param name="navigateFromRelated"></param>
        /// <returns></returns>
        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            // Passing null as the confirmer means the helpers treat the navigation as already
            // confirmed and never prompt.
            return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

        /// <inheritdoc cref="IDeepLinkService.NavigateToTeamUrl(string,Prism.Navigation.INavigationService,Field.Mobile.Common.Services.Interfaces.IConfirmDeepLinkNavigationAsync,bool)"/>
        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            // Unescaping happens once here, so the private helpers below always receive an
            // already-unescaped URL.
            var unescapedUrl = Uri.UnescapeDataString(url);

            await DocumentList_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink, navigateFromRelated);
        }

        private async Task DocumentList_NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            // The list pattern is tested before any document or folder pattern, so a URL matching
            // both is handled as a list.
            if (_teamUrlParser.TryParseList(url, out var listProjectIdentifier))
            {
                // A null confirmer counts as consent, and the short-circuit skips the call
                // entirely.
                var confirm = confirmDeepLink == null || await confirmDeepLink.CanDeepLinkNavigateAsync();

                if (confirm)
                {
                    // Assigned before the reset so the following call has the caller's Prism
                    // navigation service available.
                    _documentNavigationService.PrismNavigationService = prismNavigationService;

                    await _documentNavigationService.ResetToDocumentExplorerPage(listProjectIdentifier, true);
                }
            }
            else if (confirmDeepLink == null || await confirmDeepLink.CanDeepLinkNavigateAsync())
            {
                await Document_NavigateToTeamUrl(url, prismNavigationService, navigateFromRelated);
            }
        }

        /// <summary>
        /// The first matching pattern wins, in the order document, document link, folder, folder
        /// link; if none match, the method returns without navigating. The caller never passes a
        /// token, so cts is the default token.
        /// </summary>
        private async Task Document_NavigateToTeamUrl(string url, INavigationService prismNavigationService,  bool navigateFromRelated, CancellationToken cts = default)
        {
            if (_teamUrlParser.TryParseDocument(url, out var documentIdentifier))
            {
                await ParsedDocumentNavigation(documentIdentifier, url, prismNavigationService, cts);
            }
            else if (_teamUrlParser.TryParseDocumentLink(url, out var documentLinkIdentifier))
            {
                await ParsedDocumentNavigation(documentLinkIdentifier, url, prismNavigationService, cts);
            }
            else if (_teamUrlParser.TryParseFolder(url, out var folderIdentifier))
            {
                await ParsedFolderNavigation(folderIdentifier, url, prismNavigationService, cts);
            }
            else if (_teamUrlParser.TryParseFolderLink(url, out var folderLinkIdentifier))
            {
                await ParsedFolderNavigation(folderLinkIdentifier, url, prismNavigationService, cts);
            }
        }

        private async Task ParsedDocumentNavigation(ProjectIdentifier documentIdentifier, string url, INavigationService prismNavigationService, CancellationToken cts)
        {
            _documentNavigationService.PrismNavigationService = prismNavigationService;
            // The ID is the text between the two markers up to its first '/': a section of
            // "123/v2" splits into "123" and "v2", and First() keeps "123".
            var urlSection = url.GetBetween("document/", ";buid").Split('/').First();
            // A non-numeric section such as "abc" falls through to the else branch, which opens
            // the project's document explorer instead of a viewer.
            var docIdParsed = long.TryParse(urlSection, out var docId);
            if (docIdParsed)
            {
                FolderContentItem document = null;
                // While online, the item is first found in the folder contents to learn its
                // ParentId, and that parent is then needed to fetch the full item from the
                // service.
                if (_connectionService.IsOnline())
                {
                    var documentItem = await _documentControlService.GetDocumentFromFolderContents(documentIdentifier, docId, cts);
                    if (documentItem != null)
                    {
                        document = await _documentControlService.GetFolderContentItemFromService(documentIdentifier, documentItem.ParentId, docId, cts);
                    }
                }

                // Runs when offline or when either online call returned null, looking the item up
                // locally by its ID.
                if (document is null)
                {
                    document = await _documentControlService.GetFolderContentItem(docId, cts);
                }
           
                // These parameters are shared by both viewer branches below.
                NavigationParameters navParams = new NavigationParameters();
                navParams.Add(NavParams.IsFullModal, true);
                navParams.AddProjectIdentifierParameters(documentIdentifier);
                navParams.Add(NavParams.IsDeepLink, true);
                navParams.Add("ItemId", docId);


                if (document != null)
                {
                    // Whether the annotation toolbar is shown depends on the "DocsMarkupEnabled"
                    // feature for the identifier's enterprise.
                    var isToolbarVisible = await _featureService.IsFeatureEnabled(documentIdentifier.EnterpriseId, "DocsMarkupEnabled");
                    navParams.Add(DocumentNavParams.Document, document);
                    navParams.Add("IsAnnotationToolbarOn", isToolbarVisible);

                    // The push is queued on the UI thread and not awaited, so this method finishes
                    // before the page appears, and exceptions inside the lambda do not reach the
                    // caller's await.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _documentNavigationService.PushDocViewer(navParams);
                    });
                }
                else
                {
                    // A placeholder flagged IsDeleted gives the preview viewer a document object
                    // when the item could not be resolved.
                    document = new FolderContentItem()
                    {
                        IsDeleted = true
                    };
                    navParams.Add(DocumentNavParams.Document, document);
                    // Only the authorization result is passed on to the preview viewer; the access
                    // flag is not used here.
                    var (hasAccess, authResult) = await _authorizationService.HasProjectAccess(documentIdentifier, cts);
                    navParams.Add("AuthorizationResult", authResult);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _documentNavigationService.PushPdfPreviewDocViewer(navParams);
                    });
                }
            }
            else
            {
                // Reached only when the URL's document ID is not numeric.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _documentNavigationService.PushDocumentExplorerPage(documentIdentifier, false);
                });
            }
        }

        private async Task ParsedFolderNavigation(ProjectIdentifier folderIdentifier, string url, INavigationService prismNavigationService, CancellationToken cts)
        {
            _documentNavigationService.PrismNavigationService = prismNavigationService;
            // The folder ID is the text between "folders/" and the following '/': for
            // ".../folders/42/..." the section is "42".
            var urlSection = url.GetBetween("folders/", "/");
            NavigationParameters navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(folderIdentifier);
            // The else branch pushes these same parameters without LastVisitedFolder.
            navParams.Add(NavParams.IsDeepLink, true);
            var folderIdParsed = long.TryParse(urlSection, out var folderId);
            if (folderIdParsed)
            {
                List<FolderContentItem> folderContents = new List<FolderContentItem>();
                // The online service is tried first; an empty or missing result, or being offline,
                // falls back to the local folder contents.
                if (_connectionService.IsOnline())
                {
                    folderContents = await _documentControlService.GetFolderContentItemsFromService(folderIdentifier, folderId, cts);
                }

                if (folderContents.IsNullOrEmpty())
                {
                    // ConfigureAwait(false) lets the continuation run off the UI thread, which is
                    // why the page push below is queued through BeginInvokeOnMainThread.
                    folderContents = await _documentControlService.GetFolderContentsAsync(folderId, Guid.Empty, cts).ConfigureAwait(false);
                }
                
                FolderContentItem folder = null;
                if (_connectionService.IsOnline())
                {
                    folder = await _documentControlService.GetSingleFolderById(folderIdentifier, folderId, cts);
                }

                // Passing the parsed ID as LastVisitedFolder lets the explorer receive the target
                // folder.
                navParams.Add(DocumentNavParams.LastVisitedFolder, folderId);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _documentNavigationService.PushDocumentExplorerPage(folderIdentifier, navParams, false);
                });
                
            }
            else
            {
                // A non-numeric folder ID opens the explorer with only the project and deep-link
                // parameters.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _documentNavigationService.PushDocumentExplorerPage(folderIdentifier, navParams, false);
                });
            }
        }
    }
}
