/*
 * Declares storage that maps roles to document types, merged from DTOs and read per project, with
 * both operations scoped by WorkItemEntityType.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IRoleByDocumentTypeRepository : IRepository<RoleByDocumentType>
    {
        Task MergeRoleByDocumentTypeDtos(List<RoleByDocumentTypeDto> dtos, WorkItemEntityType settingsType, CancellationToken token);
        /// <summary>
        /// Reads one DocumentType for a project and settings type.
        /// </summary>
        Task<DocumentType> ReadDocumentTypeForUserRole(int projectId, WorkItemEntityType settingsType, CancellationToken token);
    }
}
