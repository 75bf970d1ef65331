namespace Field.Models.Enums
{
    /// <summary>
    /// Tracks the related activities that may occur on a given daily log
    /// </summary>
    public enum DailyLogActivityType
    {
        /// <summary>
        /// None is 0, so a default-initialised activity has no type.
        /// </summary>
        None = 0,
        Accident = 1,
        Delivery = 2,
        Visitor = 3,
    }
}
