/*
 * Repository contract for ProjectPhoneNumber records that takes ProjectPhoneNumberDto lists in for
 * upsert and returns model records per project.
 */
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectPhoneNumberRepository : IRepository<ProjectPhoneNumber>
    {
        Task UpsertProjectPhoneNumberDtos(List<ProjectPhoneNumberDto> projectPhoneNumberDtos, CancellationToken token);

        /// <summary>
        /// Reads return ProjectPhoneNumber models, not DTOs.
        /// </summary>
        Task<List<ProjectPhoneNumber>> GetPhoneNumbers(int projectId, CancellationToken token);
    }
}
