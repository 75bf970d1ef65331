using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.ViewModels
{
    /*
     * This class creates flat record of the DrawingItem and DrawingRevision to be sent as parameter to Viewer
     * This is needed to avoid passing the DrawingItem with selected revision set
     */
    public class DrawingHistoryItem
    {
        public DrawingItem Drawing { get; private set; }
        public DrawingRevision DrawingRevision { get; private set; }

        /// <summary>
        /// Both values are stored exactly as passed, with no null check, so the receiver sees the
        /// revision chosen here rather than any revision set on the drawing.
        /// </summary>
        public DrawingHistoryItem(DrawingItem drawingItem, DrawingRevision selectedRevision)
        {
            Drawing = drawingItem;
            DrawingRevision = selectedRevision;
        }
    }
}
