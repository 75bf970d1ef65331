using System.Net.Http;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// The HTTP client of the REST calls on a platform with no client of its own (Android
    /// registers its native one): the runtime's default handler, which follows redirects and
    /// keeps no cookies between users.
    /// </summary>
    public class HttpClientBuilder : IHttpClientBuilder
    {
        public HttpClient GetHttpClient()
        {
            return new HttpClient(new HttpClientHandler { UseCookies = false });
        }
    }
}
