// Stands in for Xamarin.Essentials' Launcher, Map and Geolocation, whose served netstandard build
// throws on every call. On this desktop host a URI, file or map place is handed to the desktop's
// opener (xdg-open, or the command named by FIELD_LAUNCHER), and there is no location source.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        /// <summary>
        /// True when the opener started with the URI (tel:, mailto:, https: ...).
        /// </summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            return Task.FromResult(Open(uri.ToString()));
        }

        public static Task OpenAsync(OpenFileRequest request)
        {
            if (!Open(request.File.FullPath))
            {
                throw new NotSupportedException("No application could open " + request.File.FullPath);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Starts FIELD_LAUNCHER (default xdg-open) with the target and does not wait for it; false
        /// when the command cannot be started.
        /// </summary>
        internal static bool Open(string target)
        {
            var command = Environment.GetEnvironmentVariable("FIELD_LAUNCHER");
            if (string.IsNullOrEmpty(command))
            {
                command = "xdg-open";
            }
            try
            {
                var startInfo = new ProcessStartInfo(command, "\"" + target.Replace("\"", "\\\"") + "\"")
                {
                    UseShellExecute = false
                };
                using (Process.Start(startInfo))
                {
                    return true;
                }
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    /// <summary>
    /// The callers never ask for directions.
    /// </summary>
    public enum NavigationMode
    {
        None
    }

    public class MapLaunchOptions
    {
        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        /// <summary>
        /// Opens the place as a geo: URI (RFC 5870). Throws at once when no opener starts, so a
        /// caller that does not await still sees the failure.
        /// </summary>
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            var uri = string.Format(CultureInfo.InvariantCulture, "geo:{0},{1}", location.Latitude, location.Longitude);
            if (!Launcher.Open(uri))
            {
                throw new NotSupportedException("No map application could open " + uri);
            }
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// This desktop has no location source, so there is no fix, cached or new.
    /// </summary>
    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync()
        {
            return Task.FromResult<Location>(null);
        }

        public static Task<Location> GetLocationAsync()
        {
            return Task.FromResult<Location>(null);
        }
    }
}
