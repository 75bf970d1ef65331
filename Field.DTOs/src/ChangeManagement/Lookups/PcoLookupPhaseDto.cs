/*
 * A phase choice scoped to an enterprise and project.
 */
namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupPhaseDto : PcoLookupDto
    {
        /// <summary>
        /// Hides the inherited Guid Id. Code holding a PcoLookupDto reference sees the base Guid,
        /// while code holding this type sees the string.
        /// </summary>
        public string Id { get; set; }
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
