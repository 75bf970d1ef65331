using System.Net;

namespace Field.Mobile.Common.Helpers
{
    public static class HttpStatusCodeHelper
    {
        /// <summary>
        /// True for the 2xx codes, the ones a request that did what it asked answers with.
        /// </summary>
        public static bool IsSuccessStatusCode(HttpStatusCode statusCode)
        {
            return (int)statusCode >= 200 && (int)statusCode <= 299;
        }
    }
}
