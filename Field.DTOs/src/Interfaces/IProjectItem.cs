/*
 * Ties an item to its enterprise, business unit and project ids.
 */
namespace Field.DTOs.Interfaces
{
    public interface IProjectItem
    {
        int EnterpriseId { get; set; }
        long BusinessUnitId { get; set; }
        int ProjectId { get; set; }
    }
}
