/*
 * Progress of a PDF generation session; zero, Generating, is the default.
 */
namespace Field.Models.Enums
{
    public enum PdfSessionStatus
    {
        Generating = 0,
        Succeeded = 1,
        Errored =2
    }
}
