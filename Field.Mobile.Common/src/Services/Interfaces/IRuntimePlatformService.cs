using Xamarin.Forms;
using System.Collections.Generic;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Wraps Xamarin.Forms platform and idiom checks so view models can be tested without a live
    /// device.
    /// </summary>
    public interface IRuntimePlatformService
    {
        Runtime GetCurrentPlatform();

        TargetIdiom GetCurrentIdiom();

        /// <summary>
        /// Decides whether navigation uses a master-detail layout, based on the current device.
        /// </summary>
        bool ShouldUseMasterDetailPage();

        /// <summary>
        /// Gets a collection of all of the image extensions that
        /// the current platform supports.
        /// </summary>
        IEnumerable<string> SupportedImageExtensions { get; }

        bool IsSmallFormFactor();

        double GetWindowWidth();
    }
}
