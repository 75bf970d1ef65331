/*
 * Stores issue settings per project and merges server DTOs into the local database. A merge
 * upserts the mapped settings rows. It then gathers the nested user and role by document type
 * entries from every DTO and hands them to the two injected repositories, tagged as Issue work
 * items. Reads fetch the settings row for a single project.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Field.Models;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Prism.Ioc;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class IssueProjectSettingsRepository : BaseRepository<IssueProjectSettings, Int64>, IIssueProjectSettingsRepository
    {
        [Dependency]
        public IUserByDocumentTypeRepository UserByDocTypeRepository { get; set; }

        [Dependency]
        public IRoleByDocumentTypeRepository RoleByDocTypeRepository { get; set; }

        public async Task<IssueProjectSettings> ReadIssueSettingsForProject(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM IssueProjectSettings
                         WHERE ProjectId == ?";

            var results = await Query<IssueProjectSettings>(sql, token, projectId).ConfigureAwait(false);

            // Returns the first matching row, or the default when the project has none.
            return results.FirstOrDefault();
        }

        public async Task MergeIssueProjectSettingsDtos(List<IssueProjectSettingsDto> projectSettings, CancellationToken token)
        {
            await UpsertAll(projectSettings.Select(IssueProjectSettings.MapFromDto).ToList(), token).ConfigureAwait(false);

            // Entries are flattened across all settings, so a single call to each child repository
            // covers every project in the batch.
            var userByDocTypes = projectSettings.SelectMany(x => x.UserByDocumentTypeDtos).ToList();
            await UserByDocTypeRepository.MergeUserByDocumentTypeDtos(userByDocTypes, WorkItemEntityType.Issue, token).ConfigureAwait(false);

            var roleByDocTypes = projectSettings.SelectMany(x => x.RoleByDocumentTypeList).ToList();
            await RoleByDocTypeRepository.MergeRoleByDocumentTypeDtos(roleByDocTypes, WorkItemEntityType.Issue, token).ConfigureAwait(false);
        }

        protected override Expression<Func<IssueProjectSettings, bool>> FindQuery(IssueProjectSettings item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<IssueProjectSettings, bool>> FindQueryById(long id)
        {
            // Records are matched on the numeric Id, not on a client guid.
            return x => x.Id == id;
        }
    }
}
