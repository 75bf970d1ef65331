// Stands in for Xamarin.Essentials' DeviceInfo, DeviceDisplay, VersionTracking and MainThread,
// whose served netstandard build throws on every call. On this desktop host the platform is the
// one Xamarin.Forms runs as, the display is the screen that the host names (FIELD_DISPLAY, or
// DeviceDisplay.MainDisplayInfo set by the host), the version is the app's assembly version, and
// the main thread is Xamarin.Forms' main-thread loop.
using System;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        /// <summary>
        /// The platform that Xamarin.Forms runs as (Device.RuntimePlatform, set by the host);
        /// Unknown while Forms has no platform, as in unit tests.
        /// </summary>
        public static DevicePlatform Platform
        {
            get
            {
                try
                {
                    return DevicePlatform.Create(Device.RuntimePlatform);
                }
                catch (InvalidOperationException)
                {
                    return DevicePlatform.Unknown;
                }
            }
        }
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string devicePlatform;

        DevicePlatform(string devicePlatform)
        {
            this.devicePlatform = devicePlatform;
        }

        public static DevicePlatform UWP { get; } = new DevicePlatform(Device.UWP);

        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public static DevicePlatform Create(string devicePlatform)
        {
            return new DevicePlatform(devicePlatform);
        }

        public bool Equals(DevicePlatform other)
        {
            return string.Equals(devicePlatform, other.devicePlatform, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return obj is DevicePlatform other && Equals(other);
        }

        public override int GetHashCode()
        {
            return devicePlatform?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return devicePlatform ?? string.Empty;
        }

        public static bool operator ==(DevicePlatform left, DevicePlatform right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DevicePlatform left, DevicePlatform right)
        {
            return !left.Equals(right);
        }
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    public readonly struct DisplayInfo : IEquatable<DisplayInfo>
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        /// <summary>
        /// In pixels.
        /// </summary>
        public double Width { get; }

        /// <summary>
        /// In pixels.
        /// </summary>
        public double Height { get; }

        /// <summary>
        /// Pixels per device-independent unit.
        /// </summary>
        public double Density { get; }

        public DisplayOrientation Orientation { get; }

        public bool Equals(DisplayInfo other)
        {
            return Width.Equals(other.Width) && Height.Equals(other.Height) && Density.Equals(other.Density) && Orientation == other.Orientation;
        }

        public override bool Equals(object obj)
        {
            return obj is DisplayInfo other && Equals(other);
        }

        public override int GetHashCode()
        {
            return (Width, Height, Density, Orientation).GetHashCode();
        }
    }

    public class DisplayInfoChangedEventArgs : EventArgs
    {
        public DisplayInfoChangedEventArgs(DisplayInfo displayInfo)
        {
            DisplayInfo = displayInfo;
        }

        public DisplayInfo DisplayInfo { get; }
    }

    public static class DeviceDisplay
    {
        static DisplayInfo mainDisplayInfo = ReadDisplay(Environment.GetEnvironmentVariable("FIELD_DISPLAY"));

        /// <summary>
        /// The screen that the app shows on. FIELD_DISPLAY names it as WIDTHxHEIGHT@DENSITY in
        /// pixels (for example 1920x1080@2 for a landscape screen); without it, a 1080x1920 portrait
        /// phone screen at density 3. The host may set another, which raises MainDisplayInfoChanged
        /// as a phone does when it turns.
        /// </summary>
        public static DisplayInfo MainDisplayInfo
        {
            get => mainDisplayInfo;
            set
            {
                if (mainDisplayInfo.Equals(value))
                {
                    return;
                }
                mainDisplayInfo = value;
                MainDisplayInfoChanged?.Invoke(null, new DisplayInfoChangedEventArgs(value));
            }
        }

        public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;

        static DisplayInfo ReadDisplay(string text)
        {
            double width = 1080, height = 1920, density = 3;
            if (!string.IsNullOrEmpty(text))
            {
                var sizeAndDensity = text.Split('@');
                var size = sizeAndDensity[0].Split('x', 'X');
                width = double.Parse(size[0], CultureInfo.InvariantCulture);
                height = double.Parse(size[1], CultureInfo.InvariantCulture);
                density = sizeAndDensity.Length > 1 ? double.Parse(sizeAndDensity[1], CultureInfo.InvariantCulture) : 1;
            }
            return new DisplayInfo(width, height, density, width > height ? DisplayOrientation.Landscape : DisplayOrientation.Portrait);
        }
    }

    public static class VersionTracking
    {
        /// <summary>
        /// The version of the running app: the assembly of Xamarin.Forms' current Application, else
        /// the program that was started.
        /// </summary>
        public static string CurrentVersion
        {
            get
            {
                var assembly = Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly();
                return assembly?.GetName().Version?.ToString() ?? string.Empty;
            }
        }
    }

    public static class MainThread
    {
        public static bool IsMainThread => !Device.IsInvokeRequired;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                Device.BeginInvokeOnMainThread(action);
            }
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            return IsMainThread ? funcTask() : Device.InvokeOnMainThreadAsync(funcTask);
        }
    }
}
