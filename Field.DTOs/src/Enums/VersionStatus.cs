namespace Field.DTOs.Enums
{
    /// <summary>
    /// The status a document version is given by name once its file is uploaded.
    /// </summary>
    public enum VersionStatus
    {
        Active
    }
}
