namespace Field.Models.Enums
{
    /// <summary>
    /// Tracks available icon types for all files in the app
    /// </summary>
    public enum FileIconType
    {
        /// <summary>
        /// None is 7, not 0, so a default-initialised value is Pdf; the inactive folder icons come
        /// after Drawing.
        /// </summary>
        Pdf = 0,
        Word = 1,
        Excel = 2,
        Image = 3,
        PrivateFolder = 4,
        PublicFolder = 5,
        Other = 6,
        None = 7,
        Drawing = 8,
        InactivePublicFolder = 9,
        InactivePrivateFolder = 10,
        DailyLog = 11,
        Document = 12,
        SUB = 13,
    }
}
