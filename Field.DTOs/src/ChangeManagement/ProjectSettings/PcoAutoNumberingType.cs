/*
 * PCO auto-numbering modes; None, the zero value, is the default.
 */
namespace Field.DTOs.ChangeManagement.ProjectSettings
{
    public enum PcoAutoNumberingType
    {
        None,
        Project,
        ProjectAndType
    }
}
