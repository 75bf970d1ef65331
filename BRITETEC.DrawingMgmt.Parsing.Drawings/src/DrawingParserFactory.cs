/*
 * Maps a DrawingParserType to a new parser instance, so callers never share the default parser's
 * per-parse state. Any type without a case returns null.
 */
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public class DrawingParserFactory : IDrawingParserFactory
    {

        public IDrawingParser GetParser(DrawingParserType parserType)
        {
            IDrawingParser parser = null;
            switch (parserType)
            {
                case DrawingParserType.Default:
                    parser = new DefaultDrawingParser();
                    break;
                case DrawingParserType.ISO19650:
                    parser = new ISO19650DrawingParser();
                    break;
            }

            return parser;
        }
    }
}
