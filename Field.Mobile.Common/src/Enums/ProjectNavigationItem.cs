namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Lists available project navigation pages
    /// </summary>
    public enum ProjectNavigationItem
    {
        /// <summary>
        /// Link to Overview
        /// </summary>
        ProjectHome,
        /// <summary>
        /// Link to Submittals
        /// </summary>
        Submittals,
        /// <summary>
        /// Link to RFIs
        /// </summary>
        RFIs,
        /// <summary>
        /// Link to Issues
        /// </summary>
        Issues,
        /// <summary>
        /// Link to Daily logs
        /// </summary>
        DailyLogs,

        /// <summary>
        /// Link to document control
        /// </summary>
        Documents,
        /// <summary>
        /// Drawings
        /// </summary>
        Drawings,
        /// <summary>
        /// Contacts
        /// </summary>
        Contacts,
        /// <summary>
        /// No access to button items
        /// </summary>
        NoAccess,
        /// <summary>
        /// Link to Photos
        /// </summary>
        Photos,
        /// <summary>
        /// Link to Forms
        /// </summary>
        Forms,
        /// <summary>
        /// Link to PCO Log
        /// </summary>
        PCOLog
    }
}
