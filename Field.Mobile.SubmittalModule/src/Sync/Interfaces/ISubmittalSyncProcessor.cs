/*
 * Combines the generic submittal sync contract, per-record pull by project item identifier, and
 * record push.
 */
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.SubmittalModule.Sync.Interfaces
{
    public interface ISubmittalSyncProcessor : ISyncProcessor<Submittal>, IPullIndividualRecords<Submittal, ProjectItemIdentifier>, IPushRecords
    {
        /// <summary>
        /// Adds a pull of one project's full submittal list, with a flag for user-requested pulls.
        /// </summary>
        Task PullSubmittalList(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token);
    }
}
