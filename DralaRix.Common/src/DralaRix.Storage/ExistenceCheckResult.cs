namespace DralaRix.Storage
{
    /// <summary>
    /// What a name in a folder stands for.
    /// </summary>
    public enum ExistenceCheckResult
    {
        NotFound,
        FileExists,
        FolderExists,
    }
}
