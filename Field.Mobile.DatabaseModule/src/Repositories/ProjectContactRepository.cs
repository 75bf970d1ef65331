/*
 * Reads the contacts of a project and tells the base repository how to find a stored contact.
 * Reads return an empty list rather than null.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Project contacts are matched by GlobalUserId and ProjectId, so the same user in two projects
    /// maps to separate rows.
    /// </summary>
    public class ProjectContactRepository : BaseRepository<ProjectContact, Guid>,
        IProjectContactRepository,
        IRepository<ProjectContact>
    {
        public async Task<List<ProjectContact>> ReadAllProjectContacts(int projectId, CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM ProjectContact pc 
                      WHERE pc.ProjectId == ?";

            var projectContactList = await Query<ProjectContact>(sql, token, projectId).ConfigureAwait(false);
            // A null result from Query is replaced with a new empty list.
            if (projectContactList == null)
            {
                return new List<ProjectContact>();
            }

            return projectContactList;
        }

        protected override Expression<Func<ProjectContact, bool>> FindQuery(ProjectContact item)
        {
            // The item's values are copied into locals, so the expression captures the two values
            // and not the item.
            var globalUserId = item.GlobalUserId;
            var projectId = item.ProjectId;
            return (contact => contact.GlobalUserId == globalUserId && contact.ProjectId == projectId);
        }

        protected override Expression<Func<ProjectContact, bool>> FindQueryById(Guid id)
        {
            // Matches on GlobalUserId alone. For a user in several projects, any of that user's
            // rows can match; the ProjectId check exists only in FindQuery.
            return (contact => contact.GlobalUserId == id);
        }
    }
}
