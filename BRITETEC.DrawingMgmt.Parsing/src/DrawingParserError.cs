/*
 * Holds one parse failure as a reason and a message that cannot change after construction; the
 * message defaults to an empty string.
 */
namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public class DrawingParserError
    {
        public DrawingParserError(DrawingParserErrorReason reason, string message = "")
        {
            Reason = reason;
            Message = message;
        }

        public DrawingParserErrorReason Reason { get; }

        public string Message { get; }
    }
}
