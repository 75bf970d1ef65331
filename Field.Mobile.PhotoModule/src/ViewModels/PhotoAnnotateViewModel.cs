/*
 * Drives a page that shows one stored photo for annotation and saves the edited image as a new
 * photo in the same album. Initialize reads the project and the photo entry from the navigation
 * parameters. OnNavigatedTo then loads the stored photo, its album and a cached file path, and
 * sets the error properties if any step fails. Save stores the edited bytes as a new photo, caches
 * it, builds a thumbnail, starts a background push and closes the page. Push-failure events are
 * checked against sync records kept for photos saved here, and a snackbar reports the ones that
 * failed.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models;
using Field.Models.PhotoManagement;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using System.Windows.Input;
using Field.Mobile.Common.Sync;
using Xamarin.CommunityToolkit.ObjectModel;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Extensions;
using Field.Strings;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services;
using Field.Mobile.Common;
using Field.Mobile.PhotoModule.Services;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public class PhotoAnnotateViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
    {
        /// <summary>
        /// Injected through the constructor and used directly for cache lookups and for storing the
        /// new photo's bytes in Save.
        /// </summary>
        private readonly IPhotoCacheService _photoCacheService;
        private readonly IPhotoService _photoService;
        /// <summary>
        /// Read from the navigation parameters in Initialize and needed only to fetch an album from
        /// the server in DisplayPhoto.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;

        #region Properties

        private IPhotoRepository _photoRepository;
        private IConnectionService _connectionService;
        private ISettingsService _settingsService;
        private IAlbumContentRepository _albumContentRepository;
        private IPermissionService _permissionService;
        private IAlbumRepository _albumRepository;
        /// <summary>
        /// Holds only a value set through the PhotoService property; the getter falls back to
        /// _photoService while this is null.
        /// </summary>
        private IPhotoService _photoServiceProperty;
        private IThumbnailService _thumbnailService;
        private bool _hasError;
        private string _errorText;
        private string _errorImage;
        private Guid _photoClientId;
        private AlbumContent _currentPhoto;
        private string _currentImage;
        private string _currentImageName;
        private AlbumContent _currentAlbumContent;
        private Album _currentAlbum;
        /// <summary>
        /// Save sets this to true just before calling Close, so a save that finished does not
        /// trigger the unsaved-photo prompt.
        /// </summary>
        private bool _requireSave = false;
        private bool _saveToCameraRoll;
        /// <summary>
        /// Checked by Close: when true and no save has finished, the user must confirm before
        /// leaving.
        /// </summary>
        private bool _isImageEdited = false;
        /// <summary>
        /// Filled in DisplayPhoto with the stored photo's latitude, longitude and taken time; Save
        /// sends this metadata with the new photo, not the metadata of the argument it receives.
        /// </summary>
        private CapturedPhoto _capturedPhoto;

        [Unity.Dependency]
        public IPhotoRepository PhotoRepository
        {
            get => _photoRepository;
            set
            {
                if (Equals(_photoRepository, value)) return;
                _photoRepository = value;
                RaisePropertyChanged();
            }
        }

        [Unity.Dependency]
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

        [Unity.Dependency]
        public ISettingsService SettingsService
        {
            get => _settingsService;
            set
            {
                if (Equals(_settingsService, value)) return;
                _settingsService = value;
                RaisePropertyChanged();
            }
        }

        [Unity.Dependency]
        public IAlbumContentRepository AlbumContentRepository
        {
            get => _albumContentRepository;
            set
            {
                if (Equals(_albumContentRepository, value)) return;
                _albumContentRepository = value;
                RaisePropertyChanged();
            }
        }

        [Unity.Dependency]
        public IPermissionService PermissionService
        {
            get => _permissionService;
            set
            {
                if (Equals(_permissionService, value)) return;
                _permissionService = value;
                RaisePropertyChanged();
            }
        }

        [Unity.Dependency]
        public IAlbumRepository AlbumRepository
        {
            get => _albumRepository;
            set
            {
                if (Equals(_albumRepository, value)) return;
                _albumRepository = value;
                RaisePropertyChanged();
            }
        }

        [Unity.Dependency]
        public IPhotoService PhotoService
        {
            // Injection leaves _photoServiceProperty null (the setter keeps no value equal to the
            // constructor's _photoService), so the constructor's service stands in.
            get => _photoServiceProperty ?? _photoService;
            set
            {
                if (Equals(_photoServiceProperty, value)) return;
                _photoServiceProperty = value;
                RaisePropertyChanged();
            }
        }

        [Unity.Dependency]
        public IThumbnailService ThumbnailService
        {
            get => _thumbnailService;
            set
            {
                if (Equals(_thumbnailService, value)) return;
                _thumbnailService = value;
                RaisePropertyChanged();
            }
        }

        public bool HasError
        {
            get => _hasError;
            set
            {
                if (_hasError == value)
                    return;
                _hasError = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (string.Equals(_errorText, value, StringComparison.Ordinal))
                    return;
                _errorText = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorImage
        {
            get => _errorImage;
            set
            {
                if (string.Equals(_errorImage, value, StringComparison.Ordinal))
                    return;
                _errorImage = value;
                RaisePropertyChanged();
            }
        }

        private Guid photoClientId
        {
            get => _photoClientId;
            set
            {
                if (_photoClientId == value)
                    return;
                _photoClientId = value;
                RaisePropertyChanged();
            }
        }

        public AlbumContent CurrentPhoto
        {
            get => _currentPhoto;
            set
            {
                if (Equals(_currentPhoto, value))
                    return;
                _currentPhoto = value;
                RaisePropertyChanged();
            }
        }

        public string CurrentImage
        {
            get => _currentImage;
            set
            {
                if (string.Equals(_currentImage, value, StringComparison.Ordinal))
                    return;
                _currentImage = value;
                RaisePropertyChanged();
            }
        }

        public string CurrentImageName
        {
            get => _currentImageName;
            set
            {
                if (string.Equals(_currentImageName, value, StringComparison.Ordinal))
                    return;
                _currentImageName = value;
                RaisePropertyChanged();
            }
        }

        public AlbumContent CurrentAlbumContent
        {
            get => _currentAlbumContent;
            set
            {
                if (Equals(_currentAlbumContent, value))
                    return;
                _currentAlbumContent = value;
                RaisePropertyChanged();
            }
        }

        public Album CurrentAlbum
        {
            get => _currentAlbum;
            set
            {
                if (Equals(_currentAlbum, value))
                    return;
                _currentAlbum = value;
                RaisePropertyChanged();
            }
        }

        public bool RequireSave
        {
            get => _requireSave;
            set
            {
                if (_requireSave == value)
                    return;
                _requireSave = value;
                RaisePropertyChanged();
            }
        }

        public bool SaveToCameraRoll
        {
            get => _saveToCameraRoll;
            set
            {
                if (_saveToCameraRoll == value)
                    return;
                _saveToCameraRoll = value;
                RaisePropertyChanged();
            }
        }

        public bool isImageEdited
        {
            get => _isImageEdited;
            set
            {
                if (_isImageEdited == value)
                    return;
                _isImageEdited = value;
                RaisePropertyChanged();
            }
        }

        public CapturedPhoto capturedPhoto
        {
            get => _capturedPhoto;
            set
            {
                if (Equals(_capturedPhoto, value))
                    return;
                _capturedPhoto = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each read of this property creates a new AsyncCommand that wraps RetryPhoto.
        /// </summary>
        public ICommand ReloadCommand => new AsyncCommand(RetryPhoto);

        /// <summary>
        /// Its token is passed to the load, create, read and thumbnail calls; the ?? default guards
        /// fall back to an empty token if the field is null.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        #endregion

        #region SyncRecords

        /// <summary>
        /// Keyed by photo ClientId, so each photo saved here gets at most one record; entries are
        /// removed once their failure has been reported.
        /// </summary>
        private readonly Dictionary<Guid, PhotoSyncRecord> _syncRecords;
        /// <summary>
        /// Created once per view model, so it marks the records made by this instance apart from
        /// any others.
        /// </summary>
        private readonly Guid _syncSession;
        #endregion

        public PhotoAnnotateViewModel(
            INavigationService navigationService,
            IPhotoNavigationService photoNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IPhotoCacheService photoCacheService,
            IPhotoService photoService
            ) : base(navigationService, photoNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _photoCacheService = photoCacheService;
            _photoService = photoService;

            _syncRecords = new Dictionary<Guid, PhotoSyncRecord>();
            // A new session id for each instance; ShowSyncErrorSnackbar reports only records that
            // carry this id.
            _syncSession = Guid.NewGuid();
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Must run before DisplayPhoto, which passes this identifier when the album has to be
            // fetched from the server.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            // Everything that follows depends on this entry from the "Annotate" parameter:
            // DisplayPhoto looks up its ClientId, and Save and GeneratePhotoName use its Name.
            CurrentPhoto = parameters.GetParameter<AlbumContent>("Annotate");
            SaveToCameraRoll = SettingsService.GetArePhotosSavedToCameraRoll();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Loads the photo only on a new navigation, so coming back to this page from another
            // one does not load it again.
            if (IsNewNavigation(parameters))
            {
                await DisplayPhoto(_cts?.Token ?? default);
            }
        }

        private async Task RetryPhoto()
        {
            // Runs on the main thread so that HasError is cleared and the error properties are set
            // again on the UI thread.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                HasError = false;
                await DisplayPhoto(_cts?.Token ?? default);
            });
        }

        public async Task Close()
        {
            // The prompt appears only when the image was edited and not yet saved; a false result
            // from the dialog means the user chose not to leave, and the page stays open.
            if (isImageEdited)
            {
                if (!RequireSave)
                {
                    var cancelSave = await PageDialogService.DisplayAlertAsync(PhotoLocalization.Unsaved_Photo, FieldLocalization.Cancel_Upload_Message, FieldLocalization.Continue, FieldLocalization.Cancel);
                    if (!cancelSave)
                    {
                        return;
                    }
                }
            }

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                // The previous page gets the ClientId of CurrentPhoto, which Save replaces with
                // the new photo before calling Close, and a flag showing the pop came from
                // annotation.
                var nav = new NavigationParameters
                {
                    { "DisplayPhotoClientId", CurrentPhoto.ClientId },
                    { "Annotate", true }
                };
                await TeamNavigationService.Pop(nav, true);
            });
        }
        private async Task DisplayPhoto(CancellationToken token = default)
        {
            // Looks the photo up again by ClientId to get its stored location, time and parent
            // album, since the navigation entry is used only for its ClientId and Name.
            var photo = await PhotoRepository.GetPhotoByClientId(CurrentPhoto.ClientId, token);

            if (photo != null)
            {
                // Live, only the root album is stored; another album is asked of the server.
                CurrentAlbum = await AlbumRepository.GetAlbumById(photo.ParentId, token)
                    ?? (ConnectionService.IsOnline() ? await PhotoService.GetAlbumByIdFromServer(_projectIdentifier, photo.ParentId, token) : null);
                // The album is mapped to AlbumContent because Save passes CurrentAlbumContent to
                // CreatePhoto as the target for the new photo; if no album was found, the mapper
                // receives null.
                CurrentAlbumContent = TeamMapper.Instance.Map<AlbumContent>(CurrentAlbum);
                capturedPhoto = new CapturedPhoto()
                {
                    Latitude = photo.Latitude,
                    Longitude = photo.Longitude,
                    TakenDateTime = photo.TakenDateTime,
                };

                if (CurrentPhoto != null)
                {
                    CurrentImageName = CurrentPhoto.Name;

                    // The cache returns a local file path for the photo; a result counts as usable
                    // only when it has no error and the path is not blank.
                    FileCacheService.PathResult result = await _photoCacheService.GetFilePathResultAsync(photo, token);
                    if (result.HasError == false && !string.IsNullOrWhiteSpace(result.FilePath))
                    {
                        // Posted to the main thread because this code may resume off the UI thread
                        // after the awaits above.
                        Device.BeginInvokeOnMainThread(() =>
                            {
                                CurrentImage = result.FilePath;
                            });
                    }
                    else
                    {
                        HasError = true;

                        // Offline, only the text is set and ErrorImage keeps whatever value it
                        // had; online, the cause is logged and a warning icon is shown.
                        if (!ConnectionService.IsOnline())
                        {
                            ErrorText = "Image unavailable offline";
                        }
                        else
                        {
                            // Compiled into every build because DEBUG is defined at the top of the
                            // file.
                            Debug.WriteLine(result.ErrorMessage);
                            ErrorText = "There was a problem displaying the photo";
                            ErrorImage = SVGResourcePaths.WarningOutline;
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
            else
            {
                HasError = true;
                ErrorText = "There was a problem displaying the photo";
                ErrorImage = SVGResourcePaths.WarningOutline;
            }
        }
        public async Task Save(CapturedPhoto photo)
        {
            // Convert image to stream
            using var dataStream = new MemoryStream(photo.ImageData);

            using (Logger.LogTimer($"[CreatePhoto] - [Create Photo : {photo}]"))
            {
                // The new name is built from the current name without its extension, and the
                // original extension is then added back; for example, "Roof.png" becomes
                // "Roof_<new guid>.png".
                var photoName = GeneratePhotoName() + Path.GetExtension(CurrentPhoto.Name);
                var fileSize = dataStream.Length;
                // Uses the bytes' length as the file size, CurrentAlbumContent as the target album
                // and capturedPhoto for location and time.
                var createdPhoto = await PhotoService.CreatePhoto(CurrentAlbumContent, photoName, fileSize, capturedPhoto, _cts?.Token ?? default, true);

                await _photoCacheService.Add(createdPhoto, dataStream, default);

                // We that pesky stream going
                if (dataStream.CanSeek) dataStream.Seek(0, SeekOrigin.Begin);
                var originalImageData = new byte[dataStream.Length];
                if (dataStream.CanRead)
                {
                    await dataStream.ReadAsync(originalImageData, 0, (int)fileSize, _cts.Token);
                    // The thumbnail is built from the buffer that was just filled; when a
                    // thumbnail comes back, its path is stored on the new photo.
                    var thumbnail = await ThumbnailService.GenerateThumbnail(createdPhoto, EntityType.Photo, originalImageData, createdPhoto.Name, null, _cts.Token);

                    if (thumbnail != null)
                    {
                        createdPhoto.LocalThumbnailFilePath = thumbnail.FilePath;
                    }
                }


                // Starts the upload before the page closes; a push failure arrives later as a
                // PhotoPushFailedEvent.
                SyncManager.StartBackgroundPush(shouldPush: true);
                // Mapping the created photo into CurrentPhoto makes Close pass the new ClientId,
                // and RequireSave = true lets Close skip the unsaved-photo prompt.
                CurrentPhoto = TeamMapper.Instance.Map<AlbumContent>(createdPhoto);
                RequireSave = true;
                await Close();
                // The record is added after Close returns and is keyed by the new ClientId, so
                // ShowSyncErrorSnackbar can match a later failure for this photo.
                CreateSyncRecord(createdPhoto);
            }
        }

        private string GeneratePhotoName()
        {
            // Matches 8-4-4-4-12 groups of lowercase letters and digits joined by hyphens, which
            // is the format Guid.ToString produces here.
            const string guidv4caseinsensitive = @"([a-z0-9]{8}[-][a-z0-9]{4}[-][a-z0-9]{4}[-][a-z0-9]{4}[-][a-z0-9]{12})";
            var filename = Path.GetFileNameWithoutExtension(CurrentPhoto.Name);
            MatchCollection mc = Regex.Matches(filename, guidv4caseinsensitive);

            try
            {
                if (mc.Count > 0)
                {
                    // A name that already carries "<guid>_MOBILE" keeps everything up to and
                    // including that marker; see UploadedByMobile.
                    if (filename.Contains(mc[0].Value + "_MOBILE"))
                    {
                        return UploadedByMobile(mc, filename);
                    }

                    // Keeps only the text before the first guid; for example, "Roof_<guid>" gives
                    // "Roof_", which becomes "Roof" after the trailing underscore is removed, and
                    // the result is "Roof_<new guid>".
                    var currentPhotoName = filename.Substring(0, filename.IndexOf(mc[0].Value));

                    if (currentPhotoName.EndsWith("_"))
                    {
                        currentPhotoName = currentPhotoName.Substring(0, currentPhotoName.Length - 1);
                    }

                    if (currentPhotoName.Length == 0)
                    {
                        // When the name starts with a guid, nothing comes before it, so the new
                        // name is just a fresh guid.
                        currentPhotoName = Guid.NewGuid().ToString();
                    }
                    else
                    {
                        currentPhotoName = ReduceFileName(currentPhotoName) + "_" + Guid.NewGuid().ToString();
                    }

                    return currentPhotoName;
                }
                else
                {
                    // With no guid in the name, the whole name is kept and a guid is added, so
                    // "IMG_001" becomes "IMG_001_<new guid>".
                    return ReduceFileName(filename) + "_" + Guid.NewGuid().ToString();
                }
            }
            catch (Exception)
            {
                Logger.Log("Error GeneratePhotoName on annotated Photo");
                // Any exception here falls back to the old name, a new guid, "_MOBILE" and ".jpg",
                // joined without underscores between the name and the guid.
                return filename + Guid.NewGuid().ToString() + "_MOBILE" + ".jpg";
            }
        }

        private string UploadedByMobile(MatchCollection mc, string filename)
        {
            // The cut ends just after the first "_MOBILE"; for example, "Roof_<guid>_MOBILE_x"
            // keeps "Roof_<guid>_MOBILE" and then adds "_<new guid>".
            var mobileExtPosition = filename.IndexOf("_MOBILE") + "_MOBILE".ToString().Length;
            var currentPhotoName = filename.Substring(0, mobileExtPosition);

            filename = ReduceFileName(currentPhotoName) + "_" + Guid.NewGuid().ToString();

            return filename;
        }

        private string ReduceFileName(string filename)
        {
            // Only names longer than 180 characters are passed to TruncateAndSuffix, with a limit
            // of 180 and an empty suffix; shorter names are returned unchanged.
            if (filename.Length > 180)
            {
                filename = filename.TruncateAndSuffix(180, string.Empty);
            }

            return filename;
        }
        /// <summary>
        /// Returns true when storage permission is granted; otherwise it shows the
        /// storage-permission dialog and returns false.
        /// </summary>
        public async Task<bool> CheckPermissions()
        {
            var hasStoragePermission = await PermissionService.GetStoragePermission();
            if (hasStoragePermission)
            {
                return true;
            }
            else
            {
                PermissionService.DisplayNeedPermissionDialog(FieldLocalization.Alert_Dialog_Permission_Storage, FieldLocalization.Alert_Dialog_Permission_Storage_Background_Message);
                return false;
            }
        }

        private void CreateSyncRecord(Photo createdPhoto)
        {
            // Saving the same ClientId a second time keeps the first record unchanged.
            if (!_syncRecords.ContainsKey(createdPhoto.ClientId))
            {
                _syncRecords.Add(createdPhoto.ClientId, new PhotoSyncRecord()
                {
                    ClientId = createdPhoto.ClientId,
                    SessionId = _syncSession,
                    RecordType = typeof(Photo),
                    WasOnline = ConnectionService.IsOnline(),
                    SyncType = SyncEventType.ADDED
                });
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // The handler runs on the UI thread, so it can change IsSendingData and show the
            // snackbar directly.
            subscriber.Subscribe<PhotoPushFailedEvent, IEnumerable<Guid>>(async (failedItemClientIds) => await ShowSyncErrorSnackbar(failedItemClientIds), ThreadOption.UIThread);
        }

        private async Task ShowSyncErrorSnackbar(IEnumerable<Guid> failedIds)
        {
            // Cleared before any other check, so even an empty or null failure list ends the
            // sending state.
            IsSendingData = false;

            if (failedIds.IsNullOrEmpty())
            {
                return;
            }

            var failedThisSession = new List<Guid>();

            foreach (var failedId in failedIds)
            {
                // Ids not saved through this view model, or already reported, are skipped.
                if (!_syncRecords.ContainsKey(failedId))
                {
                    continue;
                }

                PhotoSyncRecord syncRecord = _syncRecords[failedId];
                // Only records made while online and in this instance's session count; a save made
                // offline is not reported as a failure.
                if (syncRecord.WasOnline && syncRecord.SessionId == _syncSession)
                {
                    failedThisSession.Add(failedId);
                }
            }
            if (failedThisSession.Any())
            {
                var isDisplayingQuickNav = AppSettingService.FavoriteNavigationItems.Any();
                // Shows the count of failed items, with a "View" action that opens the
                // currently-syncing list on the main thread; the last argument says whether the
                // quick-navigation favorites are shown.
                await DialogService.DisplaySnackbar($"{failedThisSession.Count} items failed to sync", "View", () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await TeamNavigationService.PushCurrentlySyncingList();
                    });
                }, 2750, isDisplayingQuickNav);

                // Reported ids are removed so a later failure event for the same photo does not
                // show up in the count again.
                foreach (var failedId in failedThisSession)
                {
                    _syncRecords.Remove(failedId);
                }
            }
        }

        /// <summary>
        /// Required by IPageLifeCycleAware; nothing happens when the page appears or disappears.
        /// </summary>
        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }
    }
}
