/*
 * Uploads a local file to a blob addressed by a full URL: both arguments are checked, a BlobClient
 * is built from the URL, and the file is streamed to it.
 */
using Azure.Storage.Blobs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Threading.Tasks;

namespace Field.Mobile.DocControlModule.Services
{
    public class AzureBlobClient : IBlobClient
    {
        public async Task UploadFromFile(string filePath, string destinationUrl)
        {
            ThrowIfInvalidArguments(filePath, destinationUrl);
            // No credential is passed, so any authorization has to travel in the URL itself, such
            // as a SAS query string.
            BlobClient blobClient = new BlobClient(new Uri(destinationUrl));

            using (var fileStream = System.IO.File.OpenRead(filePath))
            {
                await blobClient.UploadAsync(fileStream);
            }
        }

        private void ThrowIfInvalidArguments(string filePath, string destinationUrl)
        {
            if (String.IsNullOrEmpty(filePath))
                throw new ArgumentNullException("filePath");

            if (string.IsNullOrEmpty(destinationUrl))
                throw new ArgumentNullException("destinationUrl");
        }
    }
}
