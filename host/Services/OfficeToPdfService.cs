// Stands in for the Android head's Office-to-PDF converter (IOfficeToPdfService), a renderer that
// draws an Office file's pages into a PDF: no converter runs on these machines, so the PDF made is
// one page that names the document, and the Office preview goes on as a PDF preview does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;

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
            // A PDF string in Helvetica: Latin-1 characters, with \ ( ) escaped.
            var name = new string(Path.GetFileName(inFilePath).Select(character => character > 255 ? '?' : character).ToArray())
                .Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = "BT /F1 18 Tf 72 720 Td (" + name + ") Tj ET";
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + Encoding.Latin1.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var number = 1; number <= objects.Count; number++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(number).Append(" 0 obj\n").Append(objects[number - 1]).Append("\nendobj\n");
            }
            var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            offsets.ForEach(offset => pdf.Append(offset.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(outFilePath, Encoding.Latin1.GetBytes(pdf.ToString()));
            return Task.CompletedTask;
        }
    }
}
