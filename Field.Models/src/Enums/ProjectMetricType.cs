namespace Field.Models.Enums
{
    /// <summary>
    /// Tracks the available types of metrics
    /// </summary>
    public enum ProjectMetricType
    {
        None = 0,
        /// <summary>
        /// None is 0, so an unset metric type requests none.
        /// </summary>
        ByState = 1,
        ByOrganization = 2,
        ByImpact = 3,
    }
}
