/*
 * States of a parse outcome; Unknown, the zero value, is what an unset status holds.
 */
namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public enum DrawingParserStatus
    {
        Unknown,
        Success,
        Error
    }
}
