/*
 * Provides a landscape camera control that links camera events to the UI and to the bound view
 * model. On capture it shows a shutter overlay and builds a CapturedPhoto stamped in UTC. If the
 * binding context is a PhotoCameraViewModel, it adds the device coordinates and hands the photo to
 * that view model's ShutterCommand. Tap handlers toggle the flash and fire the shutter, and a
 * pinch handler drives zoom through the shared scale fields.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DeviceLocation = Xamarin.Essentials.Location;
using Field.Mobile.Common.Helpers;
using Field.Mobile.PhotoModule.ViewModels;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandscapeContentView : ContentView
    {
        CameraOptions cameraOption;
        public CameraOptions CameraOption
        {
            get => cameraOption;
            set
            {
                // Skipping equal values means bindings are only notified on a real change.
                if (cameraOption == value)
                    return;

                cameraOption = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// currentScale carries over between pinches, and startScale is re-read from the camera
        /// zoom at each gesture start.
        /// </summary>
        double currentScale = 1;
        double startScale = 1;

        public LandscapeContentView()
        {
            InitializeComponent();
            CameraOption = CameraOptions.Default;
        }

        void CameraView_OnAvailable(object sender, bool e)
        {
            captureButton.IsEnabled = e;
        }

        async void CameraView_MediaCaptured(object sender, MediaCapturedEventArgs e)
        {
            // The overlay stays visible until the fade below finishes.
            shutterFeedbackPage.IsVisible = true;

            var capturedImage = new CapturedPhoto
            {
                ImageData = e.ImageData,
                ImageSource = e.Image,
                Rotation = 0,
                TakenDateTime = DateTime.UtcNow
            };

            if (BindingContext is PhotoCameraViewModel viewModel)
            {
                // We need to get the location of the device and pass it back to capturedImage
                var location = await viewModel.GetDeviceLocation();

                // With no location, the coordinates stay unset.
                if (location != null)
                {
                    capturedImage.Longitude = (decimal?)location?.Longitude;
                    capturedImage.Latitude = (decimal?)location?.Latitude;
                }

                // If the binding context is another type, the photo is not passed anywhere.
                viewModel.ShutterCommand.Execute(capturedImage);
            }

            await shutterFeedbackPage.FadeTo(1, 150);
            shutterFeedbackPage.IsVisible = false;
        }

        void EnableDisableFlash_Tapped(object sender, EventArgs e)
        {
            // Only Off and On toggle; any other flash mode leaves both the mode and the icon
            // unchanged.
            if (cameraView.FlashMode == CameraFlashMode.Off)
            {
                cameraView.FlashMode = CameraFlashMode.On;
                flashButton.Source = SVGResourcePaths.FlashOn;
                return;
            }

            if (cameraView.FlashMode == CameraFlashMode.On)
            {
                cameraView.FlashMode = CameraFlashMode.Off;
                flashButton.Source = SVGResourcePaths.FlashOff;
                return;
            }
        }

        void PinchGestureRecognizer_PinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status == GestureStatus.Started)
            {
                startScale = cameraView.Zoom;
            }

            if (e.Status == GestureStatus.Running)
            {
                // Calculate the scale factor to be applied.
                currentScale += (e.Scale - 1) * startScale;
                // For example, from 1.2 with Scale 0.5 and startScale 1, the sum is 0.7, which is
                // raised to 1, so zoom never drops below 1.
                currentScale = Math.Max(1, currentScale);

                cameraView.Zoom = currentScale;
            }
        }

        void Capture_Tapped(object sender, EventArgs e)
        {
            // Does nothing if the view or its command is null.
            cameraView?.ShutterCommand?.Execute(null);
        }
    }
}
