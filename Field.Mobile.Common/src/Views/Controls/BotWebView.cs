/*
 * WebView that passes two serialized strings into its page by evaluating calls on the
 * window.mobileInterface.v1 JavaScript object. The auth string is sent whenever its bindable
 * property changes to a non-null value. The initialize string is sent only after a navigation
 * completes to a URL containing "bot". An empty URL source is swapped for about:blank before the
 * base property-change handling runs.
 */
using System;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class BotWebView : WebView
    {
        /// <summary>
        /// There is no change callback here, so setting this value sends nothing until the next
        /// matching navigation completes.
        /// </summary>
        public static readonly BindableProperty SerializedInitializeDtoProperty = BindableProperty.Create(
            nameof(SerializedInitializeDto),
            typeof(string),
            typeof(BotWebView),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: null);

        public string SerializedInitializeDto
        {
            get => (string)GetValue(SerializedInitializeDtoProperty);
            set
            {
                if (string.Equals(SerializedInitializeDto, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(SerializedInitializeDtoProperty, value);
                OnPropertyChanged(nameof(SerializedInitializeDto));
            }
        }
        
        /// <summary>
        /// Unlike the initialize string, every change is pushed to the page immediately through the
        /// callback.
        /// </summary>
        public static readonly BindableProperty SerializedAuthDtoProperty = BindableProperty.Create(
            nameof(SerializedAuthDto),
            typeof(string),
            typeof(BotWebView),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnSerializedAuthDtoChanged);

        public string SerializedAuthDto
        {
            get => (string)GetValue(SerializedAuthDtoProperty);
            set
            {
                if (string.Equals(SerializedAuthDto, value, StringComparison.Ordinal)) return;
                SetValue(SerializedAuthDtoProperty, value);
                OnPropertyChanged(nameof(SerializedAuthDto));
            }
        }

        public BotWebView()
        {
            Navigating += OnNavigating;
            Navigated += OnNavigated;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // Source must be null or a UrlWebViewSource, because any other source type makes this
            // cast throw.
            var source = (UrlWebViewSource)Source;

            // Only an empty string is replaced; a null URL passes through unchanged.
            if (propertyName == "Source" && source?.Url == string.Empty)
            {
                source.Url = "about:blank";
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// This runs on each change of SerializedAuthDto. A null new value sends nothing to the
        /// page.
        /// </summary>
        private static async void OnSerializedAuthDtoChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var botWebView = bindable as BotWebView;

            if (botWebView != null && botWebView != null && newValue != null)
            {
                // The string is inserted unquoted as the JavaScript argument, so it must already
                // be a valid expression such as JSON text.
                await botWebView.EvaluateJavaScriptAsync(MobileInterfaceV1.SetAuthenticationTokenDto((string)newValue));
            }
        }

        private async void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Contains is case-sensitive, so a URL with "Bot" but no lowercase "bot" sends
            // nothing.
            if (e.Url.Contains("bot") && !string.IsNullOrEmpty(SerializedInitializeDto))
            {
                await EvaluateJavaScriptAsync(MobileInterfaceV1.SetDailyLogInitializeDto(
                    SerializedInitializeDto));
            }
        }

        private async void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
        }

        /// <summary>
        /// Class to wrap the global javascript object window.mobileInterface.v1
        /// </summary>
        private class MobileInterfaceV1  
        {
            private const string GlobalInterfaceReference = "window.mobileInterface.v1";

            /// <summary>
            /// For serializedDto "{}" this returns
            /// "window.mobileInterface.v1.setDailyLogInitializeDto({})".
            /// </summary>
            public static string SetDailyLogInitializeDto(string serializedDto) =>
                $"{GlobalInterfaceReference}.setDailyLogInitializeDto({serializedDto})";
            
            public static string SetAuthenticationTokenDto(string serializedDto) =>
                $"{GlobalInterfaceReference}.setAuthenticationTokenDto({serializedDto})";
        }
    }
}
