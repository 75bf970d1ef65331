using Field.Models;

namespace Field.Mobile.DrawingModule.Models
{
    /// <summary>
    /// The shape picked for the markup that is being linked to an item, handed to the viewer
    /// through the view model's ShapeChange.
    /// </summary>
    public class ChangeLinkShape
    {
        public PdfToolType Shape { get; }

        public bool InLinkFlow { get; }

        public ChangeLinkShape(PdfToolType shape, bool inLinkFlow)
        {
            Shape = shape;
            InLinkFlow = inLinkFlow;
        }
    }
}
