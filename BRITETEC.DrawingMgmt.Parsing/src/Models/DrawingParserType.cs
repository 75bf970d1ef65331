namespace BRITETEC.DrawingMgmt.Parsing.Models
{
    /// <summary>
    /// The drawing naming standards a project can use; DrawingParserFactory gives a parser for
    /// each. The project settings carry the name as a string, parsed with Enum.Parse.
    /// </summary>
    public enum DrawingParserType
    {
        Default,
        ISO19650
    }
}
