/*
 * Repository contract for ProjectAddress records that takes ProjectAddressDto lists in for upsert
 * and returns model records per project.
 */
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectAddressRepository : IRepository<ProjectAddress>
    {
        Task UpsertProjectAddressDtos(List<ProjectAddressDto> projectAddressDtos, CancellationToken token);

        /// <summary>
        /// Reads return ProjectAddress models, not DTOs.
        /// </summary>
        Task<List<ProjectAddress>> GetAddresses(int projectId, CancellationToken token);
    }
}
