/*
 * Entity kinds with explicit numbers grouped in ranges: drawing kinds 1 to 6, RFI through Tag 100
 * to 103, Album and Photo 201 and 202.
 */
namespace Field.DTOs.Enums
{
    public enum EntityType
    {
        Undefined = 0,

        Drawing = 1,
        DrawingVersion = 2,
        DrawingRevision = 3,
        DrawingSet = 4,
        DrawingDiscipline = 5,
        DrawingMarkup = 6,

        RFI = 100,
        Submittal = 101,
        Issue = 102,
        Tag = 103,

        Album = 201,
        Photo = 202
    }
}
