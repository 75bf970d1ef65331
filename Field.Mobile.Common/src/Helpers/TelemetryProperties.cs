/*
 * Supplies the property names under which telemetry values are recorded, as compile-time string
 * constants on a struct holding no data.
 */
namespace Field.Mobile.Common.Helpers
{
    public struct TelemetryProperties
    {
        /// <summary>
        /// Const values are copied into calling code when it compiles, so a changed key needs those
        /// callers rebuilt.
        /// </summary>
        public const string Exception = "Exception";
        public const string ExceptionMessage = "ExceptionMessage";
        public const string ExceptionStackTrace = "ExceptionStackTrace";
        public const string NavigatedToViewType = "NavigatedToViewType";
        /// <summary>
        /// The key text is "Id", not the member name.
        /// </summary>
        public const string RfiId = "Id";
        public const string RfiWorflow = "WorkflowState";
        public const string ErrorMessage = "ErrorMessage";
        public const string ExecutionTime = "ExecutionTime";
        public const string ExecutionEvent = "ExecutionEvent";
        public const string ItemsDeleted = "ItemsDeleted";
        public const string ItemsUpdated = "ItemsUpdated";
        public const string ItemsInserted = "ItemsInserted";
        public const string SyncUri = "SyncUri";
        public const string EntityIds = "EntityIds";
    }
}
