/*
 * Kinds of record an attachment can belong to; None is first, so it is the default zero value.
 */
namespace Field.DTOs
{
    public enum AttachmentEntityType
    {
        None,
        Rfi,
        DailyLog,
        DailyLogWork,
        DailyLogActivity,
        DailyLogEquipment,
        DailyLogNote,
        DailyLogCallLog,
        DailyLogWeather,
        Submittal,
        Issue,
        Forms,
        PCO
    }
}
