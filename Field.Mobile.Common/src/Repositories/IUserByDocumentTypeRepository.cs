/*
 * Declares storage for user-to-document-type mappings, read per project setting, merged from DTOs
 * and resolved to a BaseAssignment, all scoped by WorkItemEntityType.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Models;
namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Does not extend IRepository, so only these three members are available.
    /// </summary>
    public interface IUserByDocumentTypeRepository
    {
        Task<List<UserByDocumentType>> ReadUserByDocumentTypesForProjectSetting(long projectSettingId, WorkItemEntityType settingsType, CancellationToken token);
        Task MergeUserByDocumentTypeDtos(List<UserByDocumentTypeDto> dtos, WorkItemEntityType settingsType, CancellationToken token);
        Task<BaseAssignment> ReadAssignmentForUserDocumentTypeMapping(long projectSettingId, WorkItemEntityType settingsType, long docTypeId, CancellationToken token);
    }
}
