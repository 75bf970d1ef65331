/*
 * Bundles a parse status with optional extracted values and an optional error, both null unless
 * passed in, so callers must check them before use.
 */
using System.Collections.Generic;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public class DrawingParserResult
    {
        public DrawingParserResult(DrawingParserStatus status, IDictionary<string, object> values = null, DrawingParserError error = null)
        {
            Values = values;
            Status = status;
            Error = error;
        }

        /// <summary>
        /// Only the constructor assigns these properties.
        /// </summary>
        public DrawingParserStatus Status { get; private set; }

        public IDictionary<string, object> Values { get; private set; }

        public DrawingParserError Error { get; private set; }
    }
}
