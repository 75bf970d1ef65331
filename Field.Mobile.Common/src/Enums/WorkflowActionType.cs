namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Workflow actions available to users via the mobile application
    /// </summary>
    public enum WorkflowActionType
    {
        /// <summary>
        /// This action type answers the RFI
        /// </summary>
        Answer,

        /// <summary>
        /// This action type is NOT supported by the mobile application
        /// </summary>
        Respond,

        /// <summary>
        /// This action type sends the RFI back to the original sender (responder)
        /// </summary>
        Send,

        /// <summary>
        /// This action type is NOT supported by the mobile application
        /// </summary>
        MarkAnswer,

        /// <summary>
        /// This action type forwards the RFI link to the engineer
        /// </summary>
        Forward,

        /// <summary>
        /// This action is used for RFI responses to email workflow
        /// </summary>
        Submit,

        /// <summary>
        /// This action type declines the RFI
        /// </summary>
        HasNoWork,

        /// <summary>
        /// This action type re-opens the RFI so that it can be answered again
        /// </summary>
        Reopen,

        /// <summary>
        /// This action completes the RFI
        /// </summary>
        MarkComplete,

        /// <summary>
        /// This action is not supported at this time
        /// </summary>
        Close,

        /// <summary>
        /// Applies to Issue. This action is for mapping an Issue to a possible members
        /// </summary>
        Assign
    }
}
