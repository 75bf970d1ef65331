/*
 * Timeline span from day to year; None is zero.
 */
namespace Field.Models.Enums
{
    public enum TimelineFilterType
    {
        None = 0,
        Day = 1,
        Week = 2,
        Month = 3,
        Year = 4,
    }
}
