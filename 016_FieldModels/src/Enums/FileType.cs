namespace Field.Models.Enums
{
    public enum FileType
    {
        /// <summary>
        /// Pdf is 0, so a default-initialised file type reads as Pdf.
        /// </summary>
        Pdf = 0,
        Word = 1,
        Excel = 2,
        PowerPoint = 3,
        Image = 4,
        Other = 5,
    }
}
