/*
 * Holds PDF generation option keys. Each value equals its member name through nameof.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct PdfGenerationNavParams
    {
        public const string IncludeCoverSheet = nameof(IncludeCoverSheet);
        
        public const string IncludeComments = nameof(IncludeComments);
        
        public const string IncludeHistory = nameof(IncludeHistory);
    
        /// <summary>
        /// Pairs with the canToggleCoverSheet argument of PushPdfGenerationOptionsPage.
        /// </summary>
        public const string CanToggleCoverSheet = nameof(CanToggleCoverSheet);
    
        public const string LogoUrl = nameof(LogoUrl);
    }
}
