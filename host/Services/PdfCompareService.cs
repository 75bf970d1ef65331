// Stands in for the Android head's PDF comparer (IPdfCompareService), a renderer that draws the
// differences of two PDFs into a PDF: no comparer runs on these machines, so the PDF made is one
// page that names the two files compared and the direction, and the compare view goes on as a PDF
// preview does.
using System.IO;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using FieldServer;

namespace Field.Host.Services
{
    public class PdfCompareService : IPdfCompareService
    {
        public Task FilesDiffNudge(string file1, string file2, string savePath, Direction direction)
        {
            File.WriteAllBytes(savePath, OnePagePdf.Document(new[] { Path.GetFileName(file1), Path.GetFileName(file2), direction.ToString() }));
            return Task.CompletedTask;
        }
    }
}
