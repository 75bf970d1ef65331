/*
 * Backs the camera page. Captured photos arrive through ShutterCommand and collect in
 * CapturedPhotos, and the tagging command hands that batch, with the current album and project, to
 * the tagging page through the photo navigation service. Initialize reads the project identifier
 * from the navigation parameters. OnNavigatedTo then picks the target album: the passed
 * ParentAlbum, or, when that value is null, the root album looked up locally with a server
 * fallback. On a return navigation it pops the page if NewPhotosAdded is true, or clears
 * PhotosTaken if that key is absent. Each call to OnNavigatedTo ends by replacing CapturedPhotos
 * with an empty collection, and GoBack asks for confirmation while PhotosTaken is set.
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
using Field.Mobile.Common.Services;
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
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public partial class PhotoCameraViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
    {
        /// <summary>
        /// Its token is passed to both root-album lookups in GetRootAlbum.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();
        /// <summary>
        /// Starts as an empty collection so AddImages and the tagging command have a list to work
        /// on before OnNavigatedTo replaces it.
        /// </summary>
        private ObservableCollection<CapturedPhoto> capturedPhotos = new ObservableCollection<CapturedPhoto>();

        private bool isFlashOptionVisible = false;        

        private IPhotoService photoService;
        /// <summary>
        /// Unity sets a [Dependency] property after the constructor runs, so this is still null
        /// inside the constructor; GetRootAlbum is where it is first used.
        /// </summary>
        [Dependency]
        public IPhotoService PhotoService
        {
            get => photoService;
            set
            {
                // Setting the same instance again returns early, so no PropertyChanged event is
                // raised; the other setters here follow the same pattern.
                if (Equals(photoService, value)) return;

                photoService = value;
                RaisePropertyChanged(nameof(PhotoService));
            }
        }

        private IPermissionService permissionService;
        /// <summary>
        /// Injected the same way as PhotoService, after construction; GetDeviceLocation uses it to
        /// check location permission before asking for a position.
        /// </summary>
        [Dependency]
        public IPermissionService PermissionService
        {
            get => permissionService;
            set
            {
                if (Equals(permissionService, value)) return;

                permissionService = value;
                RaisePropertyChanged(nameof(PermissionService));
            }
        }

        private ICommand shutterCommand;
        public ICommand ShutterCommand
        {
            get => shutterCommand;
            set
            {
                if (Equals(shutterCommand, value)) return;

                shutterCommand = value;
                RaisePropertyChanged(nameof(ShutterCommand));
            }
        }

        private ICommand changeCurrentAlbumCommand;
        public ICommand ChangeCurrentAlbumCommand
        {
            get => changeCurrentAlbumCommand;
            set
            {
                if (Equals(changeCurrentAlbumCommand, value)) return;

                changeCurrentAlbumCommand = value;
                RaisePropertyChanged(nameof(ChangeCurrentAlbumCommand));
            }
        }

        private ICommand navigateToTaggingPage;
        public ICommand NavigateToTaggingPage
        {
            get => navigateToTaggingPage;
            set
            {
                if (Equals(navigateToTaggingPage, value)) return;

                navigateToTaggingPage = value;
                RaisePropertyChanged(nameof(NavigateToTaggingPage));
            }
        }

        private ProjectIdentifier projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => projectIdentifier;
            set
            {
                // Compares with the type's default equality comparer, so assigning a
                // ProjectIdentifier equal to the current one raises no change.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(projectIdentifier, value)) return;

                projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        public ObservableCollection<CapturedPhoto> CapturedPhotos
        {
            get => capturedPhotos;
            set
            {
                // Reads through the property, which returns the same backing field, so assigning
                // the current collection again is ignored.
                if (Equals(CapturedPhotos, value)) return;

                capturedPhotos = value;
                RaisePropertyChanged(nameof(CapturedPhotos));
            }
        }        

        private AlbumContent currentAlbum;
        public AlbumContent CurrentAlbum
        {
            get => currentAlbum;
            set
            {
                if (Equals(currentAlbum, value)) return;

                currentAlbum = value;
                RaisePropertyChanged(nameof(CurrentAlbum));
            }
        }
        
        /// <summary>
        /// Set to true by AddImages and cleared on a return navigation that carries no
        /// NewPhotosAdded key; GoBack reads it to decide whether to confirm.
        /// </summary>
        private bool photosTaken;
        public bool PhotosTaken
        {
            get => photosTaken;
            set
            {
                if (photosTaken == value) return;

                photosTaken = value;
                RaisePropertyChanged(nameof(PhotosTaken));
            }
        }

        public bool IsFlashOptionVisible
        {
            get => isFlashOptionVisible;
            private set
            {
                if (isFlashOptionVisible == value) return;

                isFlashOptionVisible = value;
                RaisePropertyChanged(nameof(IsFlashOptionVisible));
            }
        }

        public PhotoCameraViewModel(
            INavigationService navigationService,
            IPhotoNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger
            ) :
            base(navigationService, teamNavigationService, eventAggregator,navigationMenuViewModel, logger)
        {
            // The view passes each captured photo as the command parameter, and AddImages appends
            // it.
            ShutterCommand = new Command<CapturedPhoto>(capturedImage => AddImages(capturedImage));

            ChangeCurrentAlbumCommand = new Command(NavigateToSelectAlbumPage);

            // Command takes a synchronous delegate, so the async navigation is wrapped in a lambda
            // and Execute returns before navigation completes.
            NavigateToTaggingPage = new Command(async () => await NavigateToTagPage());
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Prism calls Initialize before OnNavigatedTo, so ProjectIdentifier is in place when
            // OnNavigatedTo may need it for the root-album lookup.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // On a new navigation only the ParentAlbum key matters; if that key is missing,
            // CurrentAlbum keeps whatever value it already had.
            if (IsNewNavigation(parameters))
            {
                if (parameters.TryGetValue("ParentAlbum", out AlbumContent parentAlbum))
                {
                    // The key can be present with a null value; in that case the project's root
                    // album becomes the target.
                    if (parentAlbum is not null)
                    {
                        CurrentAlbum = parentAlbum;
                    }
                    else
                    {
                        CurrentAlbum = await GetRootAlbum();
                    }
                }
            }
            else
            {
                // Returning with NewPhotosAdded true pops this page as well, passing the same
                // parameters along; false changes nothing; a missing key clears PhotosTaken so
                // GoBack no longer asks for confirmation.
                if(parameters.TryGetValue("NewPhotosAdded", out bool newPhotosAdded))
                {
                    if (newPhotosAdded)
                    {
                        await TeamNavigationService.Pop(parameters, animate: true);
                    }
                }
                else
                {
                    PhotosTaken = false;
                }
            }
            
            // Runs after both branches, so coming back to the page also starts with an empty
            // capture list.
            CapturedPhotos = new ObservableCollection<CapturedPhoto>();
        }

        private async Task<AlbumContent> GetRootAlbum()
        {
            // Looks in local storage first, asks the service only when nothing is found, and maps
            // whichever result it got into the AlbumContent shape that CurrentAlbum holds.
            var rootAlbum = await PhotoService.GetRootAlbum(ProjectIdentifier.ProjectId, _cts.Token);
            if (rootAlbum is null)
            {
                rootAlbum = await PhotoService.GetRootAlbumFromService(ProjectIdentifier, _cts.Token);
            }

            return TeamMapper.Instance!.Map<AlbumContent>(rootAlbum);
        }

        /// <summary>
        /// Appends the shot and sets PhotosTaken, which GoBack checks before leaving the page.
        /// </summary>
        public async void AddImages(CapturedPhoto image)
        {
            CapturedPhotos.Add(image);

            if (CapturedPhotos.IsNullOrEmpty())
                return;

            PhotosTaken = true;
        }

        /// <summary>
        /// Returns the last known position if there is one, otherwise requests a fresh fix; returns
        /// null when permission is not granted or when any step throws.
        /// </summary>
        public async Task<Location> GetDeviceLocation()
        {
            try
            {
                var hasLocationPermissions = await PermissionService.GetLocationPermission();
                if (hasLocationPermissions)
                {
                    var location = await Geolocation.GetLastKnownLocationAsync();

                    if (location is null)
                    {
                        location = await Geolocation.GetLocationAsync();
                    }

                    return location;
                }
            }
            catch (Exception ex)
            {
                // Every exception in the try block is logged with this permission message,
                // including failures of the location lookups themselves.
                Logger.Log($"Device Location permission is denied: {ex.Message}");
            }

            return null;
        }    

        private async Task NavigateToTagPage()
        {
            // A tap with no captured photos does nothing.
            if (CapturedPhotos.Any())
            {
                await NavigateToTagPage(CapturedPhotos, CurrentAlbum);
            }
        }

        /// <summary>
        /// Sends an empty album collection together with the captured photos passed as progressive
        /// photos; a null or empty list leads to no navigation.
        /// </summary>
        private async Task NavigateToTagPage(IEnumerable<CapturedPhoto> newPhotos = null, AlbumContent parentAlbum = default)
        {
            if (!newPhotos.IsNullOrEmpty())
            {
                await TeamNavigationService.NavigateToTaggingPage(ProjectIdentifier, new ObservableCollection<AlbumContent>(), parentAlbum: parentAlbum, progressivePhotos: newPhotos);
            }
        }

        /// <summary>
        /// While captures exist, DisplayAlertAsync returns true for the accept button (Continue),
        /// and only that choice leaves the page; Cancel keeps the user here.
        /// </summary>
        protected override async void GoBack()
        {
            if (PhotosTaken)
            {
                var cancelUpload = await PageDialogService.DisplayAlertAsync(PhotoLocalization.Unsaved_Photos, FieldLocalization.Cancel_Upload_Message, FieldLocalization.Continue, FieldLocalization.Cancel);
                if (cancelUpload)
                {
                    base.GoBack();
                }
            }
            else
            {
                base.GoBack();
            }
        }

        /// <summary>
        /// Both lifecycle hooks are empty and are here to satisfy IPageLifeCycleAware.
        /// </summary>
        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }
    }
}
