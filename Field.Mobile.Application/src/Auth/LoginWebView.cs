/*
 * A WebView that serves as the OidcClient browser for the login flow. InvokeAsync loads the start
 * URL on the main thread and returns a task completed from OnNavigating. A navigation to any URL
 * containing RedirectUrl completes it with success and that URL. A navigation to exactly PortalUrl
 * completes it with an error. Both matches cancel the navigation, and each completed navigation
 * raises OnLoaded.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;
using Xamarin.Forms;

using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Application.Auth
{
    /// <summary>
    /// A WebView that can work as a Browser for OidcClient
    /// </summary>
    public class LoginWebView : WebView, ILoginView, IBrowser
    {
        /// <summary>
        /// Raised from OnNavigated for every page that finishes loading, not only the login page.
        /// </summary>
        public event EventHandler<WebNavigatedEventArgs> OnLoaded;
    
        /// <summary>
        /// Replaced on each InvokeAsync call. TrySetResult lets only the first match complete a
        /// given task, and later matches are ignored.
        /// </summary>
        private TaskCompletionSource<BrowserResult> _tcs;

        public static readonly BindableProperty PortalUrlProperty = BindableProperty.Create(
            nameof(PortalUrl),
            typeof(string),
            typeof(LoginWebView));

        /// <summary>
        /// Compared with each navigating URL as an exact ordinal match; RedirectUrl is matched as a
        /// substring instead.
        /// </summary>
        public string PortalUrl
        {
            get => (string) GetValue(PortalUrlProperty);
            set
            {
                if (string.Equals(PortalUrl, value, StringComparison.Ordinal))
                    return;

                SetValue(PortalUrlProperty, value);
                OnPropertyChanged(nameof(PortalUrl));
            }
        }
        
        public static readonly BindableProperty RedirectUrlProperty = BindableProperty.Create(
            nameof(RedirectUrl),
            typeof(string),
            typeof(LoginWebView));

        public string RedirectUrl
        {
            get => (string) GetValue(RedirectUrlProperty);
            set
            {
                if (string.Equals(RedirectUrl, value, StringComparison.Ordinal))
                    return;
                
                SetValue(RedirectUrlProperty, value);
                OnPropertyChanged(nameof(RedirectUrl));
            }
        }

        #region Constructor

        /// <summary>
        /// Starts both URLs empty and hooks the navigation events that drive the result of
        /// InvokeAsync.
        /// </summary>
        public LoginWebView()
        {
            PortalUrl = string.Empty;
            RedirectUrl = string.Empty;
            
            Navigating += OnNavigating;
            Navigated += OnNavigated;
        }

        private void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            OnLoaded?.Invoke(sender, e);
            Debug.WriteLine($"OnNavigated in LoginWebView hit with URL {e.Url}");
        }

        private void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            Debug.WriteLine($"OnNavigating in LoginWebView hit with URL {e.Url}");

            if (e.Url.Contains(RedirectUrl))
            {
                Debug.WriteLine("Login was sucessful, sending up the invoke results");
                // mark the tcs so it unblocks the login process
                _tcs.TrySetResult(new BrowserResult
                {
                    ResultType = BrowserResultType.Success,
                    Response = e.Url
                });

                // Cancelling keeps the web view from loading the redirect target itself.
                e.Cancel = true;
                return;
            }

            if (e.Url.Equals(PortalUrl))
            {
                Debug.WriteLine("We're trying to get to web uri.. User clicked too many times");
                _tcs.TrySetResult(new BrowserResult
                {
                    ResultType = BrowserResultType.UnknownError,
                    Response = "Navigated to team web URI Navigated",
                    Error = "User invoked login too many times. Tried to authenticate with web."
                });
                // The portal page is not loaded; the pending login ends with an UnknownError
                // result instead.
                e.Cancel = true;
            }
        }
        #endregion

        #region Open implementation of IBrowser 

        /// <summary>
        /// Only options.StartUrl is used. The source change is posted to the main thread, and the
        /// caller resumes when OnNavigating sets a result. ConfigureAwait(false) means that
        /// continuation does not return to the main thread.
        /// </summary>
        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = new CancellationToken())
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Source = options.StartUrl;
            });
            
            _tcs = new TaskCompletionSource<BrowserResult>();
            return await _tcs.Task.ConfigureAwait(false);
        }
        #endregion
    }
}
