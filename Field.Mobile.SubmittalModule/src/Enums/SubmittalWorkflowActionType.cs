/*
 * Enumerates the kinds of submittal workflow action as numeric codes starting at 1.
 */
namespace Field.Mobile.SubmittalModule.Enums
{
    public enum SubmittalWorkflowActionType
    {
        issue = 1,
        submit,
        readyforreview,
        reject,
        approve,
        close,
        reissue,
        reopen,
        revise,
        rejectAndRevise,
        release,
        modifyadditionalapprovers,
        visibility,
        respond,
        changestate,
        /// <summary>
        /// Implicit numbering already gives forward 16 after changestate at 15, so these explicit
        /// values match the sequence.
        /// </summary>
        forward = 16,
        modifyadditionalreviewers = 17
    }
}
