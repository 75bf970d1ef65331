// Stands in for Xamarin.CommunityToolkit's CameraView, which is not served here: a plain
// Xamarin.Forms view whose shutter takes a photo from this host's camera, Plugin.Media's
// CrossMedia (the images of FIELD_CAMERA_DIR), and hands its bytes on in MediaCaptured. The camera
// is available when that folder has an image. Flash and zoom are kept as set; a folder of images
// has neither.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum CameraOptions
    {
        Default,
        Front,
        Back
    }

    /// <summary>
    /// The callers take photos only.
    /// </summary>
    public enum CameraCaptureMode
    {
        Photo
    }

    public enum CameraFlashMode
    {
        Off,
        On
    }

    public class MediaCapturedEventArgs : EventArgs
    {
        public MediaCapturedEventArgs(byte[] imageData)
        {
            ImageData = imageData;
            Image = ImageSource.FromStream(() => new MemoryStream(imageData));
        }

        public byte[] ImageData { get; }

        public ImageSource Image { get; }
    }

    public class CameraView : View
    {
        public static readonly BindableProperty CameraOptionsProperty = BindableProperty.Create(nameof(CameraOptions), typeof(CameraOptions), typeof(CameraView), CameraOptions.Default);

        public CameraView()
        {
            ShutterCommand = new Command(async () => await Shutter());
        }

        public event EventHandler<bool> OnAvailable;

        public event EventHandler<MediaCapturedEventArgs> MediaCaptured;

        public CameraOptions CameraOptions
        {
            get => (CameraOptions)GetValue(CameraOptionsProperty);
            set => SetValue(CameraOptionsProperty, value);
        }

        public CameraCaptureMode CaptureMode { get; set; }

        public CameraFlashMode FlashMode { get; set; }

        public double Zoom { get; set; } = 1;

        public ICommand ShutterCommand { get; }

        /// <summary>
        /// Once in a page, the camera tells whether it is available, posted to the main loop so
        /// that the page has finished building first.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent != null)
            {
                Device.BeginInvokeOnMainThread(() => OnAvailable?.Invoke(this, CrossMedia.Current.IsCameraAvailable));
            }
        }

        /// <summary>
        /// The shot's file is read and removed: the view hands on the bytes only.
        /// </summary>
        async Task Shutter()
        {
            var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions());
            if (photo == null)
            {
                return;
            }
            byte[] imageData;
            using (var stream = photo.GetStream())
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                imageData = memory.ToArray();
            }
            File.Delete(photo.Path);
            Device.BeginInvokeOnMainThread(() => MediaCaptured?.Invoke(this, new MediaCapturedEventArgs(imageData)));
        }
    }
}
