/*
 * Holds a project's auto-numbering choice as a single PcoAutoNumberingType value.
 */
namespace Field.DTOs.ChangeManagement.ProjectSettings
{
    public class PcoProjectSettingsDto
    {
        public PcoAutoNumberingType AutoNumberingType { get; set; }
    }
}
