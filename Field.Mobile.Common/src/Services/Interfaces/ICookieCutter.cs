/*
 * Declares a single parameterless, synchronous ClearCookies operation with no return value.
 */
using Field.Models.Drawings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ICookieCutter
    {
        void ClearCookies();
    }
}
