// Stands in for the phone's web view behind Xamarin.Forms' WebView: setting Source to a URL loads it
// over HTTP, following redirects one at a time, and raises Navigating before each URL it goes to
// (a handler may cancel) and Navigated once a page has loaded or failed.
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Field.Host
{
    public static class WebViewLoader
    {
        sealed class State
        {
            public int Load;
            public string Shown = "(nothing loaded)";
        }

        static readonly ConditionalWeakTable<WebView, State> states = new ConditionalWeakTable<WebView, State>();

        /// <summary>
        /// The web views' cookie store, shared by all of them as on a phone.
        /// </summary>
        public static CookieContainer Cookies { get; } = new CookieContainer();

        static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = Cookies });

        /// <summary>
        /// Follows the web view's Source from now on; loads it now if it is set.
        /// </summary>
        public static void Watch(WebView webView)
        {
            if (states.TryGetValue(webView, out _))
            {
                return;
            }
            var state = new State();
            states.Add(webView, state);
            webView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                {
                    Load(webView, state);
                }
            };
            if (webView.Source != null)
            {
                Load(webView, state);
            }
        }

        /// <summary>
        /// The URL and title of the page the web view shows.
        /// </summary>
        public static string Shown(WebView webView)
        {
            return states.TryGetValue(webView, out var state) ? state.Shown : "(nothing loaded)";
        }

        // async void, so the main-thread loop counts a load as work in progress until it ends.
        static async void Load(WebView webView, State state)
        {
            var source = webView.Source;
            var load = ++state.Load;
            if (!(source is UrlWebViewSource urlSource) || string.IsNullOrEmpty(urlSource.Url))
            {
                state.Shown = source is HtmlWebViewSource ? "(html)" : "(nothing loaded)";
                return;
            }
            var url = urlSource.Url;
            try
            {
                while (true)
                {
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, url);
                    webView.SendNavigating(navigating);
                    if (navigating.Cancel || load != state.Load)
                    {
                        return;
                    }
                    if (webView.Cookies != null)
                    {
                        Cookies.Add(webView.Cookies.GetCookies(new Uri(url)));
                    }
                    using (var response = await http.GetAsync(url))
                    {
                        if (load != state.Load)
                        {
                            return;
                        }
                        var location = response.Headers.Location;
                        if ((int)response.StatusCode / 100 == 3 && location != null)
                        {
                            url = new Uri(new Uri(url), location).ToString();
                            continue;
                        }
                        var title = Regex.Match(await response.Content.ReadAsStringAsync(), "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value.Trim();
                        state.Shown = url + (title.Length > 0 ? " (" + WebUtility.HtmlDecode(title) + ")" : string.Empty) + ((int)response.StatusCode >= 400 ? " (" + (int)response.StatusCode + ")" : string.Empty);
                    }
                    webView.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, WebNavigationResult.Success));
                    return;
                }
            }
            catch (Exception exception) when (exception is HttpRequestException || exception is InvalidOperationException || exception is NotSupportedException || exception is UriFormatException || exception is OperationCanceledException)
            {
                state.Shown = url + " (failed: " + exception.Message + ")";
                webView.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, WebNavigationResult.Failure));
            }
        }
    }
}
