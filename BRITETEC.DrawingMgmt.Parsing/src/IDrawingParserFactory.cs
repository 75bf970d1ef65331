/*
 * Returns the parser that handles a given parser type.
 */
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public interface IDrawingParserFactory
    {
        IDrawingParser GetParser(DrawingParserType parserType);
    }
}
