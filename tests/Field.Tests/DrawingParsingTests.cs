/*
 * Checks the drawing-name parsers that DrawingParserFactory returns for each parser type. Every
 * test takes a parser for one type and gives it a file name or a sheet number. It then reads the
 * result's Status, the Values dictionary keyed by Discipline, SheetNumber and SheetName, or
 * Error.Reason. The default parser reads names laid out as discipline-number followed by a name.
 * The ISO 19650 parser reads hyphen-joined segments, then an underscore, then the name. Each
 * failing name is a theory row paired with the reason the parser must report.
 */
using BRITETEC.DrawingMgmt.Parsing.Drawings;
using BRITETEC.DrawingMgmt.Parsing.Models;
using Xunit;

namespace Field.Tests
{
    public class DrawingParsingTests
    {
        /// <summary>
        /// Builds a new factory on every call instead of sharing one between tests.
        /// </summary>
        private static IDrawingParser Parser(DrawingParserType type) => new DrawingParserFactory().GetParser(type);

        [Fact]
        public void DefaultParserReadsDisciplineSheetNumberAndName()
        {
            var result = Parser(DrawingParserType.Default).ParseFromFileName("A-101 First Floor Plan.pdf");

            Assert.Equal(DrawingParserStatus.Success, result.Status);
            Assert.Equal("A", result.Values["Discipline"]);
            Assert.Equal("A-101", result.Values["SheetNumber"]);
            Assert.Equal("First Floor Plan", result.Values["SheetName"]);
        }

        [Fact]
        public void DefaultParserReadsANameThatEndsWithTheSheetNumber()
        {
            // With nothing after the sheet number, the parse still succeeds. SheetName is present
            // as an empty string, so the indexer finds the key.
            var result = Parser(DrawingParserType.Default).ParseFromFileName("A-101.pdf");

            Assert.Equal(DrawingParserStatus.Success, result.Status);
            Assert.Equal("A-101", result.Values["SheetNumber"]);
            Assert.Equal("", result.Values["SheetName"]);
        }

        /// <summary>
        /// The .dwg row tests the extension. The row with no letter prefix and the row with the
        /// six-letter ABCDEF prefix both test the discipline. The '#' inside the number tests the
        /// sheet number.
        /// </summary>
        [Theory]
        [InlineData("A-101 Plan.dwg", DrawingParserErrorReason.InvalidFileExtension)]
        [InlineData("101 Plan.pdf", DrawingParserErrorReason.InvalidDiscipline)]
        [InlineData("ABCDEF-101 Plan.pdf", DrawingParserErrorReason.InvalidDiscipline)]
        [InlineData("A-1#1 Plan.pdf", DrawingParserErrorReason.InvalidSheetNumber)]
        public void DefaultParserGivesTheReasonANameDoesNotFit(string fileName, DrawingParserErrorReason reason)
        {
            var result = Parser(DrawingParserType.Default).ParseFromFileName(fileName);

            Assert.Equal(DrawingParserStatus.Error, result.Status);
            Assert.Equal(reason, result.Error.Reason);
        }

        [Fact]
        public void DefaultParserReadsOnlyTheDisciplineOfASheetNumber()
        {
            // A sheet number yields one value, the discipline M. Assert.Single fails if the parser
            // adds any other entry, such as SheetName.
            var result = Parser(DrawingParserType.Default).ParseFromSheetNumber("M-201");

            Assert.Equal(DrawingParserStatus.Success, result.Status);
            Assert.Equal("M", Assert.Single(result.Values).Value);
        }

        [Fact]
        public void IsoParserTakesTheDisciplineFromTheSixthSegment()
        {
            var parser = Parser(DrawingParserType.ISO19650);
            // The sheet number is everything before the underscore. Its sixth hyphen segment, A,
            // is the discipline. ParseLinkableSheetNumber returns 0001, the last segment here.
            var result = parser.ParseFromFileName("P1-O1-V1-L1-M3-A-0001_Ground Floor.pdf");

            Assert.Equal(DrawingParserStatus.Success, result.Status);
            Assert.Equal("P1-O1-V1-L1-M3-A-0001", result.Values["SheetNumber"]);
            Assert.Equal("Ground Floor", result.Values["SheetName"]);
            Assert.Equal("A", result.Values["Discipline"]);
            Assert.Equal("0001", parser.ParseLinkableSheetNumber("P1-O1-V1-L1-M3-A-0001"));
        }

        /// <summary>
        /// The first name has no underscore and no name after the number. The second has only three
        /// segments before the underscore, so it has no sixth segment to read a discipline from.
        /// </summary>
        [Theory]
        [InlineData("P1-O1-V1-L1-M3-A-0001.pdf", DrawingParserErrorReason.InvalidSheetNumber)]
        [InlineData("P1-O1-V1_Ground Floor.pdf", DrawingParserErrorReason.InvalidDiscipline)]
        public void IsoParserGivesTheReasonANameDoesNotFit(string fileName, DrawingParserErrorReason reason)
        {
            var result = Parser(DrawingParserType.ISO19650).ParseFromFileName(fileName);

            Assert.Equal(DrawingParserStatus.Error, result.Status);
            Assert.Equal(reason, result.Error.Reason);
        }
    }
}
