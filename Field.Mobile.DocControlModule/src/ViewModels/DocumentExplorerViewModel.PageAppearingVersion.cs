using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;
using DralaRix.Common.Extensions;
using DralaRix.Common.Services.Navigation;
using Xamarin.Forms;
using Field.Mobile.Common.Configuration;
using Field.Mobile.Common.ContentItems.Events;
using Field.Mobile.Common.Context;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Enums.Security;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Extensions.PermissionExtensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Context;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Interfaces.Context;
using Field.Mobile.Common.Services.Syncing.Downloads;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocControlModule.Views.Documents;
using Field.Models;
using DralaRix.Telemetry;
using Field.Strings;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel : ItemListBaseViewModel<FolderContentItem, DocCellViewModel,
        IDocControlNavigationService>, IPageLifeCycleAware
    {
        private async Task UpdateListAsync(string callerMessage)
        {
            Debug.WriteLine(callerMessage);
            // This is a plain re-entrancy flag, not a lock. A call that arrives during an update
            // is dropped, not queued, so the list shows whatever that update loaded.
            if (_isUpdating)
            {
                Logger.Log("[DocumentExplorerViewModel.UpdateListAsync] - In progress - Already updating.");
                return;
            }

            _isUpdating = true;

            try
            {
                // Wait for configuration to finish
                await LoadingState.DiskStarted();

                // allow for cancellation if there is no longer a need to update
                Cts.Token.ThrowIfCancellationRequested();

                //Get the items
                List<DocCellViewModel> folderContentCells = null;
                using (var updateTimer = Logger.LogTimer($"[{nameof(UpdateListAsync)}] - [GetCurrentItems]"))
                {
                    // ConfigureAwait(false) means the code after this may run off the UI thread,
                    // so the list is only built here and ItemList is assigned later inside
                    // BeginInvokeOnMainThread.
                    List<FolderContentItem> fullList = await GetCurrentItems(Cts.Token)
                        .ConfigureAwait(false);

                    await SetSyncLabel(fullList);

                    // Create If Not Empty
                    if (fullList.IsNotNullOrEmpty())
                    {
                        folderContentCells =
                            fullList
                                .Select(x => CreateItemViewModel(x))
                                .ToList();
                    }
                    else //Exsisting Folder is Empty, so ensure no items are present
                    {
                        folderContentCells = new List<DocCellViewModel>();
                    }
                }

                // This lambda is async void and runs after UpdateListAsync has returned, so it
                // stops on cancellation by returning, as the catch blocks below do not reach it.
                // The finally block also clears _isUpdating before this work has run.
                Device.BeginInvokeOnMainThread(async () =>
                {                    
                    // allow for cancellation if there is no longer a need to update
                    if (Cts.Token.IsCancellationRequested) return;

                    // A new collection replaces the list instead of clearing it, so an empty
                    // folder yields a count of 0 and shows the add-folder notification below.
                    ItemList = new ConcurrentObservableCollection<DocCellViewModel>(folderContentCells);
                    
                    // allow for cancellation if there is no longer a need to update
                    if (Cts.Token.IsCancellationRequested) return;

                    // For a deep link the loading indicator is hidden before the search titles are
                    // populated. Otherwise it stays up until after they are.
                    if (IsDeepLink)
                    {
                        // hide the loading indicator first
                        IsLoading = false;
                    }
                    // populate the search bar(s) before updating the IsNotLoading so the search views aren't viewable with data
                    await PopulateSearchBarTitles();
                    CheckForChildForScrollBar();
                    // allow for cancellation if there is no longer a need to update
                    if (Cts.Token.IsCancellationRequested) return;
                    // now show the data
                    IsLoading = false;

                    if (ItemList.Count == 0)
                    {
                        ShowAddFolderNotificationView();
                    }
                    else
                    {
                        HideAddFolderNotificationView();
                    }
                });
            }
            catch (OperationCanceledException oce)
            {
                Debug.WriteLine($"Task cancelled while updating list: {oce.Message}");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                Telemetry.TrackException(nameof(UpdateListAsync), ex);
            }
            finally
            {
                // This resets in every outcome, including cancellation and errors, so a failed
                // load never blocks later updates.
                _isUpdating = false;
            }
        }

        private async Task SetSyncLabel(List<FolderContentItem> localDocs)
        {
            // Without root metadata no ProjectItemIdentifier can be built, so SyncErrorCount and
            // LastSyncDate keep their previous values.
            if (RootFolderMetaData == null) return;

            var projectId = new ProjectItemIdentifier(RootFolderMetaData, CurrentNavigationItem);

            // errors are displayed to the user if they exist
            var curDocs = localDocs?.Where(x => !x.IsPendingDelete).ToList() ?? new List<FolderContentItem>();
            SyncErrorCount = curDocs.Count(x => x.HasSendError);

            LastSyncDate = await SyncManager.GetLastSyncDate<FolderContentItem>(projectId);
        }

        #region IPageLifeCycleAware

        /// <summary>
        /// This handler runs when the user goes back. With a current folder it moves one level up
        /// the tree. Without one it goes to the to-do list.
        /// </summary>
        protected override async void GoBack()
        {
            if (IsDeepLink)
            {
                await TeamNavigationService.Pop();
            }
            else if (CurrentNavigationItem != null)
            {
                // Only navigate up if we are not at the top
                await NavigateTreeUp();
            }
            else
            {
                await TeamNavigationService.PushToDoList();
            }
        }

        public void OnPageDisappearing()
        {
            
        }

        #endregion

        private async void SetCurrentNavigation(bool isRoot)
        {
            // A name conflict opens the options menu and returns early, so the title, button style
            // and current ids are left unchanged.
            if (CurrentNavigationItem?.HasNameConflict == true)
            {
                // Navigate to Name Conflict Options
                await OpenOptionsMenu(ProjectIdentifier, CurrentNavigationItem);
                return;
            }

            if (isRoot)
            {
                NavigationBarLeftButtonStyle = LeftButtonType.HOME;
                SetFolderTitle(ModuleNames.Documents);
            }
            else
            {
                NavigationBarLeftButtonStyle = LeftButtonType.UP;
                SetFolderTitle(CurrentNavigationItem?.Name);
            }
            // A missing navigation item or FolderId falls back to 0, and a missing ClientId to
            // Guid.Empty. With no current item, both ids take these values.
            _currentFolderId = CurrentNavigationItem == null ? 0 : CurrentNavigationItem.FolderId ?? 0;
            _currentClientId = CurrentNavigationItem?.ClientId ?? Guid.Empty;
        }

        #region Navigation Tree

        private async Task<FolderContentItem> GetNavigationOneLevelUp()
        {
            // When there is no current item this pops the page itself and also returns null, so a
            // caller should not navigate again on null.
            if (CurrentNavigationItem == null)
            {
                // Return user to the doc list view
                await TeamNavigationService.Pop();
                return null;
            }

            // A nonzero ParentId means the parent is resolved by server id. Otherwise the parent
            // is looked up by ClientId, if one is set.
            if (CurrentNavigationItem.ParentId != 0)
            {
                // Root Folder does not have a parent, it is the top so return user to the doc list view
                if (CurrentNavigationItem.ParentId == RootFolderMetaData.Id)
                {
                    return null;
                }

                var cachedFolderResult = await DocumentControlService
                    .GetContentItemAsync(CurrentNavigationItem.ParentId, FolderContentItemObjectType.Folder, Cts.Token)
                    .ConfigureAwait(false);

                return cachedFolderResult;
            }
            else if (CurrentNavigationItem.ParentClientId != RootFolderMetaData.ClientId &&
                     CurrentNavigationItem.ParentClientId != Guid.Empty)
            {
                var cachedFolderResult = await DocumentControlService
                    .GetContentItemByClientIdAsync(CurrentNavigationItem.ParentClientId, Cts.Token)
                    .ConfigureAwait(false);
                return cachedFolderResult;
            }

            // Return user to the doc list view
            return null;
        }

        #endregion
    }
}
