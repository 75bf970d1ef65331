using Field.Mobile.Common.Sync.Interfaces;

namespace Field.Mobile.SubmittalModule.Sync.Interfaces
{
    /// <summary>
    /// Sends the queued workflow actions (issue, submit, approve...) of submittals; it only pushes.
    /// </summary>
    public interface ISubmittalWorkflowActionSyncProcessor : IPushRecords
    {
    }
}
