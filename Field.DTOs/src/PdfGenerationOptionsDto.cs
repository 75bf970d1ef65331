/*
 * Flags whether a generated PDF includes a cover, comments and history, plus an unbounded logo
 * URL.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class PdfGenerationOptionsDto
    {
        public bool IncludeCover { get; set; }
        public bool IncludeComments { get; set; }
        public bool IncludeHistory { get; set; }
        [MaxLength(int.MaxValue)]
        public string LogoUrl { get; set; }
    }
}
