/*
 * Enumerates which assignment role a selection comparison targets and which of the submittal
 * form's five date pickers is meant.
 */
namespace Field.Mobile.SubmittalModule.ViewModels
{
    public enum SelectionToCompare
    {
        Submitter,
        Approver,
        AdditionalApprovers,
        Reviewer,
        AdditionalReviewers,
        CC
    }

    public enum SubmittalFormDatePickers
    {
        DueOnSiteBy,
        DueToSubmitter,
        DueFromSubmitter,
        DueToApprover,
        DueFromApprover
    }
}
