// The desktop host's implementation of the platform service IOfficeToPdfService: LibreOffice, where
// this desktop has it, converts the Office file (libreoffice --headless --convert-to pdf); without
// it, or when it makes no PDF, the conversion fails with an exception, as the callers expect.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Host.Services
{
    public class OfficeToPdfService : IOfficeToPdfService
    {
        public async Task OfficeToPdfAsync(string inFilePath, string outFilePath)
        {
            // LibreOffice names the PDF after the input file, so it writes into a folder of its own.
            var outFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Field-" + Guid.NewGuid())).FullName;
            try
            {
                var startInfo = new ProcessStartInfo("libreoffice") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                foreach (var argument in new[] { "--headless", "--convert-to", "pdf", "--outdir", outFolder, Path.GetFullPath(inFilePath) })
                {
                    startInfo.ArgumentList.Add(argument);
                }
                Process process;
                try
                {
                    process = Process.Start(startInfo);
                }
                catch (Win32Exception exception)
                {
                    throw new NotSupportedException("LibreOffice, which converts Office files to PDF here, cannot be started: " + exception.Message, exception);
                }
                using (process)
                {
                    var errors = process.StandardError.ReadToEndAsync();
                    await process.StandardOutput.ReadToEndAsync();
                    await process.WaitForExitAsync();
                    var pdfPath = Path.Combine(outFolder, Path.GetFileNameWithoutExtension(inFilePath) + ".pdf");
                    if (process.ExitCode != 0 || !File.Exists(pdfPath))
                    {
                        throw new InvalidOperationException($"LibreOffice made no PDF of {inFilePath}: {await errors}");
                    }
                    File.Move(pdfPath, outFilePath, true);
                }
            }
            finally
            {
                Directory.Delete(outFolder, true);
            }
        }
    }
}
