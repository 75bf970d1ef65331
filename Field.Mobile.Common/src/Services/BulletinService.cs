using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Services;
using Xamarin.Forms;
using System;
using System.Net.Http.Headers;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Prism.Common;
using Prism.Navigation;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Stores, shows and opens company bulletins. A link is either https, a shared PDF, or a
    /// project item under a custom scheme.
    /// </summary>
    public class BulletinService : BaseService, IBulletinService
    {
        /// <summary>
        /// Static, so setting SuppressDialogs on any instance affects every instance.
        /// </summary>
        private static bool GlobalSuppressDialogs = false;

        /// <summary>
        /// Custom scheme that marks an https PDF link. It is swapped back to https before sharing.
        /// </summary>
        public const string AsyncPdfScheme = "vp-field-async-pdf";

        /// <summary>
        /// scheme that indicates that the uri is for navigating to a particular project item
        /// </summary>
        public const string NavigateToItemScheme = "vp-field-navigate-item";
        /// <summary>
        /// domain name for the fake host
        /// </summary>
        public const string NavigateToItemHost = "navigate-item.example";

        [Dependency]
        public IBulletinRepository BulletinRepository { get; set; }

        [Dependency]
        public IShareFilesService ShareFilesService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public IDeepLinkService DeepLinkService { get; set; }

        [Dependency]
        public IPageDialogService PageDialogService { get; set; }

        [Dependency]
        public IHostedModuleService HostedModuleService { get; set; }

        public async Task<List<Bulletin>> GetBulletins()
        {
            var bulletins = await BulletinRepository.ReadAll(Token);
            // most recent first
            bulletins.Sort((b1, b2) => b2.Timestamp.CompareTo(b1.Timestamp));
            return bulletins;
        }

        /// <summary>
        /// if true, then page dialogs will not display (preventing the app from being
        /// blocked from other user interactions
        /// </summary>
        /// <remarks>
        /// used during testing to prevent popups (which fail on the server)
        /// </remarks>
        public bool SuppressDialogs
        {
            get => GlobalSuppressDialogs;
            set => GlobalSuppressDialogs = value;
        }

        public async Task PublishBulletin(Bulletin bulletin)
        {
            await BulletinRepository.Upsert(bulletin, Token);
            EventAggregator.GetEvent<BulletinPublishedEvent>().Publish(bulletin);
            // The bulletin is stored and published before the dialog. Suppressing dialogs skips
            // only the alert.
            await ShowNotificationDialog(bulletin);
        }

        /// <summary>
        /// Displays an alert dialog for the bulletin notification.
        /// </summary>
        /// <param name="bulletin">Notification</param>
        /// <remarks>
        /// Does nothing if this service is instructed to suppress dialogs
        /// </remarks>
        private async Task ShowNotificationDialog(Bulletin bulletin)
        {
            if (SuppressDialogs)
            {
                return;
            }

            // The dialog is queued on the main thread and not awaited, so PublishBulletin returns
            // before the user responds.
            Device.BeginInvokeOnMainThread(async () =>
            {
                //  show alert with bool response
                var userClickedButton = await PageDialogService.DisplayAlertAsync(bulletin.Title, bulletin.Body, bulletin.LinkText, Field.Strings.FieldLocalization.Cancel);
                if (userClickedButton)
                {
                    var currentPage = GetCurrentPage();

                    // The link opens only when the current page's view model is an
                    // ITeamNavigationViewModel. Otherwise the click does nothing.
                    PageUtilities.InvokeViewAndViewModelAction<ITeamNavigationViewModel>(currentPage, async vm =>
                    {
                        await ResolveBulletinHyperlink(vm.PrismNavigationService, bulletin);
                    });
                }
            });
        }

        private Page GetCurrentPage()
        {
            var root = Xamarin.Forms.Application.Current.MainPage;
            var currentPage = PageUtilities.GetCurrentPage(root);
            return currentPage;
        }

        public async Task DismissBulletin(Bulletin bulletin)
        {
            if (bulletin == null)
                throw new ArgumentNullException();

            await BulletinRepository.Delete(bulletin, Token);
        }

        public async Task<int> GetBulletinCount()
        {
            var bulletins = await BulletinRepository.ReadAll(Token);
            return bulletins.Count;
        }

        /// <summary>
        /// Invokes the correct platform-specific hyperlink resolution for the given bulletin
        /// </summary>
        /// <param name="prismNavigationService">prism service for undergoing application navigation, which can be safely ignored for external links</param>
        /// <param name="bulletin">contains the link to resolve</param>
        /// <returns>boolean to indicate if the link was handled or not</returns>
        public async Task<bool> ResolveBulletinHyperlink(INavigationService prismNavigationService, Bulletin bulletin)
        {
            bool isHandled = false;
            // Returns false for a missing bulletin or link. The Uri constructor still throws on a
            // malformed Href.
            if (bulletin == null || bulletin.Href == null) return isHandled;

            var linkUri = new Uri(bulletin.Href);

            switch (linkUri.Scheme)
            {
                // open an external page
                case "https":
                    // A null navigation service throws only for branches that navigate. The PDF
                    // branch never needs one.
                    if (prismNavigationService == null) throw new ArgumentNullException(nameof(prismNavigationService));
                    
                    await DeepLinkService.NavigateToTeamUrl(linkUri.AbsoluteUri, prismNavigationService, false);
                    isHandled = true;
                    break;

                // special scheme to share pdf
                case AsyncPdfScheme:
                    //Restore https:// the scheme for ShareFilesService
                    var restoredLink = ReplaceUriScheme(linkUri.AbsoluteUri, Uri.UriSchemeHttps);
                    // The bulletin body is passed as the first argument of the share call.
                    await ShareFilesService.ShowShareUiByUrl(bulletin.Body, restoredLink, "application/pdf");
                    isHandled = true;
                    break;

                // adhoc project item scheme
                case NavigateToItemScheme:
                    if (prismNavigationService == null) throw new ArgumentNullException(nameof(prismNavigationService));

                    if (TryGetIdentifierFromUrl(linkUri, out var identifier))
                    {
                        var hostedModule = HostedModuleService.GetModuleItemForType(identifier.ItemEntityType);

                        if (hostedModule != null)
                        {
                            // Always start on the main thread to give the page/view a stable UIContext to work from
                            Device.BeginInvokeOnMainThread(async () => await hostedModule.NavigateToWorkItemDetail(identifier, prismNavigationService, false));
                            isHandled = true;
                        }
                    }

                    break;

                default:
                    break;
            }

            return isHandled;
        }

        private string ReplaceUriScheme(string startUri, string desiredScheme)
        {
            // Builder will update the scheme for us, while keeping the rest of the original string intact
            var builder = new UriBuilder(startUri)
            {
                Scheme = desiredScheme,
                Port = -1 // Builder will update, but ONLY IF we clear this
            };

            return builder.ToString();
        }

        public string GetHrefForAsyncPdfResult(string pdfResult)
        {
            return ReplaceUriScheme(pdfResult, AsyncPdfScheme);
        }

        public string GetHrefForItemIdentifierNavigation(ProjectItemIdentifier identifier)
        {
            // Six segments in the order that TryGetIdentifierFromUrl reads them. Changing one side
            // means changing the other.
            var path = $"{identifier.EnterpriseId}/{identifier.BusinessUnitId}/{identifier.ProjectId}/{identifier.ItemId}/{identifier.ItemClientId}/{identifier.ItemEntityType}";
            var builder = new UriBuilder(NavigateToItemScheme, NavigateToItemHost, -1, path);
            return builder.ToString();
        }

        private bool TryGetIdentifierFromUrl(Uri uri, out ProjectItemIdentifier identifier)
        {
            identifier = new ProjectItemIdentifier();
            if (uri == null) return false;
            bool success = false;
            // The path starts with '/', so the split gives an empty segment 0 and then six values,
            // which makes seven.
            var segments = uri.AbsolutePath.Split('/');

            if (segments.Length == 7)
            {
                try
                {
                    // Each parse throws on bad input, and the catch below turns that into a false
                    // result. Fields set before the failure stay on the identifier.
                    identifier.ProjectIdentifier = new ProjectIdentifier(int.Parse(segments[1]), int.Parse(segments[2]), int.Parse(segments[3]));
                    identifier.ItemId = long.Parse(segments[4]);
                    identifier.ItemClientId = Guid.Parse(segments[5]);
                    // The entity type is matched ignoring case.
                    identifier.ItemEntityType = (Field.DTOs.Enums.WorkItemEntityType)Enum.Parse(typeof(Field.DTOs.Enums.WorkItemEntityType), segments[6], true);
                    success = true;
                }
                catch (Exception ex)
                {
                    this.Logger.Log($"{nameof(BulletinService)}.{nameof(TryGetIdentifierFromUrl)}: error while getting identifier: {ex}");
                }
            }

            return success;
        }
    }
}
