namespace Field.Models.Enums
{
    /// <summary>
    /// Tracks the kinds of daily log notes that are allowed
    /// </summary>
    public enum DailyLogNoteType
    {
        /// <summary>
        /// NoteIssueConcern is 0, so a default-initialised note is that type.
        /// </summary>
        NoteIssueConcern = 0,
        SafetyObservation = 1,
        QualityObservation = 2,
    }
}
