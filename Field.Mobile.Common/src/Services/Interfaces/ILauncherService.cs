/*
 * Declares one attempt to open a Uri, which returns a bool.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ILauncherService
    {
        Task<bool> TryOpenAsync(Uri uri);
    }
}
