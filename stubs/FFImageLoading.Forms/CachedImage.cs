// Stands in for the Xamarin.FFImageLoading.Forms package (FFImageLoading.Forms.CachedImage): an
// Image that shows its Source and, each time the source changes or ReloadImage is called, loads it
// (after LoadingDelay ms) and raises Success or Error. A failed load is tried again up to
// RetryCount times, RetryDelay ms apart; an HTTP error status is final and comes as a
// DownloadHttpStatusCodeException.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Exceptions;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        private static readonly HttpClient Http = new HttpClient();

        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty CacheDurationProperty = BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage));

        public static readonly BindableProperty RetryCountProperty = BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);

        public static readonly BindableProperty RetryDelayProperty = BindableProperty.Create(nameof(RetryDelay), typeof(int), typeof(CachedImage), 250);

        public static readonly BindableProperty LoadingDelayProperty = BindableProperty.Create(nameof(LoadingDelay), typeof(int?), typeof(CachedImage));

        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        private ImageSource _watchedSource;
        private int _loadCount;

        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;

        public event EventHandler<CachedImageEvents.ErrorEventArgs> Error;

        /// <summary>
        /// Neither placeholder is ever shown in this stub; FFImageLoading shows LoadingPlaceholder
        /// while a load runs and ErrorPlaceholder after it fails.
        /// </summary>
        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }

        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }

        /// <summary>
        /// Nothing is cached in this stub, so CacheDuration has no effect; FFImageLoading keeps a
        /// downloaded image in its disk cache for that long.
        /// </summary>
        public TimeSpan? CacheDuration { get => (TimeSpan?)GetValue(CacheDurationProperty); set => SetValue(CacheDurationProperty, value); }

        public int RetryCount { get => (int)GetValue(RetryCountProperty); set => SetValue(RetryCountProperty, value); }

        public int RetryDelay { get => (int)GetValue(RetryDelayProperty); set => SetValue(RetryDelayProperty, value); }

        public int? LoadingDelay { get => (int?)GetValue(LoadingDelayProperty); set => SetValue(LoadingDelayProperty, value); }

        /// <summary>
        /// Ignored in this stub; FFImageLoading decodes the image down to the view's size when this
        /// is true.
        /// </summary>
        public bool DownsampleToViewSize { get => (bool)GetValue(DownsampleToViewSizeProperty); set => SetValue(DownsampleToViewSizeProperty, value); }

        public void ReloadImage()
        {
            _ = LoadAsync(++_loadCount);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName != SourceProperty.PropertyName)
            {
                return;
            }
            // A source set in XAML (a UriImageSource child) gets its Uri later, so its changes
            // reload too.
            if (_watchedSource != null)
            {
                _watchedSource.PropertyChanged -= OnSourcePropertyChanged;
            }
            _watchedSource = Source;
            if (_watchedSource != null)
            {
                _watchedSource.PropertyChanged += OnSourcePropertyChanged;
            }
            ReloadImage();
        }

        private void OnSourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Uri" || e.PropertyName == "File" || e.PropertyName == "Stream")
            {
                ReloadImage();
            }
        }

        private async Task LoadAsync(int load)
        {
            var source = Source;
            if (source == null || source.IsEmpty)
            {
                return;
            }
            if (LoadingDelay is int delay && delay > 0)
            {
                await Task.Delay(delay);
            }
            Exception error = null;
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    await FetchAsync(source);
                    error = null;
                    break;
                }
                catch (DownloadHttpStatusCodeException e)
                {
                    error = e;
                    break;
                }
                catch (Exception e)
                {
                    error = e;
                    if (attempt >= RetryCount || load != _loadCount)
                    {
                        break;
                    }
                    await Task.Delay(RetryDelay);
                }
            }
            // A newer load has replaced this one; its own outcome will be reported.
            if (load != _loadCount)
            {
                return;
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                if (error == null)
                {
                    Success?.Invoke(this, new CachedImageEvents.SuccessEventArgs());
                }
                else
                {
                    Error?.Invoke(this, new CachedImageEvents.ErrorEventArgs(error));
                }
            });
        }

        /// <summary>
        /// Only checks that the source can be reached: a downloaded body or stream is never
        /// decoded, so data that is no image still raises Success here, where FFImageLoading raises
        /// Error.
        /// </summary>
        private static async Task FetchAsync(ImageSource source)
        {
            switch (source)
            {
                case UriImageSource uriSource:
                    using (var response = await Http.GetAsync(uriSource.Uri))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            throw new DownloadHttpStatusCodeException(response.StatusCode);
                        }
                    }
                    break;
                case FileImageSource fileSource:
                    if (!File.Exists(fileSource.File))
                    {
                        throw new FileNotFoundException("Image file not found", fileSource.File);
                    }
                    break;
                case IStreamImageSource streamSource:
                    using (var stream = await streamSource.GetStreamAsync(CancellationToken.None))
                    {
                        if (stream == null)
                        {
                            throw new InvalidDataException("The image source gave no stream");
                        }
                    }
                    break;
            }
        }
    }
}
