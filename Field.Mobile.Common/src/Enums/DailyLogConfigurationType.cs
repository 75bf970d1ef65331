namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Daily log configuration type
    /// </summary>
    public enum DailyLogConfigurationType
    {
        /// <summary>
        /// Borrow from parent company log
        /// </summary>
        CompanyLog,
        /// <summary>
        /// Borrow from subcontractor company log
        /// </summary>
        SubcontractorLog
    }
}
