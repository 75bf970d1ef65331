/*
 * Extends the OIDC IBrowser with a WebNavigatedEventArgs load event and a settable RedirectUrl.
 */
using IdentityModel.OidcClient.Browser;
using System;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ILoginView : IBrowser
    {
        event EventHandler<WebNavigatedEventArgs> OnLoaded;

        string RedirectUrl { get; set; }

    }
}
