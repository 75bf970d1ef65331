/*
 * Shares platform checks across runtime-specific services: subclasses supply the platform, form
 * factor and window width, while the idiom and the layout choice come from Xamarin.Forms Device.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services
{
    public abstract class BaseRuntimePlatformService : IRuntimePlatformService
    {
        public abstract Runtime GetCurrentPlatform();

        public TargetIdiom GetCurrentIdiom()
        {
            return Device.Idiom;
        }

        public bool ShouldUseMasterDetailPage()
        {
            var platform = GetCurrentPlatform();
            var idiom = GetCurrentIdiom();

            // UWP always uses the master-detail layout; other platforms use it only on desktop or
            // tablet idioms, so phones get false.
            return platform == Runtime.UWP
                   || idiom == TargetIdiom.Desktop || idiom == TargetIdiom.Tablet;
        }

        public abstract bool IsSmallFormFactor();

        /// <summary>
        /// Builds a new list on each access; entries are upper-case and have no leading dot.
        /// </summary>
        public static IEnumerable<string> BaseSupportedImageExtensions => new List<string>
        {
            "PNG",
            "JPG",
            "JPEG",
            "BMP",
            "GIF",
            "TIF",
            "TIFF",
            "HEIC"
        };

        public virtual IEnumerable<string> SupportedImageExtensions { get; } = BaseSupportedImageExtensions;

        public abstract double GetWindowWidth();
    }
}
