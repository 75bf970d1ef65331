namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Project module by module name
    /// </summary>
    public enum ModuleName
    {
        /// <summary>
        /// No restriction
        /// </summary>
        None,

        /// <summary>
        /// RFI module
        /// </summary>
        Rfi,

        /// <summary>
        /// Daily Log module
        /// </summary>
        DailyLog,

        /// <summary>
        /// DocumentMgmt module
        /// </summary>
        DocumentControl,

        /// <summary>
        /// Drawings module
        /// </summary>
        Drawings,

        /// <summary>
        /// Submittal module
        /// </summary>
        Submittal,

        /// <summary>
        /// Issue module
        /// </summary>
        Issue,

        /// <summary>
        /// Photos module
        /// </summary>
        Photos,

        /// <summary>
        /// Forms module
        /// </summary>
        Forms,

        /// <summary>
        /// ChangeMgmt module
        /// </summary>
        ChangeMgmt,

        /// <summary>
        /// PCOs module
        /// </summary>
        PCOs
    }
}
