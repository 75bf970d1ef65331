/*
 * Shows one photo in a viewer page: the navigation parameters carry the photo's client id, which
 * is looked up in the photo repository, mapped to an AlbumContent and turned into a local file
 * path by the photo cache service. Initialize seeds ClientIdsTest with that id. OnNavigatedTo then
 * puts the id from its own parameters in its place, resets the retry flag and calls
 * LoadNextThreshold, which reads only the first id. The bindable state (CurrentImage, HasError,
 * ErrorText, ErrorImage) comes from that load, and ReloadCommand runs it again on the main thread
 * through RetryPhoto. ShowMenuOptions builds an action sheet that opens the info, annotate or tag
 * pages with the same project identifier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public class PhotoViewerViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>,
        IPageLifeCycleAware
    {
        private readonly IPhotoService _photoService;
        private readonly int _minimumThreshold = 5;
        private bool _isAnnotated = false;
        /// <summary>
        /// Set once the UWP annotated retry has fired. OnNavigatedTo sets it back to false, so each
        /// navigation allows one retry.
        /// </summary>
        private bool _annotatedRetryDone = false;
        /// <summary>
        /// Its token is passed to the project-name and photo loads. The `?.Token ?? default`
        /// pattern at each use falls back to CancellationToken.None if this is null.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Starts as a command that does nothing. The public setter lets it be replaced.
        /// </summary>
        private ICommand _loadItemsCommand = new DelegateCommand(() => { });

        /// <summary>
        /// The Dependency properties are filled by Unity property injection after the constructor
        /// runs, not through constructor parameters. The load path reads them, so they must be set
        /// before OnNavigatedTo runs.
        /// </summary>
        [Dependency]
        public IPhotoCacheService PhotoCacheService
        {
            get => _photoCacheService;
            set => SetProperty(ref _photoCacheService, value);
        }

        [Dependency]
        public IPhotoRepository PhotoRepository
        {
            get => _photoRepository;
            set => SetProperty(ref _photoRepository, value);
        }
        
        [Dependency]
        public IAlbumContentRepository AlbumContentRepository
        {
            get => _albumContentRepository;
            set => SetProperty(ref _albumContentRepository, value);
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set => SetProperty(ref _projectService, value);
        }

        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set => SetProperty(ref _connectionService, value);
        }

        [Dependency]
        public IFeatureService FeatureService
        {
            get => _featureService;
            set => SetProperty(ref _featureService, value);
        }

        /// <summary>
        /// Photo client ids to show. LoadNextThreshold reads only First(), and OnNavigatedTo keeps
        /// the list at exactly one entry.
        /// </summary>
        public ObservableCollection<Guid> ClientIdsTest
        {
            get => _clientIdsTest;
            set => SetProperty(ref _clientIdsTest, value);
        }

        /// <summary>
        /// Initialize sets this to the inverse of AppSettingService.AppInDemoMode.
        /// </summary>
        public bool UseLocalImage
        {
            get => _useLocalImage;
            set => SetProperty(ref _useLocalImage, value);
        }

        public bool HasError
        {
            get => _hasError;
            set => SetProperty(ref _hasError, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        public string ErrorImage
        {
            get => _errorImage;
            set => SetProperty(ref _errorImage, value);
        }

        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }

        public AlbumContent CurrentAlbumContent
        {
            get => _currentAlbumContent;
            set => SetProperty(ref _currentAlbumContent, value);
        }

        public string CurrentImage
        {
            get => _currentImage;
            set => SetProperty(ref _currentImage, value);
        }

        public string CurrentImageName
        {
            get => _currentImageName;
            set => SetProperty(ref _currentImageName, value);
        }

        public bool IsAnnotated
        {
            get => _isAnnotated;
            set => SetProperty(ref _isAnnotated, value);
        }

        public ICommand LoadItemsCommand
        {
            get => _loadItemsCommand;
            set => SetProperty(ref _loadItemsCommand, value);
        }

        public ICommand ShowMenuOptionsCommand
        {
            get => _showMenuOptionsCommand;
            private set => SetProperty(ref _showMenuOptionsCommand, value);
        }

        public ICommand OnSwipeCommand
        {
            get => _onSwipeCommand;
            set => SetProperty(ref _onSwipeCommand, value);
        }

        /// <summary>
        /// Created on the first read and cached in _reloadCommand. Executing it calls RetryPhoto.
        /// </summary>
        public ICommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new Command(RetryPhoto));

        public PhotoViewerViewModel(INavigationService navigationService,
            IPhotoNavigationService photoNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IPhotoService photoService)
            : base(navigationService, photoNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _photoService = photoService;

            // Wraps the async ShowMenuOptions in an async lambda, so executing the command does
            // not wait for the action sheet to close.
            ShowMenuOptionsCommand = new Command(async () => await ShowMenuOptions());

            // Created here so that Initialize can add to it without a null check.
            ClientIdsTest = new ObservableCollection<Guid>();
        }

        #region -- Overrides -- 

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Kept for the title lookup and for every navigation call from the menu.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            UseLocalImage = !AppSettingService.AppInDemoMode;
            // Appended here. OnNavigatedTo later clears the list and adds the id from its own
            // parameters.
            Guid currentPhotoClientId = parameters.GetParameter<Guid>("DisplayPhotoClientId");
            ClientIdsTest.Add(currentPhotoClientId);
        }

        /// <summary>
        /// Being async void, this returns to its caller at the first await. The title lookup is
        /// awaited before the photo load begins, so the two never overlap within one call.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
            {
                await SetProjectTitle(_cts?.Token ?? default);
            }

            if (!parameters.IsNullOrEmpty() && parameters.ContainsKey("DisplayPhotoClientId"))
            {
                var currentItemClientId = parameters.GetParameter<Guid>("DisplayPhotoClientId");

                // Annotate is applied only when present. Otherwise IsAnnotated keeps its earlier
                // value, which starts as false.
                if (parameters.ContainsKey("Annotate"))
                {
                    IsAnnotated = parameters.GetParameter<bool>("Annotate");
                }

                // Clear followed by Add leaves exactly this id at the front, where
                // LoadNextThreshold reads it.
                ClientIdsTest.Clear();
                ClientIdsTest.Add(currentItemClientId);
                // Reset so that a navigation back from annotating gets its own single UWP retry.
                _annotatedRetryDone = false;
                await LoadNextThreshold(_cts?.Token ?? default);
            }
        }

        #endregion

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        /// <summary>
        /// Only writes the swiped value to debug output.
        /// </summary>
        private void Swipe(string value)
        {
            System.Diagnostics.Debug.WriteLine("You swiped: " + value);
        }

        private IPhotoCacheService _photoCacheService;
        private IPhotoRepository _photoRepository;
        private IAlbumContentRepository _albumContentRepository;
        private IProjectService _projectService;
        private IConnectionService _connectionService;
        private IFeatureService _featureService;
        private ObservableCollection<Guid> _clientIdsTest;
        private bool _useLocalImage;
        private bool _hasError;
        private string _errorText;
        private string _errorImage;
        private string _projectName;
        private AlbumContent _currentAlbumContent;
        private string _currentImageName;
        private string _currentImage;
        private ICommand _showMenuOptionsCommand;
        private ICommand _onSwipeCommand;
        private Command _reloadCommand;
        private ProjectIdentifier _projectIdentifier;

        /// <summary>
        /// Skips the lookup when the identifier equals ProjectIdentifier.Empty, and a blank name
        /// leaves ProjectName unchanged. The assignment is posted to the main thread because the
        /// code after the await may resume on another thread.
        /// </summary>
        private async Task SetProjectTitle(CancellationToken token = default)
        {
            if (!_projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                var projectName = await ProjectService.GetProjectName(_projectIdentifier.ProjectId, token);
                if (!string.IsNullOrWhiteSpace(projectName))
                {
                    Device.BeginInvokeOnMainThread(() => ProjectName = projectName);
                }
            }
        }

        /// <summary>
        /// Error cases: an empty id list sets HasError with no text or image. A missing photo sets
        /// the generic message and the warning icon. A failed cache lookup sets an offline or
        /// generic message depending on connectivity.
        /// </summary>
        private async Task LoadNextThreshold(CancellationToken token = default)
        {
            if (ClientIdsTest.IsNullOrEmpty())
            {
                HasError = true;
                return;
            }

            var photo = await PhotoRepository.GetPhotoByClientId(ClientIdsTest.First(), token);
            // Mapped before the null check, so CurrentAlbumContent is replaced on every load with
            // whatever the mapper returns. ShowMenuOptions and the navigation methods check it for
            // null.
            CurrentAlbumContent = TeamMapper.Instance.Map<AlbumContent>(photo);
            if (photo != null)
            {
                CurrentImageName = photo.Name;

                var result = await PhotoCacheService.GetFilePathResultAsync(photo, token);

                System.Diagnostics.Debug.WriteLine($"Has error: {result.HasError}, Path: {result.FilePath}, Message: {result.ErrorMessage}");
                // Success needs both no reported error and a non-blank path. HasError is not
                // cleared here; RetryPhoto clears it before reloading.
                if (!result.HasError && !string.IsNullOrWhiteSpace(result.FilePath))
                {
                    // CurrentImage is a bound property, so it is set on the main thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        CurrentImage = result.FilePath;
                    });
                }
                else
                {
                    HasError = true;
                    // When offline, only the message changes, and ErrorImage keeps its previous
                    // value.
                    if (!ConnectionService.IsOnline())
                    {
                        ErrorText = "Image unavailable offline";
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine(result.ErrorMessage);
                        ErrorText = "There was a problem displaying the photo";
                        ErrorImage = SVGResourcePaths.WarningOutline;
                        // On UWP, a failed load after annotation is retried right away. RetryPhoto
                        // calls back into this method, so the retry runs once per navigation.
                        if (Device.RuntimePlatform == Device.UWP && IsAnnotated && !_annotatedRetryDone)
                        {
                            _annotatedRetryDone = true;
                            RetryPhoto();
                        }
                    }
                }
            }
            else
            {
                HasError = true;
                ErrorText = "There was a problem displaying the photo";
                ErrorImage = SVGResourcePaths.WarningOutline;
            }
        }

        /// <summary>
        /// Returns one (photo, loaded) pair per input photo, in input order. Loaded is true when
        /// the cache gave a non-blank path with no error. For example, three photos where only the
        /// second fails give [(p1,true),(p2,false),(p3,true)]. Null or empty input gives an empty
        /// list without calling the cache.
        /// </summary>
        private async Task<List<(Photo, bool)>> PreloadContent(IEnumerable<Photo> content, CancellationToken token = default)
        {
            var photoLoadedSuccess = new List<(Photo, bool)>();
            if (content.IsNullOrEmpty())
            {
                return photoLoadedSuccess;
            }

            foreach (var item in content)
            {
                // Awaited one at a time, so a photo's lookup starts only after the previous one
                // finishes.
                var result = await PhotoCacheService.GetFilePathResultAsync(item, token);

                System.Diagnostics.Debug.WriteLine($"Has error: {result.HasError}, Path: {result.FilePath}");
                if (!result.HasError && !string.IsNullOrWhiteSpace(result.FilePath))
                {
                    photoLoadedSuccess.Add((item, true ));

                }
                else
                {
                    photoLoadedSuccess.Add((item, false ));
                }
            }

            return photoLoadedSuccess;
        }

        /// <summary>
        /// Posts the work to the main thread and returns at once. HasError is cleared first, so the
        /// error state is hidden while the photo reloads.
        /// </summary>
        private void RetryPhoto()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                HasError = false;
                await LoadNextThreshold(_cts?.Token ?? default);
            });
        }

        /// <summary>
        /// Fills a five-slot array by position: Info at 0 when content is loaded, Annotate at 1 and
        /// Edit Tags at 2 when the content has the CreateAnnotation permission, and Cancel at 3.
        /// Any slot not filled stays null.
        /// </summary>
        public async Task ShowMenuOptions()
        {
            IActionSheetButton[] actionSheetButtons = new IActionSheetButton[5];
            if (CurrentAlbumContent != null)
            {
                actionSheetButtons[0] = ActionSheetButton.CreateButton(PhotoLocalization.Info, async () => await NavigateToPropertiesPage());
            }

#pragma warning disable CS0618
            // The obsolete-member warning (CS0618) is suppressed around these permission checks.
            // Annotate and Edit Tags use the same CreateAnnotation check, so they appear or are
            // hidden together.
            if (CurrentAlbumContent != null && CurrentAlbumContent.HasEffectivePermission(AlbumContentsAuthorization.CreateAnnotation))
            {
                actionSheetButtons[1] = ActionSheetButton.CreateButton(PhotoLocalization.Annotate, async () => await NavigateToAnnotatePage());
            }

            if (CurrentAlbumContent != null && CurrentAlbumContent.HasEffectivePermission(AlbumContentsAuthorization.CreateAnnotation))
            {
                actionSheetButtons[2] = ActionSheetButton.CreateButton(PhotoLocalization.EditTags, async () => await NavigateToTagPage());
            }
#pragma warning restore CS0618
            actionSheetButtons[3] = ActionSheetButton.CreateCancelButton(FieldLocalization.Cancel, () => { });

            if (!actionSheetButtons.IsNullOrEmpty())
            {
                await PageDialogService.DisplayActionSheetAsync(PhotoLocalization.ChooseOption, actionSheetButtons);
            }
        }

        /// <summary>
        /// The tagging page takes a collection, so the current photo is wrapped as its only item.
        /// </summary>
        private async Task NavigateToTagPage()
        {
            if (CurrentAlbumContent != null)
            {
                var photosForTagging = new ObservableCollection<AlbumContent> { CurrentAlbumContent };
                if (!photosForTagging.IsNullOrEmpty())
                {
                    await TeamNavigationService.NavigateToTaggingPage(_projectIdentifier, photosForTagging);
                }
            }
        }

        private async Task NavigateToAnnotatePage()
        {
            if (CurrentAlbumContent != null)
            {
                // Passes the project identifier taken in Initialize along with the current
                // content.
                await TeamNavigationService.NavigateToAnnotatePage(_projectIdentifier, CurrentAlbumContent);
            }
            else
            {
                Logger.Log($"[NavigateToAnnotatePage]: failed as CurrentAlbumContent is null");
            }
        }

        /// <summary>
        /// Needs both the content and CurrentImage. CurrentImage is set only after a successful
        /// cache lookup, so Info only logs until the photo has loaded at least once.
        /// </summary>
        private async Task NavigateToPropertiesPage()
        {
            if (CurrentAlbumContent != null && CurrentImage != null)
            {
                await TeamNavigationService.NavigateToPropertiesPage(_projectIdentifier, CurrentAlbumContent, CurrentImage);
            }
            else
            {
                Logger.Log($"[NavigateToPropertiesPage]: failed as CurrentAlbumContent is null");
            }
        }
    }
}
