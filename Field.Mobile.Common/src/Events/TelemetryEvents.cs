namespace Field.Mobile.Common.Events
{
    /// <summary>
    /// Telemetry event names
    /// </summary>
    public struct TelemetryEvents
    {
        /// <summary>
        /// Event for background runtime exception
        /// </summary>
        public const string BackgroundException = "BackgroundExecption";

        /// <summary>
        /// Event for basic page navigation
        /// </summary>
        public const string NavigatedTo = "NavigatedTo";


        /// <summary>
        /// Event for background get errors
        /// </summary>
        public const string GetError = "GETError";

        /// <summary>
        /// Event for when an RFI is sent with its attachments
        /// </summary>
        public const string SendRFI = "SendRFI";

        /// <summary>
        /// Event for when RFI attachments are sent
        /// </summary>
        public const string SendAttachments = "SendAttachments";
    }
}
