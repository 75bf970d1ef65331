/*
 * Reasons a parse can fail; Unknown, the zero value, is the default.
 */
namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public enum DrawingParserErrorReason
    {
        Unknown,
        InvalidFileExtension,
        InvalidDiscipline,
        InvalidSheetNumber,
        InvalidSheetName
    }
}
