/*
 * Stores phone numbers belonging to projects in the local SQLite table ProjectPhoneNumber, keyed
 * by a long Id. Incoming DTOs are mapped to models and written with the base class's UpsertAll.
 * GetPhoneNumbers reads every number of one project with a parameterized query. The Id-based find
 * expressions are what the base repository uses to locate existing rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.DTOs;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <inheritdoc />
    public class ProjectPhoneNumberRepository : BaseRepository<ProjectPhoneNumber, long>,
        IProjectPhoneNumberRepository
    {
        #region Overrides of BaseRepository<ProjectPhoneNumber,long>

        /// <inheritdoc />
        protected override Expression<Func<ProjectPhoneNumber, bool>> FindQuery(ProjectPhoneNumber item)
        {
            return FindQueryById(item.Id);
        }

        /// <inheritdoc />
        protected override Expression<Func<ProjectPhoneNumber, bool>> FindQueryById(long id)
        {
            return c => c.Id == id;
        }

        #endregion

        #region Implementation of IProjectPhoneNumberRepository

        /// <inheritdoc />
        public async Task UpsertProjectPhoneNumberDtos(List<ProjectPhoneNumberDto> projectPhoneNumberDtos,
            CancellationToken token)
        {
            // A null or empty batch returns before any mapping or database call, so UpsertAll is
            // never called with an empty list.
            if (projectPhoneNumberDtos == null || !projectPhoneNumberDtos.Any())
            {
                return;
            }
            var projectPhoneNumberResults = projectPhoneNumberDtos.Select(ProjectPhoneNumber.MapFromDto).ToList();
            await UpsertAll(projectPhoneNumberResults, token).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<List<ProjectPhoneNumber>> GetPhoneNumbers(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM ProjectPhoneNumber
                         WHERE ProjectId == ?";

            var results = await Query<ProjectPhoneNumber>(sql, token, projectId)
                .ConfigureAwait(false);
            // Callers always get a list: a null query result becomes an empty list.
            return results ?? new List<ProjectPhoneNumber>();
        }
        #endregion
    }
}
