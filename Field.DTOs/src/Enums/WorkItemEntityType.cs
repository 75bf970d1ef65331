/*
 * Work item kinds with fixed, non-contiguous numbers, so each member's value is set explicitly
 * rather than by position. PCO_Obsolete (126) and PCO (128) are distinct values.
 */
namespace Field.DTOs.Enums
{
    public enum WorkItemEntityType
    {
        Default = 0,

        MicroDocsFolder = 1,
        MicroDocsDocument = 2,

        Submittal = 6,
        
        Folder = 21,
        FolderVersion = 22,
        Document = 23,
        DocumentVersion = 24,

        Rfi = 27,

        ChildFolder = 37,

        Issue = 52,
        DailyLog = 75,

        Drawing = 99,
        DrawingVersion = 100,

        ProjectForm = 122,
        
        Album = 123,
        Photo = 124,

        PCO_Obsolete = 126,
        PCO = 128,

        DrawingRevision = 129
    }
}
