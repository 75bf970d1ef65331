/*
 * Declares three awaitable calls that show open or share screens for a file given by local path,
 * or by URL with a MIME type.
 */
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IShareFilesService
    {
        Task ShowOpenUi(string filePath);

        Task ShowShareUi(string shareTitle, string filePath, string shareDescription = null);

        Task ShowShareUiByUrl(string shareTitle, string fileUrl, string mimeType);
    }
}
