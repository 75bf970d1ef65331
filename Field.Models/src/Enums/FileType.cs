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
        /// <summary>
        /// Office documents (Ms), iWork documents (Iw) and drawings (Cad) are shown converted to
        /// PDF; WebPage files are shown as they are in a web view.
        /// </summary>
        Ms = 6,
        Iw = 7,
        Cad = 8,
        WebPage = 9,
    }
}
