/*
 * Reads and writes Project rows in the local SQLite store and supplies the joined views that
 * callers need. Server DTOs come in through MergeProjectDtos, which maps them, keeps the locally
 * stored recent project flagged, and merges them against every stored row. UpdateFromServer and
 * UpdateFailedToSend later settle the send state of a single project inside a transaction. Search
 * and paging share one SQL builder, CreateProjectSearchString, so the page query and the count
 * query filter and order the same way. Joined reads load into JoinedProject to pick up the company
 * description, then copy each row into a plain Project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Models.PullQueryParams;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <inheritdoc />
    public class ProjectRepository : BaseRepository<Project, int>, IProjectRepository
    {
        #region Overrides of BaseRepository<Project,int>

        /// <inheritdoc />
        protected override Expression<Func<Project, bool>> FindQuery(Project item)
        {
            return FindQueryById(item.Id);
        }

        /// <inheritdoc />
        protected override Expression<Func<Project, bool>> FindQueryById(int id)
        {
            return p => p.Id == id;
        }

        #endregion

        #region Implementation of IProjectRepository

        /// <inheritdoc />
        public async Task MergeProjectDtos(List<ProjectDto> projectDtos,
            CancellationToken token)
        {
            // Null or empty input returns early, so the merge below never runs with an empty
            // remote list.
            if (projectDtos == null || !projectDtos.Any())
            {
                return;
            }
            var remoteProjects = projectDtos.Select(Project.MapFromDto).ToList();

            // The stored recent project is read before the merge. Any incoming project that
            // Project.Equals treats as the same gets IsRecentProject = 1, so the flag held locally
            // is carried into the merged data.
            var recentProject = await GetRecentProjects(token).ConfigureAwait(false);
            if (recentProject != null)
            {
                foreach (var project in remoteProjects)
                {
                    if (project.Equals(recentProject))
                    {
                        project.IsRecentProject = 1;
                    }
                }
            }

            // Every local row is handed to the SimpleMergePerformant extension together with the
            // mapped remote list and the token.
            var localProjects = await ReadAll(token).ConfigureAwait(false);

            await this.SimpleMergePerformant(localProjects, remoteProjects, token).ConfigureAwait(false);

        }

        ///<inheritdoc />
        public async Task<Project> GetRecentProjects(CancellationToken token)
        {
            var sql = @"SELECT * 
                FROM Project
                WHERE IsRecentProject == 1";

            var project = await Query<Project>(sql, token).ConfigureAwait(false);

            // If several rows carry the flag, the first row returned is used. The result is null
            // when no row is flagged or the query yields null.
            return project?.FirstOrDefault();
        }


        /// <inheritdoc />
        public async Task<List<Project>> ReadProjectFavorites(CancellationToken token)
        {
            var projects = await ReadAll(token).ConfigureAwait(false);
            if (projects == null) return new List<Project>();
            // Filtering happens in memory after reading the whole table, and only projects whose
            // favorite flag equals true are kept.
            return projects.Where(project => project.IsProjectFavorite == true).ToList();
        }

        /// <inheritdoc />
        public async Task<List<Project>> GetProjectsUserIsAContactOf(Guid globalUserId, CancellationToken token)
        {
            // The WHERE on contact.GlobalUserId drops projects with no matching contact row, and a
            // project appears once for each ProjectContact row that matches the user. The company
            // join is a left join, so projects without a company still come back, with a null
            // description.
            var sql = @"SELECT project.*, contact.GlobalUserId, company.CompanyDescription
                      FROM Project project 
                      LEFT JOIN ProjectContact contact ON contact.ProjectId == project.Id 
                      LEFT JOIN Company company ON company.Id == project.CompanyId
                      WHERE contact.GlobalUserId == ?";

            var projects = await Query<JoinedProject>(sql, token, globalUserId)
                .ConfigureAwait(false);

            if (projects == null)
            {
                return new List<Project>();
            }
            // The joined CompanyDescription column is moved into CompanyName before conversion,
            // because the conversion copies from the joined row into a new Project.
            projects.ForEach(p=> p.CompanyName = p.CompanyDescription);
            return projects.Select(ForceConversionToProject).ToList();
        }

        /// <inheritdoc />
        public async Task<List<Project>> GetAllRecordsPendingSend(CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM Project 
                      WHERE IsPendingSend == 1";

            var results = await Query<Project>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<Project>();
        }

        /// <inheritdoc />
        public async Task<List<Project>> GetPaginatedProjectsOrderedByFavorites(CancellationToken token, PaginatedPullQueryParams<object> searchParams)
        {
            var sql = CreateProjectSearchString(searchParams);
            // Paging is appended after the ORDER BY from the builder. With Top = 20 and Skip = 40,
            // the query returns rows 41 to 60 of the favorites-first ordering.
            sql += " LIMIT ? OFFSET ?";

            var results = await Query<Project>(sql, token, searchParams.Top, searchParams.Skip)
                .ConfigureAwait(false);

            return results ?? new List<Project>();
        }

        /// <inheritdoc />
        public async Task<int> GetTotalCountOfSearchedProjects(CancellationToken token,
            PaginatedPullQueryParams<object> searchParams)
        {
            var sql = CreateProjectSearchString(searchParams);

            // The count runs the same search without LIMIT and OFFSET and counts the rows it
            // loads, so it uses the same filter as the page query. A null result counts as 0.
            var results = await Query<Project>(sql, token)
                .ConfigureAwait(false);

            return results?.Count ?? 0;
        }

        /// <summary>
        /// Creates a sql query
        /// </summary>
        /// <param name="searchParams"></param>
        /// <returns></returns>
        public string CreateProjectSearchString(PaginatedPullQueryParams<object> searchParams)
        {
            var sql = @"SELECT * 
                      FROM Project";
            // Create query
            if (!string.IsNullOrWhiteSpace(searchParams?.Search))
            {
                // The search text is placed inline in the SQL, so each single quote is doubled to
                // keep it inside the string literal: O'Brien becomes LIKE '%O''Brien%'. A null,
                // empty or whitespace-only search adds no WHERE clause and returns the whole
                // table.
                var search = searchParams.Search.Replace("'", "''");
                sql +=$" WHERE ProjectDescription LIKE '%{search}%' OR ProjectCode LIKE '%{search}%'";
            }

            // Descending order on IsProjectFavorite puts favorites (1) ahead of the rest (0). The
            // string ends without a semicolon, so callers can append LIMIT and OFFSET.
            sql += " ORDER BY IsProjectFavorite Desc";

            return sql;
        }

        /// <summary>
        /// Delegates to the base helper, passing the table name Project.
        /// </summary>
        public async Task<List<Project>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var projects = await ReadAllRecordsWithSendError<Project>("Project", token).ConfigureAwait(false);
            return projects;
        }

        #endregion

        #region Other Functions

        /// <summary>
        /// Builds a plain Project and copies the joined row into it with Overwrite, so callers
        /// receive the model type rather than the internal join subclass.
        /// </summary>
        private Project ForceConversionToProject(JoinedProject joinedProject)
        {
            var project = new Project();
            project.Overwrite(joinedProject);
            return project;
        }

        #endregion

        #region Update Methods

        /// <inheritdoc />
        public async Task UpdateFromServer(Project project,
            CancellationToken token)
        {
            // The lookup and the update run inside one transaction, so both act on the same row.
            await RunInTransaction(trans =>
            {
                // The local row is found by ClientId first. The server Id is used as a fallback
                // only when it is non-zero, so an incoming project with Id 0 and an unknown
                // ClientId changes nothing.
                var existing =
                    trans.Find<Project>(record => record.ClientId.Equals(project.ClientId));

                if (existing == null && project.Id != 0)
                {
                    existing =
                        trans.Find<Project>(record => record.Id.Equals(project.Id));
                }

                // No row is inserted when none matches. The incoming project takes the local
                // ClientId before Overwrite, so the stored row keeps its own ClientId even when it
                // was found by Id. The row is then marked as sent and saved.
                if (existing != null)
                {
                    project.ClientId = existing.ClientId;
                    existing.Overwrite(project);
                    existing.MarkAsSent();
                    trans.Update(existing);
                }
            }, token).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task UpdateFailedToSend(Guid relatedProjectId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existing =
                    trans.Find<Project>(record => record.ClientId.Equals(relatedProjectId));

                // A ClientId with no stored project is ignored; otherwise the row is marked as a
                // failed send within the transaction.
                if (existing == null)
                    return;

                existing.MarkAsFailedSend();
                trans.Update(existing);
            }, token).ConfigureAwait(false);
        }

        #endregion

        /// <inheritdoc />
        public async Task<Project> GetProjectWithInfo(int projectId, CancellationToken token)
        {
            var sql = @"SELECT p.*, c.CompanyDescription
                      FROM Project p 
                      LEFT JOIN Company c 
                      ON c.Id == p.CompanyId
                      WHERE p.Id == ?";

            var results = await Query<JoinedProject>(sql, token, projectId)
                .ConfigureAwait(false);
            results?.ForEach(p=> p.CompanyName = p.CompanyDescription);
            // The left join keeps a project that has no company. The result is null when no
            // project has this Id or the query returns null.
            return results?.Select(ForceConversionToProject).FirstOrDefault();
        }

        /// <inheritdoc />
        public async Task<List<Project>> ReadAllProjectsWithCompanyInformation(CancellationToken token)
        {
            // The inner JOIN on Enterprise drops projects whose EnterpriseId has no Enterprise
            // row. The LEFT JOIN on Company keeps projects without a company and leaves their
            // CompanyDescription null.
            var sql = @"SELECT p.*, c.CompanyDescription as CompanyDescription 
                      FROM Project p 
                      LEFT JOIN Company c ON c.Id == p.CompanyId
                      JOIN Enterprise e ON e.Id == p.EnterpriseId";

            var asyncResult = await Query<JoinedProject>(sql, token).ConfigureAwait(false);
            if (asyncResult == null)
            {
                return new List<Project>();
            }
            asyncResult.ForEach(p=> p.CompanyName = p.CompanyDescription);
            return asyncResult.Select(ForceConversionToProject).ToList();
        }

        /// <inheritdoc />
        public async Task<string> ReadActionAuthorizationStringForProject(int projectId, CancellationToken token)
        {
            var sql = @"SELECT ActionAuthorizationBitString 
               FROM Project
               WHERE Id == ?";
            // The connection is used directly to read one scalar value. The result is null when no
            // connection is available, no project has this Id, the column is null, or the query
            // throws. An exception's message is logged, not rethrown.
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            string actionAuthString = null;
            if (conn != null)
            {
                try
                {
                    actionAuthString = await conn.ExecuteScalarAsync<string>(sql, projectId).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            return actionAuthString;
        }

        /// <inheritdoc />
        public async Task<List<bool>> ReadActionAuthorizationForProject(int projectId, CancellationToken token)
        {
            var actionAuthString = await ReadActionAuthorizationStringForProject(projectId, token);
            // Project.GetActionAuthorizationArray turns the stored string into a list of flags. A
            // null string from the read above is passed on unchanged.
            return Project.GetActionAuthorizationArray(actionAuthString);
        }

        /// <inheritdoc />
        ILocalDatabase IProjectRepository.LocalDatabase
        {
            // Exposes the base repository's database through the interface, so code holding only
            // IProjectRepository can read or replace it.
            get => LocalDatabase;
            set => LocalDatabase = value;
        }

        /// <summary>
        /// Class used for sql joins. Extends the base model to include related data.
        /// </summary>
        internal class JoinedProject : Project
        {
            /// <summary>
            /// Filled by column name from the joined company description, so the SQL must select
            /// the column under this name.
            /// </summary>
            public string CompanyDescription { get; set; }
        }

        internal class JoinedRfi : Rfi
        {
            public string SentFromName { get; set; }
        }
    }
}
