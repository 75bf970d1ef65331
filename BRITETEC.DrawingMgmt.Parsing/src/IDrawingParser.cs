/*
 * Contract for a parser of one type that pulls values out of a file name or a sheet number and
 * reports them as a result.
 */
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace BRITETEC.DrawingMgmt.Parsing.Drawings
{
    public interface IDrawingParser
    {
        string SearchTerm { get; }
        DrawingParserType ParserType { get; }
        DrawingParserResult ParseFromFileName(string fileName);
        DrawingParserResult ParseFromSheetNumber(string sheetNumber);
        string ParseLinkableSheetNumber(string sheetNumber);
    }
}
