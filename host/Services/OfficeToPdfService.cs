// Stands in for the Android head's Office-to-PDF converter (IOfficeToPdfService), a renderer that
// draws an Office file's pages into a PDF: no converter runs on these machines, so the PDF made is
// one page that names the document, and the Office preview goes on as a PDF preview does.
using System;
using System.IO;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using FieldServer;

namespace Field.Host.Services
{
    public class OfficeToPdfService : IOfficeToPdfService
    {
        public Task OfficeToPdfAsync(string inFilePath, string outFilePath)
        {
            if (!File.Exists(inFilePath))
            {
                throw new FileNotFoundException("No Office file to convert.", inFilePath);
            }
            File.WriteAllBytes(outFilePath, OnePagePdf.Document(new[] { Path.GetFileName(inFilePath) }));
            return Task.CompletedTask;
        }
    }
}
