using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Base of the lists read whole from the device: subclasses supply the items, their cells and
    /// the detail navigation. UpdateListAsync reads the items again, narrows them by the search
    /// text (FilterResults) and merges them into the cells: a cell whose item is still listed
    /// stays unless DidItemUpdate says it changed. An update asked for while another page is on
    /// top waits until this page is shown again, unless the caller asks for it anyway.
    /// </summary>
    public abstract class ItemListBaseViewModel<TEntity, TItemViewModel, TNavigation> : BaseNavigationAwareViewModel<TNavigation>
        where TEntity : class
        where TNavigation : class, ITeamNavigationService
    {
        readonly bool _isMasterDetailAllowed;
        readonly SemaphoreSlim _updateLock = new SemaphoreSlim(1);
        CancellationTokenSource _cts;
        bool _isPageFocused;
        bool _isUpdatePending;
        bool _isDetailVisible;
        TEntity _currentItem;
        ObservableRangeCollection<TItemViewModel> _itemList = new ObservableRangeCollection<TItemViewModel>();
        ContentLoadingStateViewModel _loadingState = new ContentLoadingStateViewModel();
        string _filter;
        bool _isEmptySearch;
        bool _isFilterActive;
        int _syncErrorCount;
        DateTimeOffset? _lastSyncDate;
        bool _navigationBorderBarVisibility = true;
        Color _listBackgroundColor = Color.Transparent;
        ICommand _openDetailsCommand;
        ICommand _filterCommand;

        protected ItemListBaseViewModel(INavigationService navigationService, TNavigation teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger, bool isMasterDetailAllowed)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _isMasterDetailAllowed = isMasterDetailAllowed;
        }

        /// <summary>
        /// Created lazily, so a new source replaces the one cancelled when the page was destroyed.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        /// <summary>
        /// The model type whose background pull this list shows.
        /// </summary>
        protected abstract Type SyncingContentType { get; }

        public ObservableRangeCollection<TItemViewModel> ItemList
        {
            get => _itemList;
            set => SetProperty(ref _itemList, value);
        }

        public ContentLoadingStateViewModel LoadingState
        {
            get => _loadingState;
            set => SetProperty(ref _loadingState, value);
        }

        /// <summary>
        /// The search text; FilterCommand applies it.
        /// </summary>
        public string Filter
        {
            get => _filter;
            set => SetProperty(ref _filter, value);
        }

        /// <summary>
        /// True when a search text is given and no item matches it.
        /// </summary>
        public bool IsEmptySearch
        {
            get => _isEmptySearch;
            set => SetProperty(ref _isEmptySearch, value);
        }

        public bool IsFilterActive
        {
            get => _isFilterActive;
            set => SetProperty(ref _isFilterActive, value);
        }

        /// <summary>
        /// How many listed items failed to send.
        /// </summary>
        public int SyncErrorCount
        {
            get => _syncErrorCount;
            set => SetProperty(ref _syncErrorCount, value);
        }

        public DateTimeOffset? LastSyncDate
        {
            get => _lastSyncDate;
            set => SetProperty(ref _lastSyncDate, value);
        }

        public bool NavigationBorderBarVisibility
        {
            get => _navigationBorderBarVisibility;
            set => SetProperty(ref _navigationBorderBarVisibility, value);
        }

        public Color ListBackgroundColor
        {
            get => _listBackgroundColor;
            set => SetProperty(ref _listBackgroundColor, value);
        }

        /// <summary>
        /// Opens the tapped cell's detail; taps made while a detail is opening are ignored.
        /// </summary>
        public ICommand OpenDetailsCommand => _openDetailsCommand ?? (_openDetailsCommand = new Command<TItemViewModel>(async cell => await InternalNavigateToDetail(cell), cell => CanNavigate));

        public ICommand FilterCommand => _filterCommand ?? (_filterCommand = new Command(async () => await UpdateListAsync("Filter", true)));

        protected abstract Task<List<TEntity>> GetCurrentItems(CancellationToken ct);

        protected abstract TItemViewModel CreateItemViewModel(TEntity item);

        protected abstract bool IsEntityEqualToEntityViewModel(TItemViewModel vmItem, TEntity entity);

        protected abstract Task<TEntity> NavigateToDetailAsync(TItemViewModel itemDetail);

        /// <summary>
        /// Narrows the items to those matching Filter; called only when Filter has text.
        /// </summary>
        protected virtual List<TEntity> FilterResults(List<TEntity> results)
        {
            return results;
        }

        /// <summary>
        /// Whether the item read again differs from the one the cell shows, so the cell is made
        /// again; a list that does not compare them makes every cell again from its item.
        /// </summary>
        protected virtual bool DidItemUpdate(TItemViewModel viewModel, TEntity newEntity)
        {
            return true;
        }

        protected virtual bool IsItemSelected(TItemViewModel viewModel)
        {
            return (viewModel as ISelectableEntityCell)?.IsSelected ?? false;
        }

        /// <summary>
        /// Marks the cell of the item shown beside the list; a null cell clears the mark.
        /// </summary>
        protected virtual void HighlightSelectedItem(TItemViewModel item)
        {
            foreach (var cell in ItemList.OfType<ISelectableEntityCell>())
            {
                cell.IsSelected = ReferenceEquals(cell, item);
            }
        }

        /// <summary>
        /// Reopening the item already shown beside the list is skipped; on a phone every tap
        /// opens.
        /// </summary>
        protected virtual bool ShouldNavigateToDetail(TItemViewModel detail)
        {
            return !(IsMasterDetail && _currentItem != null && _isDetailVisible && IsEntityEqualToEntityViewModel(detail, _currentItem));
        }

        bool IsMasterDetail => _isMasterDetailAllowed && RuntimePlatformService?.ShouldUseMasterDetailPage() == true;

        /// <summary>
        /// Reads the items again and merges them into the list. Unless checkEvenIfPageNotFocused,
        /// an update asked for while the page is not shown is made when it is shown again.
        /// </summary>
        protected virtual async Task UpdateListAsync(string reason, bool checkEvenIfPageNotFocused = false)
        {
            if (!_isPageFocused && !checkEvenIfPageNotFocused)
            {
                _isUpdatePending = true;
                return;
            }

            await _updateLock.WaitAsync().ConfigureAwait(false);
            try
            {
                _isUpdatePending = false;
                Logger?.Log($"{GetType().Name}.{nameof(UpdateListAsync)}: {reason}");
                await LoadingState.DiskStarted();

                var items = await GetCurrentItems(Cts.Token).ConfigureAwait(false) ?? new List<TEntity>();
                var isFiltered = !string.IsNullOrEmpty(Filter);
                if (isFiltered)
                {
                    items = FilterResults(items) ?? new List<TEntity>();
                }

                await Device.InvokeOnMainThreadAsync(() => MergeItems(items));
                IsEmptySearch = isFiltered && items.Count == 0;
                if (isFiltered)
                {
                    // An empty search keeps the list shown, with IsEmptySearch telling why.
                    await LoadingState.DiskFinishedWithContent();
                }
                else
                {
                    await NotifyLoadingStateOfDiskFinished(items);
                }
                SetFinishedState();
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _updateLock.Release();
            }
        }

        /// <summary>
        /// Keeps the cell of each item still listed (made again when DidItemUpdate), drops the
        /// others and adds cells for new items, in the order of the items.
        /// </summary>
        void MergeItems(List<TEntity> items)
        {
            var cells = items.Select(item =>
            {
                var cell = ItemList.FirstOrDefault(c => IsEntityEqualToEntityViewModel(c, item));
                return cell == null || DidItemUpdate(cell, item) ? CreateItemViewModel(item) : cell;
            }).ToList();
            ItemList.ReplaceRange(cells);
            if (_currentItem != null)
            {
                HighlightSelectedItem(ItemList.FirstOrDefault(c => IsEntityEqualToEntityViewModel(c, _currentItem)));
            }
        }

        /// <summary>
        /// Shows the list, or the no-content view for no items.
        /// </summary>
        protected async Task NotifyLoadingStateOfDiskFinished<T>(ICollection<T> items)
        {
            if (items != null && items.Any())
            {
                await LoadingState.DiskFinishedWithContent();
            }
            else
            {
                await LoadingState.DiskFinishedZeroContent();
            }
        }

        /// <summary>
        /// Called when a load or a sync ended; once no sync of the list runs, the loading state
        /// leaves its skeleton.
        /// </summary>
        protected virtual void SetFinishedState()
        {
            if (!IsFetchingData && !IsRequestedRefresh)
            {
                _ = LoadingState.NetworkFinished();
            }
        }

        /// <summary>
        /// Marks the item as the one shown beside the list; with replaceCell its cell is made
        /// again from the item.
        /// </summary>
        protected async Task SetCurrentItem(TEntity item, bool replaceCell)
        {
            _currentItem = item;
            _isDetailVisible = item != null;
            if (item == null)
            {
                return;
            }

            await Device.InvokeOnMainThreadAsync(() =>
            {
                var cell = ItemList.FirstOrDefault(c => IsEntityEqualToEntityViewModel(c, item));
                if (cell != null && replaceCell)
                {
                    var index = ItemList.IndexOf(cell);
                    cell = CreateItemViewModel(item);
                    ItemList[index] = cell;
                }
                if (IsMasterDetail)
                {
                    HighlightSelectedItem(cell);
                }
            });
        }

        protected void UpdateProjectItem(int index, TItemViewModel cell)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (index >= 0 && index < ItemList.Count)
                {
                    ItemList[index] = cell;
                }
            });
        }

        /// <summary>
        /// A new item goes to the top of the list; on a tablet it is opened when asked.
        /// </summary>
        protected void OnNewItemAdded(TEntity newItem, bool shouldAutoNavigate = false)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var created = CreateItemViewModel(newItem);
                ItemList.Insert(0, created);
                await LoadingState.DiskFinishedWithContent();
                if (shouldAutoNavigate && IsMasterDetail)
                {
                    await InternalNavigateToDetail(created);
                }
            });
        }

        /// <summary>
        /// Makes the item's cell again in its place, keeping its selection.
        /// </summary>
        protected void OnItemUpdated(TEntity updatedItem)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var current = updatedItem == null ? default : ItemList.FirstOrDefault(c => IsEntityEqualToEntityViewModel(c, updatedItem));
                if (current == null)
                {
                    return;
                }

                var isSelected = IsItemSelected(current);
                var cell = CreateItemViewModel(updatedItem);
                ItemList[ItemList.IndexOf(current)] = cell;
                if (isSelected)
                {
                    HighlightSelectedItem(cell);
                }
            });
        }

        /// <summary>
        /// Drops the item's cell; on a tablet the first item left is opened in its place.
        /// </summary>
        protected void OnItemRemoved(TEntity toRemove)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var current = toRemove == null ? default : ItemList.FirstOrDefault(c => IsEntityEqualToEntityViewModel(c, toRemove));
                if (current == null)
                {
                    return;
                }

                ItemList.Remove(current);
                if (IsMasterDetail && ItemList.Any())
                {
                    await InternalNavigateToDetail(ItemList.First());
                }
                else if (!ItemList.Any())
                {
                    await LoadingState.DiskFinishedZeroContent();
                }
            });
        }

        async Task InternalNavigateToDetail(TItemViewModel detail)
        {
            if (detail == null || !CanNavigate || !ShouldNavigateToDetail(detail))
            {
                return;
            }

            CanNavigate = false;
            try
            {
                HighlightSelectedItem(detail);
                _currentItem = await NavigateToDetailAsync(detail);
                _isDetailVisible = _currentItem != null;
            }
            finally
            {
                CanNavigate = true;
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(OnPostStateChanged);
        }

        /// <summary>
        /// A record of a project was sent or failed to send; lists that show it update its cell.
        /// </summary>
        protected virtual void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType != SyncingContentType)
            {
                return;
            }

            if (syncStateChange.IsBusy)
            {
                _ = LoadingState.NetworkStarted();
            }
            else
            {
                _ = LoadingState.NetworkFinished();
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            _isPageFocused = true;
            if (_isUpdatePending)
            {
                await UpdateListAsync("Shown again with an update waiting", true);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            _isPageFocused = false;
        }

        public override void Destroy()
        {
            _cts?.Cancel();
            _cts = null;
            base.Destroy();
        }
    }
}
