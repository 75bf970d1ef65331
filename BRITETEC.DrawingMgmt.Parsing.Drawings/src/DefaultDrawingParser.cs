/*
 * Splits a drawing file name or a bare sheet number into Discipline, SheetNumber and SheetName
 * values by feeding it one character at a time through a small state machine. Each public parse
 * method first calls Reset, then appends a newline terminator, and passes every character to
 * ProcessToken. ProcessToken moves from Discipline to SheetNumber to SheetName and returns
 * Complete or Error. The buffer, parsed dictionary, state, error details and position counter are
 * instance fields shared across calls, so parses on one instance must not overlap. Results and
 * errors are built through DrawingParserBase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public class DefaultDrawingParser : DrawingParserBase, IDrawingParser
    {
        
        /// <summary>
        /// A sixth consecutive letter at the start of the input stops the parse with
        /// InvalidDiscipline, so "ABCDEF1" fails on the "F".
        /// </summary>
        private const int DisciplineMaxLength = 5;
        /// <summary>
        /// Appended to every input so that the SheetNumber and SheetName states see an explicit end
        /// and can store their last value.
        /// </summary>
        private const char Terminator = '\n';
        /// <summary>
        /// '-' is both a wildcard and a delimiter. In the SheetNumber state the wildcard test runs
        /// first, so '-' and '.' stay inside the sheet number, and only ' ' and '_' end it.
        /// </summary>
        private readonly char[] validWildcards = {'.', '-'};
        private readonly char[] validDelimiters = {' ', '-', '_'};
        private readonly char[] validDisciplineDelimiters = { ' ' };
        private DrawingParserErrorReason errorReason;
        private string errorMessage = string.Empty;
        private DrawingParserState currentState = DrawingParserState.Discipline;
        /// <summary>
        /// Collects the characters of the part being read. It is replaced with a new list after the
        /// sheet number and sheet name are stored, but not after the discipline.
        /// </summary>
        private IList<char> buffer = new List<char>();
        private IDictionary<string, object> parsedValues = new Dictionary<string, object>();
        /// <summary>
        /// One-based position of the current character, used in the invalid-character messages.
        /// </summary>
        private int currentTokenCount;

        private const string SearchTermString = @"([a-zA-Z]?[\s]?([a-zA-Z0-9 ]{1,4}[\s]?[\-\.\_])+[a-zA-Z0-9]{0,5})|([A-Z][\s]?[A-Z0-9]{0,1}[\s]?[\-\_\.]{0,1}[\d]{1,4})";
        public string SearchTerm
        {
            get { return SearchTermString; }
        }
        public Models.DrawingParserType ParserType => Models.DrawingParserType.Default;
        /// <summary>
        /// Worked example: "A101 Floor Plan.pdf" is trimmed to "A101 Floor Plan" and gets a newline
        /// appended. It yields Discipline "A", SheetNumber "A101" and SheetName "Floor Plan". Only
        /// the file name part is kept, since any directory is removed along with the extension.
        /// </summary>
        public DrawingParserResult ParseFromFileName(string fileName)
        {
            Reset();

            if (!IsValidFileExtension(fileName))
            {
                return GetInvalidFileExtensionResult();
            }

            var trimmedFileName = TrimFileExtension(fileName);
            // A name without any delimiter gets a space, so its sheet number ends there. For
            // example, "A101" becomes "A101 ".
            if (!trimmedFileName.Any(c => validDelimiters.Contains(c)))
            {
                // filename contains no delimiters, add a default space delimiter for processing
                trimmedFileName += validDelimiters[0];
            }

            var appended = AppendTerminator(trimmedFileName);
            foreach (var c in appended.ToCharArray())
            {
                currentState = ProcessToken(c);
                switch (currentState)
                {
                    case DrawingParserState.Complete:
                        return GetSuccessResult();
                    case DrawingParserState.Error:
                        return GetErrorResult(new DrawingParserError(errorReason, errorMessage));
                }
            }

            // Reached only if the characters run out before any state returns Complete or Error.
            return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.Unknown, ""));
        }

        /// <summary>
        /// Unlike ParseFromFileName, this skips the extension check and the default-space padding.
        /// It stops as soon as the discipline ends, so the result holds only "Discipline". For
        /// example, "M2.01" gives "M", while an all-letter input such as "AB" reaches the
        /// terminator in the Discipline state and fails.
        /// </summary>
        public DrawingParserResult ParseFromSheetNumber(string sheetNumber)
        {
            Reset();

            var terminated = AppendTerminator(sheetNumber);
            foreach (var c in terminated.ToCharArray())
            {
                currentState = ProcessToken(c, true);
                switch (currentState)
                {
                    case DrawingParserState.Complete:
                        return GetSuccessResult();
                    case DrawingParserState.Error:
                        return GetErrorResult(new DrawingParserError(errorReason, errorMessage));
                }
            }

            return GetErrorResult(new DrawingParserError(DrawingParserErrorReason.Unknown, ""));
        }
        public string ParseLinkableSheetNumber(string sheetNumber)
        {
            return sheetNumber;
        }
        /// <summary>
        /// Handles one character for the current state and returns the next state. With
        /// sheetNumberOnly the parse ends right after the discipline.
        /// </summary>
        private DrawingParserState ProcessToken(char token, bool sheetNumberOnly = false)
        {
            currentTokenCount++;
            switch (currentState)
            {
                case DrawingParserState.Discipline:
                    if (HasFinishedProcessingDiscipline(token))
                    {
                        var discipline = string.Join(string.Empty, buffer);

                        // Dictionary.Add throws on a duplicate key. Reset supplies a fresh
                        // dictionary for each parse, and each key is added once before Complete is
                        // returned.
                        parsedValues.Add("Discipline", discipline);
                        if (sheetNumberOnly)
                        {
                            return DrawingParserState.Complete;
                        }
                        // The buffer is not cleared here, so the sheet number keeps the discipline
                        // letters plus this character. "A-101" gives SheetNumber "A-101", not
                        // "-101".
                        buffer.Add(token);
                        return DrawingParserState.SheetNumber;
                    }
                    
                    if (char.IsLetter(token))
                    {
                        // limit discipline length to maximum of 5
                        if (buffer.Count() < DisciplineMaxLength)
                        {
                            // still processing discipline
                            buffer.Add(token);
                            return DrawingParserState.Discipline;
                        }

                        errorReason = DrawingParserErrorReason.InvalidDiscipline;
                        errorMessage = $"Discipline cannot be greater than [{DisciplineMaxLength}] characters";
                        return DrawingParserState.Error;
                    }

                    errorReason = DrawingParserErrorReason.InvalidDiscipline;
                    errorMessage = $"Discipline contains invalid character [{token}] at position [{currentTokenCount}]";
                    return DrawingParserState.Error;
                case DrawingParserState.SheetNumber:
                    // Letters, digits, '.' and '-' extend the sheet number. Any other character
                    // besides the terminator, ' ' or '_' is an error.
                    if (char.IsLetterOrDigit(token) || IsValidWildcard(token))
                    {
                        buffer.Add(token);
                        return DrawingParserState.SheetNumber;
                    }

                    if (token == Terminator)
                    {
                        // Input ended right after the sheet number, so the sheet name is empty.
                        parsedValues.Add("SheetNumber", string.Join(string.Empty, buffer));
                        parsedValues.Add("SheetName", string.Empty);
                        buffer = new List<char>();
                        return DrawingParserState.Complete;
                    }

                    // Only ' ' or '_' can get here, because '-' was already accepted as a wildcard
                    // above.
                    if (IsValidDelimiter(token))
                    {
                        var sheetNumber = string.Join(string.Empty, buffer);

                        parsedValues.Add("SheetNumber", sheetNumber);

                        buffer = new List<char>();
                        return DrawingParserState.SheetName;
                    }

                    errorReason = DrawingParserErrorReason.InvalidSheetNumber;
                    errorMessage = $"SheetNumber contains invalid character [{token}] at position [{currentTokenCount}]";
                    return DrawingParserState.Error;
                case DrawingParserState.SheetName:
                    // Skips delimiters until the name has its first character. With "A101 - Plan",
                    // the space and dash after the number are dropped and the name is "Plan".
                    // Later spaces are kept.
                    if (IsValidDelimiter(token) && buffer.Count == 0)
                    {
                        // do nothing
                        return DrawingParserState.SheetName;
                    }

                    if (token == Terminator)
                    {
                        var sheetName = string.Join(string.Empty, buffer);

                        parsedValues.Add("SheetName", sheetName);

                        buffer = new List<char>();
                        return DrawingParserState.Complete;
                    }

                    buffer.Add(token);
                    return DrawingParserState.SheetName;
            }

            // Fallback for states with no case of their own, such as Complete, Error and Unknown.
            return DrawingParserState.Complete;
        }

        private static string TrimFileExtension(string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName);
        }

        private static string AppendTerminator(string fileName)
        {
            return $"{fileName}{Terminator}";
        }

        private bool IsValidDelimiter(char token)
        {
            return validDelimiters.Contains(token);
        }

        private bool IsValidWildcard(char token)
        {
            return validWildcards.Contains(token);
        }
        private bool IsValidDisciplineDelimiter(char token)
        {
            return validDisciplineDelimiters.Contains(token);
        }
        
        private DrawingParserResult GetSuccessResult()
        {
            return new DrawingParserResult(DrawingParserStatus.Success, parsedValues);
        }

        /// <summary>
        /// Assigns new collections instead of clearing the old ones. This way, the dictionary
        /// handed to an earlier success result is not emptied by a later parse.
        /// </summary>
        private void Reset()
        {
            buffer = new List<char>();
            parsedValues = new Dictionary<string, object>();
            currentState = DrawingParserState.Discipline;
            currentTokenCount = 0;
            errorMessage = string.Empty;
            errorReason = DrawingParserErrorReason.Unknown;
        }

        /// <summary>
        /// The discipline ends on a digit, wildcard or space, but only after at least one letter
        /// has been read. A leading digit, dot or dash therefore falls through to the
        /// invalid-character error.
        /// </summary>
        private bool HasFinishedProcessingDiscipline(char token)
        {
            if (char.IsDigit(token) || IsValidWildcard(token) || IsValidDisciplineDelimiter(token))
            {
                if (buffer.Count > 0)
                {
                    return buffer.Count <= DisciplineMaxLength;
                }
            }
            return false;
        }
    }
}
