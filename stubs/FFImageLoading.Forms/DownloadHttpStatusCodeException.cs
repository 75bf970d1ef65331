// Stands in for the Xamarin.FFImageLoading package (FFImageLoading.Exceptions): a download answered
// with an HTTP error status.
using System;
using System.Net;

namespace FFImageLoading.Exceptions
{
    public class DownloadHttpStatusCodeException : Exception
    {
        public DownloadHttpStatusCodeException(HttpStatusCode httpStatusCode)
            : base($"Image download failed with HTTP status {(int)httpStatusCode} ({httpStatusCode})")
        {
            HttpStatusCode = httpStatusCode;
        }

        public HttpStatusCode HttpStatusCode { get; }
    }
}
