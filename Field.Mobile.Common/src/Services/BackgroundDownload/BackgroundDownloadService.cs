/*
 * Puts the static System.IO.File delete, exists and open-for-read calls behind IFileWrapper so
 * callers can depend on the interface. DownloadFile holds a download's source URL, target path and
 * progress value.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.IO;

namespace Field.Mobile.Common.Services.BackgroundDownload
{
    public class FileWrapper : IFileWrapper
    {
        public void Delete(string path)
        {
            File.Delete(path);
        }

        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public FileStream OpenRead(string path)
        {
            return File.OpenRead(path);
        }
    }

    public class DownloadFile
    {
        public string Url { get; set; }
        public string Path { get; set; }
        public float Progress { get; set; }
    }
}
