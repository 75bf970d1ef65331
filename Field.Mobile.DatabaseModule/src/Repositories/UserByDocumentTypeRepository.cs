/*
 * Stores UserByDocumentType rows that tie a project setting of a given WorkItemEntityType to
 * document types and assignments, and reads them back by setting. The merge method handles each
 * project setting found in the incoming DTOs in turn. It deletes local rows missing from the DTOs,
 * then maps every DTO with TeamMapper and upserts it. Lookups use the long Id as the identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Helpers;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class UserByDocumentTypeRepository : BaseRepository<UserByDocumentType, long>, IUserByDocumentTypeRepository
    {
        public async Task<List<UserByDocumentType>> ReadUserByDocumentTypesForProjectSetting(long projectSettingId, WorkItemEntityType settingsType, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM UserByDocumentType
                         WHERE ProjectSettingId == ? AND ProjectSettingType == ?";

            return await Query<UserByDocumentType>(sql, token, projectSettingId, settingsType)
                .ConfigureAwait(false);
        }

        public async Task<BaseAssignment> ReadAssignmentForUserDocumentTypeMapping(
            long projectSettingId,
            WorkItemEntityType settingsType,
            long docTypeId,
            CancellationToken token)
        {
            // The columns are aliased to Id and Type so that each row maps onto BaseAssignment's
            // properties.
            var sql = @"SELECT udt.AssignmentId as Id, udt.AssignmentType as Type
                         FROM UserByDocumentType udt
                         WHERE udt.ProjectSettingId == ? AND udt.ProjectSettingType == ?
                            AND udt.DocumentTypeId == ?";

            var results = await Query<BaseAssignment>(sql, token, projectSettingId, settingsType, docTypeId)
                .ConfigureAwait(false);

            // Returns null when nothing matches, and SingleOrDefault throws if more than one row
            // matches the setting, type and document type.
            return results?.SingleOrDefault();
        }

        /// <summary>
        /// Makes the stored rows for each project setting match the incoming DTOs. Rows whose
        /// Id is absent from the DTOs are deleted, and the rest are upserted.
        /// </summary>
        public async Task MergeUserByDocumentTypeDtos(List<UserByDocumentTypeDto> dtos, WorkItemEntityType settingsType, CancellationToken token)
        {
            // Only project settings present in the DTOs are visited, so an empty list changes
            // nothing and settings absent from it keep their rows.
            var dtoProjectGroups = dtos.GroupBy(x => x.ProjectSettingId);

            foreach (var projectGroup in dtoProjectGroups)
            {
                var sql = @"SELECT *
                            FROM UserByDocumentType
                            WHERE ProjectSettingId == ? AND ProjectSettingType == ?";

                List<UserByDocumentType> existing = await Query<UserByDocumentType>(sql, token, projectGroup.Key, settingsType)
                    .ConfigureAwait(false);

                List<long> dtoIds = projectGroup.Select(x => x.Id).ToList();

                // The comparison is by Id only, so an existing row with an Id that no DTO
                // carries is removed.
                List<UserByDocumentType> remove = existing.Where(x => !dtoIds.Contains(x.Id)).ToList();

                // Example: stored Ids 1, 2 and 3 with DTO Ids 2 and 4 delete 1 and 3 here, and the
                // loop below upserts 2 and 4.
                await DeleteMany(remove, token);

                List<UserByDocumentTypeDto> mergeDtos = projectGroup.ToList();

                var mergeModels = TeamMapper.Instance.Map<List<UserByDocumentType>>(mergeDtos);

                foreach (var userByDocumentType in mergeModels)
                {
                    // Every mapped model is stamped with the settingsType passed in, overriding
                    // whatever the mapping set, so it matches the type used in the query above.
                    userByDocumentType.ProjectSettingType = settingsType;
                    await Upsert(userByDocumentType, token);
                }
            }
        }

        protected override Expression<Func<UserByDocumentType, bool>> FindQuery(UserByDocumentType item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<UserByDocumentType, bool>> FindQueryById(long id)
        {
            return x => x.Id == id;
        }
    }
}
