/*
 * Kind of sub-list; PCO is the only kind besides None.
 */
namespace Field.Models.Enums
{
    public enum SubListType
    {
        None = 0,
        PCO = 1,
    }
}
