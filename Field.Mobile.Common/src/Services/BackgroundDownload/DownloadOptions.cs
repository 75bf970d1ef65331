/*
 * Holds two flags for a background download, one for immediate start and one for visibility in the
 * downloads UI.
 */
using Field.Mobile.Common.Models;
namespace Field.Mobile.Common.Services.BackgroundDownload
{
    public struct DownloadOptions
    {
        public bool DownloadImmediately;
        public bool IsVisibleInDownloadsUi;
    }
}
