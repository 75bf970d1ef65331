using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.ViewModels
{
    /// <summary>
    /// The photo explorer: a project's albums, one album at a time. An album opens in place and the
    /// back command returns to the album above it; a photo opens in the viewer. The selection mode
    /// tags or deletes the chosen items, and the add menu takes photos with the camera or picks them
    /// from the library into the open album. What is stored on the device shows at once; the album
    /// is pulled from the server through the sync and shown again when that completes.
    /// </summary>
    public class PhotoExplorerViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
    {
        /// <summary>
        /// The sync pulls an album's first 200 items; a larger album pages in the rest, 200 at a
        /// time, as the list nears its end.
        /// </summary>
        private const int RemotePageSize = 200;

        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private int _remotePages;
        private readonly Stack<AlbumContent> _parentAlbums = new Stack<AlbumContent>();
        private bool _isDeepLink;

        private ProjectIdentifier _projectIdentifier;
        private AlbumContent _currentAlbum;
        private ObservableRangeCollection<AlbumContent> _albumContents = new ObservableRangeCollection<AlbumContent>();
        private AlbumContent _selectedItem;
        private string _projectName;
        private string _currentLocation;
        private string _parentLocation;
        private bool _isLoading;
        private bool _isSelectionOn;
        private bool _navigationBackVisible;
        private bool _isAddButtonVisible;
        private bool _isRefreshVisible;
        private bool _isEmpty;
        private int _selectedItemsCount;
        private DateTimeOffset? _lastSyncDate;
        private int _syncErrorCount;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;

        public PhotoExplorerViewModel(INavigationService navigationService,
            IPhotoNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            SelectionChangedCommand = new Command(async () => await OpenSelectedItem());
            OpenAddMenuCommand = new Command(async () => await OpenAddMenu());
            TimelineActionCommand = new Command(async () => await TeamNavigationService.NavigateToTimelinePage(ProjectIdentifier));
            SelectionCommand = new Command(() => SetSelectionMode(true));
            CancelCommand = new Command(() => SetSelectionMode(false));
            MoreItemsActionsCommand = new Command(async () => await OpenMoreItemsActions());
            RefreshCommand = new Command(() => PullCurrentAlbum(true));
            ThresholdReachedCommand = new Command(async () => await LoadMoreContents());
        }

        [Dependency]
        public IPhotoService PhotoService { get; set; }

        [Dependency]
        public IProjectService ProjectService { get; set; }

        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        [Dependency]
        public IFileChoiceService FileChoiceService { get; set; }

        [Dependency]
        public IHostedModuleService HostedModuleService { get; set; }

        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set => SetProperty(ref _projectIdentifier, value);
        }

        /// <summary>
        /// The open album; the root album of the project until an album is opened.
        /// </summary>
        public AlbumContent CurrentAlbum
        {
            get => _currentAlbum;
            set => SetProperty(ref _currentAlbum, value);
        }

        public ObservableRangeCollection<AlbumContent> AlbumContents
        {
            get => _albumContents;
            set => SetProperty(ref _albumContents, value);
        }

        public AlbumContent SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }

        public string CurrentLocation
        {
            get => _currentLocation;
            set => SetProperty(ref _currentLocation, value);
        }

        /// <summary>
        /// The name of the album above the open one, shown on the row that leads back to it.
        /// </summary>
        public string ParentLocation
        {
            get => _parentLocation;
            set => SetProperty(ref _parentLocation, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public bool IsSelectionOn
        {
            get => _isSelectionOn;
            set => SetProperty(ref _isSelectionOn, value);
        }

        /// <summary>
        /// Whether the row leading back to the album above shows; the list hides it once scrolled
        /// down and asks SetNavigationVisibility again at the top.
        /// </summary>
        public bool NavigationBackVisible
        {
            get => _navigationBackVisible;
            set => SetProperty(ref _navigationBackVisible, value);
        }

        public bool IsAddButtonVisible
        {
            get => _isAddButtonVisible;
            set => SetProperty(ref _isAddButtonVisible, value);
        }

        public bool IsRefreshVisible
        {
            get => _isRefreshVisible;
            set => SetProperty(ref _isRefreshVisible, value);
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public int SelectedItemsCount
        {
            get => _selectedItemsCount;
            set => SetProperty(ref _selectedItemsCount, value);
        }

        public DateTimeOffset? LastSyncDate
        {
            get => _lastSyncDate;
            set => SetProperty(ref _lastSyncDate, value);
        }

        public int SyncErrorCount
        {
            get => _syncErrorCount;
            set => SetProperty(ref _syncErrorCount, value);
        }

        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set => SetProperty(ref _quickNavFooterViewModel, value);
        }

        public ICommand SelectionChangedCommand { get; }
        public ICommand OpenAddMenuCommand { get; }
        public ICommand TimelineActionCommand { get; }
        public ICommand SelectionCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand MoreItemsActionsCommand { get; }
        public ICommand RefreshCommand { get; }
        public ICommand ThresholdReachedCommand { get; }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, CustomResourceStringService, AppSettingService,
                ProjectService, HostedModuleService, ProjectNavigationItem.Photos);
            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId);
        }

        /// <summary>
        /// A new navigation opens the album a deep link names, else the project's root album. On
        /// coming back (from the camera, tagging or the viewer) the open album is shown again from
        /// the device, with the selection cleared.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
            {
                _isDeepLink = parameters.TryGetValue(NavParams.IsDeepLink, out bool isDeepLink) && isDeepLink;
                var album = parameters.TryGetValue("LastVisitedAlbum", out long albumId)
                    ? await PhotoService.GetAlbumContentByIdAsync(albumId, _cts.Token)
                    : null;
                await OpenAlbum(album?.ObjectTypeId == (int)ObjectType.Album ? album : await GetRootAlbum());
                return;
            }

            SetSelectionMode(false);
            await LoadCurrentAlbum();
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<AlbumContentSyncSuccessfulEvent, PhotoManagementSyncKey>(async key => await LoadCurrentAlbum(), ThreadOption.UIThread);
            subscriber.Subscribe<AlbumContentSyncFailedEvent, PhotoManagementSyncKey>(key => IsLoading = false, ThreadOption.UIThread);
            subscriber.Subscribe<AlbumContentProgressiveLoadSuccessful, List<ProjectItemIdentifier>>(async albums => await CreateAlbumThumbnails(albums), ThreadOption.UIThread);
            subscriber.Subscribe<PhotoSyncSuccessfulEvent, PhotoManagementSyncKey>(async key => await LoadCurrentAlbum(), ThreadOption.UIThread);
        }

        /// <summary>
        /// True when the open album lies inside another, so there is an album to go back to.
        /// </summary>
        public bool SetNavigationVisibility()
        {
            return _parentAlbums.Any();
        }

        /// <summary>
        /// Back goes to the album above the open one; from the root album it leaves the module, to
        /// the page a deep link came from or else to the to-do list.
        /// </summary>
        protected override async void GoBack()
        {
            if (IsSelectionOn)
            {
                SetSelectionMode(false);
            }
            else if (_parentAlbums.Any())
            {
                await OpenAlbum(_parentAlbums.Pop(), false);
            }
            else if (_isDeepLink)
            {
                await TeamNavigationService.Pop();
            }
            else
            {
                await TeamNavigationService.PushToDoList();
            }
        }

        private async Task<AlbumContent> GetRootAlbum()
        {
            var rootAlbum = await PhotoService.GetRootAlbum(ProjectIdentifier.ProjectId, _cts.Token);
            if (rootAlbum == null && ConnectionService.IsOnline())
            {
                rootAlbum = await PhotoService.GetRootAlbumFromService(ProjectIdentifier, _cts.Token);
            }

            return rootAlbum == null ? null : TeamMapper.Instance.Map<AlbumContent>(rootAlbum);
        }

        /// <summary>
        /// Shows an album: the open one is kept to go back to when the new one is opened from it.
        /// </summary>
        private async Task OpenAlbum(AlbumContent album, bool keepParent = true)
        {
            if (album == null)
            {
                IsEmpty = true;
                return;
            }

            if (keepParent && CurrentAlbum != null)
            {
                _parentAlbums.Push(CurrentAlbum);
            }

            CurrentAlbum = album;
            CurrentLocation = album.Name;
            ParentLocation = _parentAlbums.Any() ? _parentAlbums.Peek().Name : null;
            NavigationBackVisible = SetNavigationVisibility();
            IsAddButtonVisible = album.HasEffectivePermission(AlbumContentsAuthorization.CanCreatePhoto);
            AlbumContents = new ObservableRangeCollection<AlbumContent>();
            _remotePages = 1;

            await LoadCurrentAlbum();
            PullCurrentAlbum(false);
        }

        /// <summary>
        /// Shows the open album's contents as stored on the device, with its sync state.
        /// </summary>
        private async Task LoadCurrentAlbum()
        {
            if (CurrentAlbum == null)
            {
                return;
            }

            try
            {
                var contents = await PhotoService.GetAlbumContentAsync(CurrentAlbum.Id, _cts.Token);
                var visibleContents = contents.Where(x => !x.IsPendingDelete && !x.IsDeleted).ToList();
                AlbumContents = new ObservableRangeCollection<AlbumContent>(visibleContents);
                IsEmpty = !AlbumContents.Any();
                SyncErrorCount = AlbumContents.Count(x => x.HasSendError);
                IsRefreshVisible = ConnectionService.IsOnline();
                LastSyncDate = await SyncManager.GetLastSyncDate<AlbumContent>(new ProjectItemIdentifier(CurrentAlbum));
            }
            catch (Exception ex)
            {
                Logger.Log("[EXCEPTION] : [PhotoExplorerViewModel].[LoadCurrentAlbum] : " + ex.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Asks the sync for the open album's contents from the server, for its photos, which
        /// the viewer opens, and for the project's tags, which the tagging page reads; offline
        /// there is nothing to ask. The album shows again when the sync reports back.
        /// </summary>
        private void PullCurrentAlbum(bool userRequested)
        {
            if (CurrentAlbum == null || !ConnectionService.IsOnline())
            {
                return;
            }

            IsLoading = true;
            SyncManager.StartBackgroundPull<AlbumContent>(userRequested, new ProjectItemIdentifier(CurrentAlbum), userRequested);
            SyncManager.StartBackgroundPull<Photo>(userRequested, new ProjectItemIdentifier(CurrentAlbum), false);
            SyncManager.StartBackgroundPull<Field.Models.TagManagement.Tag>(userRequested, ProjectIdentifier, false);
        }

        private async Task LoadMoreContents()
        {
            if (IsLoading || CurrentAlbum == null || AlbumContents.Count < RemotePageSize * _remotePages || !ConnectionService.IsOnline())
            {
                return;
            }

            IsLoading = true;
            _remotePages++;
            await PhotoService.GetRemotePagedAlbumContentsAsync(CurrentAlbum.Id, new ProjectItemIdentifier(CurrentAlbum), RemotePageSize, AlbumContents.Count, _cts.Token);
            await LoadCurrentAlbum();
        }

        private async Task CreateAlbumThumbnails(List<ProjectItemIdentifier> albums)
        {
            await PhotoService.CreateThumbnailUrisWithIdentifier(albums, _cts.Token);
            await LoadCurrentAlbum();
        }

        /// <summary>
        /// A tapped item is marked in selection mode; else an album opens and a photo shows in the
        /// viewer.
        /// </summary>
        private async Task OpenSelectedItem()
        {
            var item = SelectedItem;
            if (item == null)
            {
                return;
            }

            SelectedItem = null;

            if (IsSelectionOn)
            {
                item.IsSelected = !item.IsSelected;
                SelectedItemsCount = AlbumContents.Count(x => x.IsSelected);
            }
            else if (item.ObjectTypeId == (int)ObjectType.Album)
            {
                await OpenAlbum(item);
            }
            else if (item.ObjectTypeId == (int)ObjectType.Photo)
            {
                await TeamNavigationService.DisplayPhotoViewer(item);
            }
        }

        private void SetSelectionMode(bool isSelectionOn)
        {
            foreach (var item in AlbumContents.Where(x => x.IsSelected))
            {
                item.IsSelected = false;
            }

            SelectedItemsCount = 0;
            IsSelectionOn = isSelectionOn;
        }

        /// <summary>
        /// New photos for the open album: taken with the camera page, or picked from the library
        /// and handed to the tagging page, which stores and uploads them.
        /// </summary>
        private async Task OpenAddMenu()
        {
            var choice = await PageDialogService.DisplayActionSheetAsync(PhotoLocalization.CreateItems, FieldLocalization.Cancel, null,
                PhotoLocalization.TakePhoto, PhotoLocalization.AddFromLibrary);

            if (choice == PhotoLocalization.TakePhoto)
            {
                await TeamNavigationService.NavigateToPhotoCameraPage(ProjectIdentifier, CurrentAlbum);
            }
            else if (choice == PhotoLocalization.AddFromLibrary)
            {
                var pickedPhotos = (await FileChoiceService.ChooseMediaFiles(Field.Mobile.Common.Constants.AttachmentTypes.Gallery))?.ToList();
                if (!pickedPhotos.IsNullOrEmpty())
                {
                    await TeamNavigationService.NavigateToTaggingPage(ProjectIdentifier, new ObservableCollection<AlbumContent>(),
                        newPhotos: pickedPhotos, parentAlbum: CurrentAlbum);
                }
            }
        }

        /// <summary>
        /// The selected photos go to the tagging page; the selected items are deleted, on the
        /// device at once and on the server with the next push.
        /// </summary>
        private async Task OpenMoreItemsActions()
        {
            var selectedItems = AlbumContents.Where(x => x.IsSelected).ToList();
            if (!selectedItems.Any())
            {
                return;
            }

            var choice = await PageDialogService.DisplayActionSheetAsync(PhotoLocalization.ChooseOption, FieldLocalization.Cancel, null,
                PhotoLocalization.EditTags, PhotoLocalization.DeleteItems);

            if (choice == PhotoLocalization.EditTags)
            {
                var photos = selectedItems.Where(x => x.ObjectTypeId == (int)ObjectType.Photo).ToList();
                if (photos.Any())
                {
                    await TeamNavigationService.NavigateToTaggingPage(ProjectIdentifier, new ObservableCollection<AlbumContent>(photos));
                }
            }
            else if (choice == PhotoLocalization.DeleteItems)
            {
                var (deleted, message) = await PhotoService.DeleteItems(selectedItems, _cts.Token);
                if (deleted)
                {
                    SyncManager.StartBackgroundPush();
                }
                else
                {
                    await PageDialogService.DisplayAlertAsync(PhotoLocalization.DeleteItems, message, FieldLocalization.OK);
                }

                SetSelectionMode(false);
                await LoadCurrentAlbum();
            }
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        public override void Destroy()
        {
            _cts.Cancel();
            base.Destroy();
        }
    }
}
