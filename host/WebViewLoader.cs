// Stands in for the phone's web view behind Xamarin.Forms' WebView: setting Source to a URL loads it
// over HTTP, following redirects one at a time, and raises Navigating before each URL it goes to
// (a handler may cancel) and Navigated once a page has loaded or failed. An HTML source shows its
// text (the page without its markup, scripts and styles). No script runs here: of an HTML page, the content of its element with id "editor" (the rich text editor's container) is
// what the page shows and what typing replaces, and the editor page's reads GetRichText() (its
// HTML) and GetText() (its text with Quill's closing line break) are answered from it, as a phone's
// web view returns a script's value (JSON); other scripts give null.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Field.Host
{
    public static class WebViewLoader
    {
        sealed class State
        {
            public int Load;
            public string Shown = "(nothing loaded)";
            public string Editor;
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
            ((IWebViewController)webView).EvaluateJavaScriptRequested += script => Task.FromResult(Evaluate(state, script));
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
        /// The URL and title of the page the web view shows, or the text of its HTML source.
        /// </summary>
        public static string Shown(WebView webView)
        {
            return states.TryGetValue(webView, out var state) ? state.Editor ?? state.Shown : "(nothing loaded)";
        }

        /// <summary>
        /// The typing that the web view's page takes: its editor's content, as paragraphs of the
        /// typed text; null when the page has no editor.
        /// </summary>
        public static Action<string> Typing(WebView webView)
        {
            if (!states.TryGetValue(webView, out var state) || state.Editor == null)
            {
                return null;
            }
            return text => state.Editor = string.Concat(text.Split('\n').Select(line => "<p>" + (line.Length > 0 ? WebUtility.HtmlEncode(line) : "<br>") + "</p>"));
        }

        static string Evaluate(State state, string script)
        {
            var call = Regex.Match(script, @"(\w+)\(\);").Groups[1].Value;
            if (state.Editor == null || (call != "GetRichText" && call != "GetText"))
            {
                return "null";
            }
            var text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(state.Editor, "(<br>)?</(p|li|h\\d)>", "\n"), "<[^>]*>", string.Empty));
            return JsonSerializer.Serialize(call == "GetRichText" ? state.Editor : text.Length > 0 ? text : "\n");
        }

        // async void, so the main-thread loop counts a load as work in progress until it ends.
        static async void Load(WebView webView, State state)
        {
            var source = webView.Source;
            var load = ++state.Load;
            if (!(source is UrlWebViewSource urlSource) || string.IsNullOrEmpty(urlSource.Url))
            {
                var html = (source as HtmlWebViewSource)?.Html ?? string.Empty;
                var text = Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<(script|style|head)\\b[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", " ")), "\\s+", " ").Trim();
                state.Shown = text.Length > 0 ? text : source is HtmlWebViewSource ? "(html)" : "(nothing loaded)";
                var editor = Regex.Match(html, "<div id=\"editor\">(.*?)</div>", RegexOptions.Singleline);
                state.Editor = editor.Success ? editor.Groups[1].Value : null;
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
