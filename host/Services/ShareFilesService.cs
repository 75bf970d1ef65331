// The desktop host's implementation of the platform service IShareFilesService: a file is opened
// with the desktop's opener (Xamarin.Essentials' Launcher), and sharing copies the file, or the file
// at the URL, into the "Shared" folder of the app's data folder, the desktop's share target. What
// cannot be done is told on the console, as a phone tells that no app takes it.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Essentials;

namespace Field.Host.Services
{
    public class ShareFilesService : IShareFilesService
    {
        static readonly HttpClient http = new HttpClient();

        static string SharedFolder => Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "Shared")).FullName;

        public async Task ShowOpenUi(string filePath)
        {
            try
            {
                await Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(filePath) });
            }
            catch (NotSupportedException exception)
            {
                Console.WriteLine("(" + exception.Message + ")");
            }
        }

        public Task ShowShareUi(string shareTitle, string filePath, string shareDescription = null)
        {
            var sharedPath = Path.Combine(SharedFolder, Path.GetFileName(filePath));
            try
            {
                File.Copy(filePath, sharedPath, true);
                Console.WriteLine($"({shareTitle}: shared to {sharedPath})");
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException)
            {
                Console.WriteLine($"({shareTitle}: {filePath} could not be shared: {exception.Message})");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The file is stored under the last segment of the URL's path; a file URL is shared as its
        /// file.
        /// </summary>
        public async Task ShowShareUiByUrl(string shareTitle, string fileUrl, string mimeType)
        {
            try
            {
                var uri = new Uri(fileUrl);
                if (uri.IsFile)
                {
                    await ShowShareUi(shareTitle, uri.LocalPath);
                    return;
                }
                var sharedPath = Path.Combine(SharedFolder, Path.GetFileName(Uri.UnescapeDataString(uri.AbsolutePath)));
                File.WriteAllBytes(sharedPath, await http.GetByteArrayAsync(fileUrl));
                Console.WriteLine($"({shareTitle}: {mimeType} shared to {sharedPath})");
            }
            catch (Exception exception) when (exception is HttpRequestException || exception is IOException || exception is UriFormatException || exception is UnauthorizedAccessException)
            {
                Console.WriteLine($"({shareTitle}: {fileUrl} could not be shared: {exception.Message})");
            }
        }
    }
}
