namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Distinguish relationship of user to RFI
    /// </summary>
    public enum ParticipantType
    {
        /// <summary>
        /// Identifies someone who was copied by another participant of the RFI communication
        /// </summary>
        CC,
        /// <summary>
        /// Identifies someone invited to contribute to the RFI (that is not the RFI manager or assignee)
        /// </summary>
        AdditionalContributor
    }
}
