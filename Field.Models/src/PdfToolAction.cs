namespace Field.Models
{
    public enum PdfToolAction
    {
        /// <summary>
        /// Integer values are explicit so stored or serialized actions keep their meaning if
        /// members are reordered.
        /// </summary>
        Create = 0,
        Save = 1,
        Delete = 2,
        Undo = 3,
        Redo = 4,
        Reset = 5,
        /// <summary>
        /// None is no action under way; BackButtonPressed and Deactivate end the current tool.
        /// </summary>
        None = 6,
        BackButtonPressed = 7,
        Deactivate = 8,
        /// <summary>
        /// A link, measurement or text-form tool whose changes are saved though they are no
        /// annotation.
        /// </summary>
        NotAnnotation = 9,
    }
}
