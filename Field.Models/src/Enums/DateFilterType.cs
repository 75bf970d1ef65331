namespace Field.Models.Enums
{
    public enum DateFilterType
    {
        /// <summary>
        /// None is 0 and applies no date filter; each other mode falls back to DateTime.Now when no
        /// date is given.
        /// </summary>
        None = 0,

        /// <summary>
        /// Results exactly match the specified value (or DateTime.Now if no value is provided)
        /// </summary>
        Exact = 1,

        /// <summary>
        /// Results match a specified date range (if no dates specified will use 1 week before and after
        /// DateTime.Now as a default).
        /// </summary>
        Range = 2,

        /// <summary>
        /// Take all results before the provided (or DateTime.Now if no date provided)
        /// </summary>
        Before = 3,

        /// <summary>
        /// Take all results after the provided (or DateTime.Now if no date provided)
        /// </summary>
        After = 4
    }
}
