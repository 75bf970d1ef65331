/*
 * Lets the user pick a photo, then shows both the photo and a thumbnail generated from its bytes
 * using adjustable size, quality and aspect-ratio settings. The numeric settings and their
 * text-entry counterparts are separate properties. OnNavigatedTo copies the numbers into the
 * entries. Each run of SelectImageCommand first calls UpdateParameters to copy valid entries back,
 * then builds ThumbnailOptions. SelectImage reads the whole first picked file into one buffer,
 * which feeds both the original ImageSource and the thumbnail service, and any failure along that
 * path is caught and only written to debug output.
 */
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Models.PhotoManagement;
using Field.Mobile.PhotoModule.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Events;
using Prism.Navigation;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Plugin.Media.Abstractions;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Field.Mobile.Services.Thumbnails;
using Field.DTOs.Enums;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public class PhotoThumbnailViewerViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
    {
        private readonly IThumbnailService _thumbnailService;
        private readonly IFileChoiceService _fileChoiceService;

        /// <summary>
        /// Separate copy of the most recently read file's bytes, assigned in SelectImage after the
        /// read loop.
        /// </summary>
        private byte[] _originalBytes;

        private ImageSource _originalImageSource;

        private ImageSource _thumbnailImageSource;

        private ICommand _selectImageCommand;

        /// <summary>
        /// Raw text for the height field; it is parsed into Height only when an image is selected.
        /// </summary>
        private string _heightEntry;

        private string _widthEntry;

        /// <summary>
        /// Checkbox state; it is copied into MaintainAspectRatio on the next selection, not when it
        /// changes.
        /// </summary>
        private bool _maintainRatioChecked;

        /// <summary>
        /// Every property setter here returns early when the value is unchanged, so bindings get
        /// PropertyChanged only on real changes.
        /// </summary>
        public ImageSource OriginalImageSource
        {
            get => _originalImageSource;
            set
            {
                if (object.Equals(_originalImageSource, value))
                    return;
                this._originalImageSource = value;
                this.RaisePropertyChanged(nameof(OriginalImageSource));
            }
        }

        public ImageSource ThumbnailImageSource
        {
            get => _thumbnailImageSource;
            set
            {
                if (object.Equals(_thumbnailImageSource, value))
                    return;
                this._thumbnailImageSource = value;
                this.RaisePropertyChanged(nameof(ThumbnailImageSource));
            }
        }

        public ICommand SelectImageCommand
        {
            get => _selectImageCommand;
            set
            {
                if (object.Equals(_selectImageCommand, value))
                    return;
                this._selectImageCommand = value;
                this.RaisePropertyChanged(nameof(SelectImageCommand));
            }
        }

        public int Height
        {
            get => _height;
            set
            {
                if (_height == value)
                    return;
                this._height = value;
                this.RaisePropertyChanged(nameof(Height));
            }
        }

        public int Width
        {
            get => _width;
            set
            {
                if (_width == value)
                    return;
                this._width = value;
                this.RaisePropertyChanged(nameof(Width));
            }
        }

        /// <summary>
        /// The setter is private, so views can read the quality but cannot change it.
        /// </summary>
        public float CompressionQuality
        {
            get => _compressionQuality;
            private set
            {
                if (_compressionQuality == value)
                    return;
                this._compressionQuality = value;
                this.RaisePropertyChanged(nameof(CompressionQuality));
            }
        }

        public bool MaintainAspectRatio
        {
            get => _maintainAspectRatio;
            set
            {
                if (_maintainAspectRatio == value)
                    return;
                this._maintainAspectRatio = value;
                this.RaisePropertyChanged(nameof(MaintainAspectRatio));
            }
        }

        public string HeightEntry
        {
            get => _heightEntry;
            set
            {
                // Ordinal comparison: "256" and " 256" count as different, and both raise a
                // change.
                if (string.Equals(_heightEntry, value, StringComparison.Ordinal))
                    return;
                this._heightEntry = value;
                this.RaisePropertyChanged(nameof(HeightEntry));
            }
        }

        public string WidthEntry
        {
            get => _widthEntry;
            set
            {
                if (string.Equals(_widthEntry, value, StringComparison.Ordinal))
                    return;
                this._widthEntry = value;
                this.RaisePropertyChanged(nameof(WidthEntry));
            }
        }

        public bool MaintainRatioChecked
        {
            get => _maintainRatioChecked;
            set
            {
                if (_maintainRatioChecked == value)
                    return;
                this._maintainRatioChecked = value;
                this.RaisePropertyChanged(nameof(MaintainRatioChecked));
            }
        }

        /// <summary>
        /// Defaults used for the thumbnail until valid entries replace them: 256 by 256 at 0.5
        /// quality, keeping the aspect ratio.
        /// </summary>
        private int _height = 256;

        private int _width = 256;

        private float _compressionQuality = 0.5f;

        private bool _maintainAspectRatio = true;



        public PhotoThumbnailViewerViewModel(

            INavigationService navigationService,

            IPhotoNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IThumbnailService thumbnailService,
            IFileChoiceService fileChoiceService)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _thumbnailService = thumbnailService;
            _fileChoiceService = fileChoiceService;

            this.SelectImageCommand = new AsyncCommand(this.SelectImage);
        }

        private async Task SelectImage()
        {
            try {
                // A null result skips the whole flow and leaves both images as they were.
                IEnumerable<MediaFile>? pickerResult = await this._fileChoiceService.ChooseMediaFiles("Take a Photo");
                
                if (pickerResult != null) {
                    // Runs before the options are built below, so edited entries apply to this
                    // thumbnail.
                    UpdateParameters();

                    // Only the first picked file is used; an empty sequence makes First throw, and
                    // the catch below handles it.
                    MediaFile file = pickerResult.First();

                    using (Stream fileStream = file.GetStream()) {
                        // Buffer size is the stream's reported Length; a stream that cannot report
                        // it throws here and ends in the catch below.
                        var buffer = new byte[fileStream.Length];

                        if (fileStream.CanRead) {
                            int totalRead = 0;
                            // ReadAsync may return fewer bytes than asked, so reading repeats
                            // until the buffer is full; a zero return ends the loop early and
                            // leaves the rest of the buffer zero-filled. For a 10,000-byte file
                            // read in 4,096-byte chunks, this takes three reads.
                            while (totalRead < buffer.Length) {
                                int bytesRead = await fileStream.ReadAsync(buffer, totalRead, buffer.Length - totalRead);
                                if (bytesRead == 0)
                                    break;
                                totalRead += bytesRead;
                            }

                            _originalBytes = new byte[buffer.Length];
                            buffer.CopyTo(_originalBytes, 0);
                            // The factory makes a fresh MemoryStream over the buffer on each call,
                            // so the image can be loaded more than once.
                            OriginalImageSource = ImageSource.FromStream(() => new MemoryStream(buffer));

                            // A new Photo with only its creation time set is the entity the
                            // thumbnail is generated for.
                            Photo photo = new Photo() { CreatedDateTime = DateTimeOffset.UtcNow };

                            // Options are taken from the current properties, which
                            // UpdateParameters has just refreshed.
                            Field.Models.Thumbnail? thumbnail = await _thumbnailService
                                .GenerateThumbnail(photo,
                                    EntityType.Photo,
                                    buffer,
                                    null,
                                    new ThumbnailOptions(Height, Width, CompressionQuality, MaintainAspectRatio));

                            // When no thumbnail comes back, the previous thumbnail stays on
                            // screen.
                            if (thumbnail != null) {
                                ThumbnailImageSource = ImageSource.FromStream(() =>
                                    new MemoryStream(thumbnail.ImageData));
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                // The exception is swallowed after its message is written, so the command
                // completes normally.
                Debug.WriteLine($"EXCEPTION - {ex.Message}");
            }
        }

        /// <summary>
        /// Copies the text entries into the settings. A height or width is taken only if it parses
        /// as an integer above 16: "17" is accepted, while "16", "-5" or "abc" leave the current
        /// value. A rejected entry keeps its text, so the field can show a number the thumbnail
        /// does not use.
        /// </summary>
        private void UpdateParameters()
        {
            if (!string.IsNullOrWhiteSpace(HeightEntry)) {
                if (int.TryParse(HeightEntry, out var height)) {
                    if (Height != height && height > 16) {
                        Height = height;
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(WidthEntry)) {
                if (int.TryParse(WidthEntry, out var width)) {
                    if (Width != width && width > 16) {
                        Width = width;
                    }
                }
            }

            // The checkbox is copied whatever the entries held.
            if (MaintainAspectRatio != MaintainRatioChecked) {
                MaintainAspectRatio = MaintainRatioChecked;
            }
        }

        /// <summary>
        /// Part of IPageLifeCycleAware; nothing is done when the page appears.
        /// </summary>
        public void OnAppearing()
        {
        }


        /// <summary>
        /// Seeds the entries from the current settings, so the fields show "256" on a first visit,
        /// and later visits to the same instance show the last accepted values.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            HeightEntry = Height.ToString();
            WidthEntry = Width.ToString();
            MaintainRatioChecked = MaintainAspectRatio;
        }

        public void OnDisappearing()
        {
        }
    }
}
