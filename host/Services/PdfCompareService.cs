// The desktop host's implementation of the platform service IPdfCompareService: this desktop has no
// PDF comparer, so a comparison fails with an exception, which the callers take as "not compared".
using System;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Host.Services
{
    public class PdfCompareService : IPdfCompareService
    {
        public Task FilesDiffNudge(string file1, string file2, string savePath, Direction direction)
        {
            throw new NotSupportedException("PDF files cannot be compared on this desktop.");
        }
    }
}
