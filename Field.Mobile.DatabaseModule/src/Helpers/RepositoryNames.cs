namespace Field.Mobile.DatabaseModule.Helpers
{
    /// <summary>
    /// Names of the tables that the joins of the repositories' SQL name; each table is named for
    /// its model.
    /// </summary>
    public static class RepositoryNames
    {
        public const string Contact = nameof(Field.Models.Contact);
        public const string DistributionGroup = nameof(Field.Models.DistributionGroup);
        public const string DocumentType = nameof(Field.Models.DocumentType);
        public const string Organization = nameof(Field.Models.Organization);
        public const string Project = nameof(Field.Models.Project);
        public const string SpecSection = nameof(Field.Models.SpecSection);
        public const string StatusCode = nameof(Field.Models.StatusCode);
    }
}
