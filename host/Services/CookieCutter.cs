// The desktop host's implementation of the platform service ICookieCutter: clears the cookies of
// the host's web views (WebViewLoader.Cookies), as the Android head clears its web view's.
using System.Net;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Host.Services
{
    public class CookieCutter : ICookieCutter
    {
        /// <summary>
        /// An expired cookie is dropped by the store and sent with no request after this.
        /// </summary>
        public void ClearCookies()
        {
            foreach (Cookie cookie in WebViewLoader.Cookies.GetAllCookies())
            {
                cookie.Expired = true;
            }
        }
    }
}
