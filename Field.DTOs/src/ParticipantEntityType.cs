/*
 * Kinds of record that can have participants; None is zero.
 */
namespace Field.DTOs
{
    public enum ParticipantEntityType
    {
        None,
        Rfi,
        Submittal,
        Issue,
        DailyLog
    }
}
