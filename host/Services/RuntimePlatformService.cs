// The desktop host's implementation of the platform service IRuntimePlatformService, on the shared
// BaseRuntimePlatformService: the platform Xamarin.Forms runs as (the host runs it as Android) and
// the screen that the host shows (Xamarin.Essentials' DeviceDisplay, FIELD_DISPLAY).
using System;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Host.Services
{
    public class RuntimePlatformService : BaseRuntimePlatformService
    {
        public override Runtime GetCurrentPlatform()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android: return Runtime.Android;
                case Device.iOS: return Runtime.iOS;
                case Device.UWP: return Runtime.UWP;
                default: return Runtime.None;
            }
        }

        /// <summary>
        /// A small phone: the screen's shorter side is under 360 device-independent units.
        /// </summary>
        public override bool IsSmallFormFactor()
        {
            var display = DeviceDisplay.MainDisplayInfo;
            return Math.Min(display.Width, display.Height) / display.Density < 360;
        }

        /// <summary>
        /// In device-independent units.
        /// </summary>
        public override double GetWindowWidth()
        {
            return DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
        }
    }
}
