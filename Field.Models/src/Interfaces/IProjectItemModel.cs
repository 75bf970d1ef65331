namespace Field.Models.Interfaces
{
    /// <summary>
    /// An interface that DTOs should use to declare they are
    /// in the project context.  We need a project context to use this.
    /// </summary>
    public interface IProjectItemModel
    {
        /// <summary>
        /// All three ids together place a DTO in its project context.
        /// </summary>
        int EnterpriseId { get; set; }

        //Signifies the legal identity that owns the project
        long BusinessUnitId { get; set; }

        int ProjectId { get; set; }
    }
}
