/*
 * Reads and bulk-writes ProjectAddress rows, which are found by their Id. Server DTOs are mapped
 * to models with ProjectAddress.MapFromDto and passed to the base UpsertAll in one call. Addresses
 * are read back per project.
 */
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ProjectAddressRepository : BaseRepository<ProjectAddress, long>,
        IProjectAddressRepository,
        IRepository<ProjectAddress>
    {
        protected override Expression<Func<ProjectAddress, bool>> FindQuery(ProjectAddress item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<ProjectAddress, bool>> FindQueryById(long id)
        {
            return (c => c.Id == id);
        }

        public async Task UpsertProjectAddressDtos(List<ProjectAddressDto> projectAddressDtos, CancellationToken token)
        {
            // A null or empty list returns at once, so UpsertAll is never called with no items.
            if (null == projectAddressDtos || !projectAddressDtos.Any())
            {
                return;
            }

            // Each DTO maps to one model, so the list handed to UpsertAll has as many items as the
            // input.
            var projectAddressResults = projectAddressDtos.Select(ProjectAddress.MapFromDto).ToList();

            await UpsertAll(projectAddressResults, token).ConfigureAwait(false);
        }

        public async Task<List<ProjectAddress>> GetAddresses(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM ProjectAddress
                         WHERE ProjectId == ?";

            var results = await Query<ProjectAddress>(sql, token, projectId).ConfigureAwait(false);

            // A null result from Query becomes an empty list.
            return results ?? new List<ProjectAddress>();
        }
    }
}
