using System.Net;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.Common.Extensions
{
    public static class HttpStatusCodeExtensions
    {
        /// <summary>
        /// True for the 2xx codes, as HttpStatusCodeHelper.IsSuccessStatusCode.
        /// </summary>
        public static bool IsSuccessfulStatusCode(this HttpStatusCode statusCode)
        {
            return HttpStatusCodeHelper.IsSuccessStatusCode(statusCode);
        }
    }
}
