namespace Field.Models
{
    /// <summary>
    /// A request to the PDF viewer: which tool, and what to do with it. A new command with no
    /// arguments asks for panning with no action under way.
    /// </summary>
    public class PdfTronCommand
    {
        public PdfTronCommand(PdfToolType tool = PdfToolType.Pan, PdfToolAction action = PdfToolAction.None)
        {
            Tool = tool;
            Action = action;
        }

        public PdfToolType Tool { get; }

        public PdfToolAction Action { get; }
    }
}
