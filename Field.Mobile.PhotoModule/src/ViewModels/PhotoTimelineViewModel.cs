/*
 * A project's photo timeline view model. It reads the project's locally stored photos under the
 * saved list filter, shows them a page at a time, and groups them under date headers. On
 * navigation it first pulls remote photos and the server's photo count. Then it loads up to
 * ItemListDataRequestAmount photos into ItemList, copies the first DisplayDataRequestAmount of
 * them into DisplayItemList, and builds GroupedData from that prefix. Each scroll threshold hit
 * runs LoadMoreData, which grows the display from ItemList, reads more local pages, and pulls more
 * from the server while the local count trails the remote one. One CancellationTokenSource,
 * cancelled by GoBack, is shared by sync-event handling and every service call that takes a token.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Models.PhotoManagement;
using Field.Models.TagManagement;
using Field.Mobile.Common.Sync;
using Field.Mobile.PhotoModule.Extensions;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Unity;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Navigation;
using Contact = Field.Models.Contact;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public class PhotoTimelineViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
    {
        /// <summary>
        /// The starting page sizes are 99 local photos per read and 20 shown. LoadData later
        /// overwrites the shown amount through SetItemThresholdAndDataRequestAmount. The threshold
        /// and refresh commands wrap the async methods in lambdas because Command takes a plain
        /// action.
        /// </summary>
        public PhotoTimelineViewModel(INavigationService navigationService, IPhotoNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Created once here and cancelled in GoBack; no member of this class replaces it.
            // After leaving, sync events are ignored and token-taking service calls see a
            // cancelled token.
            Cts = new System.Threading.CancellationTokenSource();

            _isLeaving = false;
            ItemList = new ObservableRangeCollection<Photo>();
            DisplayItemList = new ObservableRangeCollection<Photo>();
            GroupedData = new ObservableRangeCollection<ObservableGroupCollection<string, Photo>>();
            // Page size for local reads into ItemList, used by GetCurrentItems for the first page
            // and by LoadMoreData for later pages.
            ItemListDataRequestAmount = 99;
            DisplayDataRequestAmount = 20;
            IsGettingRemote = false;
            IsRefreshing = false;
            // The parameterless DateTimeFormatInfo is culture-independent, so the abbreviated
            // month names in group headers do not follow the device culture.
            mfi = new System.Globalization.DateTimeFormatInfo();

            NavigateBackCommand = new DelegateCommand(GoBack);
            SelectionChangedCommand = new Command(NavigateToViewer);
            ThresholdReachedCommand = new Command(async () => await LoadMoreData());
            RefreshCommand = new Command(async () => await RefreshDataAsync());
        }

        /// <summary>
        /// Unity fills these [Dependency] properties after construction, so none of the injected
        /// services can be used inside the constructor.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if (Equals(projectService, value)) return;
                projectService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IPhotoService PhotoService
        {
            get => photoService;
            set
            {
                if (Equals(photoService, value)) return;
                photoService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (Equals(_filterService, value)) return;
                _filterService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public ITagManagementService TagService
        {
            get => _tagService;
            set
            {
                if (Equals(_tagService, value)) return;
                _tagService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public ISyncInfoService SyncInfoService
        {
            get => _syncInfoService;
            set
            {
                if (Equals(_syncInfoService, value)) return;
                _syncInfoService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set from the navigation parameters in Initialize and passed to nearly every service
        /// call, so it must be set before any load or sync runs.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Read-only to outside code; it becomes true only in GoBack, just before the token is
        /// cancelled.
        /// </summary>
        public bool IsLeaving
        {
            get => _isLeaving;
        }

        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (string.Equals(_projectName, value, StringComparison.Ordinal)) return;
                _projectName = value;
                RaisePropertyChanged();
            }
        }

        public string CurrentLocation
        {
            get => _currentLocation;
            set
            {
                if (string.Equals(_currentLocation, value, StringComparison.Ordinal)) return;
                _currentLocation = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Holds every photo read from local storage so far. DisplayItemList is the shown prefix of
        /// it, and GroupedData is the grouped form of DisplayItemList. Setters compare by
        /// reference, so assigning a new collection always notifies the view.
        /// </summary>
        public ObservableRangeCollection<Photo> ItemList
        {
            get => _itemList;
            set
            {
                if (Equals(ItemList, value)) return;
                _itemList = value;
                RaisePropertyChanged();
            }
        }

        public ObservableRangeCollection<Photo> DisplayItemList
        {
            get => _displayItemList;
            set
            {
                if (Equals(DisplayItemList, value)) return;
                _displayItemList = value;
                RaisePropertyChanged();
            }
        }

        public ObservableRangeCollection<ObservableGroupCollection<string, Photo>> GroupedData
        {
            get => _groupedData;
            set
            {
                if (Equals(GroupedData, value)) return;
                _groupedData = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The bound selection that NavigateToViewer reads; a null selection opens nothing.
        /// </summary>
        public Photo SelectedItem
        {
            get => selectedPhoto;
            set
            {
                if (Equals(selectedPhoto, value)) return;
                selectedPhoto = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set to 35 on every idiom by SetItemThresholdAndDataRequestAmount.
        /// </summary>
        public int ItemThreshold
        {
            get => _itemThreshold;
            set
            {
                if (_itemThreshold == value) return;
                _itemThreshold = value;
                RaisePropertyChanged();
            }
        }

        public int ItemListDataRequestAmount
        {
            get => _itemListDataRequestAmount;
            set
            {
                if (_itemListDataRequestAmount == value) return;
                _itemListDataRequestAmount = value;
                RaisePropertyChanged();
            }
        }

        public int DisplayDataRequestAmount
        {
            get => _displayDataRequestAmount;
            set
            {
                if (_displayDataRequestAmount == value) return;
                _displayDataRequestAmount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Count of locally stored photos that match CurrentFilter. GetRemotePagedItems refreshes
        /// it, as do LoadMoreData when offline and GetPagedItems while it is still zero. It also
        /// serves as the server offset for remote paging.
        /// </summary>
        public int LocalItemCount
        {
            get => _localItemCount;
            set
            {
                if (_localItemCount == value) return;
                _localItemCount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The server-side photo count fetched in SyncPhotos. LoadMoreData compares it with
        /// LocalItemCount to decide whether more remote pages are needed.
        /// </summary>
        public int RemoteItemCount
        {
            get => _remoteItemCount;
            set
            {
                if (_remoteItemCount == value) return;
                _remoteItemCount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True while GetRemotePagedItems runs. LoadMoreData checks it so that repeated threshold
        /// hits do not start overlapping remote pulls.
        /// </summary>
        public bool IsGettingRemote
        {
            get => _isGettingRemote;
            set
            {
                if (_isGettingRemote == value) return;
                _isGettingRemote = value;
                RaisePropertyChanged();
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNoContentVisible
        {
            get => _isNoContentVisible;
            set
            {
                if (_isNoContentVisible == value) return;
                _isNoContentVisible = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RaisePropertyChanged();
            }
        }


        public ICommand NavigateBackCommand
        {
            get => _navBackCommand;
            set
            {
                if (Equals(_navBackCommand, value)) return;
                _navBackCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand MoreItemsActionsCommand
        {
            get => _moreItemsActionsCommand;
            set
            {
                if (Equals(_moreItemsActionsCommand, value)) return;
                _moreItemsActionsCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Created lazily on first read and then reused.
        /// </summary>
        public ICommand ChangeFilterCommand => _changeFilterCommand ?? (_changeFilterCommand = new Command(GoToFilterPage));

        public ICommand SelectionChangedCommand
        {
            get => _selectionChangedCommand;
            set
            {
                if (Equals(_selectionChangedCommand, value)) return;
                _selectionChangedCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand ThresholdReachedCommand
        {
            get => _thresholdCommand;
            set
            {
                if (Equals(_thresholdCommand, value)) return;
                _thresholdCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Get-only; assigned once in the constructor.
        /// </summary>
        public ICommand RefreshCommand
        {
            get;
        }

        public string Filter
        {
            get => filter;
            set
            {
                if (string.Equals(filter, value, StringComparison.Ordinal)) return;
                filter = value;
                RaisePropertyChanged();
            }
        }

        public DateTimeOffset? LastSyncDate
        {
            get => _lastSyncDate;
            set
            {
                if (Equals(_lastSyncDate, value)) return;
                _lastSyncDate = value;
                RaisePropertyChanged();
            }
        }

        public int SyncErrorCount
        {
            get => _syncErrorCount;
            set
            {
                if (_syncErrorCount == value) return;
                _syncErrorCount = value;
                RaisePropertyChanged();
            }
        }

        public PhotoListFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (Equals(_currentFilter, value)) return;
                _currentFilter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The four filter display lists are filled by SetFilterDisplayStrings only when a filter
        /// is active.
        /// </summary>
        public List<string> CurrentTakenByFilterDisplays
        {
            get => _currentTakenByFilterDisplays;
            set
            {
                if (Equals(CurrentTakenByFilterDisplays, value)) return;
                _currentTakenByFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentFileTypeFilterDisplays
        {
            get => _currentFileTypeFilterDisplays;
            set
            {
                if (Equals(CurrentFileTypeFilterDisplays, value)) return;
                _currentFileTypeFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentDueDateFilterDisplays
        {
            get => _currentDueDateFilterDisplays;
            set
            {
                if (Equals(CurrentDueDateFilterDisplays, value)) return;
                _currentDueDateFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentTagFilterDisplays
        {
            get => _currentTagFilterDisplays;
            set
            {
                if (Equals(CurrentTagFilterDisplays, value)) return;
                _currentTagFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public bool IsFilterActive
        {
            get => _isFilterActive;
            set
            {
                if (_isFilterActive == value) return;
                _isFilterActive = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Shared cancellation for this view model's lifetime. See GoBack.
        /// </summary>
        private System.Threading.CancellationTokenSource Cts;

        private bool _isLeaving;
        private ObservableRangeCollection<Photo> _itemList;
        private ObservableRangeCollection<Photo> _displayItemList;
        private ObservableRangeCollection<ObservableGroupCollection<string, Photo>> _groupedData;
        private int _itemListDataRequestAmount;
        private int _displayDataRequestAmount;
        private bool _isGettingRemote;
        private bool _isRefreshing;
        System.Globalization.DateTimeFormatInfo mfi;

        /// <summary>
        /// Subscribes to timeline sync completions through the base subscriber, on top of whatever
        /// the base class subscribes.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<TimelineSyncSuccessfulEvent, PhotoManagementSyncKey>(TimelineSyncEventComplete);
        }

        /// <summary>
        /// Drops the event once Cts is cancelled, for example after GoBack. A Timeline key re-runs
        /// SyncPhotos as user-requested. A LoadMore key pulls all remaining remote pages. Any other
        /// key does nothing.
        /// </summary>
        private async void TimelineSyncEventComplete(PhotoManagementSyncKey syncKey)
        {
            if (Cts.IsCancellationRequested)
            {
                Debug.WriteLine("Task cancelled while completing photo management sync event.");
                return;
            }

            switch (syncKey)
            {
                case PhotoManagementSyncKey.Timeline:
                    await SyncPhotos(true);
                    break;

                case PhotoManagementSyncKey.LoadMore:
                    await LoadMoreDataFromServer();
                    break;
            }
        }

        /// <summary>
        /// ProjectIdentifier is assigned before the first await. Because Initialize and
        /// OnNavigatedTo are both async void, OnNavigatedTo can run before ProjectName arrives, but
        /// it can already use the identifier.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            // The await resumes on the captured context, so the setters below run on the UI thread.
            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId);
            // The location label shows the project name.
            CurrentLocation = ProjectName;
            IsLoading = true;
        }

        /// <summary>
        /// Syncs before loading so RemoteItemCount and the server's photos are in place before
        /// LoadData reads the first local page. LoadMoreData later compares counts against that
        /// remote total.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            IsLoading = true;
            await SyncPhotos(true);
            await LoadData();
        }

        /// <summary>
        /// Does the work on a worker thread via Task.Run and posts every bound-collection change to
        /// the main thread. Cancellation through ThrowIfCancellationRequested, and any other
        /// exception, lands in the catch, which shows the empty state.
        /// </summary>
        private async System.Threading.Tasks.Task LoadData()
        {
            IsLoading = true;
            IsNoContentVisible = false;
            // Page sizes must be set before the first page is cut from ItemList below.
            SetItemThresholdAndDataRequestAmount();
            try
            {
                await System.Threading.Tasks.Task.Run(async () =>
                {
                    Cts.Token.ThrowIfCancellationRequested();
                    // The reset is queued, not awaited. The later queued block assigns the same
                    // properties again with the loaded data.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ItemList = new ObservableRangeCollection<Photo>();
                        GroupedData = new ObservableRangeCollection<ObservableGroupCollection<string, Photo>>();
                    });
                    // ConfigureAwait(false) keeps the continuation off the main thread, which is
                    // why the following collection updates are posted back.
                    var localContents = await GetCurrentItems(Cts.Token).ConfigureAwait(false);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ItemList = new ObservableRangeCollection<Photo>(localContents);

                        if (!ItemList.IsNullOrEmpty())
                        {
                            // Shows only the first page. For example, with 99 photos loaded, a
                            // tablet shows 80 and a phone shows 50. The rest wait in ItemList for
                            // LoadMoreData.
                            var items = ItemList.Take(DisplayDataRequestAmount).ToList();
                            DisplayItemList = new ObservableRangeCollection<Photo>(items);
                            GroupedData = ApplyGrouping(DisplayItemList);
                            IsNoContentVisible = false;
                            // Clears both the loading and empty-state flags in one chained
                            // assignment.
                            IsLoading = IsNoContentVisible = false;
                        }
                        else
                        {
                            DisplayItemList = new ObservableRangeCollection<Photo>();
                            GroupedData = new ObservableRangeCollection<ObservableGroupCollection<string, Photo>>();
                            IsLoading = false;
                            IsNoContentVisible = true;
                        }
                    });

                    // These run on the worker thread after the UI updates have been queued.
                    await SetFilterDisplayStrings();
                    await SetSyncLabel(DisplayItemList.ToList());
                });
            }
            catch (Exception ex)
            {
                // The catch assigns bound properties directly, not through
                // BeginInvokeOnMainThread.
                Logger.Log("[EXCEPTION] : [PhotoTimelineViewModel].[LoadData] : " + ex.Message);
                IsNoContentVisible = true;
                IsLoading = false;
            }
        }
        /// <summary>
        /// Loads the project's saved photo-list filter. A null filter means none, so IsFilterActive
        /// is false and the photo query gets null. The first page always starts at offset 0 and
        /// holds up to ItemListDataRequestAmount photos.
        /// </summary>
        protected async System.Threading.Tasks.Task<List<Photo>> GetCurrentItems(System.Threading.CancellationToken ct)
        {
            CurrentFilter = await FilterService.GetFilterForList<PhotoListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Photo).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;

            var photoList = await PhotoService.GetTimelinePhotosAsync(ProjectIdentifier, ItemListDataRequestAmount, 0, CurrentFilter, ct).ConfigureAwait(false);
            return photoList;
        }

        /*
         * Pulls the remote photos and the server's photo count, which LoadMoreData compares with
         * the local count, then starts a background pull for the tags needed for filtering.
         * */
        public async System.Threading.Tasks.Task SyncPhotos(bool userRequested = false, bool shouldPush = false)
        {
            await PhotoService.GetRemotePhotosAsync(ProjectIdentifier, Cts.Token).ConfigureAwait(false);
            RemoteItemCount = await PhotoService.GetRemotePhotosCountAsync(ProjectIdentifier, Cts.Token).ConfigureAwait(false);

            // Starts a background Tag pull only when none is already running, so repeated syncs do
            // not stack pulls. shouldPush is passed straight to that pull.
            if (!SyncManager.IsSyncingItem<Tag>())
            {
                SyncManager.StartBackgroundPull<Tag>(userRequested, ProjectIdentifier, shouldPush);
            }
        }

        /// <summary>
        /// The server offset is the filtered local count read just before the pull. The count is
        /// read again afterwards so LocalItemCount includes the photos just stored. IsGettingRemote
        /// brackets the whole call.
        /// </summary>
        private async System.Threading.Tasks.Task GetRemotePagedItems(int limit, int skip)
        {
            IsGettingRemote = true;
            LocalItemCount = await PhotoService.GetLocalPhotosCountAsync(ProjectIdentifier, CurrentFilter, Cts.Token);
            await PhotoService.GetRemotePagingPhotosAsync(ProjectIdentifier, limit, LocalItemCount, Cts.Token);
            LocalItemCount = await PhotoService.GetLocalPhotosCountAsync(ProjectIdentifier, CurrentFilter, Cts.Token);
            IsGettingRemote = false;
        }

        /// <summary>
        /// Used for the LoadMore sync key. The very large limit asks for every remaining remote
        /// photo past the current local count in a single request.
        /// </summary>
        public async System.Threading.Tasks.Task LoadMoreDataFromServer()
        {
            await GetRemotePagedItems(999999999, LocalItemCount);
        }

        /// <summary>
        /// Works in two stages on one snapshot of counts. Phone example with 50 shown, 99 in
        /// ItemList, 250 local and 300 remote: stage one appends the next up to 50 photos from
        /// ItemList (49 here) to the display and groups. Stage two runs because 99 &lt; 250. It
        /// reads up to 99 more local photos from offset 99, and since 250 &lt; 300 with no pull
        /// running, it pulls 100 more from the server at offset 250.
        /// </summary>
        public async System.Threading.Tasks.Task LoadMoreData()
        {
            // Offline, no remote pull will refresh LocalItemCount, so it is re-read from the store
            // here.
            if (!ConnectionService.IsOnline()) { LocalItemCount = await PhotoService.GetLocalPhotosCountAsync(ProjectIdentifier, CurrentFilter, Cts.Token); }
            // Treats photos with the same ClientId as the same photo when ranges are added, so a
            // photo loaded twice is not added twice.
            var comparer = new TimelineClientIdEqualityComparer();
            var displayItemCount = DisplayItemList.Count;
            var observableCollectionCount = ItemList.Count;
            var localCount = LocalItemCount;
            var remoteCount = RemoteItemCount;
            // Add to display item range from data locally currently stored. We are not at the maximum page of data
            // displayed in our viewlist and there is data in our observable collection that is not yet in our display
            // grid.
            if (displayItemCount != observableCollectionCount)
            {
                var subset = ItemList.Skip(displayItemCount).Take(DisplayDataRequestAmount);
                DisplayItemList.AddRangeIgnoringDuplicates(subset, comparer);
                // Only the new subset is grouped. Its groups are merged into existing groups with
                // the same key, or appended after the existing ones.
                var data = ApplyGrouping(subset.ToObservableRangeCollection());
                foreach (var item in data)
                {
                    // Keys are the header strings from ApplyGrouping. A group that already exists
                    // gets the new photos appended at its end, and new headers go after all
                    // existing groups.
                    var existing = GroupedData.FirstOrDefault(g => g.Key == item.Key);
                    if (existing != null) { existing.AddRange(item); } else { GroupedData.Add(item); }
                }
            }

            if (observableCollectionCount < localCount || localCount < remoteCount)
            {
                // The offset is ItemList.Count, so the next local page continues after the photos
                // already loaded.
                var itemListData = await GetPagedItems(ItemListDataRequestAmount, ItemList.Count, Cts.Token);
                ItemList.AddRangeIgnoringDuplicates(itemListData, comparer);
                var notGettingRemote = !IsGettingRemote;
                // Re-reads the live counts instead of the snapshot, because the local page read
                // above may have run after another pull changed LocalItemCount.
                if (LocalItemCount < RemoteItemCount) { if (notGettingRemote) { await GetRemotePagedItems(100, LocalItemCount); } }
            }
        }

        /// <summary>
        /// Online, it syncs with push enabled and then reloads everything from the first page.
        /// Offline, it only clears the spinners. The flags are set synchronously first so the
        /// refresh indicator shows at once.
        /// </summary>
        public async System.Threading.Tasks.Task RefreshDataAsync()
        {
            IsRefreshing = IsLoading = true;
            if (ConnectionService.IsOnline())
            {
                await System.Threading.Tasks.Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(() => IsRefreshing = IsLoading = true);
                    await SyncPhotos(true, true);
                    await LoadData();
                    Device.BeginInvokeOnMainThread(() => IsRefreshing = IsLoading = false);
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRefreshing = IsLoading = false;
                });
            }
        }

        /// <summary>
        /// Reads one filtered local page. A null result becomes an empty list so callers can add it
        /// as a range. LocalItemCount is fetched only while it is still 0.
        /// </summary>
        public async System.Threading.Tasks.Task<List<Photo>> GetPagedItems(int limit, int skip, System.Threading.CancellationToken ct)
        {
            var contents = await PhotoService.GetPagedPhotosAsync(ProjectIdentifier, CurrentFilter, limit, skip, ct);
            if (LocalItemCount == 0) { LocalItemCount = await PhotoService.GetLocalPhotosCountAsync(ProjectIdentifier, CurrentFilter, Cts.Token); }
            return contents ?? new List<Photo>();
        }

        /// <summary>
        /// Tablets and desktops show 80 photos per display page, other idioms 50; the threshold is
        /// 35 on every idiom.
        /// </summary>
        private void SetItemThresholdAndDataRequestAmount()
        {
            //Tablet/Desktop
            if (Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop)
            {
                DisplayDataRequestAmount = 80;
                ItemThreshold = 35;
            }
            else
            {
                DisplayDataRequestAmount = 50;
                ItemThreshold = 35;
            }
        }

        /// <summary>
        /// The grouping unit comes from CurrentFilter.Timeline, parsed case-insensitively. A null
        /// filter or empty value falls back to Week, and an unrecognised name makes Enum.Parse
        /// throw. Photos are sorted newest first before GroupBy, which keeps first-seen order, so
        /// groups also run newest first. Every key reads CreatedDateTime.Value, so a photo without
        /// a creation time throws.
        /// </summary>
        private ObservableRangeCollection<ObservableGroupCollection<string, Photo>> ApplyGrouping(ObservableRangeCollection<Photo> displayItemList)
        {
            ObservableRangeCollection<ObservableGroupCollection<string, Photo>> collection = new ObservableRangeCollection<ObservableGroupCollection<string, Photo>>();

            var currentGroupingType = CurrentFilter != null && !string.IsNullOrEmpty(CurrentFilter.Timeline) ? (TimelineFilterType)Enum.Parse(typeof(TimelineFilterType), CurrentFilter.Timeline, true) : TimelineFilterType.Week;
            switch (currentGroupingType)
            {
                case TimelineFilterType.Week:
                    collection = displayItemList.OrderByDescending(x => x.CreatedDateTime).GroupBy(x => GetDateWeek(x.CreatedDateTime)).Select(x => new ObservableGroupCollection<string, Photo>(x)).ToObservableRangeCollection();
                    break;

                case TimelineFilterType.Day:
                    collection = displayItemList.OrderByDescending(x => x.CreatedDateTime).GroupBy(x => GetDateDay(x.CreatedDateTime)).Select(x => new ObservableGroupCollection<string, Photo>(x)).ToObservableRangeCollection();
                    break;

                case TimelineFilterType.Month:
                    collection = displayItemList.OrderByDescending(x => x.CreatedDateTime).GroupBy(x => GetDateMonth(x.CreatedDateTime)).Select(x => new ObservableGroupCollection<string, Photo>(x)).ToObservableRangeCollection();
                    break;
                case TimelineFilterType.Year:
                    // The Year key is just the four-digit year as text; ToUpper does not change
                    // digits.
                    collection = displayItemList.OrderByDescending(p => p.CreatedDateTime).GroupBy(p => p.CreatedDateTime.Value.Year.ToString().ToUpper()).Select(p => new ObservableGroupCollection<string, Photo>(p)).ToObservableRangeCollection();
                    break;
            }

            return collection;
        }

        /// <summary>
        /// The label is the day number without padding, the abbreviated month name and the year,
        /// separated by spaces.
        /// </summary>
        private string GetDateDay(DateTimeOffset? createdDateTime)
        {
            return $"{createdDateTime.Value.Day} {mfi.GetAbbreviatedMonthName(createdDateTime.Value.Month)} {createdDateTime.Value.Year}";
        }

        private string GetDateMonth(DateTimeOffset? createdDateTime)
        {
            return $"{mfi.GetAbbreviatedMonthName(createdDateTime.Value.Month)} {createdDateTime.Value.Year}";
        }

        /// <summary>
        /// Builds the week from the UTC form of the timestamp, so a photo near midnight can fall
        /// into a different week than its local time suggests. The label is the first-day label and
        /// the last-day label joined by " - ".
        /// </summary>
        private string GetDateWeek(DateTimeOffset? createdDateTime)
        {
            DateTime dateTime = createdDateTime.Value.UtcDateTime;
            var firstGroupWeekNumber = $"{dateTime.FirstDayOfWeek().Day} {mfi.GetAbbreviatedMonthName(dateTime.FirstDayOfWeek().Month)} {dateTime.FirstDayOfWeek().Year}";
            var lastGroupWeekNumber = $"{dateTime.LastDayOfWeek().Day} {mfi.GetAbbreviatedMonthName(dateTime.LastDayOfWeek().Month)} {dateTime.LastDayOfWeek().Year}";
            return $"{firstGroupWeekNumber} - {lastGroupWeekNumber}";
        }

        /// <summary>
        /// Does nothing without an active filter. Otherwise all four lists are first pointed at one
        /// shared empty list instance. Each list is then replaced with its own list only when that
        /// part of the filter is set, so the unset ones still share that single instance.
        /// </summary>
        public async System.Threading.Tasks.Task SetFilterDisplayStrings()
        {
            if (!IsFilterActive) return;

            CurrentTakenByFilterDisplays = CurrentFileTypeFilterDisplays = CurrentTagFilterDisplays = CurrentDueDateFilterDisplays = new List<string>();

            if (CurrentFilter.DueDate != null)
            {
                var dateFilterConverter = new DateFilterToDisplayConverter();
                // The due-date filter is turned into a single display string by
                // DateFilterToDisplayConverter using the current culture.
                CurrentDueDateFilterDisplays = new List<string> { (string)dateFilterConverter.Convert(CurrentFilter.DueDate, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) };
            }

            if (CurrentFilter?.TakenBy != null && CurrentFilter.TakenBy.Any())
            {
                List<Contact> takenBy = await ProjectService.GetProjectTakenBy(ProjectIdentifier.ProjectId, ContactSortOption.None, false);
                // The filter stores taken-by entries as ClientId strings, so they are matched
                // against the project's contacts to show names. Ids with no matching contact are
                // dropped.
                List<string> currentFilterTakenBy = takenBy.Where(x => CurrentFilter.TakenBy.Contains(x.ClientId.ToString())).Select(x => x.Name).ToList();

                CurrentTakenByFilterDisplays = currentFilterTakenBy;
            }

            if (CurrentFilter?.FileTypes != null && CurrentFilter.FileTypes.Any())
            {
                CurrentFileTypeFilterDisplays = CurrentFilter.FileTypes?.Select(x => x.ToString()).ToList();
            }

            if (CurrentFilter.Tags != null && CurrentFilter.Tags.Any())
            {
                CurrentTagFilterDisplays = CurrentFilter.Tags?.Select(x => x.Name).ToList();
            }
        }

        /// <summary>
        /// Opens the filter page for the current project. A changed filter is read again the next
        /// time GetCurrentItems runs.
        /// </summary>
        private async void GoToFilterPage()
        {
            await TeamNavigationService.NavigateToFilters(ProjectIdentifier);
        }

        /// <summary>
        /// Maps the selected Photo to an AlbumContent through TeamMapper before opening the viewer.
        /// </summary>
        public async void NavigateToViewer()
        {
            if (!(SelectedItem is null))
            {
                AlbumContent photo = TeamMapper.Instance.Map<AlbumContent>(SelectedItem);
                await TeamNavigationService.DisplayPhotoViewer(photo);
            }
        }

        /// <summary>
        /// Photos pending delete are not counted as send errors. The key is the versioned project
        /// endpoint for Photos/Timeline with skip 0 and limit 200. The last sync time is found only
        /// under a key equal to this string.
        /// </summary>
        private async System.Threading.Tasks.Task SetSyncLabel(List<Photo> localPhotos)
        {
            var validPhotos = localPhotos.Where(x => !x.IsPendingDelete).ToList();
            SyncErrorCount = validPhotos.Count(x => x.HasSendError);
            string syncKey = new TeamUriBuilder().ProjectEndpoint(ProjectIdentifier)
                .AddSection("Photos")
                .AddSection("Timeline")
                .Skip(0).Limit(200).BuildVersionedEndpoint();

            LastSyncDate = await SyncInfoService.GetLastSyncDateTimeForKey(syncKey, Cts.Token);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Marks the view model as leaving and cancels Cts before popping. This way, sync events
        /// that arrive during or after the pop are dropped, and token-taking calls see the
        /// cancellation. A failing pop is logged, not rethrown.
        /// </summary>
        protected override async void GoBack()
        {
            try
            {
                _isLeaving = true;
                Cts?.Cancel();
                await TeamNavigationService.Pop();
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
            }
        }

        /// <summary>
        /// Only writes a marker to the console.
        /// </summary>
        public void OnAppearing()
        {
            System.Console.WriteLine(("OnAppearing"));
        }

        /// <summary>
        /// Only writes a marker to the console.
        /// </summary>
        public void OnDisappearing()
        {
            System.Console.WriteLine(("OnDisappearing"));
        }

        private bool _isLoading;

        private string _projectName;
        private ProjectIdentifier _projectIdentifier;
        private string _currentLocation;
        private bool _isNoContentVisible;
        private int _itemThreshold;
        private Photo selectedPhoto;
        private int _localItemCount;
        private int _remoteItemCount;

        private ICommand _navBackCommand;
        private ICommand _moreItemsActionsCommand;
        private ICommand _changeFilterCommand;
        private ICommand _selectionChangedCommand;
        private ICommand _thresholdCommand;

        private string filter;
        private DateTimeOffset? _lastSyncDate;
        private int _syncErrorCount;
        private IProjectService projectService;
        private IPhotoService photoService;
        private IListFilterService _filterService;
        private IConnectionService _connectionService;
        private PhotoListFilter _currentFilter;
        private List<string> _currentTakenByFilterDisplays;
        private List<string> _currentFileTypeFilterDisplays;
        private List<string> _currentDueDateFilterDisplays;
        private bool _isFilterActive;
        private List<string> _currentTagFilterDisplays;
        private ITagManagementService _tagService;
        private ISyncInfoService _syncInfoService;

        /// <summary>
        /// Compares photos by ClientId alone. Two nulls compare equal, and a null never equals a
        /// photo that has a ClientId.
        /// </summary>
        private class TimelineClientIdEqualityComparer : IEqualityComparer<Photo>
        {
            public bool Equals(Photo x, Photo y)
            {
                return x?.ClientId == y?.ClientId;
            }

            public int GetHashCode(Photo photo)
            {
                return photo?.GetHashCode() ?? -1;
            }
        }

    }
}
