/*
 * Stores per-project RFI settings, keyed by an int Id. It also merges expanded settings packages
 * that bundle those settings with user and role assignments by document type. The merge writes the
 * settings first and then passes the user and role parts to their own repositories. Those
 * repositories are injected through Unity's Dependency attribute and must be set before a merge
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class RfiProjectSettingsRepository : BaseRepository<RfiProjectSettings, int>, IRfiProjectSettingsRepository
    {
        [Dependency]
        public IUserByDocumentTypeRepository UserByDocTypeRepository { get; set; }

        [Dependency]
        public IRoleByDocumentTypeRepository RoleByDocTypeRepository { get; set; }

        public async Task<RfiProjectSettings> ReadProjectSettingsByProjectId(int projectId, System.Threading.CancellationToken token)
        {
            const string sql = @"SELECT * 
                        FROM RfiProjectSettings
                        WHERE ProjectId == ?";

            var result = await Query<RfiProjectSettings>(sql, token, projectId).ConfigureAwait(false);
            // Returns null when the project has no settings row. If several rows share the
            // ProjectId, the first one returned is used.
            return result.FirstOrDefault();
        }

        /// <summary>
        /// SelectMany flattens every package's lists, so all user entries and all role entries go
        /// to their repositories in one call each, tagged as Rfi. Each step is awaited before the
        /// next one starts.
        /// </summary>
        public async Task MergeExpandedRfiProjectSettingsDtos(List<ExpandedRfiProjectSettingsDto> expandedSettings, System.Threading.CancellationToken token)
        {
            //Merge the RfiProjectSettingsDtos
            var settings = expandedSettings.Select(x => RfiProjectSettings.MapFromDto(x.RfiProjectSettingsDto)).ToList();
            await base.UpsertAll(settings, token).ConfigureAwait(false);

            //Merge the UserByDocumentTypeDtos
            var userByDocTypes = expandedSettings.SelectMany(x => x.UserByDocumentTypeDtos).ToList();
            await UserByDocTypeRepository.MergeUserByDocumentTypeDtos(userByDocTypes, WorkItemEntityType.Rfi, token).ConfigureAwait(false);

            //Merge the RoleByDocumentTypeDtos
            var roleByDocTypes = expandedSettings.SelectMany(x => x.RoleByDocumentTypeList).ToList();
            await RoleByDocTypeRepository.MergeRoleByDocumentTypeDtos(roleByDocTypes, WorkItemEntityType.Rfi, token).ConfigureAwait(false);
        }

        protected override Expression<Func<RfiProjectSettings, bool>> FindQuery(RfiProjectSettings item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// Settings are found here by Id, while ReadProjectSettingsByProjectId looks them up by
        /// ProjectId.
        /// </summary>
        protected override Expression<Func<RfiProjectSettings, bool>> FindQueryById(int id)
        {
            return ps => ps.Id == id;
        }
    }
}
