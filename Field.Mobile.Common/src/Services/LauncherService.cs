/*
 * Exposes Xamarin.Essentials Launcher.TryOpenAsync through ILauncherService, returning whether the
 * URI could be opened.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services
{
    public class LauncherService : ILauncherService
    {
        public async Task<bool> TryOpenAsync(Uri uri)
        {
            return await Launcher.TryOpenAsync(uri);
        }
    }
}
