/*
 * Syncs Project records, adding push and single-item pull by ProjectIdentifier, with settable
 * error and project repositories.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.Common.Sync.Interfaces
{
    public interface IProjectSyncProcessor: ISyncProcessor<Project>, IPushRecords, IPullIndividualRecords<Project, ProjectIdentifier>
    {
        ITeamErrorRepository TeamErrorRepository { get; set; }

        IProjectRepository ProjectRepository { get; set; }
    }
}
