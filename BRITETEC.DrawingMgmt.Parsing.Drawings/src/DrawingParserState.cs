/*
 * Stages of the default parser's character loop, with Complete and Error ending a parse.
 */
namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    internal enum DrawingParserState
    {
        Unknown = 0,
        Complete = 1,
        Error = 2,
        Discipline = 3,
        SheetNumber = 4,
        SheetName = 5
    }
}
