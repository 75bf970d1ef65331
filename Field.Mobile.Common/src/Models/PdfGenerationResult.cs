namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// The body of the notification that ends a PDF generation: Status is a PdfSessionStatus
    /// value (1 done, 2 failed); Url is where the PDF can be fetched.
    /// </summary>
    public class PdfGenerationResult
    {
        public int Status { get; set; }
        public string FileName { get; set; }
        public string Url { get; set; }
    }
}
