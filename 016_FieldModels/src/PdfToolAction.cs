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
    }
}
