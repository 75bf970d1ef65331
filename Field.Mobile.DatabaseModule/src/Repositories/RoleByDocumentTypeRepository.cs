/*
 * Keeps the links between project settings, roles and document types in the local database in line
 * with incoming DTOs, and reads them back. The merge groups DTOs by project setting, loads the
 * stored rows for each group and setting type, maps the DTOs to models and passes both lists to
 * the shared merge step, logging its outcome. Rows are matched by Id alone.
 */
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.Mobile.Common.Extensions;
using Field.DTOs;
using Field.DTOs.Enums;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class RoleByDocumentTypeRepository : BaseRepository<RoleByDocumentType, long>, IRoleByDocumentTypeRepository
    {
        /// <summary>
        /// Finds RoleByDocumentTypes for a WorkItemEntityType (ex. RFI setting, etc.)
        /// </summary>
        public async Task<List<RoleByDocumentType>> ReadRoleByDocumentTypesForProjectSetting(long projectSettingId, WorkItemEntityType settingsType, CancellationToken token)
        {
            // Both filters apply, so rows of another setting type that share this ProjectSettingId
            // are left out, which keeps each merge scoped to one setting and type.
            var sql = @"SELECT *
                         FROM RoleByDocumentType
                         WHERE ProjectSettingId == ? AND ProjectSettingType == ?";
            var settings = await Query<RoleByDocumentType>(sql, token, projectSettingId, settingsType).ConfigureAwait(false);
            return settings;
        }

        public async Task<DocumentType> ReadDocumentTypeForUserRole(int projectId, WorkItemEntityType settingsType, CancellationToken token)
        {
            // The project join supplies the current user's role there, so only the link for that
            // role is kept.
            var sql = @"SELECT d.*
                         FROM RoleByDocumentType rdt
                            JOIN DocumentType d ON rdt.DocumentTypeId = d.Id
                            JOIN Project p ON rdt.ProjectId = p.Id
                         WHERE p.Id == ?
                            AND rdt.ProjectSettingType == ?
                            AND p.CurrentUserProjectRoleId == rdt.ProjectRoleId";
            var results = await Query<DocumentType>(sql, token, projectId, settingsType).ConfigureAwait(false);
            // SingleOrDefault gives null on no match and throws on more than one, so each project,
            // setting type and role must lead to at most one document type.
            return results?.SingleOrDefault();
        }

        public async Task MergeRoleByDocumentTypeDtos(List<RoleByDocumentTypeDto> dtos, WorkItemEntityType settingsType, CancellationToken token)
        {
            // Groups are merged one after another; a setting id absent from the DTOs is never read
            // or changed, and an empty list does nothing.
            var settingGroups = dtos.GroupBy(x => x.ProjectSettingId);
            foreach (var group in settingGroups)
            {
                var local = await ReadRoleByDocumentTypesForProjectSetting(group.Key, settingsType, token).ConfigureAwait(false);
                var remote = group.Select(RoleByDocumentType.MapFromDto).ToList();
                var result = await this.SimpleMerge(local, remote, token).ConfigureAwait(false);
                Logger.Log(result);
            }
        }

        protected override Expression<System.Func<RoleByDocumentType, bool>> FindQuery(RoleByDocumentType item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<RoleByDocumentType, bool>> FindQueryById(long id)
        {
            return x => x.Id == id;
        }
    }
}
