/*
 * Selects which grouping auto-numbering counts within: project alone, or project with type or spec
 * section.
 */
namespace Field.Models
{
    public enum AutoNumberingRule
    {
        None = 0,//Auto-numbering disabled
        ByProject = 1,
        ByProjectAndType = 2,
        ByProjectAndSpecSection = 3,
    }
}
