namespace Field.Models.Enums
{
    /// <summary>
    /// Assignment types are used across many features to determine who is responsible
    /// for a given activity.  Each feature implements the interfaces that give it
    /// ability to lookup (determine if it is possible) or assign someone to the activity
    /// and this enumeration is used to differentiate the implicit implementation detail
    /// for the given lookup or assignment
    /// </summary>
    public enum AssignmentType
    {
        User = 0,
        Group = 1,
        /// <summary>
        /// DistributionGroup shares value 1 with Group, so the two cannot be told apart at runtime
        /// and ToString may return either name.
        /// </summary>
        DistributionGroup = 1,
        /// <summary>
        /// Company stands in when no person or group is assigned; None marks an assignment that
        /// names no one.
        /// </summary>
        Company = 2,
        None = 3,
    }
}
