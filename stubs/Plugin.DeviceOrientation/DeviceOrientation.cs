// Stands in for Plugin.DeviceOrientation (CrossDeviceOrientation), which is not served here: the
// orientation is read from the host's screen, Xamarin.Essentials' DeviceDisplay.MainDisplayInfo
// (FIELD_DISPLAY), landscape when it is wider than high.
using System;
using Plugin.DeviceOrientation.Abstractions;
using Xamarin.Essentials;

namespace Plugin.DeviceOrientation.Abstractions
{
    public enum DeviceOrientations
    {
        Portrait,
        Landscape,
        InvertedPortrait,
        InvertedLandscape
    }

    public interface IDeviceOrientation
    {
        DeviceOrientations CurrentOrientation { get; }
    }
}

namespace Plugin.DeviceOrientation
{
    public static class CrossDeviceOrientation
    {
        static readonly Lazy<IDeviceOrientation> orientation = new Lazy<IDeviceOrientation>(() => new DisplayOrientationReader());

        public static IDeviceOrientation Current => orientation.Value;
    }

    /// <summary>
    /// A screen is never upside down here, so the inverted orientations are not reported.
    /// </summary>
    class DisplayOrientationReader : IDeviceOrientation
    {
        public DeviceOrientations CurrentOrientation =>
            DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape ? DeviceOrientations.Landscape : DeviceOrientations.Portrait;
    }
}
