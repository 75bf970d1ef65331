namespace Field.Mobile.Common.Sync.Interfaces
{
    /// <summary>
    /// What a push reported: its outcome and a message for the log.
    /// </summary>
    public class PushResult
    {
        public PushResultType PushResultType { get; set; }

        public string Message { get; set; }

        public bool IsSucceeded() => PushResultType == PushResultType.Succeeded;

        /// <summary>
        /// Folds the result of one more record into the result of a batch: the same outcome stays;
        /// a record not attempted changes nothing; successes mixed with failures give
        /// PartialSuccess.
        /// </summary>
        public PushResult CollectResults(PushResult other)
        {
            if (other == null || other.PushResultType == PushResultType.NotAttempted || other.PushResultType == PushResultType)
            {
                return this;
            }

            if (PushResultType == PushResultType.NotAttempted)
            {
                return other;
            }

            return new PushResult
            {
                PushResultType = PushResultType == PushResultType.Succeeded || other.PushResultType == PushResultType.Succeeded
                    ? PushResultType.PartialSuccess
                    : other.PushResultType,
                Message = $"{Message}; {other.Message}"
            };
        }
    }
}
