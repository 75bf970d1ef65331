/*
 * Holds the file-extension rule and the error-result construction shared by the drawing parsers.
 * The extension check accepts only ".pdf", compared in lower case. Error results carry no parsed
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings {
    public abstract class DrawingParserBase
    {
        private readonly string[] validFileExtensions = { ".pdf" };
        protected IEnumerable<string> ValidFileExtensions => validFileExtensions;

        protected bool IsValidFileExtension(string fileName)
        {
            var extension = Path.GetExtension(fileName);
            // The comparison is case-insensitive through ToLower, so "Plan.PDF" passes. A name
            // with no extension yields an empty string, which is not in the list.
            return ValidFileExtensions.Contains(extension.ToLower());
        }

        protected DrawingParserResult GetInvalidFileExtensionResult()
        {
            // The message lists the accepted extensions, giving "File extension must be [.pdf]".
            return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidFileExtension, $"File extension must be [" + string.Join(",", ValidFileExtensions) + "]"));
        }

        protected static DrawingParserResult GetErrorResult(DrawingParserError error)
        {
            return new DrawingParserResult(DrawingParserStatus.Error, null, error);
        }
    }
}
