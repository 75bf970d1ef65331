/*
 * Shows the properties of one photo passed in through the navigation parameters: who created it,
 * which album holds it, when it was uploaded and taken, and where it was taken. Initialize reads
 * the AlbumContent under "Properties" and the file path under "Path", then ShowPropertiesAsync
 * loads creator and album details before it reads the capture date and coordinates. Those come
 * from the stored photo record when it has them, otherwise from the image file's EXIF and GPS
 * metadata; when they cannot be found, the fields keep the localized Unknown text. OpenMapCommand
 * opens the device map app at the coordinates and falls back to a browser map search if that
 * throws.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Field.Strings;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using Prism.Events;
using Prism.Navigation;
using Unity;
using DralaRix.Telemetry;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public class PhotoDetailViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>
    {
        /// <summary>
        /// Starts false so the map action stays disabled until coordinates are found.
        /// </summary>
        private bool hasGPSCoordinates = false;
        private bool isPropertiesTabVisible = false;

        private IContactRepository contactRepository;
        private IAlbumRepository albumRepository;
        private IProjectService projectService;
        private IPhotoRepository photoRepository;
        /// <summary>
        /// File path of the image, read by the metadata extractor in SetExifData.
        /// </summary>
        private string _photoPath;
        private string _originalDateTime;
        private string _uploadedDateTime;
        private string gpsCoordinates;
        private string createdBy;
        private string albumName;
        private string takenDateTime;
        /// <summary>
        /// Numeric coordinates kept apart from the GPSCoordinates display text so OpenMap can build
        /// a Location from them.
        /// </summary>
        private double latitude;
        private double longitude;

        /// <summary>
        /// Unity injects these repositories after construction; Initialize and the loaders it calls
        /// use them.
        /// </summary>
        [Dependency]
        public IContactRepository ContactRepository
        {
            get => contactRepository;
            set
            {
                if (Equals(contactRepository, value)) return;

                contactRepository = value;
                RaisePropertyChanged(nameof(ContactRepository));
            }
        }

        [Dependency]
        public IAlbumRepository AlbumRepository
        {
            get => albumRepository;
            set
            {
                if (Equals(albumRepository, value)) return;

                albumRepository = value;
                RaisePropertyChanged(nameof(AlbumRepository));
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if (Equals(projectService, value)) return;

                projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IPhotoRepository PhotoRepository
        {
            get => photoRepository;
            set
            {
                if (Equals(photoRepository, value)) return;

                photoRepository = value;
                RaisePropertyChanged(nameof(PhotoRepository));
            }
        }

        /// <summary>
        /// These two have no change notification; GetDetails uses them to fetch an album from the
        /// server when it is not stored locally.
        /// </summary>
        [Dependency]
        public IPhotoService PhotoService { get; set; }

        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        public bool HasGPSCoordinates
        {
            get => hasGPSCoordinates;
            set
            {
                if (hasGPSCoordinates == value) return;

                hasGPSCoordinates = value;
                // Raising a change for OpenMapCommand makes bindings read it again, and its getter
                // builds a new AsyncCommand on each read.
                RaisePropertyChanged(nameof(OpenMapCommand));
                RaisePropertyChanged(nameof(HasGPSCoordinates));
            }
        }

        public bool IsPropertiesTabVisible
        {
            get => isPropertiesTabVisible;
            private set
            {
                if (isPropertiesTabVisible == value) return;

                isPropertiesTabVisible = value;
                RaisePropertyChanged(nameof(IsPropertiesTabVisible));
            }
        }

        private AlbumContent photoItem;
        public AlbumContent PhotoItem
        {
            get => photoItem;
            set
            {
                if (Equals(photoItem, value)) return;

                photoItem = value;
                RaisePropertyChanged(nameof(PhotoItem));
            }
        }

        /// <summary>
        /// A private property that still raises PropertyChanged under its own name.
        /// </summary>
        private string photoPath
        {
            get => _photoPath;
            set
            {
                if (string.Equals(_photoPath, value, StringComparison.Ordinal)) return;

                _photoPath = value;
                RaisePropertyChanged(nameof(photoPath));
            }
        }

        public string OriginalDateTime
        {
            get => _originalDateTime;
            set
            {
                if (string.Equals(_originalDateTime, value, StringComparison.Ordinal)) return;

                _originalDateTime = value;
                RaisePropertyChanged(nameof(OriginalDateTime));
            }
        }

        public string UploadedDateTime
        {
            get => _uploadedDateTime;
            set
            {
                if (string.Equals(_uploadedDateTime, value, StringComparison.Ordinal)) return;

                _uploadedDateTime = value;
                RaisePropertyChanged(nameof(UploadedDateTime));
            }
        }

        public string GPSCoordinates
        {
            get => gpsCoordinates;
            set
            {
                if (string.Equals(gpsCoordinates, value, StringComparison.Ordinal)) return;

                gpsCoordinates = value;
                RaisePropertyChanged(nameof(OpenMapCommand));
                RaisePropertyChanged(nameof(GPSCoordinates));
            }
        }

        public string CreatedByName
        {
            get => createdBy;
            set
            {
                if (string.Equals(createdBy, value, StringComparison.Ordinal)) return;

                createdBy = value;
                RaisePropertyChanged(nameof(CreatedByName));
            }
        }

        public string AlbumName
        {
            get => albumName;
            set
            {
                if (string.Equals(albumName, value, StringComparison.Ordinal)) return;

                albumName = value;
                RaisePropertyChanged(nameof(AlbumName));
            }
        }

        public string TakenDateTime
        {
            get => takenDateTime;
            set
            {
                if (string.Equals(takenDateTime, value, StringComparison.Ordinal)) return;

                takenDateTime = value;
                RaisePropertyChanged(nameof(TakenDateTime));
            }
        }

        public double Latitude
        {
            get => latitude;
            set
            {
                if (latitude == value) return;

                latitude = value;
                RaisePropertyChanged(nameof(OpenMapCommand));
                RaisePropertyChanged(nameof(Latitude));
            }
        }

        public double Longitude
        {
            get => longitude;
            set
            {
                if (longitude == value) return;

                longitude = value;
                RaisePropertyChanged(nameof(OpenMapCommand));
                RaisePropertyChanged(nameof(Longitude));
            }
        }

        private ICommand _closeCommand;
        /// <summary>
        /// Built on first read and cached in _closeCommand.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ??= new Xamarin.Forms.Command(GoBack);

        /// <summary>
        /// Not cached: every read returns a new AsyncCommand around OpenMap.
        /// </summary>
        public ICommand OpenMapCommand => new AsyncCommand(OpenMap);

        public PhotoDetailViewModel(INavigationService navigationService,
            IPhotoNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : 
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Prism does not await this async void method, so the page can appear before the details
        /// are filled in.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);            

            if (parameters.ContainsKey("Properties"))
            {
                // "Path" is read only together with "Properties"; without that key PhotoItem stays
                // null and nothing is loaded.
                PhotoItem = parameters.TryGetParameterWithDefault<AlbumContent>("Properties");
                photoPath = parameters.TryGetParameterWithDefault<string>("Path");
            }

            if (PhotoItem is not null)
            {
                // Records a telemetry event each time a detail view opens with a photo.
                Telemetry.TrackEvent("PhotoModule", "ItemDetail", "ViewedPhotoDetail");
                await ShowPropertiesAsync();
            }                
        }

        private async Task ShowPropertiesAsync()
        {
            // The flag also acts as a once-only guard, and because it is set before the awaits, a
            // second call made during loading returns at once.
            if (IsPropertiesTabVisible)
                return;

            IsPropertiesTabVisible = true;
            // GetExifData is async void and is not awaited, so ShowPropertiesAsync finishes while
            // the date and location fields may still be loading.
            await GetDetails();
            GetExifData();
        }

        private async Task GetDetails()
        {
            await GetContact();

            // Live, only the root album is stored; another album is asked of the server.
            var album = await AlbumRepository.GetAlbumById(PhotoItem.ParentId, CancellationToken.None)
                ?? (ConnectionService.IsOnline() ? await PhotoService.GetAlbumByIdFromServer(new ProjectIdentifier(PhotoItem), PhotoItem.ParentId, CancellationToken.None) : null);

            // No album found (for example offline with the album not stored) or an album whose
            // ParentId is 1 shows an empty name.
            AlbumName = album is not null && album.ParentId != 1 ? album.Name : string.Empty;

            // Converts the stored upload time to the device's local time zone before formatting.
            DateTimeOffset dt = PhotoItem.CreatedDateTime.Value.LocalDateTime;
            
            // Long date and long time follow the current culture and are joined with a comma and
            // two spaces.
            UploadedDateTime = string.Format("{0},  {1}", dt.DateTime.ToLongDateString(),
                dt.DateTime.ToLongTimeString());
        }

        private async Task GetContact()
        {
            // Looks up the creator in local contacts; if the creator is not found, the current
            // user's profile is used, so the current user's name is shown.
            var contact = await ContactRepository.ReadUser(PhotoItem.CreatedByGlobalUserId, CancellationToken.None);
            if (contact is null)
            {
                contact = await ProjectService.GetCurrentUserContactProfile(new CancellationToken());
            }

            CreatedByName = contact.Name;
        }

        private async void GetExifData()
        {
            // Defaults are set first, so missing data or a failure leaves the date Unknown and the
            // map action disabled.
            OriginalDateTime = PhotoLocalization.Unknown;
            SetLocation(PhotoLocalization.Unknown, false);

            try
            {
                await SetExifData();
            }
            catch (Exception)
            {
                // Logs a failure from either the record lookup or the file read; fields set before
                // the failure keep their values.
                Logger.Log("Could not read photo metadata");
            }
        }
        
        private async Task SetExifData()
        {
            // The stored record, found by ClientId, takes precedence over the file's metadata.
            var photo = await PhotoRepository.GetPhotoByClientId(PhotoItem.ClientId, CancellationToken.None);
            if (photo is not null)
            {
                // The record's taken time is shown in local time; without it the text is Unknown.
                OriginalDateTime = photo.TakenDateTime.HasValue ? $"{photo.TakenDateTime.Value.LocalDateTime.ToLongDateString()}, " +
                                                    $" {photo.TakenDateTime.Value.LocalDateTime.ToLongTimeString()}"
                    : PhotoLocalization.Unknown;

                // Both coordinates are needed; a record with a date but no coordinates falls
                // through to the file read, where the EXIF date can replace the date just set.
                if (photo.Latitude.HasValue && photo.Longitude.HasValue)
                {
                    Latitude = (double)photo.Latitude.Value;
                    Longitude = (double)photo.Longitude.Value;

                    SetLocation($"{photo.Latitude}, {photo.Longitude}", true);

                    return;
                }
            }

            // Takes the EXIF sub-IFD directory, which holds DateTimeOriginal; if that directory or
            // tag is missing, or TryGetDateTime cannot parse it, OriginalDateTime keeps its
            // earlier value.
            var directorySubIfd = ImageMetadataReader.ReadMetadata(photoPath).
                OfType<ExifSubIfdDirectory>().FirstOrDefault();
            var originalDateTime = directorySubIfd?.GetDescription(ExifDirectoryBase.TagDateTimeOriginal);
            if (DateTimeOffsetHelper.TryGetDateTime(originalDateTime, out var date))
            {
                OriginalDateTime = $"{date.ToLongDateString()},  {date.ToLongTimeString()}";
            }

            // Read the GpsDirectory from the metadata
            var gps = ImageMetadataReader.ReadMetadata(photoPath).
                OfType<GpsDirectory>().FirstOrDefault();
            // GetGeoLocation gives null when the GPS directory lacks usable latitude and
            // longitude, so such files keep the Unknown location.
            if (gps?.GetGeoLocation() is not null)
            {
                var location = gps.GetGeoLocation();

                Latitude = location.Latitude;
                Longitude = location.Longitude;

                // The display text is the two values joined by a comma, for example "47.6,
                // -122.3", and OpenMap's browser fallback uses it as the search query.
                SetLocation($"{location.Latitude}, {location.Longitude}", true);
            }
		}

        /// <summary>
        /// Keeps the display text and the flag in step, so the map action is enabled only when real
        /// coordinates are shown.
        /// </summary>
        private void SetLocation(string location, bool hasCoordinates)
        {
            GPSCoordinates = location;
            HasGPSCoordinates = hasCoordinates;
        }

        /// <summary>
        /// Does nothing without coordinates; otherwise it asks the platform map app to show the
        /// point with no route navigation. Returning a completed task lets AsyncCommand wrap this
        /// synchronous method.
        /// </summary>
        private Task OpenMap()
        {
            try
            {
                if (HasGPSCoordinates)
                {
                    var location = new Location(Latitude, Longitude);
                    Map.OpenAsync(location, new MapLaunchOptions
                    {
                        NavigationMode = Xamarin.Essentials.NavigationMode.None
                    });
                }
            }
            catch
            {
                // If starting the map app throws, this searches for the GPSCoordinates text in the
                // browser instead, so the location can still be viewed.
                var url = $"https://www.google.com/maps/search/?api=1&query={GPSCoordinates}";
                Launcher.TryOpenAsync(new Uri(url));
                Logger.Log("Opening map on browser");
            }

            return Task.CompletedTask;
        }
    }
}
