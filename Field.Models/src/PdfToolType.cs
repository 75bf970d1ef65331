namespace Field.Models
{
    public enum PdfToolType
    {
        /// <summary>
        /// Pan is 0, so a default-initialised tool means plain navigation with no markup active.
        /// </summary>
        Pan = 0,
        Selection = 1,
        TextSelect = 2,
        Freehand = 3,
        Ellipse = 4,
        Rectangle = 5,
        Cloud = 6,
        Polygon = 7,
        Arrow = 8,
        Line = 9,
        Polyline = 10,
        FreeText = 11,
        TextHightlight = 12,
        TextSquiggle = 13,
        TextStrikeout = 14,
        TextUnderline = 15,
        ToolSave = 16,
        ToolCancel = 17,
        Reset = 18,
        /// <summary>
        /// Ruler, Perimeter, Area and Calibrate are the measuring tools, separate from the markup
        /// tools above.
        /// </summary>
        Ruler = 19,
        Perimeter = 20,
        Area = 21,
        Calibrate = 22,
        /// <summary>
        /// The pseudo tools stand for a rectangle being drawn to highlight or select, or a tap,
        /// before the real tool takes over.
        /// </summary>
        Pseudo_Rectangular_Highlighter = 23,
        Pseudo_Rectangular_Selection = 24,
        Pseudo_Tapping = 25,
        /// <summary>
        /// A sticky note, and a cloud drawn as a rectangle; the drawing viewer commits both on
        /// leaving, like a cloud.
        /// </summary>
        StickyNote = 26,
        CloudRectangle = 27,
        LinkCreation = 28,
        TextForm = 29,
    }
}
