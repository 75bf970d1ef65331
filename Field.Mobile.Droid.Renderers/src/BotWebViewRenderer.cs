/*
 * Shows the bot web page in an Android WebView. It keeps the default native control and web client
 * but supplies its own chrome client, so the page's permission requests are answered without
 * asking the user.
 */
using Android.Content;
using Android.Webkit;
using Xamarin.Forms.Platform.Android;
using WebView = Xamarin.Forms.WebView;

namespace Field.Mobile.Droid.Renderers
{
    public class BotWebViewRenderer : WebViewRenderer
    {
        public BotWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
        }
        
        protected override Android.Webkit.WebView CreateNativeControl()
        {
            
            return base.CreateNativeControl();
        }

        protected override WebViewClient GetWebViewClient()
        {
            return base.GetWebViewClient();
        }

        protected override FormsWebChromeClient GetFormsWebChromeClient()
        {
            return new BotWebChromeClient();
        }

        private class BotWebChromeClient : FormsWebChromeClient
        {
            public override void OnPermissionRequest(PermissionRequest request)
            {
                // Grants exactly the resources listed in the request, whichever page or resource
                // type they come from.
                request.Grant(request.GetResources());
            }
        }
    }
}
