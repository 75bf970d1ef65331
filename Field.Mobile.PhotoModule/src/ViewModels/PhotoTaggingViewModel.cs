/*
 * Backs a page where the user edits the tags shared by a group of album photos, and can upload
 * newly captured or picked photos into a parent album first. Navigation parameters seed the photo
 * list, any new media and the parent album, and LoadTags fetches the current tags and keeps a copy
 * in InitialTags as the baseline. Chip removal, paste, and returns from the tag list page change
 * Tags and TagsToRemove, and each change calls UpdateRequireSave. SaveTags uploads new photos,
 * removes and then applies tags through PhotoService, starts a background sync when online, and
 * pops the page. GoBack asks before unsaved work is thrown away.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Helpers;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models;
using Field.Models.PhotoManagement;
using Field.Models.TagManagement;
using Field.Strings;
using NativeMedia;
using Plugin.Media.Abstractions;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using XF.Material.Forms.UI;
using Device = Xamarin.Forms.Device;

namespace Field.Mobile.PhotoModule.ViewModels
{
	/// <summary>
	/// The lifecycle hooks it implements do no work; the state that matters lives in the
	/// collections and flags below and is reset only by creating a new instance.
	/// </summary>
	public class PhotoTaggingViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
	{
		#region [ Properties ]

		private IConnectionService connectionService;
		private IProjectService projectService;
		private IPhotoService photoService;
		private IPhotoRepository photoRepository;
		private IAlbumContentRepository albumContentRepository;
		private IPhotoCacheService photoCacheService;
		private IClipboardService<Tag> clipboardService;
		private IThumbnailService thumbnailService;
		private IMediaService teamMediaService;
		private ISettingsService settingsService;
		private IPermissionService permissionService;
		private IPhotoCacheService secondPhotoCacheService;
		/// <summary>
		/// Scopes every service call, telemetry event and sync; it is read from the navigation
		/// parameters in Initialize.
		/// </summary>
		private ProjectIdentifier projectIdentifier;
		private ObservableCollection<AlbumContent> photosForTagging;
		private ObservableCollection<Tag> tags = new ObservableCollection<Tag>();
		/// <summary>
		/// Copy of the tags loaded from the photos, used as the baseline for deciding whether
		/// anything changed.
		/// </summary>
		private List<Tag> initialTags;
		/// <summary>
		/// Tags that were on the photos when the page loaded and that the user has since dropped;
		/// kept disjoint from Tags so a tag is never both removed and applied.
		/// </summary>
		private List<Tag> tagsToRemove = new List<Tag>();
		private ICommand removeTagCommand;
		private ICommand navigateToTagListCommand;
		private ICommand saveTagsCommand;
		private ICommand copyTagsCommand;
		private ICommand pasteTagsCommand;
		private bool requireSave;
		private string projectName;
		/// <summary>
		/// The starting size of 110 matches the phone size for three or more photos on platforms
		/// other than iOS, and stays in place when the photo list is empty.
		/// </summary>
		private int photoHeight = 110;
		private int photoWidth = 110;
		private FlexJustify justifyContent;
		private bool hasShownCopyDialogue;
		private bool hasShownPasteDialogue;
		private bool newPhotosAdded;
		private int newPhotosCount;
		private bool hasCopiedItems;
		private bool hasItemsToCopy;
		private bool saveToCameraRoll;

		/// <summary>
		/// Unity fills these [Dependency] properties after construction, so they are still null in
		/// the constructor and can only be used from Initialize onward.
		/// </summary>
		[Dependency]
		public IConnectionService ConnectionService { get => connectionService; set { if (Equals(connectionService, value)) return; connectionService = value; RaisePropertyChanged(); } }

		[Dependency]
		public IProjectService ProjectService { get => projectService; set { if (Equals(projectService, value)) return; projectService = value; RaisePropertyChanged(); } }

		[Dependency]
		public IPhotoService PhotoService { get => photoService; set { if (Equals(photoService, value)) return; photoService = value; RaisePropertyChanged(); } }

		[Dependency]
		public IPhotoRepository PhotoRepository { get => photoRepository; set { if (Equals(photoRepository, value)) return; photoRepository = value; RaisePropertyChanged(); } }

		[Dependency]
		public IAlbumContentRepository AlbumContentRepository { get => albumContentRepository; set { if (Equals(albumContentRepository, value)) return; albumContentRepository = value; RaisePropertyChanged(); } }

		[Dependency]
		public IPhotoCacheService PhotoCacheService { get => photoCacheService; set { if (Equals(photoCacheService, value)) return; photoCacheService = value; RaisePropertyChanged(); } }

		[Dependency]
		public IClipboardService<Tag> ClipboardService { get => clipboardService; set { if (Equals(ClipboardService, value)) return; clipboardService = value; RaisePropertyChanged();} }

		[Dependency]
		public IThumbnailService ThumbnailService { get => thumbnailService; set { if (Equals(thumbnailService, value)) return; thumbnailService = value; RaisePropertyChanged(); } }

		[Dependency]
		public IMediaService TeamMediaService { get => teamMediaService; set { if (Equals(teamMediaService, value)) return; teamMediaService = value; RaisePropertyChanged(); } }

		[Dependency]
		public ISettingsService SettingsService { get => settingsService; set { if (Equals(settingsService, value)) return; settingsService = value; RaisePropertyChanged(); } }

		[Dependency]
		public IPermissionService PermissionService { get => permissionService; set { if (Equals(permissionService, value)) return; permissionService = value; RaisePropertyChanged(); } }

		/// <summary>
		/// Second photo cache injection; only the Android gallery save reads from it.
		/// </summary>
		[Dependency]
		public IPhotoCacheService _photoCacheService { get => secondPhotoCacheService; set { if (Equals(secondPhotoCacheService, value)) return; secondPhotoCacheService = value; RaisePropertyChanged(); } }

		private ProjectIdentifier ProjectIdentifier { get => projectIdentifier; set { if (EqualityComparer<ProjectIdentifier>.Default.Equals(projectIdentifier, value)) return; projectIdentifier = value; RaisePropertyChanged(); } }

		public ObservableCollection<AlbumContent> PhotosForTagging { get => photosForTagging; set { if (Equals(PhotosForTagging, value)) return; photosForTagging = value; RaisePropertyChanged(); } }
		
		public ObservableCollection<Tag> Tags { get => tags; set { if (Equals(Tags, value)) return; tags = value; RaisePropertyChanged(); } }

		public List<Tag> InitialTags { get => initialTags; set { if (Equals(InitialTags, value)) return; initialTags = value; RaisePropertyChanged(); } }

		public List<Tag> TagsToRemove { get => tagsToRemove; set { if (Equals(TagsToRemove, value)) return; tagsToRemove = value; RaisePropertyChanged(); } }

		public ICommand RemoveTagCommand { get => removeTagCommand; set { if (Equals(removeTagCommand, value)) return; removeTagCommand = value; RaisePropertyChanged(); } }
		public ICommand NavigateToTagListCommand { get => navigateToTagListCommand; set { if (Equals(navigateToTagListCommand, value)) return; navigateToTagListCommand = value; RaisePropertyChanged(); } }
		public ICommand SaveTagsCommand { get => saveTagsCommand; set { if (Equals(saveTagsCommand, value)) return; saveTagsCommand = value; RaisePropertyChanged(); } }
		public ICommand CopyTagsCommand { get => copyTagsCommand; set { if (Equals(copyTagsCommand, value)) return; copyTagsCommand = value; RaisePropertyChanged();} }
		public ICommand PasteTagsCommand { get => pasteTagsCommand; set { if (Equals(pasteTagsCommand, value)) return; pasteTagsCommand = value; RaisePropertyChanged();} }

		public bool RequireSave { get => requireSave; set { if (requireSave == value) return; requireSave = value; RaisePropertyChanged(); } }

		public string ProjectName { get => projectName; set { if (string.Equals(projectName, value, StringComparison.Ordinal)) return; projectName = value; RaisePropertyChanged(); } }

		public int PhotoHeight { get => photoHeight; set { if (photoHeight == value) return; photoHeight = value; RaisePropertyChanged(); } }

		public int PhotoWidth { get => photoWidth; set { if (photoWidth == value) return; photoWidth = value; RaisePropertyChanged(); } }

		public FlexJustify JustifyContent { get => justifyContent; set { if (justifyContent == value) return; justifyContent = value; RaisePropertyChanged(); } }

		public bool HasShownCopyDialogue { get => hasShownCopyDialogue; set { if (hasShownCopyDialogue == value) return; hasShownCopyDialogue = value; RaisePropertyChanged(); } }

		public bool HasShownPasteDialogue { get => hasShownPasteDialogue; set { if (hasShownPasteDialogue == value) return; hasShownPasteDialogue = value; RaisePropertyChanged(); } }

		public bool NewPhotosAdded { get => newPhotosAdded; set { if (newPhotosAdded == value) return; newPhotosAdded = value; RaisePropertyChanged(); } }

		public int NewPhotosCount { get => newPhotosCount; set { if (newPhotosCount == value) return; newPhotosCount = value; RaisePropertyChanged(); } }

		public bool HasCopiedItems { get => hasCopiedItems; set { if (hasCopiedItems == value) return; hasCopiedItems = value; RaisePropertyChanged();} }

		public bool HasItemsToCopy { get => hasItemsToCopy; set { if (hasItemsToCopy == value) return; hasItemsToCopy = value; RaisePropertyChanged();} }

		public bool SaveToCameraRoll { get => saveToCameraRoll; set {if (saveToCameraRoll == value) return; saveToCameraRoll = value; RaisePropertyChanged();}}

		/// <summary>
		/// Only one of the three new-media sources is uploaded per save, in the order captured,
		/// MediaFile, IMediaFile; all of them need _parentAlbum.
		/// </summary>
		private IEnumerable<MediaFile> _newPhotos;
		private IEnumerable<IMediaFile> _newMediaPhotos;
		private List<CapturedPhoto> _capturedPhotos;
		private AlbumContent _parentAlbum;

		/// <summary>
		/// One token source is shared by every service call this view model makes.
		/// </summary>
		private CancellationTokenSource Cts = new CancellationTokenSource();
		#endregion

		#region [ Constructors ]

		public PhotoTaggingViewModel(INavigationService navigationService,
			IPhotoNavigationService photoNavigationService,
			IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger) : base(navigationService, photoNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			RemoveTagCommand = new Command(x => { DeleteTag(x); });
			// Blocking multiple executions stops a double tap from pushing the tag list page
			// twice.
			NavigateToTagListCommand = new AsyncCommand(NavigateToTagList, allowsMultipleExecutions: false);
			SaveTagsCommand = new AsyncCommand(SaveTags);
			CopyTagsCommand = new AsyncCommand(CopyTags);
			PasteTagsCommand = new AsyncCommand(PasteTags);
		}

		#endregion

		#region [ Methods ]

		/// <summary>
		/// async void because the base override returns void; ProjectName arrives later, after the
		/// base setup has finished.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);
			ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
			// The await resumes on the captured context, so the lines after it run on the UI thread.
			ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId);
			SaveToCameraRoll = SettingsService.GetArePhotosSavedToCameraRoll();
		}

		/// <summary>
		/// A new navigation sets up the page from scratch; any other navigation is a return from
		/// the tag list page carrying the user's choices.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			if (IsNewNavigation(parameters))
			{
				if (parameters.TryGetValue("PhotosForTagging", out ObservableCollection<AlbumContent> photosForTagging))
				{
					PhotosForTagging = photosForTagging;
					// Photos that already have a local thumbnail show that file and are marked as
					// not pending send.
					PhotosForTagging.Where(x => !x.LocalThumbnailFilePath.IsNullOrEmpty()).ToList().ForEach(x =>
					{
						x.ThumbnailUri = x.LocalThumbnailFilePath;
						x.IsPendingSend = false;
					});
				}

				// Captured photos are considered only when no MediaFile list came under
				// "NewPhotos".
				if (parameters.TryGetValue("NewPhotos", out IEnumerable<MediaFile> newPhotos))
				{
					_newPhotos = newPhotos;
					if (!_newPhotos.IsNullOrEmpty())
					{
						NewPhotosCount = _newPhotos.Count();
						NewPhotosAdded = true;
						UpdateRequireSave();
					}		
				}
				else if(parameters.TryGetValue("CapturedPhotos", out IEnumerable<CapturedPhoto> capturedPhotos))
				{
					if (!capturedPhotos.IsNullOrEmpty())
					{
						 _capturedPhotos = capturedPhotos.ToList();
						NewPhotosCount = _capturedPhotos.Count();
						NewPhotosAdded = true;
						UpdateRequireSave();
					}
				}

				// The "NewPhotos" key is read a second time as IMediaFile, so a picker result of
				// that type also sets the count and the flags.
				if (parameters.TryGetValue("NewPhotos", out IEnumerable<IMediaFile> newMediaPhotos))
				{
					_newMediaPhotos = newMediaPhotos;
					if (!_newMediaPhotos.IsNullOrEmpty())
					{
						NewPhotosCount = _newMediaPhotos.Count();
						NewPhotosAdded = true;
						UpdateRequireSave();
					}
				}

				if (parameters.TryGetValue("ParentAlbum", out AlbumContent parentAlbum))
				{
					_parentAlbum = parentAlbum;
				}

				// Sizing runs before the await, so the grid layout is set from the photo count
				// before the tags arrive.
				SetPhotoSize();

				await LoadTags(PhotosForTagging);
			}
			else
			{
				// The returned selection replaces Tags, and any reselected tag is taken back out
				// of TagsToRemove.
				if (parameters.TryGetValue("SelectedTags", out ObservableCollection<Tag> selectedTags))
				{
					Tags = selectedTags;

					if (!TagsToRemove.IsNullOrEmpty())
					{
						foreach (var tag in Tags)
						{
							if (TagsToRemove.Contains(tag))
							{
								TagsToRemove.Remove(tag);
							}
						}
					}

					UpdateRequireSave();
				}

				// The first returned list is adopted as it is; later lists are merged in without
				// duplicates. Every pending removal is then stripped from Tags.
				if (parameters.TryGetValue("TagsToRemove", out List<Tag> tagsToRemove))
				{
					if (TagsToRemove.IsNullOrEmpty())
					{
						TagsToRemove = tagsToRemove;
					}
					else
					{
						if (!tagsToRemove.IsNullOrEmpty())
						{
							foreach (Tag tagToRemove in tagsToRemove)
							{
								if (!TagsToRemove.Contains(tagToRemove))
								{
									TagsToRemove.Add(tagToRemove);
								}
							}
						}	
					}

					if (!TagsToRemove.IsNullOrEmpty())
					{
						foreach (var tag in TagsToRemove)
						{
							if (Tags.Contains(tag))
							{
								Tags.Remove(tag);
							}
						}
					}
					
					UpdateRequireSave();
				}
			}

			// Enables paste whenever the clipboard holds text, on every navigation.
			HasCopiedItems = ClipboardService.HasText();

			if (!Tags.IsNullOrEmpty())
			{
				HasItemsToCopy = true;
			}
		}

		/// <summary>
		/// Tags is replaced with the service result, and ToList makes InitialTags a separate list,
		/// so later edits to Tags leave the baseline unchanged.
		/// </summary>
		private async Task LoadTags(ObservableCollection<AlbumContent> photosForTagging)
		{
			Tags = await PhotoService.GetTagsRelatingToSelectedPhotos(photosForTagging, Cts.Token);

			InitialTags = Tags.ToList();

			if (!Tags.IsNullOrEmpty())
			{
				HasItemsToCopy = true;
			}
		}

		private async Task NavigateToTagList()
		{
			await TeamNavigationService.NavigateToTagsList(ProjectIdentifier, Tags, true);
		}

		/// <summary>
		/// The page is popped whether or not anything was saved; the parameters report new photos
		/// only when an upload took place.
		/// </summary>
		private async Task SaveTags()
		{
			NavigationParameters navParams = new NavigationParameters();

			if (RequireSave)
			{
				TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "SavingTags");

				// Cleared before the first await, so a second tap while saving skips the work and
				// only pops.
				RequireSave = false;
				if (NewPhotosAdded)
				{
					// Runs before tagging because PreparePhotoForTagging appends each new photo to
					// PhotosForTagging, so the new photos receive the tags below.
					await UploadPhotos();
					navParams.Add("NewPhotosAdded", true);

					if (!PhotosForTagging.IsNullOrEmpty())
					{
						navParams.Add("NewPhotos", PhotosForTagging);
					}
				}

				// Removals run before additions; the two lists are kept disjoint, so the order
				// does not undo either step.
				if (!TagsToRemove.IsNullOrEmpty())
				{
					await PhotoService.RemoveTagsFromPhotosAndMarkForSending(PhotosForTagging, TagsToRemove, Cts.Token);

					TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "RemovedTags");
				}

				if (!Tags.IsNullOrEmpty())
				{
					await PhotoService.TagPhotosAndMarkForSending(PhotosForTagging, Tags, Cts.Token);

					TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "SavedTags");
				}

				// sync
				if (ConnectionService.IsOnline())
				{
					// SyncTagsAndPhotos returns right after starting background pulls, so the pop
					// below does not wait for the sync.
					SyncTagsAndPhotos(true, true);
				}
			}

			await TeamNavigationService.Pop(navParams, true);
		}

		/// <summary>
		/// Each new photo is created, cached, given a thumbnail and added to PhotosForTagging
		/// through PreparePhotoForTagging.
		/// </summary>
		private async Task UploadPhotos()
		{
			if (!_capturedPhotos.IsNullOrEmpty() && _parentAlbum != null)
			{
				foreach (var capturedPhoto in _capturedPhotos)
				{
						using (MemoryStream dataStream = new MemoryStream(capturedPhoto.ImageData))
						{
							using (Logger.LogTimer($"[CreatePhoto] - [Create Photo : {capturedPhoto}]"))
							{
								// Captured photos get a fresh GUID-based name, so repeated
								// captures do not collide.
								var photoName =
									$"{Guid.NewGuid()}_MOBILE.jpg";
								var createdPhoto = await PreparePhotoForTagging(dataStream, photoName, capturedPhoto.Rotation, capturedPhoto, Cts.Token);

								await SavePhotosToGallery(createdPhoto, capturedPhoto.ImageData, Cts.Token);
							}
						}
					
				}
			}
			else if(!_newPhotos.IsNullOrEmpty() && _parentAlbum != null)
			{
				foreach (var newPhoto in _newPhotos)
				{
					// Picked files keep the file name from their path.
					var photoName = Path.GetFileName(newPhoto.Path);
					using (Stream dataStream = newPhoto.GetStreamWithImageRotatedForExternalStorage())
					{
						using (Logger.LogTimer($"[CreatePhoto] - [Create Photo : {newPhoto}]"))
							await PreparePhotoForTagging(dataStream, photoName, token: Cts.Token);
					}
				}

			}else if (!_newMediaPhotos.IsNullOrEmpty() && _parentAlbum != null)
			{
				foreach (var photo in _newMediaPhotos)
				{
					
					// The name is built from the original name, the hex hash of a new GUID and the
					// extension, with no separator; for example "IMG_1" and "jpg" with a hash of
					// 1a2b3c4d give "IMG_11a2b3c4d.jpg".
					var photoName = $"{photo.NameWithoutExtension + Guid.NewGuid().ToString().GetHashCode().ToString("x")}{"." + photo.Extension}";
					using (Stream stream = await photo.OpenReadAsync())
					{
						await PreparePhotoForTagging(stream, photoName, token: Cts.Token);
							
						// Released inside the using block, once the stream has been fully read
						// into the photo.
						photo.Dispose();
					}
				}

			}
		}

		/// <summary>
		/// A copy to the device gallery is made only when the camera roll setting is on, the
		/// platform is not UWP and photos permission is granted. Android saves from the cached file
		/// and iOS from the raw bytes. Errors are logged and swallowed, so a failed gallery save
		/// does not stop the upload loop.
		/// </summary>
		private async Task SavePhotosToGallery(Photo photo, byte[] ImageData, CancellationToken token = default)
		{
			try
			{
				if (SaveToCameraRoll && Device.RuntimePlatform != "UWP")
				{
					var hasPhotosPermission = await PermissionService.GetPhotosPermission().ConfigureAwait(false);

					if (hasPhotosPermission)
					{
						if (Device.RuntimePlatform == Device.Android)
						{
							FileCacheService.StreamResult file;
							file = await _photoCacheService.GetFileStreamResultAsync(photo, token);

							if (file != null)
							{
								await MediaGallery.SaveAsync(MediaFileType.Image,
									file.FileStream,
									photo.Name);
							}
						}
						else if (Device.RuntimePlatform == Device.iOS)
						{
							await MediaGallery.SaveAsync(MediaFileType.Image,
								ImageData,
								photo.Name);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log($"[EXCEPTION] : [PhotoTaggingViewModel].[SavePhotosToGallery] : {ex.Message}");
			}
		}
		
		/// <summary>
		/// The size is taken before any correction. An Android photo rotated by 90 is replaced by a
		/// corrected stream, and the size is read again from that stream. The photo record is
		/// created and cached, then the stream is rewound and read into a buffer for the thumbnail.
		/// Finally the matching album content is appended to PhotosForTagging, which must already
		/// be set.
		/// </summary>
		private async Task<Photo> PreparePhotoForTagging(Stream imageData, string photoName = null, int? rotation = null, CapturedPhoto capturedPhoto = null, CancellationToken token = default)
		{
			var fileSize = imageData.Length;
			Photo createdPhoto;
			if (Device.RuntimePlatform == Device.Android && rotation.HasValue && rotation.Value == 90)
			{
				
				
				// https://stackoverflow.com/questions/13485414/android-4-1-2-camera-image-taken-by-intent-is-rotated
				// We can't set rotation in xamarin media plugin on android therefore we need to transform the image if required
				imageData = CorrectOrientation(imageData, rotation.Value);
				fileSize = imageData.Length;
				createdPhoto = await PhotoService.CreatePhoto(_parentAlbum, photoName, fileSize, capturedPhoto, Cts.Token);
				await PhotoCacheService.Add(createdPhoto, imageData);
			}
			else
			{
				createdPhoto = await PhotoService.CreatePhoto(_parentAlbum, photoName, fileSize, capturedPhoto, Cts.Token);
				await PhotoCacheService.Add(createdPhoto, imageData);
			}

			// Rewinds so the thumbnail bytes are read from the start, wherever the cache write
			// left the stream.
			if (imageData.CanSeek)
				imageData.Seek(0, SeekOrigin.Begin);

			var originalImageData = new byte[imageData.Length];

			if (imageData.CanRead)
			{
				await imageData.ReadAsync(originalImageData, 0, (int)fileSize, Cts.Token);

				var thumbnail = await ThumbnailService.GenerateThumbnail(createdPhoto, EntityType.Photo, originalImageData, createdPhoto.Name, token: token);
				if (thumbnail != null)
				{
					createdPhoto.LocalThumbnailFilePath = thumbnail.FilePath;
				}
			}

			// The new photo is looked up by its ClientId as album content, so it can be tagged
			// together with the existing photos.
			var photoForTagging = await PhotoService.GetAlbumContentByClientIdAsync(createdPhoto.ClientId, Cts.Token);
			PhotosForTagging.Add(photoForTagging);

			return createdPhoto;

		}

		/// <summary>
		/// Returns a new memory stream holding the rotated image, or the caller's stream unchanged
		/// when the service returns null.
		/// </summary>
		private Stream CorrectOrientation(Stream dataStream, int rotation)
		{
			var image = TeamMediaService.CorrectCameraRotation(dataStream, rotation);

			if (image != null)
			{
				var stream = new MemoryStream(image.ToArray());
				return stream;
			}

			return dataStream;
		}
	
		/// <summary>
		/// Does nothing without a project. Tags and photos are pulled independently, and a type
		/// that is already syncing is skipped rather than restarted; shouldPush is passed through
		/// to the pull.
		/// </summary>
		private void SyncTagsAndPhotos(bool userRequested = false, bool shouldPush = false)
		{
			if (ProjectIdentifier.Equals(ProjectIdentifier.Empty))
			{
				Logger.Log("[PhotoTagListViewModel.PULL] - Failed - ProjectIdentifier empty.");
				return;
			}

			if (!SyncManager.IsSyncingItem<Tag>())
			{
				SyncManager.StartBackgroundPull<Tag>(userRequested, ProjectIdentifier, shouldPush);
			}

			if (!SyncManager.IsSyncingItem<Photo>())
			{
				SyncManager.StartBackgroundPull<Photo>(userRequested, ProjectIdentifier, shouldPush);
			}
		}
		
		/// <summary>
		/// Chips are matched to tags by Name against the chip text, taking the first match. Only
		/// tags that were in InitialTags go into TagsToRemove, because tags added in this session
		/// were never saved to the photos.
		/// </summary>
		private void DeleteTag(object obj)
		{
			if (obj is MaterialChip tag)
			{	
				var tagToRemove = Tags?.FirstOrDefault(x => x.Name == tag.Text);

				if (tagToRemove != null)
				{
					Tags.Remove(tagToRemove);

					if (InitialTags.Contains(tagToRemove))
					{
						TagsToRemove?.Add(tagToRemove);
					}

					UpdateRequireSave();
				}
			}
		}

		/// <summary>
		/// The snackbar appears only on the first copy for this view model instance.
		/// </summary>
		private async Task CopyTags()
		{
			if (!Tags.IsNullOrEmpty())
			{
				TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "CopyingTags");

				await ClipboardService.CopyObjects(Tags);

				TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "CopiedTags");

				if (!HasShownCopyDialogue)
				{
					await DialogService.DisplaySnackbar(FieldLocalization.TagsCopied, duration: 2750);
					HasShownCopyDialogue = true;
				}
			}
		}

		/// <summary>
		/// Pasted tags leave TagsToRemove. An empty tag list is replaced by the pasted collection;
		/// otherwise pasted tags are appended, with Tag equality used to skip duplicates.
		/// </summary>
		private async Task PasteTags()
		{
			if (ClipboardService.HasText())
			{
				TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "PastingTags");

				var copiedTags = await ClipboardService.PasteObjects();

				if (!copiedTags.IsNullOrEmpty())
				{
					if (Tags == null)
					{
						Tags = new ObservableCollection<Tag>();
					}

					if (!TagsToRemove.IsNullOrEmpty())
					{
						foreach (var tag in copiedTags)
						{
							if (TagsToRemove.Contains(tag))
							{
								TagsToRemove.Remove(tag);
							}
						}
					}

					if (!Tags.Any())
					{
						Tags = copiedTags.ToObservableCollection();

						if (!HasShownPasteDialogue)
						{
							await DialogService.DisplaySnackbar(FieldLocalization.TagsPasted,
								duration: 2750);
							HasShownPasteDialogue = true;
						}
					}
					else
					{
						foreach (var tag in copiedTags)
						{
							if (!Tags.Contains(tag))
							{
								Tags.Add(tag);
							}
						}

						if (!HasShownPasteDialogue)
						{
							await DialogService.DisplaySnackbar(FieldLocalization.TagsPasted,
								duration: 2750);
							HasShownPasteDialogue = true;
						}
					}

					TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "PastedTags");

					UpdateRequireSave();
				}
				else
				{
					TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemDetail", "NothingToPaste");
				}
			}
		}

		/// <summary>
		/// Any pending new photos always require a save. Otherwise a save is needed when the counts
		/// differ or a baseline tag is missing: initial {A,B} against current {B,A} gives false,
		/// while against {A,C} it gives true because B is absent.
		/// </summary>
		private void UpdateRequireSave()
		{
			if (NewPhotosAdded)
			{
				RequireSave = true;
			}
			else
				RequireSave = InitialTags.Count != Tags.Count || !InitialTags.All(Tags.Contains);
		}

		/// <summary>
		/// Non-phone idioms use 300 with Start alignment for fewer than 4 photos, and 180 with
		/// SpaceEvenly for 4 or more. Phones use SpaceEvenly with 200 for 1 photo, 150 for 2, and
		/// 120 on iOS or 110 elsewhere for 3 or more. An empty list leaves the sizes and alignment
		/// unchanged.
		/// </summary>
		private void SetPhotoSize()
		{
			if (!PhotosForTagging.IsNullOrEmpty())
			{
				var photoCount = PhotosForTagging.Count;

				if (Device.Idiom != TargetIdiom.Phone)
				{
					if (photoCount < 4)
					{
						JustifyContent = FlexJustify.Start;
						PhotoHeight = 300;
						PhotoWidth = 300;
					}
					else if (photoCount >= 4)
					{
						JustifyContent = FlexJustify.SpaceEvenly;
						PhotoHeight = 180;
						PhotoWidth = 180;
					}
					
				}
				else
				{
					JustifyContent = FlexJustify.SpaceEvenly;

					if (photoCount == 1)
					{
						PhotoHeight = 200;
						PhotoWidth = 200;
					}
					else if (photoCount == 2)
					{
						PhotoHeight = 150;
						PhotoWidth = 150;
					}
					else
					{
						if (Device.RuntimePlatform == Device.iOS)
						{
							PhotoHeight = 120;
							PhotoWidth = 120;
						}
						else
						{
							PhotoHeight = 110;
							PhotoWidth = 110;
						}
					}
				}
			}
		}

		public void OnAppearing()
		{
		}

		public void OnDisappearing()
		{
		}

		/// <summary>
		/// With new photos, a true result from the alert (the first button) leaves without
		/// uploading; any other result stays. Without new photos, Save runs SaveTags, which pops
		/// the page itself, Don't Save leaves, and Cancel stays on the page.
		/// </summary>
		protected override async void GoBack()
		{
			if (RequireSave)
			{
				if (NewPhotosAdded)
				{
					var cancelUpload = await PageDialogService.DisplayAlertAsync(FieldLocalization.Upload_Not_Finished, FieldLocalization.Cancel_Upload_Message, FieldLocalization.Continue, FieldLocalization.Cancel);
					
					if (cancelUpload)
					{
						base.GoBack();
					}
				}
				else
				{
					var action = await PageDialogService.DisplayActionSheetAsync(
						FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null, FieldLocalization.Save,
						FieldLocalization.Dont_Save);

					if (action == FieldLocalization.Save)
					{
						await SaveTags();
					}
					else if (action == FieldLocalization.Dont_Save)
					{
						base.GoBack();
					}
				}
			}
			else
			{
				base.GoBack();
			}
		}

		#endregion
	}
}
