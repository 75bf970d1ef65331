/*
 * Kinds of participant list: CC 0, AdditionalResponder 1, AdditionalReviewer 2.
 */
namespace Field.Mobile.Common.ViewModels
{
    public enum ParticipantListType
    {
        CC = 0,
        AdditionalResponder = 1,
        AdditionalReviewer = 2,
    }
}
