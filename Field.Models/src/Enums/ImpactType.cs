/*
 * Kind of impact: cost, drawing or schedule, with None as zero.
 */
namespace Field.Models.Enums
{
    public enum ImpactType
    {
        None = 0,
        Cost = 1,
        Drawing = 2,
        Schedule = 3,
    }
}
