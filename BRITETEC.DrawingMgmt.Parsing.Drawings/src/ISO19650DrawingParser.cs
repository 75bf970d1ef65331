/*
 * Parses file names shaped as a dash-separated sheet number, an underscore, then a sheet name, and
 * takes the discipline from the sixth dash segment. No state is kept between calls, and each parse
 * builds its own dictionary. For example, "P-O-ZZ-00-DR-A-1001_Ground Floor Plan.pdf" yields
 * SheetNumber "P-O-ZZ-00-DR-A-1001", SheetName "Ground Floor Plan" and Discipline "A". Each
 * missing-part error reports InvalidSheetNumber, except a missing discipline, which reports
 * InvalidDiscipline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public class ISO19650DrawingParser : DrawingParserBase, IDrawingParser
    {
        private const char SheetNameDelimiter = '_';
        private const char SheetNumberDelimiter = '-';
        private const int DisciplineSegment = 6;
        
        private const string SearchTermString = "([0-9]{4})";
        public string SearchTerm
        {
            get { return SearchTermString; }
        }
        public Models.DrawingParserType ParserType => Models.DrawingParserType.ISO19650;
        public DrawingParserResult ParseFromFileName(string fileName)
        {
            if (!IsValidFileExtension(fileName))
            {
                return GetInvalidFileExtensionResult();
            }
            
            var parsedValues = new Dictionary<string, object>();
            // The whole string is split as given, with no extension trimming first. The extension
            // therefore ends up at the end of the last segment.
            var fileNameSegments = fileName.Split(SheetNameDelimiter);
            
            if (!fileNameSegments.Any())
            {
                return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidSheetNumber, $"Filename format is invalid."));
            }
            
            var sheetNumber = fileNameSegments.FirstOrDefault();
            if (string.IsNullOrEmpty(sheetNumber))
            {
                return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidSheetNumber, $"Sheet Number is empty."));
            }
            parsedValues.Add("SheetNumber", sheetNumber);
            
            var sheetNameSegment = fileNameSegments.Skip(1).FirstOrDefault();
            if (string.IsNullOrEmpty(sheetNameSegment))
            {
                return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidSheetNumber, $"Unable to find Sheet Name in filename."));
            }
            
            var sheetSegments = sheetNameSegment.Split(SheetNameDelimiter);
            var sheetName = sheetSegments.FirstOrDefault();
            // This match is case-insensitive, like the extension check, so "Plan.PDF" drops ".PDF"
            // from the name. It only removes the extension when the name has a single '_'; otherwise
            // the extension stays on a later, ignored segment.
            var extensionToRemove = ValidFileExtensions.Where(v => sheetName.EndsWith(v, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (!string.IsNullOrEmpty(extensionToRemove))
            {
                // Cuts from the last occurrence of the extension, so "Plan.pdf" becomes "Plan". A
                // name that is only ".pdf" becomes empty and fails the next check.
                sheetName = sheetName.Remove(sheetName.LastIndexOf(extensionToRemove, StringComparison.OrdinalIgnoreCase));
            }
            if (string.IsNullOrEmpty(sheetName))
            {
                return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidSheetNumber, $"Sheet Name is empty."));
            }
            
            parsedValues.Add("SheetName", sheetName);

            var discipline = GetDisciplineFromSheetNumber(sheetNumber);
            if (string.IsNullOrEmpty(discipline))
            {
                return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidDiscipline, $"Discipline is empty."));
            }
            
            parsedValues.Add("Discipline", discipline);
            
            return new DrawingParserResult(DrawingParserStatus.Success, parsedValues);
        }
        
        /// <summary>
        /// Needs only the discipline segment and does no extension check. For example,
        /// "P-O-ZZ-00-DR-M-2001" gives Discipline "M", and the result holds no other keys.
        /// </summary>
        public DrawingParserResult ParseFromSheetNumber(string sheetNumber)
        {
            var discipline = GetDisciplineFromSheetNumber(sheetNumber);
            if (string.IsNullOrEmpty(discipline))
            {
                return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.InvalidDiscipline, $"Discipline is empty."));
            }
            
            var parsedValues = new Dictionary<string, object>();
            parsedValues.Add("Discipline", discipline);
            
            return new DrawingParserResult(DrawingParserStatus.Success, parsedValues);
        }
        /// <summary>
        /// Returns the first run of four digits anywhere in the input, or an empty string when
        /// there is none. For "P-O-ZZ-00-DR-A-1001" that is "1001", because "00" is too short to
        /// match.
        /// </summary>
        public string ParseLinkableSheetNumber(string sheetNumber)
        {
            var regex = new Regex(SearchTerm);
            var result = regex.Match(sheetNumber);
            return result.ToString();
        }
        private string GetDisciplineFromSheetNumber(string sheetNumber)
        {
            // Skips five segments and takes the sixth. A sheet number with fewer than six
            // dash-separated segments gives null, and callers treat that as an empty discipline.
            var sheetSegments = sheetNumber.Split(SheetNumberDelimiter);
            return sheetSegments.Skip(DisciplineSegment - 1).FirstOrDefault();
        }
    }
}
